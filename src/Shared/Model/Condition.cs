/*
 * Gathers every kind of condition of an action from XML, one list per element name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class Condition
    {
        public Condition()
        {
        }

        /// <summary>
        /// Each list takes the repeated elements of its name directly under Condition, with no
        /// wrapper element; analog light elements go into LightThresholdConditions.
        /// </summary>
        [XmlElement("TimeConditionElement")]
        public List<TimeCondition> TimeConditions { get; set; }

        [XmlElement("AnalogInConditionElement")]
        public List<AnalogInCondition> AnalogInConditions { get; set; }

        [XmlElement("InputConditionElement")]
        public List<InputCondition> InputConditions { get; set; }

        [XmlElement("OutputConditionElement")]
        public List<OutputCondition> OutputConditions { get; set; }

        [XmlElement("ThermostatConditionElement")]
        public List<ThermostatCondition> ThermostatConditions { get; set; }

        [XmlElement("HvacThermostatConditionElement")]
        public List<HvacThermostatCondition> HvacThermostatConditions { get; set; }

        [XmlElement("AnalogLightConditionElement")]
        public List<LightThresholdCondition> LightThresholdConditions { get; set; }
    }
}
