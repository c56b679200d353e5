/*
 * Builds a TCP client for a given address and port from the proxy TCP configuration.
 */
namespace ValnoNex.Shared.Communications.Tcp
{
    using global::Communications.Tcp;
    using ValnoNex.Shared.IpInterfaceProxyTcp;

    public interface ITcpClientFactory
    {
        ITcpClient CreateTcpClient(IpInterfaceProxyTcpConfig configuration, string address, int port);
    }
}
