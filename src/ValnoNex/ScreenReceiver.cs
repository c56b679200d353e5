/*
 * Forwards every broadcast it receives to ScreenLocked subscribers without checking the intent's
 * action; nothing happens when no handler is attached.
 */
using Android.App;
using Android.Content;
using Android.Util;

namespace ValnoNex
{
	[BroadcastReceiver]
	public class ScreenReceiver: BroadcastReceiver
	{
		public delegate void ScreenLockedHandler();

		public event ScreenLockedHandler ScreenLocked;

		public override void OnReceive(Context context, Intent intent)
		{
			if (ScreenLocked != null)
			{
				ScreenLocked();
			}
		}
	}
}
