/*
 * Delivers posted items to OnMessage on a dedicated background thread, in posting order.
 * PostMessage adds to a synchronized queue and sets an event. The worker waits on the stop and
 * filled events, drains the queue into a batch and raises OnMessage for each item, skipping the
 * rest once Stop is called. A stopwatch tracks how long items have been waiting, exposed through
 * Elapsed.
 */
using System.Collections;
using System.Diagnostics;
using System.Threading;

namespace IpInterfaceProxyTcp
{
    /// <summary>
    /// A message queue that pumps messages from a queue in a worker thread 
    /// and raises them as events on that worker thread.
    /// </summary>
    class PumpedMessageQueue<T>
    {
        private readonly Queue _queue;
        /// <summary>
        /// The batch currently being pumped; it stays null until the first pump, and IsEmpty reads
        /// it.
        /// </summary>
        private System.Collections.Queue _messages;
        private readonly System.Threading.ManualResetEvent _queueFilledEvent;
        private Thread _workerThread;
        private readonly string _workerThreadName = "PumpedMessageQueue.WorkerThread";		
        private readonly ManualResetEvent _threadStopEvent;		
        /// <summary>
        /// Set by Stop on one thread and read on the worker thread, hence volatile.
        /// </summary>
        private volatile bool _stopping = false; 
        public delegate void OnMessageDelegate<Q>(int messageType, Q messageData);
        public event OnMessageDelegate<T> OnMessage;
        private struct MsgData
		{
		    public int messageType;
		    public T messageData;
		
		    public MsgData(int messageType, T messageData) 
		    {
		        this.messageType = messageType;
		        this.messageData = messageData;
		    }
		}

        public int Count
        {
            get
            {
                if (_queue != null) return _queue.Count;
                return 0;
            }
        }

         private readonly WaitHandle[] _waitHandles;

	    public PumpedMessageQueue(string name)
		{
            if (!string.IsNullOrEmpty(name))
            {
                _workerThreadName = name + ".WorkerThread";
            }
            else
            {
                _workerThreadName = GetType().Name + ".WorkerThread";
            }
            _stopwatch = new Stopwatch();
			_queueFilledEvent = new ManualResetEvent(false);
			_queue = System.Collections.Queue.Synchronized(new System.Collections.Queue());
			_threadStopEvent = new ManualResetEvent(false);
            _waitHandles = ConstructWaitArray();
        }

        public void Start()
        {
            _stopping = false;
            _workerThread = new Thread(WorkerThreadRun) 
                                { 
                                    Name = _workerThreadName,
                                    IsBackground = true,
                                    Priority = ThreadPriority.AboveNormal 
                                };
            _threadStopEvent.Reset();
            _workerThread.Start();
        }

        public void Stop()
        {
            _stopping = true;
            _threadStopEvent.Set();
            // Blocks until the worker finishes the OnMessage call in progress. Items left in the
            // batch are then discarded without being raised, and items still in the queue are not
            // pumped.
            _workerThread.Join();
            _workerThread = null;
        }

	    public void PostMessage(int messageType, T messageData)
		{
            // The stopwatch restarts only when no item is waiting in the queue, so Elapsed is
            // measured from the oldest item not yet taken into a batch. Example: with the worker
            // busy, B posted at 0 ms restarts it and C posted at 400 ms does not, so Elapsed then
            // reads 400.
            if (_queue.Count == 0)
            {
                _stopwatch.Restart();
            }
			_queue.Enqueue(new MsgData(messageType, messageData));
			_queueFilledEvent.Set();
		}
		
		private Queue FetchMessages()
		{
			var newQueue = new System.Collections.Queue();
			// Reset before draining, so an item posted during the drain sets the event again and
			// the worker pumps once more instead of leaving it stranded.
			_queueFilledEvent.Reset();
			while (_queue.Count > 0)
			{
				newQueue.Enqueue(_queue.Dequeue());
			}
			return newQueue;
		}

	    private void PumpMessages()
		{
			_messages = FetchMessages();
			PumpedMessageQueue<T>.MsgData msgData;
            while (_messages.Count > 0)
            {
                msgData = (MsgData) _messages.Dequeue();
                if (!_stopping)
                {
				    var pumpedMessageDelegate = OnMessage;
		            if (pumpedMessageDelegate != null) 
		                pumpedMessageDelegate(msgData.messageType, msgData.messageData);
                }
			}
            // The stopwatch is zeroed and stopped only if nothing new arrived while the batch ran.
            if (_queue.Count == 0)
            {
                _stopwatch.Reset();
            }
		}

        /// <summary>
        /// Thread that waits the conditions for message pumping.
        /// </summary>
        private void WorkerThreadRun()
        {
            bool running = true;
            while (running)
            {
                var handles = _waitHandles;
                // WaitAny returns the lowest signalled index, so a stop request wins over pending
                // messages.
                var n = WaitHandle.WaitAny(handles);
                if (n >= 128) // abandoned wait handle index offset
                    n -= 128;
                if (n == 0)
                {
                    running = false;
                }
                else
                {
                    PumpMessages();
                }
            }
        }

        private WaitHandle[] ConstructWaitArray()
        {
            var handles = new WaitHandle[2];
            handles[0] = _threadStopEvent;
            handles[1] = _queueFilledEvent;
            return handles;
        }

        internal bool IsEmpty()
        {
            return _queue.Count == 0 && _messages.Count == 0;
        }

        public long Elapsed
        {
            get
            {    
                return _stopwatch.ElapsedMilliseconds;
            }
        }
        private readonly Stopwatch _stopwatch;
    }
}
