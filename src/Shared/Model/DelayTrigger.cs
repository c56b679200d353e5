/*
 * Links a delay trigger's parameter to a target type read from the XML "target" attribute.
 */
using System;
using System.Xml.Serialization;
using Shared.Model.Types;

namespace Shared.Model
{
    [Serializable]
    public class DelayTrigger
    {
        public DelayTrigger()
        {
        }

        [XmlElement("Parameter")]
        public Parameter Parameter { get; set; }

        [XmlAttribute("target")]
        public TargetType Target { get; set; }
    }
}
