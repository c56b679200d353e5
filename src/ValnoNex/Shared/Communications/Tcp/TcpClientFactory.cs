/*
 * Picks the ITcpClient implementation from the configuration: a StubTcpClient in simulation mode,
 * otherwise a NetTcpClient with the default 1024-byte receive buffer.
 */
#region Using

using Communications.Tcp;
using ValnoNex.Shared.IpInterfaceProxyTcp;

#endregion

namespace ValnoNex.Shared.Communications.Tcp
{
    public class TcpClientFactory : ITcpClientFactory
    {
        public TcpClientFactory()
        {
        }

        public ITcpClient CreateTcpClient(IpInterfaceProxyTcpConfig configuration, string address, int port)
        {
            if (configuration.SimulationMode)
            {
                return new StubTcpClient(address, port);
            }
            else
            {
                return new NetTcpClient(address, port);
            }
        }
    }
}
