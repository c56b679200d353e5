/*
 * Acts as a transport client that never touches a network. Attaching and detaching only write
 * debug log lines. SendMessage logs the bytes as UTF-8 text and raises Sent. ReceiveMessage lets
 * callers inject incoming bytes: it logs them and hands them to Received subscribers, and any
 * exception a subscriber throws is reported through Error instead. One shared object is handed out
 * by the Instance property.
 */
using ValnoNex.Utilities.Logging;
using System;
using System.Text;
using Communications.Tcp;
using Communications.TransportProtocol;

namespace ValnoNex.Shared.Communications.TransportProtocol
{
    public class StubTransportClient: ITransportClient, IDisposable
    {
        /// <summary>
        /// Shared object, created on the first read of Instance and reused afterwards.
        /// </summary>
        private static StubTransportClient _instance;

        private StubTransportClient()
        {
        }

        public static StubTransportClient Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new StubTransportClient();
                }

                return _instance;
            }
        }
        /// <summary>
        /// No member of this class assigns it, so it reads false.
        /// </summary>
        public bool IsConnected { get; private set; }
        /// <summary>
        /// The given client is not stored or used.
        /// </summary>
        public void AttachToClient(ITcpClient tcpClient)
        {
            Log.WriteLog(LogMsgType.Debug, "[STUB] Attached to TCP client.");
        }

        public void DetachFromClient()
        {
            Log.WriteLog(LogMsgType.Debug, "[STUB] Detached from TCP client.");
        }

        // Event raised when data are received
        public event ReceivedTransportEventHandler Received;

        // Event raised when data have been sent
        public event SentTransportEventHandler Sent;

        // Event raised when error occured during receiving
        public event ErrorTransportEventHandler Error;

        public void SendMessage(byte[] message)
        {
            // Decoding is for the log only; the raw bytes go to Sent unchanged.
            string messageString = Encoding.UTF8.GetString(message);
            Log.WriteLog(LogMsgType.Debug, "[STUB] Sending message: {0}.", messageString);
            OnSent(message);
        }

        public void ReceiveMessage(byte[] message)
        {
            string messageString = Encoding.UTF8.GetString(message);
            Log.WriteLog(LogMsgType.Debug, "[STUB] Receiving message: {0}.", messageString);

            try
            {
                OnReceived(message);
            }
            catch(Exception ex)
            {
                // BitConverter gives hex pairs, e.g. bytes 0x41,0x42 become "41-42".
                OnError(String.Format("[STUB] BCPTransport: failure processing received BCP message '{0}'", BitConverter.ToString(message)), ex);
            }
        }

        // Invokes the Received event
        private void OnReceived(byte[] message)
        {
            // Without subscribers, nothing happens.
            if (Received != null)
                Received(this, message);
        }

        // Invokes the Sent event
        private void OnSent(byte[] message)
        {
            if (Sent != null)
                Sent(this, message);
        }

        // Invokes the Error event
        private void OnError(String message, Exception exc)
        {
            if (Error != null)
                Error(this, message, exc);
        }

        public void Dispose()
        {
        }


    }
}
