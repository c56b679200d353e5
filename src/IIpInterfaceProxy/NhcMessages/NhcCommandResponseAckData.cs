/*
 * Payload holding only a required numeric error code.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseAckData 
    {
        public NhcCommandResponseAckData()
        {
        }

        [DataMember(Name = "error", IsRequired = true)]
        public uint Error { get; set; }
    }
}
