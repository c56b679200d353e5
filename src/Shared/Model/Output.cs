/*
 * Maps an Output element's outputId, name and type attributes and its Parameter children. It also
 * carries a GeneralValues list that the constructor sets to an empty list, so code reading it,
 * such as OutputPart, can count it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Shared.Model.Types;
using Shared.ElvinixValues;

namespace Shared.Model
{
    [Serializable]
    public class Output
    {
        public Output()
        {
            GeneralValues = new List<ElvinixValue>();
        }

        [XmlAttribute(AttributeName = "outputId")]
        public string OutputId { get; set; }

        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "type")]
        public OutputType Type { get; set; }

        [XmlElement(ElementName = "Parameter")]
        public List<Parameter> Parameters { get; set; }

        public List<ElvinixValue> GeneralValues { get; set; }
    }
}
