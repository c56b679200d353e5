/*
 * Command with no payload that lists actions. Its public command name equals
 * NhcCommandResponseListActions.COMMAND_NAME.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestListActions : NhcCommandRequest
    {
        public const string COMMAND_NAME = "listactions";

        public NhcCommandRequestListActions()
        {
            Command = COMMAND_NAME;
        }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
