/*
 * Reply to committing tariff data. It carries only the inherited error code.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseCommitTariffData : NhcCommandResponseRegular
    {
        private const string COMMAND_NAME = "committariffdata";

        public NhcCommandResponseCommitTariffData()
        {
            Command = COMMAND_NAME;
        }
    }
}
