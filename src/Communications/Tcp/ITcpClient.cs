/*
 * Declares a TCP client that reports through events: Connected, Disconnected, Received, Sent and
 * Error, the last with a message text and an exception. Address and Port name the endpoint for
 * Connect, while IsConnected and Id describe the current link; the handler delegates are declared
 * beside the interface.
 */
using System;

namespace Communications.Tcp
{
    public delegate void ConnectedEventHandler(object sender);
    public delegate void DisconnectedEventHandler(object sender);
    public delegate void ErrorEventHandler(object sender, string message, Exception exception);
    public interface ITcpClient
    {
        event ConnectedEventHandler Connected;
        event DisconnectedEventHandler Disconnected;
        event ReceivedEventHandler Received;
        event SentEventHandler Sent;
        event ErrorEventHandler Error;

        String Address { get; set; }
        Int32 Port { get; set; }

        String Id { get; }
        Boolean IsConnected { get; }

        void Connect();
        void Disconnect();
        void SendMessage(Byte[] message);
    }
    public delegate void ReceivedEventHandler(object sender, Byte[] message);
    public delegate void SentEventHandler(object sender, Byte[] message);
}
