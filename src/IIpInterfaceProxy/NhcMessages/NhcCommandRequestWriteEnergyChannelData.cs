/*
 * Message that writes energy values to one channel. It sends the channel, a count and a list of
 * time/value pairs. The count is always computed from the list, and EnergyDataElementJson formats
 * each timestamp as twelve digits, down to minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestWriteEnergyChannelData : NhcCommandRequest
    {
        private const string COMMAND_NAME = "writeenergychanneldata";

        public NhcCommandRequestWriteEnergyChannelData()
        {
            Command = COMMAND_NAME;
            // Starting with an empty list lets Length be read before Data is assigned. With Data
            // null, Count would throw.
            Data = new List<EnergyDataElementJson>();
        }

        public NhcCommandRequestWriteEnergyChannelData(int channel) : this()
        {
            Channel = channel;
        }

        [DataMember(Name = "channel", IsRequired = true, Order = 2)]
        public int Channel { get; set; }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Follows from Data; a length read from JSON is ignored.
        /// </summary>
        [DataMember(Name = "len", Order = 3)]
        public int Length
        {
            // Count enumerates Data on every read. A lazy sequence is therefore re-evaluated each
            // time, including during serialization.
            get { return Data.Count(); }
            set { }
        }

        [DataMember(Name = "data", Order = 4)]
        public IEnumerable<EnergyDataElementJson> Data { get; set; }
    }

    [DataContract]
    public class EnergyDataElementJson
    {
        /// <summary>
        /// Formats the timestamp once, in the constructor, dropping seconds. FromRequest parses
        /// this same format back.
        /// </summary>
        public EnergyDataElementJson (DateTime timestamp, int value)
        {
            Time = timestamp.ToString("yyyyMMddHHmm");
            Value = value;
        }

        [DataMember(Name = "time")]
        public string Time { get; set; }

        [DataMember(Name = "value")]
        public int Value { get; set; }
    }
}
