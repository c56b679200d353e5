/*
 * Implements the dispatcher interface by running each passed action on the owning Activity's UI
 * thread through RunOnUiThread.
 */
using System;
using Android.App;

namespace ValnoNex
{
    public class AndroidDispathcher : IIpInterfaceProxy.DispatchAdapter.IDispatchOnUiThread
    {
        public readonly Activity owner;
        public AndroidDispathcher(Activity owner)
        {
            this.owner = owner;
        }

        public void Invoke(Action action)
        {
            owner.RunOnUiThread(action);
        }
    }
}
