/*
 * Command with no payload, named "resetwritetariff", matching NhcCommandResponseResetTariffData.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestResetTariffData : NhcCommandRequest
    {
        private const string COMMAND_NAME = "resetwritetariff";

        public NhcCommandRequestResetTariffData()
        {
            Command = COMMAND_NAME;
        }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
