/*
 * Command with no payload beyond "cmd". Its name, "committariffdata", matches the one used by
 * NhcCommandResponseCommitTariffData.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestCommitTariffData : NhcCommandRequest
    {
        private const string COMMAND_NAME = "committariffdata";

        public NhcCommandRequestCommitTariffData()
        {
            Command = COMMAND_NAME;
        }
        
        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
