/*
 * Raises internal show and hide events for a wait screen, through the dispatch adapter, based on
 * the request queue's timing. NeedForWaitScreen runs before each request is posted, and
 * CanRemoveWaitScreen after each reply that yields a response. Without a dispatch adapter neither
 * event is raised.
 */
using System;
using ValnoNex.Utilities.Logging;
using IIpInterfaceProxy.DispatchAdapter;

namespace IpInterfaceProxyTcp
{
    public class WaitScreenGuard
    {
        /// <summary>
        /// The minimum time a request should take to make the wait screen mask the main screen. 
        /// </summary>
        private const long WAIT_THRESHOLD = 300L;

        private readonly IDispatchOnUiThread _dispatchAdapter;

        public WaitScreenGuard(IDispatchOnUiThread dispatchAdapter)
        {
            _dispatchAdapter = dispatchAdapter;
        }

        internal event WaitScreenEventHandler ShowWaitScreenEvent;

        internal event WaitScreenEventHandler HideWaitScreenEvent;

        internal void NeedForWaitScreen(PumpedMessageQueue<RequestWorkItem> requestQueue)
        {
            // Elapsed is the time since the oldest item still waiting in the queue was posted. A
            // value of 400 ms exceeds the 300 ms threshold and shows the wait screen, while the 0
            // of an idle queue never does.
            if (requestQueue.Elapsed > WAIT_THRESHOLD)
            {
                Log.WriteLog(LogMsgType.Debug, "Shields are up!"); 
                if (_dispatchAdapter != null)
                {
                    _dispatchAdapter.Invoke(delegate
                    {
                        if (ShowWaitScreenEvent != null)
                        {
                            ShowWaitScreenEvent();
                        }
                    });
                }
            }

        }

        /// <summary>
        /// Check if we need to remove the wait screen.
        /// </summary>
        internal void CanRemoveWaitScreen(PumpedMessageQueue<RequestWorkItem> requestQueue)
        {
            // Both the queue and the batch being pumped must be empty. The reply being handled
            // counts toward neither, because its item has already been dequeued.
            if (requestQueue.IsEmpty())
            {
                Log.WriteLog(LogMsgType.Debug, "Shields down"); 
                if (_dispatchAdapter != null)
                {
                    _dispatchAdapter.Invoke(delegate
                    {
                        if (HideWaitScreenEvent != null)
                        {
                            HideWaitScreenEvent();
                        }
                    });
                }
            }
        }
    }
}
