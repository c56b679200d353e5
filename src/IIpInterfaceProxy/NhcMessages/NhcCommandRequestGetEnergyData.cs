/*
 * Command asking for a channel's energy data between a start and an end. All three members are
 * required when deserializing.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestGetEnergyData : NhcCommandRequest
    {
        private const string COMMAND_NAME = "getenergydata";

        public NhcCommandRequestGetEnergyData()
        {
            Command = COMMAND_NAME;
        }

        [DataMember(Name = "channel", IsRequired = true)]
        public int Channel { get; set; }

        /// <summary>
        /// Start and End are plain strings. No format is checked or converted here.
        /// </summary>
        [DataMember(Name = "start", IsRequired = true)]
        public string Start { get; set; }

        [DataMember(Name = "end", IsRequired = true)]
        public string End { get; set; }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
