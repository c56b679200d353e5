/*
 * Command with no payload asking for system information. Its reply is read through
 * IpProxyResponseSystemInfo.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestSystemInfo : NhcCommandRequest
    {
        public const string COMMAND_NAME = "systeminfo";

        public NhcCommandRequestSystemInfo()
        {
            Command = COMMAND_NAME;
        }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
