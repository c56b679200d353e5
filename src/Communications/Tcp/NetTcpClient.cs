/*
 * Wraps a System.Net.Sockets.TcpClient as an ITcpClient that connects to an IPv4 endpoint, reads
 * on its own background thread and reports everything through events. Connect resolves the host,
 * connects, starts the worker thread and then raises Connected. The worker loops on blocking reads
 * and hands each chunk to OnReceived, which queues chunks while nobody listens. Disconnect and the
 * worker's exit path share the cleanup of the stream and socket. They coordinate through
 * _disconnecting, _threadStop and two locks, taken as _lockerConnectEvents before
 * _lockerTcpClientObject wherever both are held.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

#endregion

namespace Communications.Tcp
{
    public class NetTcpClient : ITcpClient
    {
        #region Constructors

        public NetTcpClient(string address, int port) : this(address, port, DEFAULT_BUFFER_SIZE)
        {
        }

        public NetTcpClient(string address, int port, int buffersize)
        {
            Address = address;
            Port = port;

            _bufferSize = buffersize;
            _lockerConnectEvents = new object();
            _lockerTcpClientObject = new object();
            _uniqueId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Wraps a socket that is already connected: address and port come from its remote endpoint
        /// and the read thread starts at once, so Connected is not raised for this instance.
        /// </summary>
        public NetTcpClient(TcpClient tcpClient) : this(((IPEndPoint) tcpClient.Client.RemoteEndPoint).Address.ToString()
            , ((IPEndPoint) tcpClient.Client.RemoteEndPoint).Port)
        {
            _tcpClient = tcpClient;
            tcpClient.NoDelay = true;
            SetupAndStartWorkerThread();
        }

        #endregion

        #region Events

        public event ConnectedEventHandler Connected;
        public event DisconnectedEventHandler Disconnected;
        public event ReceivedEventHandler Received;
        public event SentEventHandler Sent;
        public event ErrorEventHandler Error;

        #endregion

        #region Properties

        public string Address { get; set; }
        public int Port { get; set; }
        public string Id { get { return _uniqueId; } }

        /// <summary>
        /// Reads under the same lock used when _tcpClient is replaced or cleared, so the null check
        /// and the Connected read see the same instance.
        /// </summary>
        public bool IsConnected { get { lock (_lockerTcpClientObject) return _tcpClient != null && _tcpClient.Connected; } }

        #endregion

        #region Methods

        protected void OnConnected() { if (Connected != null) Connected(this); }
        
        protected void OnDisconnected() { if (Disconnected != null) Disconnected(this); }

        protected void OnSent(byte[] message) { if (Sent != null) Sent(this, message); }

        protected void OnError(string message, Exception exc) { if (Error != null) Error(this, message, exc); }

        /// <summary>
        /// Runs on the worker thread. With a subscriber, chunks queued earlier are delivered first
        /// so order is kept. Without one the chunk is queued, and once the queue passes 100 the
        /// oldest is dropped, so the 101st arrival evicts the first.
        /// </summary>
        protected void OnReceived(byte[] message)
        {
            if (Received != null)
            {
                EmptyReceiveBuffer();
                Received(this, message);
            }
            else
            {
                lock (_rcvLocker)
                {
                    _receiveBuffer.Enqueue(message);

                    if (_receiveBuffer.Count > 100)
                    {
                        // stop the app from crashing, when it's put in the background
                        _receiveBuffer.Dequeue();
                    }
                }
            }
        }

        /// <summary>
        /// Delivers queued chunks oldest first while holding _rcvLocker, so a slow handler also
        /// holds up queueing in OnReceived. Returns at once without a subscriber and leaves the
        /// queue untouched.
        /// </summary>
        private void EmptyReceiveBuffer()
        {
            if (Received == null)
                return;

            lock (_rcvLocker)
            {
                while (_receiveBuffer.Count > 0)
                {
                    Received(this, _receiveBuffer.Dequeue());
                }
            }
        }

        /// <summary>
        /// Body of the read thread. The flag stays true only when the loop ends by request, and
        /// then Disconnect raises Disconnected after its Join. A zero-byte read or an unexpected
        /// exception clears the flag, so the cleanup below raises Disconnected instead.
        /// </summary>
        protected void WorkerThreadRun()
        {
            var workerThreadEstablishedTcpConnection = true;

            try
            {
                var buffer = new byte[_bufferSize];

                while (!_threadStop)
                {
                    // Blocks until data arrives. Returns 0 once the remote side has closed the
                    // connection, and throws when Disconnect closes the stream under it.
                    int recv = _networkStream.Read(buffer, 0, _bufferSize);

                    if (recv > 0)
                    {
                        // occurs when communication is correct
                        byte[] receivedMessage = new byte[recv];
                        // Copies only the bytes read, because buffer is reused by the next Read: a
                        // 1024-byte buffer that received 17 bytes yields a 17-byte message.
                        Array.Copy(buffer, receivedMessage, recv);
                        OnReceived(receivedMessage);
                    }
                    else
                    {
                        // occurs when communication was lost, but not reported (typically when phone made a hard power off)
                        OnError(string.Format("Error reading bytes from TCP stream, assuming connection is lost. Disconnecting. (CanRead={0}, ReadTimeout={1}, CanTimeout={2})", _networkStream.CanRead, _networkStream.ReadTimeout, _networkStream.CanTimeout), null); 
                        _threadStop = true;
                        workerThreadEstablishedTcpConnection = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Ignore the exception when user requests disconnect. 
                // The exception occurs because a method is called on a closed stream (when user disconnects)
                if (!_disconnecting)
                {
                    OnError("TCP receive failed, disconnecting.", ex);
                    workerThreadEstablishedTcpConnection = false;
                }
            }

            // Holding _lockerConnectEvents keeps this cleanup from interleaving with the
            // check-and-raise of Connected in Connect. The nested lock keeps IsConnected from
            // seeing a client that is halfway through closing.
            lock (_lockerConnectEvents)
            {
                if (_networkStream != null)
                    _networkStream.Close();

                _networkStream = null;

                lock (_lockerTcpClientObject)
                {
                    if (_tcpClient != null)
                    {
                        _tcpClient.Close();
                        _tcpClient = null;
                    }
                }

                // Only raise the disconnected event in case of (temporary) connection loss.
                // If a user has requested a disconnect, another thread is already
                // waiting on the join (from Disconnect()) and expects the disconnected
                // event to be raised only after the join.
                if (!workerThreadEstablishedTcpConnection)
                    OnDisconnected();
            }
        }

        /// <summary>
        /// Blocking connect whose exceptions are caught and reported through Error. If the failure
        /// comes after the precondition checks, Disconnect runs to release the partly built socket
        /// and thread. The flag is cleared only for the precondition failures, which must not tear
        /// down an existing connection.
        /// </summary>
        public void Connect()
        {
            bool workerThreadEstablishedTcpConnection = true;

            try
            {
                // Check Preconditions
                lock (_lockerTcpClientObject)
                {
                    // A client exists and no disconnect is in progress, so the live socket is
                    // refused rather than replaced.
                    if ((_tcpClient != null) && (!_disconnecting))
                    {
                        workerThreadEstablishedTcpConnection = false;
                        throw new InvalidOperationException("NetTcpClient is already connected");
                    }

                    if (_disconnecting)
                    {
                        workerThreadEstablishedTcpConnection = false;
                        throw new InvalidOperationException("NetTcpClient is busy disconnecting");
                    }

                    _workerThread = null;
                    
                    // DNS is resolved only once per address and the first IPv4 address is kept.
                    // If no IPv4 address is returned, _ipAddress stays null and the Connect below
                    // throws.
                    if (_ipAddress == null || _resolvedAddress != Address)
                    {
                        _ipAddress = null;
                        _resolvedAddress = Address;
                        var addresses = Dns.GetHostAddresses(Address);

                        foreach (var address in addresses)
                        {
                            if (address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                // IPv4 address.
                                _ipAddress = address;
                                break;
                            }
                        }
                    }

                    // Created inside the lock so IsConnected and a second Connect see it. The
                    // blocking connect below runs outside the lock so IsConnected does not wait on
                    // the network.
                    _tcpClient = new TcpClient();
                }

                _tcpClient.NoDelay = true;
                _tcpClient.Client.NoDelay = true;

                // Blocks until connected or failed. A failure goes to the catch, which calls
                // Disconnect to drop the new TcpClient.
                _tcpClient.Connect(new IPEndPoint(_ipAddress, Port));

                SetupAndStartWorkerThread();

                lock (_lockerConnectEvents)
                {
                    // The worker may already have seen the connection drop and cleaned up.
                    // Checking under the same lock ensures Connected is not raised after that
                    // cleanup has run.
                    if (IsConnected)
                        OnConnected();
                }
            }
            catch (Exception ex)
            {
                if (workerThreadEstablishedTcpConnection)
                {
                    OnError("TCP connect failed, disconnecting.", ex);
                    Disconnect();
                }
                else
                {
                    OnError("TCP connect failed.", ex);
                }
            }
        }

        /// <summary>
        /// Requires _tcpClient to be connected, because GetStream throws otherwise. Clearing
        /// _threadStop first stops a flag left over from the previous session from ending the new
        /// loop at once, and IsBackground lets the process exit while a read is blocked.
        /// </summary>
        private void SetupAndStartWorkerThread()
        {
            _networkStream = _tcpClient.GetStream();
            _threadStop = false;

            _workerThread = new Thread(WorkerThreadRun);
            _workerThread.IsBackground = true;
            _workerThread.Name = "NetTCPClient.Worker-"+Address+":"+Port;
            _workerThread.Start();
        }

        /// <summary>
        /// Stops the read thread and releases the socket; the finally clears _disconnecting so
        /// Connect accepts calls again. Setting _disconnecting first makes the worker treat the
        /// exception from the closed stream as expected rather than as an error.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // inform the thread we're done listening. Note 'disconnect' can be need while the connect in not yet established.
                _disconnecting = true;

                if (_workerThread != null)
                {
                    // Matching thread ids means the call comes from a handler running on the
                    // worker, such as a Received subscriber.
                    if (Thread.CurrentThread.ManagedThreadId == _workerThread.ManagedThreadId)
                    {
                        // The disconnect is occurring from within the thread itself.
                        // Below join would cause a deadlock, so only set the stop flag.
                        _threadStop = true;
                    }
                    else
                    {
                        // Closing the stream breaks the ongoing Read
                        if (_networkStream != null)
                            _networkStream.Close();

                        // If the worker already stopped itself after a lost connection, there is
                        // nothing to join.
                        if (!_threadStop)
                        {
                            _threadStop = true;
                            // Waits for the worker's cleanup, so Disconnected below is raised only
                            // after the stream and socket are closed.
                            _workerThread.Join();
                        }

                        _workerThread = null;

                        OnDisconnected();
                    }
                }
                else
                {
                    // No thread was started, for example when the TCP connect itself failed, since
                    // Connect clears _workerThread beforehand; Disconnected is still raised.
                    OnDisconnected();
                }

                // Covers the paths where the worker did not close the client: a call from the
                // worker thread and a Connect that failed before the thread started.
                lock (_lockerTcpClientObject)
                {
                    if (_tcpClient != null)
                    {
                        _tcpClient.Close();
                        _tcpClient = null;
                        _networkStream = null;
                    }
                }
            }
            finally
            {
                _disconnecting = false;
            }
        }

        /// <summary>
        /// Writes synchronously on the caller's thread. With no stream, or one that cannot be
        /// written, the message is dropped without Sent or Error. Exceptions go to Error with the
        /// bytes as dash-separated hex pairs, and a null message shows as an empty string.
        /// </summary>
        public void SendMessage(byte[] message)
        {
            try
            {
                if ((_networkStream != null) && (_networkStream.CanWrite))
                {
                    BinaryWriter writer = new BinaryWriter(_networkStream);
                    writer.Write(message, 0, message.Length);
                    OnSent(message);
                }
            }
            catch (Exception exc)
            {
                OnError(string.Format("TCP send failed for '{0}'.", BitConverter.ToString(message ?? new byte[0])), exc);
            }
        }

        #endregion

        #region Fields

        private readonly string _uniqueId;

        private const int DEFAULT_BUFFER_SIZE = 1024;
        private readonly int _bufferSize;

        /// <summary>
        /// True for the duration of Disconnect. Connect reads it to refuse, and the worker reads it
        /// to suppress its error.
        /// </summary>
        private bool _disconnecting = false;

        private readonly object _lockerConnectEvents;
        private readonly object _lockerTcpClientObject;

        private Thread _workerThread;
        /// <summary>
        /// Volatile because Disconnect writes it on another thread while the worker loop polls it.
        /// </summary>
        private volatile bool _threadStop;

        private NetworkStream _networkStream;
        private TcpClient _tcpClient;
        private IPAddress _ipAddress;
        /// <summary>
        /// The Address that _ipAddress was resolved from, so changing Address forces a fresh
        /// lookup.
        /// </summary>
        private string _resolvedAddress;

        #endregion

        /// <summary>
        /// Delivers chunks that were queued while nobody subscribed, for example right after a
        /// subscriber attaches. Does nothing if there is still no subscriber.
        /// </summary>
        internal void Flush()
        {
            EmptyReceiveBuffer();
        }

        /// <summary>
        /// Filled only while Received has no subscriber, and capped at 100 chunks by OnReceived.
        /// </summary>
        private readonly Queue<byte[]> _receiveBuffer = new Queue<byte[]>();
        private readonly object _rcvLocker = new object();

    }
}
