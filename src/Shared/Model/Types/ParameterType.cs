/*
 * Parameter kinds, each tied to the lowercase or camelCase name used in XML. The XML name replaces
 * the member name, so the XML carries maxLightValue for LightThreshold and noMovementDelay for
 * NoMovementDelay.
 */
namespace Shared.Model.Types
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Enum with all possible parameter types
    /// </summary>
    [Serializable]
    public enum ParameterType
    {
        [XmlEnum("name")]
        Name,

        [XmlEnum("value")]
        Value,

        [XmlEnum("speedvalue")]
        SpeedValue,

        [XmlEnum("delay")]
        Delay,

        [XmlEnum("calendartime")]
        Calendartime,

        [XmlEnum("duration")]
        Duration,

        [XmlEnum("percentage")]
        Percentage,

        [XmlEnum("time")]
        Time,

        [XmlEnum("boostTime")]
        BoostTime,

        [XmlEnum("openTime")]
        OpenTime,

        [XmlEnum("closeTime")]
        CloseTime,

        [XmlEnum("text")]
        Text,

        [XmlEnum("temperature")]
        Temperature,

        [XmlEnum("hvacTemperature")]
        HvacTemperature,

        /// <summary>
        /// Only the attribute string appears in XML, so renaming this member keeps stored files
        /// readable, while changing the string stops existing files from matching.
        /// </summary>
        [XmlEnum("maxLightValue")]
        LightThreshold,

        [XmlEnum("noMovementDelay")]
        NoMovementDelay
    }
}
