namespace Shared.Model.Types
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Enumerates the different action types
    /// </summary>
    [Serializable]
    public enum ActionType
    {
        /// <summary>
        /// General purpose Action, typically for push buttons
        /// </summary>
        [XmlEnum("generalPurposeAction")]
        GeneralPurposeAction,

        /// <summary>
        /// An Action for a dimcontroller
        /// </summary>
        [XmlEnum("dimControllerAction")]
        DimControllerAction,

        /// <summary>
        /// An Action for a motorcontroller
        /// </summary>
        [XmlEnum("motorControllerAction")]
        MotorControllerAction,

        /// <summary>
        /// An Action for a ventilationcontroller
        /// </summary>
        [XmlEnum("ventilationControllerAction")]
        VentilationControllerAction,

        /// <summary>
        /// An Action for a singlebutton dimcontroller
        /// </summary>
        [XmlEnum("singleButtonDimControllerAction")]
        SingleButtonDimControllerAction,

        /// <summary>
        /// An Action for a singlebutton motorcontroller
        /// </summary>
        [XmlEnum("singleButtonMotorControllerAction")]
        SingleButtonMotorControllerAction,

        /// <summary>
        /// An Action for a thermostat
        /// </summary>
        [XmlEnum("thermostatAction")]
        ThermostatAction,

        /// <summary>
        /// A pushbutton without any configured action, only configured alarm actions
        /// </summary>
        [XmlEnum("onlyAlarms")]
        OnlyAlarms
    }
}
