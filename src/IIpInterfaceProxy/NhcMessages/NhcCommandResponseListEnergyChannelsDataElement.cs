/*
 * Raw description of one energy channel. Every member is required, yet the date strings may be
 * empty.
 */
using System;
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseListEnergyChannelsDataElement
    {
        public NhcCommandResponseListEnergyChannelsDataElement()
        {
        }

        [DataMember(Name = "channel", IsRequired = true)]
        public int Channel { get; set; }

        [DataMember(Name = "name", IsRequired = true)]
        public string Name { get; set; }

        [DataMember(Name = "type", IsRequired = true)]
        public int Type { get; set; }

        [DataMember(Name = "energy", IsRequired = true)]
        public int Energy { get; set; }

        /// <summary>
        /// Only the value 1 is treated as live downstream.
        /// </summary>
        [DataMember(Name = "live", IsRequired = true)]
        public uint Live { get; set; }

        /// <summary>
        /// Parsed downstream in the twelve-digit minute format, and only when both dates are
        /// non-empty.
        /// </summary>
        [DataMember(Name = "startdate", IsRequired = true)]
        public string StartDate { get; set; }

        [DataMember(Name = "enddate", IsRequired = true)]
        public string EndDate { get; set; }
    }
}
