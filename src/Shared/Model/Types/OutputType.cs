namespace Shared.Model.Types
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// This class enumerates the different types of outputs
    /// </summary>
    [Serializable]
    public enum OutputType
    {
        /// <summary>
        /// An output to a Dimmer
        /// </summary>
        [XmlEnum("Dimmer")]
        Dimmer,

        /// <summary>
        /// An output to a Relay
        /// </summary>
        [XmlEnum("Relay")]
        Relay,

        /// <summary>
        /// An output to a Shutter/rollershutter
        /// </summary>
        [XmlEnum("Shutter")]
        Shutter,

        /// <summary>
        /// An output to modebus blinds
        /// </summary>
        [XmlEnum("Blinds")]
        Blinds,

        /// <summary>
        /// An output to Sunscreen
        /// </summary>
        [XmlEnum("SunScreen")]
        SunScreen,

        /// <summary>
        /// An output to Gate,
        /// </summary>
        [XmlEnum("Gate")]
        Gate,

        /// <summary>
        /// An output to an Analog dimmer 0-10V
        /// </summary>
        [XmlEnum("AnalogDimmer0-10V")]
        AnalogDimmer010V,

        /// <summary>
        /// An output to an Analog dimmer 1-10V
        /// </summary>
        [XmlEnum("AnalogDimmer1-10V")]
        AnalogDimmer110V,

        /// <summary>
        /// An output to ventilation
        /// </summary>
        [XmlEnum("Ventilation")]
        Ventilation,

        /// <summary>
        /// An output to a thermostat
        /// </summary>
        [XmlEnum("ThermostatOutput")]
        ThermostatOutput,

        /// <summary>
        /// An Output to a HvacThermostat
        /// </summary>
        [XmlEnum("HvacThermostatOutput")]
        HvacThermostatOutput,

        /// <summary>
        /// A switched ventilation output
        /// </summary>
        [XmlEnum("SwitchedVentilation")]
        SwitchedVentilation,

        /// <summary>
        /// A switched outlet output
        /// </summary>
        [XmlEnum("SwitchedOutlet")]
        SwitchedOutlet,

        /// <summary>
        /// A switched output that doesn't fall in the other categories
        /// </summary>
        [XmlEnum("SwitchedOther")]
        SwitchedOther,

        /// <summary>
        /// An output for a nikobus module that is an output module ,f.e linnene
        /// </summary>
        [XmlEnum("NikobusOutput")]
        NikobusOutput,

        /// <summary>
        /// An output that doesn't refer to a real output, but is still needed by older controllers for internal notification purposes
        /// </summary>
        [XmlEnum("VirtualOutput")]
        VirtualOutput
    }
}
