/*
 * Command with no payload that lists energy channels. Its name equals
 * NhcCommandResponseListEnergyChannels.COMMAND_NAME.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestListEnergyChannels : NhcCommandRequest
    {
        public const string COMMAND_NAME = "listenergy";

        public NhcCommandRequestListEnergyChannels()
        {
            Command = COMMAND_NAME;
        }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
