/*
 * Stands in for a real TCP client in simulation mode. Connect and Disconnect only log, set
 * IsConnected and raise their event synchronously on the caller's thread. This class itself never
 * sends or receives bytes.
 */
#region Using

using System;
using Communications.Tcp;
using ValnoNex.Shared.IpInterfaceProxyTcp;
using ValnoNex.Utilities.Logging;

#endregion

namespace ValnoNex.Shared.Communications.Tcp
{
    public class StubTcpClient : ITcpClient
    {
        #region Constructor

        public StubTcpClient(string address, int port)
        {
            Address = address;
            Port = port;
        }

        #endregion

        #region Events

        public event ConnectedEventHandler Connected;
        public event DisconnectedEventHandler Disconnected;
        public event ReceivedEventHandler Received;
        public event SentEventHandler Sent;
        public event ErrorEventHandler Error;

        #endregion

        #region Methods

        /// <summary>
        /// Succeeds unconditionally, and calling it twice raises Connected twice.
        /// </summary>
        public void Connect()
        {
            Log.WriteLog(LogMsgType.Debug, "[STUB] TCP client connected.");

            IsConnected = true;
            OnConnected();
        }

        public void Disconnect()
        {
            Log.WriteLog(LogMsgType.Debug, "[STUB] TCP client disconnected.");

            IsConnected = false;
            OnDisconnected();
        }

        /// <summary>
        /// Discards the message without raising Sent or Error.
        /// </summary>
        public void SendMessage(byte[] message)
        {
        }

        private void OnConnected()
        {
            if (Connected != null)
            { Connected(this); }
        }

        private void OnDisconnected()
        {
            if (Disconnected != null)
            { Disconnected(this); }
        }

        /// <summary>
        /// Nothing in this class calls OnReceived, OnSent or OnError; because they are virtual, a
        /// derived stub can raise those events.
        /// </summary>
        protected virtual void OnReceived(byte[] message)
        {
            var handler = Received;
            if (handler != null)
            {
                handler(this, message);
            }
        }

        protected virtual void OnSent(byte[] message)
        {
            var handler = Sent;
            if (handler != null)
            {
                handler(this, message);
            }
        }

        protected virtual void OnError(string message, Exception exception)
        {
            var handler = Error;
            if (handler != null)
            {
                handler(this, message, exception);
            }
        }

        #endregion

        #region Properties

        public string Address { get; set; }
        public int Port { get; set; }
        public string Id { get; private set; }
        public bool IsConnected { get; private set; }

        #endregion
    }
}
