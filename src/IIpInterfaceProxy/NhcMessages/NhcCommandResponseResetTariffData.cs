/*
 * Reply to "resetwritetariff" carrying only the inherited error code.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseResetTariffData : NhcCommandResponseRegular
    {
        private const string COMMAND_NAME = "resetwritetariff";

        public NhcCommandResponseResetTariffData()
        {
            Command = COMMAND_NAME;
        }
    }
}
