/*
 * Connects to an IP interface over TCP, checks its API version, and then sends JSON requests
 * strictly one at a time, matching replies to the single pending request. BeginConnect creates the
 * timeout timer and the worker-thread request queue. SyncConnect then resolves an address, builds
 * a TCP client wrapped by a transport client and connects, on a thread-pool thread. The connect
 * event queues a system-info request; its callback checks the version and queues start-events,
 * whose success sets Connected. After each send the queue worker blocks until a reply, the timer
 * or a disconnect signals _messageTimeoutAutoResetEvent.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Backbone.CommunicationInterfaces;
using ValnoNex.IpDiscovery;
using ValnoNex.Shared.Communications.Tcp;
using ValnoNex.Shared.IIpInterfaceProxy;
using ValnoNex.Shared.IpInterfaceProxyTcp;
using ValnoNex.Utilities.Logging;
using IIpInterfaceProxy;
using IIpInterfaceProxy.DispatchAdapter;
using IIpInterfaceProxy.IpProxyRequest;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;
using ITcpClient = global::Communications.Tcp.ITcpClient;
using ITransportClient = global::Communications.TransportProtocol.ITransportClient;
using ITransportClientFactory = global::Communications.TransportProtocol.ITransportClientFactory;
using ErrorEnum = ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum;

namespace IpInterfaceProxyTcp
{
    /// <summary>
    /// API for the Ip Interface.
    /// Responsible to discover and connect to the Ip Interface, verify its API version,
    /// send requests and read the received messages.
    /// </summary>
    public class IpInterfaceProxyTcp :IIpInterfaceProxy.IIpInterfaceProxy, IDisposable
    {
        /// <summary>
        /// A remote version must equal one of these two exactly. 1.21 also marks the peer as a
        /// connected controller, and SystemInfoResponseCallback rejects any other version.
        /// </summary>
        private static readonly APIVersion _supportedIpInterfaceApiVersion = new APIVersion(1, 19);
        private static readonly APIVersion _supportedConnectedControllerApiVersion = new APIVersion(1, 21);
        
        private IIpInterfaceProxy.ProxyState _state;
        private WaitScreenGuard _waitScreenGuard;
        private readonly ITcpClientFactory _tcpClientFactory;
        private readonly ITransportClientFactory _transportClientFactory;
        private const int MESSAGE_TIMEOUT_DEFAULT_MS = 5000;
        private const int IP_INTERFACE_TCP_PORT_NR = 8081;
        private ITcpClient _tcpClient;
        private ITransportClient _transportClient;
        private const int DISCOVERY_TIMEOUT = 1500;
        /// <summary>
        /// Created on the first connect and nulled by StopMessageQueue. Its single worker thread
        /// processes one request at a time, which keeps only one request outstanding.
        /// </summary>
        private PumpedMessageQueue<RequestWorkItem> _requestQueue;
        /// <summary>
        /// Recreated by each BeginConnect, armed per request in requestQueue_OnMessage, stopped on
        /// a complete reply and nulled by SyncDisconnect. A null timer tells the worker that a
        /// disconnect has happened.
        /// </summary>
        private Timer _messageTimeoutTimer;
        /// <summary>
        /// Signalled when the pending request ends by reply, timeout or disconnect; the queue
        /// worker waits on it before taking the next request.
        /// </summary>
        private readonly AutoResetEvent _messageTimeoutAutoResetEvent=new AutoResetEvent(false);
        private const int MESSAGE_TIMEOUT_MILLISEC = 5000;
        /// <summary>
        /// Applies only to energy-data requests; every other request uses MESSAGE_TIMEOUT_MILLISEC.
        /// </summary>
        private const int MESSAGE_TIMEOUT_GETENERGYDATA_MS = 120000;
        /// <summary>
        /// The one request awaiting a reply, or null. The queue worker sets it, and a complete
        /// reply, a timeout or a disconnect clears it, always under _pendingMessageLocker. The same
        /// lock also serializes the receive, timeout and disconnect paths.
        /// </summary>
        private RequestWorkItem _pendingMessage;
        private readonly object _pendingMessageLocker = new object(); // Lock for _pendingMessage;
        private IDispatchOnUiThread _dispatchAdapter;
        private readonly IIpDiscoveryHelper _ipDiscoveryHelper;
        private readonly NhcMessageFactory _messageFactory=new NhcMessageFactory();
        /// <summary>
        /// Messages accepted so far for the pending request, for replies that span several
        /// messages. Its count tells the request how many parts it already has, and it is emptied
        /// whenever a response is built or the pending request is cleared.
        /// </summary>
        private readonly List<NhcMessage> _validReceivedMessageBuffer=new List<NhcMessage>();
        

        public IpInterfaceProxyTcp(ITcpClientFactory tcpClientFactory, 
                                   ITransportClientFactory transportClientFactory, 
                                   IIpDiscoveryHelper ipDiscoveryHelper,
                                   WaitScreenGuard waitScreenGuard)
        {
            Configuration = new IpInterfaceProxyTcpConfig();
            _tcpClientFactory = tcpClientFactory;
            _transportClientFactory = transportClientFactory;
            _ipDiscoveryHelper = ipDiscoveryHelper;
            _waitScreenGuard = waitScreenGuard;
            // No dispatch adapter exists yet, so setting Initializing here raises no
            // ProxyStateChanged event; only the log entry is written.
            State = IIpInterfaceProxy.ProxyState.Initializing;
        }

        /// <summary>
        /// Set true when the system-info reply reports version 1.21. No code here sets it back to
        /// false, so it keeps its value across reconnects.
        /// </summary>
        public bool IsConnectedToConnectedController { get; private set; }

        public IIpInterfaceProxy.ProxyState State
        {
            get
            {
                return _state;
            }
            private set
            {
                IIpInterfaceProxy.ProxyState oldValue = _state;
                _state = value;

                // The event fires only on a real change and only after BeginConnect has supplied a
                // dispatch adapter. The handler is read inside the dispatched delegate, so the
                // subscribers present when the dispatch runs are the ones called.
                if (oldValue != value && _dispatchAdapter != null)
                {
                    _dispatchAdapter.Invoke(delegate
                        {
                            EventHandler<ValueChangedEventArgs<IIpInterfaceProxy.ProxyState>> stateChanged
                                = ProxyStateChanged;

                            if (stateChanged != null)
                            {
                                stateChanged(this, new ValueChangedEventArgs<IIpInterfaceProxy.ProxyState>(oldValue, value, null));
                            }
                        });
                }
                // Written on every assignment, including ones that leave the state unchanged;
                // argument {1} is the old state and {0} the new one.
                Log.WriteLog(LogMsgType.Note, "State changed from {1} to {0}", _state.ToString(), oldValue.ToString());
            }
        }

        internal IpInterfaceProxyTcpConfig Configuration { get; set; }

        public bool IsInitialized
        {
            get
            {
                // Becomes true at the first assignment away from Initializing, normally
                // Discovering in BeginConnect; nothing here assigns Initializing again.
                return State != IIpInterfaceProxy.ProxyState.Initializing;
            }
        }

        /// <summary>
        /// States events changed from an older to a newer value (if the ProxyState order change these events also would fire if the new state is smaller).
        /// E.g. connected state between 2 requests would fire connected events.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<IIpInterfaceProxy.ProxyState>> ProxyStateChanged;

        public event EventHandler<IpProxyNotificationEventArgs> ProxyNotificationOccurred;

        public void BeginConnect(IDispatchOnUiThread dispatchAdapter)
        {
            // Must run before any request is queued: it supplies the adapter that delivers events
            // and responses, and the queue that AddRequestToQueue posts to.
            _dispatchAdapter = dispatchAdapter;
            // Created idle, with infinite due time and period; requestQueue_OnMessage arms it for
            // each request. A fresh timer is made on every call because SyncDisconnect nulls the
            // old one.
            _messageTimeoutTimer = new Timer(MessageTimeoutHandler, null, Timeout.Infinite, Timeout.Infinite);
            // The queue survives a failed connect but not a disconnect, because StopMessageQueue
            // nulls it; a later BeginConnect then builds and starts a new one.
            if (_requestQueue == null)
            {
                _requestQueue = new PumpedMessageQueue<RequestWorkItem>("IpProxyRequestQueue");
                _requestQueue.OnMessage += requestQueue_OnMessage;
                _requestQueue.Start();
            }

            State = IIpInterfaceProxy.ProxyState.Discovering;
            // Discovery and connecting block, so they run on a thread-pool thread and this method
            // returns at once in Discovering.
            ThreadPool.QueueUserWorkItem(SyncConnect);
        }

        public void Disconnect()
        {
            // Runs the disconnect synchronously on the caller's thread. Nothing happens before the
            // first connect or while a disconnect is already under way.
            if (IsInitialized
                && State != IIpInterfaceProxy.ProxyState.Initializing
                && State != IIpInterfaceProxy.ProxyState.Disconnecting)
            {
                SyncDisconnect(null);
            }
        }

        public void BeginDisconnect()
        {
            if (IsInitialized 
                && State != IIpInterfaceProxy.ProxyState.Initializing 
                && State != IIpInterfaceProxy.ProxyState.Disconnecting)
            {
                ThreadPool.QueueUserWorkItem(SyncDisconnect);
            }
        }

        public void BeginSendRequest(IpProxyRequest request, IpProxyResponseHandlerDelegate responseHandlerDelegate)
        {
            // Requests are silently dropped, and their handler is never called, unless the
            // handshake has finished (Connected) and both arguments are present. Handshake
            // requests bypass this check by calling AddRequestToQueue directly while the state is
            // Verifying.
            if (IsInitialized 
                && State == IIpInterfaceProxy.ProxyState.Connected 
                && request != null 
                && responseHandlerDelegate != null)
            {
                AddRequestToQueue(request, responseHandlerDelegate);
            }
        }

        public void Dispose()
        {
            // Setting the state first raises the Disconnected event through the dispatch adapter,
            // if one is set, before the clients are torn down.
            State = IIpInterfaceProxy.ProxyState.Disconnected;
            if (_tcpClient != null)
            {
                // Stop listening to client's events
                if (_tcpClient.IsConnected)
                {
                    _tcpClient.Disconnect();
                }
                _tcpClient.Connected -= tcpClient_Connected;
                _tcpClient.Disconnected -= tcpClient_Disconnected;
                _tcpClient.Received -= tcpClient_Received;
                _tcpClient.Sent -= tcpClient_Sent;
                _tcpClient.Error -= tcpClient_Error;
            }

            if (_transportClient != null)
            {
                _transportClient.DetachFromClient();
                _transportClient.Received -= transportClient_Received;
                _transportClient.Sent -= transportClient_Sent;
                _transportClient.Error -= transportClient_Error;
                _transportClient.Dispose();
            }
        }

        private void ReleaseClients()
        {
            if (_tcpClient != null)
            {
                // Handlers are removed before Disconnect, so tearing down an old client cannot
                // fire tcpClient_Disconnected and overwrite the state of the connection that
                // SyncConnect is about to build.
                _tcpClient.Connected -= tcpClient_Connected;
                _tcpClient.Disconnected -= tcpClient_Disconnected;
                _tcpClient.Received -= tcpClient_Received;
                _tcpClient.Sent -= tcpClient_Sent;
                _tcpClient.Error -= tcpClient_Error;
                if (_tcpClient.IsConnected)
                {
                    _tcpClient.Disconnect();
                }
            }
            if (_transportClient != null)
            {
                // The transport client is detached from the TCP client and disposed; the fields
                // keep the old references until SyncConnect replaces them.
                _transportClient.DetachFromClient();
                _transportClient.Received -= transportClient_Received;
                _transportClient.Sent -= transportClient_Sent;
                _transportClient.Error -= transportClient_Error;
                _transportClient.Dispose();
            }
        }

        private void StopMessageQueue()
        {
            if (_requestQueue != null)
            {
                // Stop joins the worker thread, so this blocks until the current
                // requestQueue_OnMessage returns. That is why SyncDisconnect releases the worker's
                // wait first.
                _requestQueue.Stop();
                _requestQueue.OnMessage -= requestQueue_OnMessage;
                // Nulled so that the next BeginConnect creates and starts a new queue.
                _requestQueue = null;
            }
        }

        /// <summary>
        /// Does the connect. NOTE: will block until connection successful or failed
        /// </summary>
        /// <param name="state"></param>
        private void SyncConnect(object state)
        {
            State = IIpInterfaceProxy.ProxyState.Discovering;
            var remoteIP = DiscoverRemoteIP();
            // Only a discovery that finds no address yields an empty string here, and that case
            // has already raised a ConnectionError notification. No clients are created.
            if (string.IsNullOrEmpty(remoteIP))
            {
                State = IIpInterfaceProxy.ProxyState.ConnectionError;
                return;
            }

            // Clients from an earlier attempt are unhooked and disposed before new ones replace
            // the fields.
            ReleaseClients();
            _tcpClient = _tcpClientFactory.CreateTcpClient(Configuration, remoteIP, IP_INTERFACE_TCP_PORT_NR);
            // All handlers are attached before Connect, so a Connected or Error event raised
            // during Connect is not missed.
            _tcpClient.Connected += tcpClient_Connected;
            _tcpClient.Disconnected += tcpClient_Disconnected;
            _tcpClient.Error += tcpClient_Error;
            _tcpClient.Received += tcpClient_Received;
            _tcpClient.Sent += tcpClient_Sent;

            _transportClient = _transportClientFactory.CreateTransportClient(Configuration);

            // Attach the tcpClient, so that the transportClient listens to the tcpClients events
            _transportClient.AttachToClient(_tcpClient);

            _transportClient.Received += transportClient_Received;
            _transportClient.Sent += transportClient_Sent;
            _transportClient.Error += transportClient_Error;

            // Verifying must hold when the handshake callbacks run, which can be inside Connect;
            // otherwise they only log an error.
            State = IIpInterfaceProxy.ProxyState.Verifying;
            // A successful connect raises tcpClient_Connected, which queues the system-info
            // request that starts the handshake; failures arrive through tcpClient_Error.
            _tcpClient.Connect();
        }

        /// <summary>
        /// Blocking call.
        /// </summary>
        /// <returns>Discovered IP</returns>
        private string DiscoverRemoteIP()
        {
            // Precedence is simulation mode (loopback), then discovery when no custom address is
            // set, then the custom address. Discovery runs with DISCOVERY_TIMEOUT of 1500 ms, and
            // if several interfaces answer, the first in the list is used.
            var remoteIP = string.Empty;

            if (Configuration.SimulationMode)
            {
                remoteIP = "127.0.0.1";
            }
            else if (string.IsNullOrEmpty(Configuration.CustomRemoteAddress))
            {
                var discovery = new IpInterfaceDiscovery(Log.Instance, _ipDiscoveryHelper);
                discovery.DiscoveryTimeOut = DISCOVERY_TIMEOUT;
                List<IpData> remoteIPs = discovery.ExecuteDiscoveryForIpInterface();
                if (remoteIPs.Count == 0)
                {
                    // No interface answered: the error is reported here, and the empty string
                    // tells SyncConnect to stop.
                    ProxyNotification(new IpProxyNotification() { Error = ErrorEnum.ConnectionError });
                }
                else
                {
                    string detectedIPs = "Found " + remoteIPs.Count + " remote IPs: ";
                    remoteIP = remoteIPs[0].IpAddress.ToString();

                    // Builds the log text with separators between entries. For three addresses a,
                    // b, c it yields "Found 3 remote IPs: a; b; c"; the last address is appended
                    // after the loop, without a trailing separator.
                    for (var i = 0; i < remoteIPs.Count - 1; i++)
                    {
                        detectedIPs += remoteIPs[i].IpAddress.ToString() + "; ";
                    }
                    detectedIPs += remoteIPs[remoteIPs.Count - 1].IpAddress.ToString();
                    Log.WriteLog(LogMsgType.Note, detectedIPs);

                    // For now pick the 1st detected remote IP
                    Log.WriteLog(LogMsgType.Note, "Connecting to the address " + remoteIP);
                }
            }
            else
            {
                remoteIP = Configuration.CustomRemoteAddress;
                Log.WriteLog(LogMsgType.Note, "Using the Custom Remote Address " + remoteIP);
            }
            return remoteIP;
        }

        /// <summary>
        /// Do the disconnect. NOTE: will block until connection successful or failed
        /// </summary>
        /// <param name="state"></param>
        private void SyncDisconnect(object state)
        {
            // Disconnecting is set first so the queue worker drops any further items and repeated
            // Disconnect or BeginDisconnect calls are ignored.
            State = IIpInterfaceProxy.ProxyState.Disconnecting;
            // Under the lock, the timer is stopped and nulled, the pending request cleared and the
            // worker's wait released. A worker about to send then sees the null timer and returns
            // unsent, and the released wait lets the join in StopMessageQueue complete.
            lock (_pendingMessageLocker)
            {
                if (_messageTimeoutTimer != null)
                {
                    _messageTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite); // deactivate timer
                    _messageTimeoutTimer = null;
                }
                ClearPendingMessage();
                _messageTimeoutAutoResetEvent.Set();
            }
            StopMessageQueue();
            // tcpClient_Disconnected may also set Disconnected; the final assignment ensures the
            // state ends there even if the client raises no event.
            if (_tcpClient != null)
            {
                _tcpClient.Disconnect();
            }
            State = IIpInterfaceProxy.ProxyState.Disconnected;
        }

        /// <summary>
        /// Adds the request to the queue
        /// </summary>
        /// <param name="request">Request to be added to the queue</param>
        /// <param name="responseHandlerDelegate">Response handler Delegate </param>
        private void AddRequestToQueue(IpProxyRequest request, IpProxyResponseHandlerDelegate responseHandlerDelegate)
        {
            // Energy-channel write requests are left out of this log line. The count logged is the
            // queue length before this item is added.
            if (!(request is IpProxyRequestWriteEnergyChannelData))
            {
                Log.WriteLog(LogMsgType.Note, "Q[{0}]+ {1}{2}", _requestQueue.Count, (request.InternalRequest ? "[INT]" : string.Empty), request.ToJSONString());
            }
            // Checked before posting, so the guard sees how long the items already waiting have
            // been queued.
            if (_waitScreenGuard != null)
            {
                _waitScreenGuard.NeedForWaitScreen(_requestQueue);
            }
            // Requires _requestQueue to exist, that is, BeginConnect has run and no disconnect has
            // stopped the queue since. The message type is always 0.
            _requestQueue.PostMessage(0, new RequestWorkItem() { Request = request, ResponseDelegate = responseHandlerDelegate });
        }

        /// <summary>
        /// Runs on the queue's worker thread, one item at a time. Because it blocks until the
        /// request finishes, the next item is not sent before then.
        /// </summary>
        private void requestQueue_OnMessage(int messagetype, RequestWorkItem workItem)
        {
            try
            {
                // Malformed items, and items taken while initializing or disconnecting, are
                // dropped without calling their response delegate.
                if (workItem == null || workItem.Request == null || workItem.ResponseDelegate == null)
                {
                    return;
                }
                if (State == IIpInterfaceProxy.ProxyState.Initializing || State == IIpInterfaceProxy.ProxyState.Disconnecting)
                {
                    return;
                }
                lock (_pendingMessageLocker)
                {
                    // Published before sending, so that a reply arriving immediately finds its
                    // request.
                    _pendingMessage = workItem;
                }
                // Clears a signal left by an earlier request's late timeout or by a disconnect, so
                // the wait below belongs to this request.
                _messageTimeoutAutoResetEvent.Reset();
                int timeoutvalue = GetRequestTimeOut(workItem.Request);
                lock (_pendingMessageLocker)
                {
                    // A null timer means SyncDisconnect has run; the item is abandoned unsent.
                    if (_messageTimeoutTimer == null)
                    {
                        return;
                    }
                    // Sending and arming the timer under the lock keeps transportClient_Received,
                    // which needs the same lock, from handling the reply and stopping the timer
                    // before it has been started.
                    SendRequest(workItem.Request);
                    _messageTimeoutTimer.Change(timeoutvalue, Timeout.Infinite); // Start timer to wait for reply
                }
                // Backstop only: the timer normally ends the wait at timeoutvalue. For a default
                // request the worker gives up after 3 × 5000 = 15000 ms, and for energy data after
                // 360000 ms. It then moves on with only a log entry.
                if (!_messageTimeoutAutoResetEvent.WaitOne(3 * timeoutvalue))
                {
                    Log.WriteLog(LogMsgType.Error, "msg send 3timeout");
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                throw;
            }
        }

        private int GetRequestTimeOut(IpProxyRequest request)
        {
            if (request is IpProxyRequestGetEnergyData)
            {
                return MESSAGE_TIMEOUT_GETENERGYDATA_MS;
            }
            return MESSAGE_TIMEOUT_MILLISEC;
        }


        /// <summary>
        /// Sends the request.
        /// </summary>
        /// <param name="request">Request to be sent</param>
        private void SendRequest(IpProxyRequest request)
        {
            var jsonRequest = request.ToJSONString();
            Log.WriteLog(LogMsgType.Debug, ">{0}", jsonRequest);
            SendString(jsonRequest);
        }

        /// <summary>
        /// Sends the json string.
        /// </summary>
        /// <param name="msgString">Message to be sent</param>
        private void SendString(string msgString)
        {
            // The JSON is encoded as UTF-8, matching the decoding in transportClient_Received, and
            // handed to the transport client, which must already exist from SyncConnect.
            byte[] txdata = Encoding.UTF8.GetBytes(msgString);
            _transportClient.SendMessage(txdata);
        }

        private void tcpClient_Disconnected(object sender)
        {
            // A pending request is not cleared here; its timer is left to expire and report the
            // lost connection through MessageTimeoutHandler.
            State = IIpInterfaceProxy.ProxyState.Disconnected;
        }

        private void tcpClient_Connected(object sender)
        {
            // First handshake step. It is queued directly because the state is still Verifying and
            // BeginSendRequest would reject it.
            AddRequestToQueue(new IpProxyRequestSystemInfo(), SystemInfoResponseCallback);
        }

        private void SystemInfoResponseCallback(IpProxyResponse response)
        {
            // Handshake replies are honoured only while Verifying; in any other state they are
            // just logged.
            if (State == IIpInterfaceProxy.ProxyState.Verifying)
            {
                if (response.Success && response is IpProxyResponseSystemInfo)
                {
                    Log.WriteLog(LogMsgType.Note, "System info: {0}", (response as IpProxyResponseSystemInfo).Data);
                    APIVersion remoteVersion = (response as IpProxyResponseSystemInfo).APIVersion;
                    // Example: remote 1.21 sets the controller flag and matches; 1.19 matches;
                    // 1.20 matches neither and leads to VersionMismatch.
                    if(remoteVersion.Equals(_supportedConnectedControllerApiVersion))
                    {
                        IsConnectedToConnectedController = true;
                    }
                    bool haveMatch =
                        remoteVersion.Equals(_supportedIpInterfaceApiVersion) ||
                        remoteVersion.Equals(_supportedConnectedControllerApiVersion);
                    if (haveMatch)
                    {
                        Log.WriteLog(LogMsgType.Note, "Remote API version {0} is supported by this application.", remoteVersion);
                        AddRequestToQueue(new IpProxyRequestStartEvents(), StartEventsResponseCallback);
                    }
                    else
                    {
                        Log.WriteLog(LogMsgType.Error, "Remote API version {0} is not supported by this application.", remoteVersion);
                        State = IIpInterfaceProxy.ProxyState.VersionMismatch;
                        // The error code depends on the remote version relative to 1.19. A newer
                        // remote, such as 1.20, gives ConnectionError; an older one, such as 1.18,
                        // gives AppVersionGreaterThanSystemVersion.
                        ProxyNotification(new IpProxyNotification() { Error = remoteVersion > _supportedIpInterfaceApiVersion ? ErrorEnum.ConnectionError : ErrorEnum.AppVersionGreaterThanSystemVersion }); // notify CommunicationHandler that we tried to connect with incorrect version
                    }
                }
                else
                {
                    // A failed reply, or a reply of another type, also ends the handshake.
                    Log.WriteLog(LogMsgType.Error, "Version verification failed");
                    State = IIpInterfaceProxy.ProxyState.ConnectionError;
                    ProxyNotification(new IpProxyNotification() { Error = ErrorEnum.ConnectionError }); // notify CommunicationHandler that the version verification failed
                }
            }
            else
            {
                Log.WriteLog(LogMsgType.Error, "programming error in version match");
            }
        }

        private void StartEventsResponseCallback(IpProxyResponse response)
        {
            if (State == IIpInterfaceProxy.ProxyState.Verifying)
            {
                if (response.Success)
                {
                    // Only now does BeginSendRequest start accepting caller requests.
                    State = IIpInterfaceProxy.ProxyState.Connected;
                }
                else
                {
                    Log.WriteLog(LogMsgType.Error, "Connection error: Events could not be started");
                    State = IIpInterfaceProxy.ProxyState.ConnectionError;
                    ProxyNotification(new IpProxyNotification() { Error = ErrorEnum.ConnectionError }); 
                }
            }
            else
            {
                Log.WriteLog(LogMsgType.Error, "programming error with start events");
            }
        }

        private void tcpClient_Sent(object sender, byte[] message)
        {
        }

        private void tcpClient_Received(object sender, byte[] message)
        {
        }

        private void transportClient_Sent(object sender, byte[] message)
        {
        }

        private void transportClient_Received(object sender, byte[] message)
        {
            // The whole receive path holds the lock, so the timeout handler and SyncDisconnect
            // cannot clear the pending request midway.
            lock (_pendingMessageLocker)
            {
                string jsonString = Encoding.UTF8.GetString(message);
                Log.WriteLog(LogMsgType.Debug, "<{0}", jsonString);
                NhcMessage nhcMessage = _messageFactory.ParseResponse(jsonString);
                // An unparseable message is logged here and then also takes the "no message
                // expected" branch below.
                if (nhcMessage == null)
                {
                    Log.WriteLog(LogMsgType.Warning, "Received unexpected or invalid message: {0}", jsonString);
                }
                if (_pendingMessage != null && nhcMessage != null)
                {
                    bool expectedType, canConstructResponse;
                    // The request decides whether the message belongs to it and whether a response
                    // can be built from the parts already buffered. Take a reply made of two
                    // messages: the first arrives with count 0 and is only buffered; the second
                    // arrives with count 1 and triggers ConstructResponse on both.
                    _pendingMessage.Request.ValidateReceivedMessage(nhcMessage, _validReceivedMessageBuffer.Count,
                                                                      out expectedType, out canConstructResponse);
                    if (expectedType)
                    {
                        _validReceivedMessageBuffer.Add(nhcMessage);
                        
                        if (canConstructResponse)
                        {
                            IpProxyResponse response = null;
                            response = _pendingMessage.Request.ConstructResponse(_validReceivedMessageBuffer);
                            // The buffer is emptied even when construction fails. In that case the
                            // request stays pending and its timer keeps running, so it eventually
                            // times out.
                            _validReceivedMessageBuffer.Clear();
                            if (response != null)
                            {
                                Log.WriteLog(LogMsgType.Note, "Q[{0}]-: {1}", _requestQueue.Count, jsonString);
                                // Order matters. The timer is stopped first so it cannot report
                                // this request as lost, and the pending request is cleared before
                                // the worker is released to send the next one.
                                _messageTimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
                                if (_waitScreenGuard != null)
                                {
                                    // Hides the wait screen only if no requests are queued or
                                    // still in the current batch.
                                    _waitScreenGuard.CanRemoveWaitScreen(_requestQueue);
                                }
                                InvokeResponse(_pendingMessage.ResponseDelegate, response);
                                ClearPendingMessage();
                                _messageTimeoutAutoResetEvent.Set();
                            }
                            else
                            {
                                Log.WriteLog(LogMsgType.Error, "Error creating response for request {0}", _pendingMessage.Request.ToJSONString());
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog(LogMsgType.Warning,
                                     "Received a valid message, but it was of an unexpected type for the current pending request. {0}",
                                     jsonString);
                    }
                }
                else
                {
                    Log.WriteLog(LogMsgType.Warning, "Message received while no message expected: {0}", jsonString);
                }
            }
        }

        private void transportClient_Error(object sender, string description, Exception exception)
        {
            // Transport errors are only logged; they change neither the state nor the pending
            // request.
            Log.WriteLog(LogMsgType.Error, "Transport client error {0}", description);
            if (exception != null)
            {
                Log.WriteLog(exception);
            }
        }

        private void tcpClient_Error(object sender, string message, Exception exception)
        {
            Log.WriteLog(LogMsgType.Error, "TCP client error '{0}'", message);
            Log.WriteLog(exception);

            /* If we are verifying the discovered IP Interface and we get connection refused
             * we may be using an old version of the Ip Interface.
             */
            if(State == IIpInterfaceProxy.ProxyState.Verifying 
                && exception is SocketException 
                && ((SocketException)exception).SocketErrorCode == SocketError.ConnectionRefused)
            {
                Log.WriteLog(LogMsgType.Error, "Connection refused by the discovered IP Interface. Assuming IP Interface version is too old.");
                State = IIpInterfaceProxy.ProxyState.VersionMismatch;
                ProxyNotification(new IpProxyNotification() { Error = ErrorEnum.AppVersionGreaterThanSystemVersion });
                                                                // notify CommunicationHandler that Ip int version was too low
            }
            else
            {
                // Any other TCP error, including one during Verifying, is reported as a lost
                // connection and moves the state to ConnectionError.
                ProxyNotification(new IpProxyNotification() { Error = ErrorEnum.ConnectionLostError }); // notify CommunicationHandler that the connection was lost
                State = IIpInterfaceProxy.ProxyState.ConnectionError;
            }
        }

        private void ClearPendingMessage()
        {
            // Monitor locks are re-entrant, so this can be called from code already holding
            // _pendingMessageLocker, as the receive, timeout and disconnect paths do.
            lock (_pendingMessageLocker)
            {
                _pendingMessage = null;
                _validReceivedMessageBuffer.Clear();
            }
        }

        private void InvokeResponse(IpProxyResponseHandlerDelegate responseDelegate, IpProxyResponse response)
        {
            // Without a dispatch adapter the response is dropped. The delegate is captured for the
            // dispatched call, so clearing _pendingMessage right afterwards does not affect it.
            if (_dispatchAdapter != null)
            {
                _dispatchAdapter.Invoke(delegate
                                            {
                                                if (responseDelegate != null)
                                                {
                                                    responseDelegate(response);
                                                }
                                            });
            }
        }

        /// <summary>
        /// Called when message timeout timer has elapsed; if the message is still pending,
        /// reports a lost connection.
        /// </summary>
        /// <param name="state"></param>
        private void MessageTimeoutHandler(object state)
        {
            lock ( _pendingMessageLocker)
            {
                // A null pending request means a reply or a disconnect already finished it, so a
                // late tick does nothing.
                if (_pendingMessage != null)
                {
                    Log.WriteLog(LogMsgType.Error, "Timeout on msg {0}", _pendingMessage.Request.ToJSONString());
                    // Releases the worker before clearing. The response delegate of a timed-out
                    // request is never called.
                    _messageTimeoutAutoResetEvent.Set();
                    ProxyNotification(new IpProxyNotification() { Error = ErrorEnum.ConnectionLostError });
                    State = IIpInterfaceProxy.ProxyState.ConnectionError;
                    ClearPendingMessage();
                }
            }
        }

        /// <summary>
        /// Invokes the proxy notification event in the main thread.
        /// </summary>
        /// <param name="notification"></param>
        private void ProxyNotification(IpProxyNotification notification)
        {
            EventHandler<IpProxyNotificationEventArgs> localEvent = ProxyNotificationOccurred; //local copy to prevent race conditions
            // Nothing is raised unless there is both a subscriber and a dispatch adapter. Every
            // notification carries CloseApp set to true, whatever the error.
            if(localEvent != null && _dispatchAdapter != null)
            {
                _dispatchAdapter.Invoke(delegate
                                            {
                                                localEvent(this, new IpProxyNotificationEventArgs() { Error = notification.Error, CloseApp = true });
                                            });
            }
        }
    }
}
