/*
 * Reply listing energy channels as a required array. IpProxyResponseListEnergyChannels converts
 * each element into an EnergyChannel.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseListEnergyChannels : NhcCommandResponse
    {
        public const string COMMAND_NAME = "listenergy";

        public NhcCommandResponseListEnergyChannels()
        {
            Command = COMMAND_NAME;
        }
        
        [DataMember(Name = "data", IsRequired = true)]
        public NhcCommandResponseListEnergyChannelsDataElement[] Data { get; set; }
    }
}
