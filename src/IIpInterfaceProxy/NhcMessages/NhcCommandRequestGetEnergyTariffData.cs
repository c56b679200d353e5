/*
 * Command with no payload that reads tariff data. Its public command name equals
 * NhcCommandResponseGetEnergyTariffData.COMMAND_NAME.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestGetEnergyTariffData : NhcCommandRequest
    {
        public const string COMMAND_NAME = "readtariffdata";

        public NhcCommandRequestGetEnergyTariffData()
        {
            Command = COMMAND_NAME;
        }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
