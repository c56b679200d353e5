/*
 * Command with no payload, named "readuserdataconfig". It requests the configuration that
 * IpProxyResponseReadUserDataConfig holds as XML.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestUserDataConfig : NhcCommandRequest
    {
        public const string COMMAND_NAME = "readuserdataconfig";
        
        public NhcCommandRequestUserDataConfig()
        {
            Command = COMMAND_NAME;
        }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }        
    }
}
