/*
 * Collects log lines in a bounded queue and delivers them to registered listeners on a background
 * thread named "Log". Log enqueues the message under a lock and signals an AutoResetEvent. The
 * worker then wakes, drains the queue and passes each message to every listener.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ValnoNex.Utilities.Logging
{
    public class LogBuffer : IDisposable
    {
        private readonly Queue<string> _queue;
        private readonly List<ILogListener> _listeners;
        private readonly Thread _thread;
        private readonly AutoResetEvent _wakeUp;
        private bool _quit;

        const int WAIT_TIMEOUT = 2;

        /// <summary>
        /// When the queue passes 10 entries, the oldest entry is dropped. For example, if an 11th
        /// line arrives before the worker drains the queue, the first line is discarded.
        /// </summary>
        const int MAX_BUFFER_SIZE = 10;

        public LogBuffer()
        {
            _queue = new Queue<string>(MAX_BUFFER_SIZE);
            _listeners = new List<ILogListener>();
            _wakeUp = new AutoResetEvent(false);
            _quit = false;

            // The thread is a background thread, so it does not keep the process alive.
            _thread = new Thread(DoWork) { IsBackground = true, Name = "Log" };
            _thread.Start();
        }

        private void DoWork()
        {
            while (!_quit)
            {
                _wakeUp.WaitOne();

                // Both locks are held during delivery, taken listeners first and then queue. Log
                // callers therefore block until the current messages reach every listener, and
                // Register and Unregister wait the same way.
                lock (_listeners)
                {
                    lock (_queue)
                    {
                        if (_queue.Count > 0)
                        {
                            while (_queue.Count > 0)
                            {
                                var message = _queue.Dequeue();

                                foreach (var listener in _listeners)
                                {
                                    listener.Log(message);
                                }
                            }
                        }
                    }
                }

            }
        }

        public void Log(string message)
        {
            lock (_queue)
            {
                _queue.Enqueue(message);

                if (_queue.Count > MAX_BUFFER_SIZE)
                {
                    var t = _queue.Dequeue();
                }

                // An AutoResetEvent merges several Set calls made before the next wait into one
                // wake-up. That is enough, because the worker drains the whole queue on each pass.
                _wakeUp.Set();
            }
        }

        public void Register(ILogListener listener)
        {
            lock (_listeners)
            {
                if (listener != null)
                {
                    _listeners.Add(listener);
                }
            }
        }

        public void Unregister(ILogListener listener)
        {
            lock (_listeners)
            {
                if (_listeners.Contains(listener))
                {
                    _listeners.Remove(listener);
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Sets the quit flag and wakes the worker so it leaves its loop after the current pass. It
        /// then waits up to WAIT_TIMEOUT seconds (2) for the thread to end.
        /// </summary>
        public void Dispose()
        {
            _quit = true;
            _wakeUp.Set();
            _thread.Join(TimeSpan.FromSeconds(WAIT_TIMEOUT));

        }

        #endregion IDisposable Members
    }
}
