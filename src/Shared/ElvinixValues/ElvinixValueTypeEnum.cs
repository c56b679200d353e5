namespace Shared.ElvinixValues
{
    /// <summary>
    /// Enumerates the different types of ElvinixValues
    /// </summary>
    public enum ElvinixValueTypeEnum
    {
        /// <summary>
        /// A ElvinixValue of type Name
        /// </summary>
        Name,

        /// <summary>
        /// A ElvinixValue of type MotorPercentageValue
        /// </summary>
        MotorPercentageValue,

        /// <summary>
        /// A ElvinixValue of type VentilationValue
        /// </summary>
        VentilationValue,

        /// <summary>
        /// A ElvinixValue of type ThermostatValue
        /// </summary>
        ThermostatValue,

        /// <summary>
        /// A ElvinixValue of type SpeedValue
        /// </summary>
        Speedvalue,

        /// <summary>
        /// A ElvinixValue of type Delay
        /// </summary>
        Delay,

        /// <summary>
        /// A ElvinixValue of type Calendartime
        /// </summary>
        Calendartime,

        /// <summary>
        /// A ElvinixValue of type Duration
        /// </summary>
        Duration,

        /// <summary>
        /// A ElvinixValue of type Percentage
        /// </summary>
        Percentage,

        /// <summary>
        /// A ElvinixValue of type Time
        /// </summary>
        Time,

        /// <summary>
        /// A ElvinixValue of type BoostTime
        /// </summary>
        BoostTime,

        /// <summary>
        /// A ElvinixValue of type OpenTime
        /// </summary>
        OpenTime,

        /// <summary>
        /// A ElvinixValue of type CloseTime
        /// </summary>
        CloseTime,

        /// <summary>
        /// A ElvinixValue of type AnalogInputPercentage
        /// </summary>
        AnalogInputPercentage,

        /// <summary>
        /// A ElvinixValue of type Text
        /// </summary>
        Text,

        /// <summary>
        /// A ElvinixValue of type Temperature
        /// </summary>
        Temperature,

        /// <summary>
        /// A ElvinixValue of type HvacTemperature
        /// </summary>
        HvacTemperature,

        /// <summary>
        /// A ElvinixValue of type Special
        /// </summary>
        Special,

        /// <summary>
        /// A ElvinixValue of type LightThreshold
        /// </summary>
        LightThreshold,

        /// <summary>
        /// A ElvinixValue of type OffDelay
        /// </summary>
        OffDelay
    }
}
