/*
 * Response adding no members beyond the base command name.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseBare : NhcCommandResponse
    {
        public NhcCommandResponseBare()
        {
        }
    }
}
