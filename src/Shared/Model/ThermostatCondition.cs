/*
 * Maps a thermostat condition made of a Parameter element, an Input element and an operator
 * attribute read into OperatorType.
 */
using Shared.Model.Types;
using System;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class ThermostatCondition
    {
        public ThermostatCondition()
        {

        }

        [XmlElement(ElementName = "Parameter")]
        public Parameter Parameter { get; set; }

        [XmlElement(ElementName = "Input")]
        public Input Input { get; set; }

        [XmlAttribute(AttributeName = "operator")]
        public OperatorType OperatorType { get; set; }
    }
}
