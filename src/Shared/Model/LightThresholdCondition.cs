/*
 * Ties a parameter and an input to a comparison operator. Unlike InputCondition, it stores the
 * operator as an "operator" attribute, not a child element.
 */
using Shared.Model.Types;
using System;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class LightThresholdCondition
    {
        public LightThresholdCondition()
        {
        }

        [XmlElement("Parameter")]
        public Parameter Parameter { get; set; }

        [XmlElement("Input")]
        public Input Input { get; set; }

        [XmlAttribute("operator")]
        public OperatorType OperatorType { get; set; }
    }
}
