/*
 * Command with no payload that starts events. Its reply is the error-code-only
 * NhcCommandResponseStartEvents.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestStartEvents : NhcCommandRequest
    {
        public const string COMMAND_NAME = "startevents";

        public NhcCommandRequestStartEvents()
        {
            Command = COMMAND_NAME;
        }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
