/*
 * Reply carrying the requested energy values as a required integer array. It derives directly from
 * NhcCommandResponse.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseGetEnergyData : NhcCommandResponse
    {
        public const string COMMAND_NAME = "getenergydata";

        public NhcCommandResponseGetEnergyData()
        {
            Command = COMMAND_NAME;
        }

        [DataMember(Name = "data", IsRequired = true)]
        public int[] Data { get; set; }
    }
}
