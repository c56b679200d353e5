using System;
using System.Xml.Serialization;
using Shared.Model.Types;

namespace Shared.Model
{
    /// <summary>
    /// This type represents a comparison condition with an input of type AnalogInSensor
    /// </summary>
    [Serializable]
    public class AnalogInCondition
    {
        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public AnalogInCondition()
        {
        }

        /// <summary>
        /// Gets or sets the parameter related with this input.
        /// A parameter specify if the input is connected to a nhc-output or a nhc-input.
        /// </summary>
        [XmlElement("Parameter")]
        public Parameter Parameter { get; set; }

        /// <summary>
        /// Gets or sets the input element related with this condition.
        /// </summary>
        [XmlElement("Input")]
        public Input Input { get; set; }

        /// <summary>
        /// Gets or sets the operator that will be used to compare the gotten input value with the predefined inputvalue in this action.
        /// </summary>
        [XmlAttribute("operator")]
        public OperatorType OperatorType { get; set; }
    }
}
