namespace Shared.Model
{
    /// <summary>
    /// The different types of conditions
    /// </summary>
    public enum ConditionType
    {
        /// <summary>
        /// An analog input condition, f.e. lightsensor
        /// </summary>
        AnalogInputCondition,

        /// <summary>
        /// An input condition, f.e. daycondition
        /// </summary>
        InputCondition,

        /// <summary>
        /// An output condition
        /// </summary>
        OutputCondition,

        /// <summary>
        /// A timecondition
        /// </summary>
        TimeCondition,

        /// <summary>
        /// A Thermostat Condition
        /// </summary>
        ThermostatCondition,

        /// <summary>
        /// A Hvac Thermostat Condition
        /// </summary>
        HvacThermostatCondition,

        /// <summary>
        /// A LightThreshold Condition
        /// </summary>
        LightThresholdCondition
    }   
}
