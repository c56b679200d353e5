/*
 * Declares a transport layer that sits on an ITcpClient: AttachToClient binds it to one,
 * DetachFromClient releases it, SendMessage sends bytes, and the Received, Sent and Error events
 * report results. ITransportClientFactory creates such a client from an IpInterfaceProxyTcpConfig.
 */
using System;
using ValnoNex.Shared;

namespace Communications.TransportProtocol
{
    public delegate void ReceivedTransportEventHandler(object sender, byte[] message);
    public delegate void SentTransportEventHandler(object sender, byte[] message);
    public delegate void ErrorTransportEventHandler(object sender, string description, Exception exception);

    public interface ITransportClient : IDisposable
    {
        bool IsConnected { get; }

        void AttachToClient(Tcp.ITcpClient tcpClient);
        void DetachFromClient();

        event ReceivedTransportEventHandler Received;
        event SentTransportEventHandler Sent;
        event ErrorTransportEventHandler Error;

        void SendMessage(byte[] message);
    }

    public interface ITransportClientFactory
    {
        ITransportClient CreateTransportClient(ValnoNex.Shared.IpInterfaceProxyTcp.IpInterfaceProxyTcpConfig configuration);
    }
}
