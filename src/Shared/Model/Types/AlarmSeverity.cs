namespace Shared.Model.Types
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Enum for the severity of an alarm ='an alarm or a warning
    /// </summary>
    [Serializable]
    public enum AlarmSeverity
    {
        /// <summary>
        /// Severity of an alarm
        /// </summary>
        [XmlEnum("Alarm")]
        Alarm,

        /// <summary>
        /// Severity of a notification
        /// </summary>
        [XmlEnum("Notification")]
        Notification
    }
}
