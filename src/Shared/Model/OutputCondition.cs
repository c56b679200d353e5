/*
 * Pairs an Output with an OperatorType, both read as child elements, unlike ThermostatCondition,
 * where the operator is an attribute.
 */
using Shared.Model.Types;
using System;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class OutputCondition
    {
        public OutputCondition()
        {

        }

        [XmlElement(ElementName = "Output")]
        public Output Output { get; set; }

        [XmlElement(ElementName = "OperatorType")]
        public OperatorType OperatorType { get; set; }
    }
}
