/*
 * Reply listing actions as a required array. IpProxyResponseListActions passes this array on
 * without copying it.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseListActions : NhcCommandResponse
    {
        public const string COMMAND_NAME = "listactions";

        public NhcCommandResponseListActions()
        {
            Command = COMMAND_NAME;
        }

        [DataMember(Name = "data", IsRequired = true, Order = 1)]
        public NhcCommandResponseListActionsData[] Data { get; set; }
    }
}
