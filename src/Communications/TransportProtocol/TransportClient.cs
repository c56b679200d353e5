/*
 * Frames byte messages for an attached ITcpClient: outgoing payloads get a CR LF terminator
 * appended, and incoming TCP chunks are reassembled into whole messages raised through Received.
 * AttachToClient subscribes to the TCP client's Received event; DetachFromClient or Dispose
 * removes that subscription. A client must be attached before SendMessage, and connecting stays
 * with the TCP client. One protocol instance holds partial data between chunks, so a message split
 * over several reads is still delivered once.
 */
#region Using directives

using System;
using Communications.Tcp;

#endregion

namespace Communications.TransportProtocol
{
    public class TransportClient : ITransportClient, IDisposable
    {
        #region Constructor

        public TransportClient()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// False while detached, otherwise whatever the attached TCP client reports.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _tcpClient != null && _tcpClient.IsConnected;
            }
        }

        #endregion Properties

        #region Attach/Detach to TCp Clients

        public void AttachToClient(ITcpClient tcpClient)
        {
            if (tcpClient == null)
                throw new ArgumentNullException("tcpClient", "The supplied TCPClient needs to be a valid ITcpClient instance."); 

            _tcpClient = tcpClient;
            SubscribeHandlers();
        }        

        public void DetachFromClient()
        {
            UnsubscribeHandlers();
            _tcpClient = null;
        }

        #endregion Attach/Detach to TCp Clients

        #region Events

        public event ReceivedTransportEventHandler Received;
        public event SentTransportEventHandler Sent;
        public event ErrorTransportEventHandler Error;

        #endregion Events

        #region Send Methods

        /// <summary>
        /// Without an attached client the call fails inside the try and is reported through Error.
        /// Sent carries the original payload, not the framed bytes, and is raised once the TCP
        /// client's SendMessage returns.
        /// </summary>
        public void SendMessage(byte[] message)
        {
            try
            {
                var transportMessage = _protocol.Pack(message);

                _tcpClient.SendMessage(transportMessage);
                OnSent(message);
            }
            catch (Exception exc)
            {
                OnError(
                    string.Format("TransportClient send failed for '{0}'.",
                        BitConverter.ToString(message ?? new byte[0])), exc);
            }
        }

        #endregion Send Methods

        #region Receive Methods

        /// <summary>
        /// Runs on the thread that raises the TCP client's Received event. A chunk can hold several
        /// messages: each pass consumes bytes up to the next CR LF, and the rest becomes the next
        /// input. For example, AB CR LF CD CR LF E yields AB, then CD, and leaves E in the protocol
        /// buffer for the next chunk.
        /// </summary>
        void tcpClient_Received(object sender, byte[] data)
        {
            try
            {
                var hasMessage = false;

                do
                {
                    byte[] unmappedDataBuffer;

                    // detect complete messages
                    if (_protocol.DetectMessageComplete(data, out unmappedDataBuffer))
                    {
                        // An empty remainder ends the loop even after a complete message, because
                        // nothing is left to scan.
                        hasMessage = unmappedDataBuffer.Length > 0;
                        // In case the reader frame has data not yet processed, it is forwarded for the next reading iteration
                        data = unmappedDataBuffer;
                        
                        // unpack the message and remove any transport protocol related encapsulation
                        var message = _protocol.Unpack(_protocol.CompletedDataBuffer);
                        
                        // The message was read before the next DetectMessageComplete call resets
                        // the protocol buffer. Catching per message keeps a throwing subscriber
                        // from stopping the rest of the chunk.
                        try
                        {
                            OnReceived(message);
                        }
                        catch (Exception ex)
                        {
                            OnError(string.Format("BCPTransport: failure processing received BCP message '{0}'", BitConverter.ToString(message)),ex);
                        }
                    }
                    else
                    {
                        hasMessage = false;
                    }

                } while (hasMessage);
            }
            catch (Exception exc)
            {
                // data here is the remainder being scanned when the failure occurred, not
                // necessarily the whole chunk.
                OnError(string.Format("TransportClient receive failure for fragment '{0}'", BitConverter.ToString(data)), exc);
            }
        }

        #endregion Receive Methods

        #region Local Event Handling

        private void SubscribeHandlers()
        {
            if (_tcpClient != null)
            {
                _tcpClient.Received += tcpClient_Received;
            }
        }

        private void UnsubscribeHandlers()
        {
            if (_tcpClient != null)
            {
                _tcpClient.Received -= tcpClient_Received;
            }
        }

        #endregion Local Event Handling

        #region Translate TCP events to Transport events

        /// <summary>
        /// Copies the delegate first, so an unsubscribe on another thread between the check and the
        /// call cannot cause a null invocation.
        /// </summary>
        private void OnReceived(byte[] message)
        {
            var handler = Received;
            if (handler != null)
            {
                handler(this, message);
            }
        }

        private void OnSent(byte[] message)
        {
            var handler = Sent;
            if (handler != null)
            {
                handler(this, message);
            }
        }

        private void OnError(string message, Exception exc)
        {
            var handler = Error;
            if (handler != null)
            {
                handler(this, message, exc);
            }
        }

        #endregion Translate TCP events to Transport events

        /// <summary>
        /// Only removes the Received subscription; the TCP client stays attached and connected.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeHandlers();
        }

        #region protocol handling

        private ITcpClient _tcpClient;

        private readonly TransportProtocolCrLfTerminator _protocol = new TransportProtocolCrLfTerminator();

    }

    #endregion 
}
