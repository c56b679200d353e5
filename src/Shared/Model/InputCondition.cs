/*
 * Pairs an input with a comparison operator for XML, writing both as child elements named Input
 * and OperatorType.
 */
using Shared.Model.Types;
using System;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class InputCondition
    {
        public InputCondition()
        {
        }

        [XmlElement("Input")]
        public Input Input { get; set; }

        [XmlElement("OperatorType")]
        public OperatorType OperatorType { get; set; }
    }
}
