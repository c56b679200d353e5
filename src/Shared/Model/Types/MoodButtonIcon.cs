namespace Shared.Model.Types
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Names of the icons for the moodbutton
    /// </summary>
    [Serializable]
    public enum MoodButtonIcon
    {
        /// <summary>
        /// Party
        /// </summary>
        [XmlEnum("Party")]
        Party,

        /// <summary>
        /// General
        /// </summary>
        [XmlEnum("General")]
        General,

        /// <summary>
        /// Watch tv
        /// </summary>
        [XmlEnum("WatchingTv")]
        WatchingTv,

        /// <summary>
        /// Cosy
        /// </summary>
        [XmlEnum("Cosy")]
        Cosy,

        /// <summary>
        /// Reading
        /// </summary>
        [XmlEnum("Reading")]
        Reading,

        /// <summary>
        /// Dining
        /// </summary>
        [XmlEnum("Dining")]
        Dining,

        /// <summary>
        /// Relax
        /// </summary>
        [XmlEnum("Relax")]
        Relax,

        /// <summary>
        /// Shower
        /// </summary>
        [XmlEnum("Shower")]
        Shower,

        /// <summary>
        /// Garden
        /// </summary>
        [XmlEnum("Garden")]
        Garden,

        /// <summary>
        /// Terrace
        /// </summary>
        [XmlEnum("Terrace")]
        Terrace,

        /// <summary>
        /// Play
        /// </summary>
        [XmlEnum("Play")]
        Play,

        /// <summary>
        /// Cleaning
        /// </summary>
        [XmlEnum("Cleaning")]
        Cleaning,

        /// <summary>
        /// Wake up
        /// </summary>
        [XmlEnum("WakeUp")]
        WakeUp,

        /// <summary>
        /// Breakfast
        /// </summary>
        [XmlEnum("Breakfast")]
        Breakfast,

        /// <summary>
        /// Asleep
        /// </summary>
        [XmlEnum("Asleep")]
        Asleep,

        /// <summary>
        /// Kids asleep
        /// </summary>
        [XmlEnum("KidsAsleep")]
        KidsAsleep,

        /// <summary>
        /// Holiday
        /// </summary>
        [XmlEnum("Holiday")]
        Holiday,

        /// <summary>
        /// Timer
        /// </summary>
        [XmlEnum("Timer")]
        Timer,

        /// <summary>
        /// Off
        /// </summary>
        [XmlEnum("Off")]
        Off,

        /// <summary>
        /// Day
        /// </summary>
        [XmlEnum("Day")]
        Day,

        /// <summary>
        /// Night
        /// </summary>
        [XmlEnum("Night")]
        Night,

        /// <summary>
        /// Reading Lamp
        /// </summary>
        [XmlEnum("ReadingLamp")]
        ReadingLamp
    }
}
