/*
 * Chooses the transport client for a proxy configuration: StubTransportClient.Instance in
 * simulation mode, otherwise a new TransportClient that still needs AttachToClient.
 */
#region Using

using ValnoNex.Shared.Communications.TransportProtocol;
using ValnoNex.Shared.IpInterfaceProxyTcp;

#endregion

namespace Communications.TransportProtocol
{
    public class TransportClientFactory : ITransportClientFactory
    {
        #region Constructor

        public TransportClientFactory()
        {
        }

        #endregion

        #region Methods

        public ITransportClient CreateTransportClient(IpInterfaceProxyTcpConfig configuration)
        {
            if (configuration.SimulationMode)
            {
                return StubTransportClient.Instance;
            }

            return new TransportClient();
        }

        #endregion
    }
}
