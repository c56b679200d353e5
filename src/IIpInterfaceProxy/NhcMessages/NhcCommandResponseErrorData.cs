/*
 * Payload with a required error code. NhcCommandResponseRegular treats zero as success.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseErrorData
    {
        public NhcCommandResponseErrorData()
        {
        }

        [DataMember(Name = "error", IsRequired = true, Order = 0)]
        public uint Error { get; set; }
    }
}
