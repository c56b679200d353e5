/*
 * Links a calendar trigger's parameter to a target type read from the XML "target" attribute.
 */
using System;
using System.Xml.Serialization;
using Shared.Model.Types;

namespace Shared.Model
{
    [Serializable]
    public class CalendarTrigger
    {
        public CalendarTrigger()
        {
        }

        [XmlElement("Parameter")]
        public Parameter Parameter { get; set; }

        [XmlAttribute("target")]
        public TargetType Target { get; set; }
    }
}
