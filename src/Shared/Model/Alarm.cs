/*
 * Describes one alarm read from XML: its parameter and severity, plus a text value that is set
 * outside XML.
 */
using System;
using System.Xml.Serialization;
using Shared.Model.Types;
using Shared.ElvinixValues;

namespace Shared.Model
{
    [Serializable]
    public class Alarm
    {
        public Alarm()
        {
        }

        [XmlElement("Parameter")]
        public Parameter Parameter { get; set; }
        
        [XmlAttribute("severity")]
        public AlarmSeverity Severity { get; set; }
        
        /// <summary>
        /// Kept out of XML; Action.GetElvinixValues collects it through AlarmPart.
        /// </summary>
        [XmlIgnore]
        public TextValue TextValue { get; set; }
    }
}
