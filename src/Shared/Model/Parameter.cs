/*
 * Maps a Parameter element's id, type, length and value attributes. The value text is read as
 * DefaultValue, which the value classes decode from Base64 when it is not blank.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Shared.Model.Types;

namespace Shared.Model
{
    [Serializable]
    public class Parameter
    {
        public Parameter()
        {
        }

        [XmlAttribute(AttributeName = "id")]
        public uint Id { get; set; }

        [XmlAttribute(AttributeName = "type")]
        public ParameterType Type { get; set; }

        [XmlAttribute(AttributeName = "length")]
        public int Length { get; set; }

        [XmlAttribute(AttributeName = "value")]
        public string DefaultValue { get; set; }
    }
}
