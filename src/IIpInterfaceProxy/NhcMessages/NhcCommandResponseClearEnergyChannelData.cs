/*
 * Reply to clearing a channel's data. Its only payload is the inherited error code.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseClearEnergyChannelData : NhcCommandResponseRegular
    {
        private const string COMMAND_NAME = "clearenergychanneldata";

        public NhcCommandResponseClearEnergyChannelData()
        {
            Command = COMMAND_NAME;
        }
    }
}
