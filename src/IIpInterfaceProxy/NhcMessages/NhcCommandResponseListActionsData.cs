/*
 * One entry of an action list. Id, name, type, location and value1 are required. Value2 and value3
 * are optional, and a reply that omits them leaves them at 0, so 0 cannot be told apart from
 * absence.
 */
using System;
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseListActionsData
    {
        public NhcCommandResponseListActionsData()
        {
        }

        [DataMember(Name = "id", IsRequired = true, Order = 0)]
        public uint Id { get; set; }

        [DataMember(Name = "name", IsRequired = true, Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "type", IsRequired = true, Order = 2)]
        public uint Type { get; set; }

        [DataMember(Name = "location", IsRequired = true, Order = 3)]
        public uint Location { get; set; }

        [DataMember(Name = "value1", IsRequired = true, Order = 4)]
        public uint Value1 { get; set; }

        [DataMember(Name = "value2", IsRequired = false, Order = 5)]
        public uint Value2 { get; set; }

        [DataMember(Name = "value3", IsRequired = false, Order = 6)]
        public uint Value3 { get; set; }
    }
}
