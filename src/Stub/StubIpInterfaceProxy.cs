/*
 * Loops the application's outgoing messages back through a stub behaviour in place of a network.
 * BeginConnect creates a simulation-mode transport client and wires two events. Bytes the client
 * sends are decoded, parsed as a command request and handed to the behaviour strategy on a
 * thread-pool thread. Each reply the strategy raises is serialized to JSON and fed back through
 * the client's ReceiveMessage. BeginDisconnect removes both handlers and expects BeginConnect to
 * have run first.
 */
using System.Threading;
using ValnoNex.Shared.IpInterfaceProxyTcp;
using ValnoNex.Shared.Communications.TransportProtocol;
using IIpInterfaceProxy.DispatchAdapter;
using IIpInterfaceProxy.NhcMessages;

namespace Stub
{
    public class StubIpInterfaceProxy
    {
        #region private members

        private readonly Communications.TransportProtocol.ITransportClientFactory _transportClientFactory;
        private StubTransportClient _transportClient;

        private readonly NhcMessageFactory _messageFactory;
        private readonly IStubBehaviourStrategy _stubBehaviourStrategy;

        #endregion

        public StubIpInterfaceProxy(Communications.TransportProtocol.ITransportClientFactory transportClientFactory,
                                                                      IStubBehaviourStrategy stubBehaviourStrategy)
        {
            _transportClientFactory = transportClientFactory;
            _messageFactory = new NhcMessageFactory();
            _stubBehaviourStrategy = stubBehaviourStrategy;
        }

        #region properties

        public IIpInterfaceProxy.ProxyState State { get; private set; }
        public bool IsInitialized { get; private set; }

        #endregion

        #region public methods

        public void BeginConnect(IDispatchOnUiThread dispatchAdapter)
        {
            // The factory result is cast with as, so a client that is not a StubTransportClient
            // leaves the field null, and the next line then throws NullReferenceException.
            _transportClient = _transportClientFactory.CreateTransportClient(
                    new IpInterfaceProxyTcpConfig {SimulationMode = true}) as StubTransportClient;

            _transportClient.Sent += HandleIncomingMessage;
            _stubBehaviourStrategy.IncomingRequestHandled += SendMessage;
        }

        public void BeginDisconnect()
        {
            _transportClient.Sent -= HandleIncomingMessage;
            _stubBehaviourStrategy.IncomingRequestHandled -= SendMessage;
        }

        #endregion

        #region dispatching of requests and replies

        /// <summary>
        /// Queuing the work lets the transport's Sent event return without waiting on the
        /// behaviour. As a result, requests are handled off the sender's thread with no guaranteed
        /// order between them.
        /// </summary>
        private void HandleIncomingMessage(object sender, byte[] message)
        {
            // propagate the message to the Behaviour
            ThreadPool.QueueUserWorkItem(state =>
            {
                var messageStr = System.Text.Encoding.UTF8.GetString(message);
                ValnoNex.Utilities.Logging.Log.WriteLog(ValnoNex.Utilities.Logging.LogMsgType.Debug, "[STUB] Incoming message: {0}.", messageStr);
                // The as cast yields null for a parsed message that is not an NhcCommandRequest,
                // and that value is passed on as is.
                var request = _messageFactory.ParseRequest(messageStr) as NhcCommandRequest;

                _stubBehaviourStrategy.HandleIncomingRequest(request);

            });
        }



        /// <summary>
        /// Runs on whichever thread raises IncomingRequestHandled. The JSON text is sent as UTF-8
        /// bytes.
        /// </summary>
        private void SendMessage(object sender, NhcMessage message)
        {
            string output = message.ToJSON();
            ValnoNex.Utilities.Logging.Log.WriteLog(ValnoNex.Utilities.Logging.LogMsgType.Debug, "[STUB] Sending reply: {0}.", output);

            // send response
            var data = System.Text.Encoding.UTF8.GetBytes(output);
            _transportClient.ReceiveMessage(data);
        }

        #endregion
    }

}
