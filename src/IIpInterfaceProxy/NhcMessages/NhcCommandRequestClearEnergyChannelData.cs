/*
 * Command that clears the stored data of one energy channel, identified by its required channel
 * number.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestClearEnergyChannelData : NhcCommandRequest
    {
        private const string COMMAND_NAME = "clearenergychanneldata";

        /// <summary>
        /// Chains to the parameterless constructor, so Command is set before Channel.
        /// </summary>
        public NhcCommandRequestClearEnergyChannelData(int channel) : this()
        {
            Channel = channel;
        }

        public NhcCommandRequestClearEnergyChannelData()
        {
            Command = COMMAND_NAME;
        }

        /// <summary>
        /// Deserialization fails when "channel" is absent.
        /// </summary>
        [DataMember(Name = "channel", IsRequired = true)]
        public int Channel { get; set; }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
