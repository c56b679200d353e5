using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Shared.Model.Types;

namespace Shared.Model
{
    [Serializable]
    public class ActionStep
    {
        public ActionStep()
        {
        }

        [XmlAttribute("outputId")]
        public string OutputId { get; set; }

        [XmlAttribute("action")]
        public StepActionType StepActionType { get; set; }

        [XmlAttribute("randomDelay")]
        public string RandomDelay { get; set; }

        /// <summary>
        /// NOTE:
        /// Special format that only includes the value attribute according to doc if ActionType is set to 200.
        /// </summary>
        [XmlIgnore]
        public int? Value { get; set; }

        /// <summary>
        /// Gets or sets Value only for XML serialization/deserialization because 'int?' property is not supported.
        /// </summary>
        [XmlAttribute("value")]
        public string ValueAsString
        {
            get { return Value.HasValue ? Value.ToString() : null; }
            // An empty or missing attribute becomes null; a non-numeric value makes int.Parse
            // throw during deserialization.
            set { Value = !string.IsNullOrEmpty(value) ? int.Parse(value) : (int?) null; }
        }

        [XmlElement("Parameter")]
        public List<Parameter> Parameters { get; set; }

        public bool Parsed { get; set; }
    }
}
