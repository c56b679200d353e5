namespace Shared.Model.Types
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Enumerates the different input types
    /// </summary>
    [Serializable]
    public enum InputType
    {
        /// <summary>
        /// A pushbutton with up to 1 function, 1 output (sometimes no output, some inputs are only used for conditions)
        /// </summary>
        [XmlEnum("PushButtonx1")]
        PushButtonx1,

        /// <summary>
        /// A pushbutton with up to 2 functions, 1 output
        /// </summary>
        [XmlEnum("PushButtonx2")]
        PushButtonx2,

        /// <summary>
        /// A pushbutton with up to 4 functions , 1 output
        /// </summary>
        [XmlEnum("PushButtonx4")]
        PushButtonx4,

        /// <summary>
        /// A pushbutton with up to 6 functions, 1 output
        /// </summary>
        [XmlEnum("PushButtonx6")]
        PushButtonx6,

        /// <summary>
        /// A pushbutton with up to 1 function, 1 output, supports LED feedback
        /// </summary>
        [XmlEnum("PushButtonx1Feedback")]
        PushButtonx1Feedback,

        /// <summary>
        /// A pushbutton with up to 2 functions, 1 output, supports LED feedback
        /// </summary>
        [XmlEnum("PushButtonx2Feedback")]
        PushButtonx2Feedback,

        /// <summary>
        /// A pushbutton with up to 4 functions, 1 output, supports LED feedback
        /// </summary>
        [XmlEnum("PushButtonx4Feedback")]
        PushButtonx4Feedback,

        /// <summary>
        /// A pushbutton with up to 6 functions, 1 output, supports LED feedback
        /// </summary>
        [XmlEnum("PushButtonx6Feedback")]
        PushButtonx6Feedback,

        /// <summary>
        /// A pushbutton for motors
        /// </summary>
        [XmlEnum("MotorController")]
        MotorController,

        /// <summary>
        /// A pushbutton for motors, suports LED feedback
        /// </summary>
        [XmlEnum("MotorControllerFeedback")]
        MotorControllerFeedback,

        /// <summary>
        /// A pushbutton for 2 motors
        /// </summary>
        [XmlEnum("MotorControllerx2")]
        MotorControllerx2,

        /// <summary>
        /// A pushbutton for 2 motors, suports LED feedback
        /// </summary>
        [XmlEnum("MotorControllerx2Feedback")]
        MotorControllerx2Feedback,

        /// <summary>
        /// A pushbutton for dimmers
        /// </summary>
        [XmlEnum("DimController")]
        DimController,

        /// <summary>
        /// A pushbutton for dimmers, suports feedback
        /// </summary>
        [XmlEnum("DimControllerFeedback")]
        DimControllerFeedback,

        /// <summary>
        /// A pushbutton for 2 dimmers
        /// </summary>
        [XmlEnum("DimControllerx2")]
        DimControllerx2,

        /// <summary>
        /// A pushbutton for 2 dimmers, suports feedback
        /// </summary>
        [XmlEnum("DimControllerx2Feedback")]
        DimControllerx2Feedback,

        /// <summary>
        /// A pushbutton for ventilation
        /// </summary>
        [XmlEnum("VentilationController")]
        VentilationController,

        /// <summary>
        /// An Indoor PIR detector
        /// </summary>
        [XmlEnum("PirIndoor")]
        PirIndoor,

        /// <summary>
        /// An Outdoor PIR detector
        /// </summary>
        [XmlEnum("PirOutdoor")]
        PirOutdoor,

        /// <summary>
        /// An EnergyDisplay
        /// </summary>
        [XmlEnum("EnergyDisplay")]
        EnergyDisplay,

        /// <summary>
        /// A MoodButton
        /// </summary>
        [XmlEnum("MoodButton")]
        MoodButton,

        /// <summary>
        /// A Nikobus Pushbutton
        /// </summary>
        [XmlEnum("NikobusButton")]
        NikobusButton,

        /// <summary>
        /// An Easywave 2 buttons remote
        /// </summary>
        [XmlEnum("EasywavePushButtonx2")]
        EasywavePushButtonx2,

        /// <summary>
        /// An Easywave 4 buttons remote
        /// </summary>
        [XmlEnum("EasywavePushButtonx4")]
        EasywavePushButtonx4,

        /// <summary>
        /// An Easywave 8 buttons remote
        /// </summary>
        [XmlEnum("EasywavePushButtonx8")]
        EasywavePushButtonx8,

        /// <summary>
        /// An Easywave 1 button remote
        /// </summary>
        [XmlEnum("EasywaveRemotex1")]
        EasywaveRemotex1,

        /// <summary>
        /// An Easywave 4 buttons remote
        /// </summary>
        [XmlEnum("EasywaveRemotex4")]
        EasywaveRemotex4,

        /// <summary>
        /// An Easywave 15 buttons remote
        /// </summary>
        [XmlEnum("EasywaveRemotex15")]
        EasywaveRemotex15,

        /// <summary>
        /// An Easywave Sjiek pushbutton
        /// </summary>
        [XmlEnum("EasywaveSjiek")]
        EasywaveSjiek,

        /// <summary>
        /// A Sjiek (Elvinix 221) pushbutton
        /// </summary>
        [XmlEnum("Sjiek")]
        Sjiek,

        /// <summary>
        /// A generic input, this can be all kind of sensors that is part of the Nikobus network
        /// </summary>
        [XmlEnum("DigitalSensor")]
        DigitalSensor,

        /// <summary>
        /// Digital not used to be used
        /// </summary>
        [XmlEnum("DigitalOther")]
        DigitalOther,

        /// <summary>
        /// An analog wind sensor
        /// </summary>
        [XmlEnum("AnalogWindSensor")]
        AnalogWindSensor,

        /// <summary>
        /// An analog rain sensor
        /// </summary>
        [XmlEnum("AnalogRainSensor")]
        AnalogRainSensor,

        /// <summary>
        /// An analog light sensor
        /// </summary>
        [XmlEnum("AnalogLightSensor")]
        AnalogLightSensor,

        /// <summary>
        /// An analog temperature sensor
        /// </summary>
        [XmlEnum("AnalogTemperatureSensor")]
        AnalogTemperatureSensor,

        /// <summary>
        /// An analog humidity sensor
        /// </summary>
        [XmlEnum("AnalogHumiditySensor")]
        AnalogHumiditySensor,

        /// <summary>
        /// An analog CO2 sensor
        /// </summary>
        [XmlEnum("AnalogCO2Sensor")]
        AnalogCO2Sensor,

        /// <summary>
        /// A Thermostat
        /// </summary>
        [XmlEnum("Thermostat")]
        Thermostat,

        /// <summary>
        /// A Hvac Thermostat
        /// </summary>
        [XmlEnum("HvacThermostat")]
        HvacThermostat,

        /// <summary>
        /// The XML name is "MiniPir" while the member is MiniSensor, so the written text and the C#
        /// name differ. No explicit numbers are given anywhere in this enum, so adding a member
        /// anywhere but the end shifts the numbers of all members after it. The XML names match the
        /// member names except here, so XML still reads correctly after a reorder, but stored
        /// numbers do not. Several names are shared with the module type enum, yet the numbers
        /// differ, so converting between the two must go by name or by an explicit map.
        /// </summary>
        [XmlEnum("MiniPir")]
        MiniSensor
    }
}
