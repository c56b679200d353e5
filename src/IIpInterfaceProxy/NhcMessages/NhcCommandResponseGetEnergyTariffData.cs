/*
 * Reply carrying tariff data as a required array of strings. IpProxyResponseGetEnergyTariffData
 * wraps these strings.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseGetEnergyTariffData : NhcCommandResponse
    {
        public const string COMMAND_NAME = "readtariffdata";

        public NhcCommandResponseGetEnergyTariffData()
        {
            Command = COMMAND_NAME;
        }

        [DataMember(Name = "data", IsRequired = true)]
        public string[] Data { get; set; }
    }
}
