/*
 * Describes one condition of an action for display: its kind, an optional input or output type,
 * its values and a name.
 */
using System.Collections.Generic;
using Shared.Model.Types;
using Shared.ElvinixValues;
using Shared.Localization;

namespace Shared.Model
{
    public class ConditionPart
    {
        private int _timeConditionIndex;
        private string _name;

        /// <summary>
        /// The condition argument is not stored; the input and output types start as null, and the
        /// time index is only used in Name.
        /// </summary>
        public ConditionPart (Condition condition, int timeConditionIndex=0)
        {
            GeneralValues = new List<ElvinixValue>();
            InputType = null;
            OutputType = null;
            _timeConditionIndex = timeConditionIndex;
        }

        public string Name
        {
            get
            {
                // Time conditions ignore the stored name and show a numbered localized label, for
                // example " 3" appended to the "Time_Condition" text for index 3.
                if (ConditionType == ConditionType.TimeCondition)
                {
                    return Localizer.GetText("Time_Condition") + " " + _timeConditionIndex;
                }

                return _name;
            }
            set { _name = value; }
        }

        public InputType? InputType { get; set; }

        public OutputType? OutputType { get; set; }

        public ConditionType ConditionType { get; set; }

        public List<ElvinixValue> GeneralValues { get; set; }

        public bool HasConfigurableParameters
        {
            get
            {
                // Time, thermostat, HVAC thermostat and light-threshold conditions are always
                // configurable. Input conditions are configurable only when an input type is set
                // and it is not an analog rain sensor. All other kinds are never configurable.
                if (ConditionType != ConditionType.TimeCondition &&
                    ConditionType != ConditionType.ThermostatCondition &&
                    ConditionType != ConditionType.HvacThermostatCondition &&
                    ConditionType != ConditionType.LightThresholdCondition)
                {
                    if (ConditionType == ConditionType.InputCondition)
                    {
                        if (InputType != null)
                        {
                            return InputType.Value != Types.InputType.AnalogRainSensor;
                        }
                    }
                    return false;
                }
                return true;
            }
        }
    }
}
