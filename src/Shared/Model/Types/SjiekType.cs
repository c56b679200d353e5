namespace Shared.Model.Types
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Elvinix 221 Sjiek Types
    /// </summary>
    [Serializable]
    public enum SjiekType
    {
        /// <summary>
        /// A 4-button push button Sjiek
        /// </summary>
        [XmlEnum("PushButtonx4")]
        PushButtonx4,

        /// <summary>
        /// A motor controller Sjiek
        /// </summary>
        [XmlEnum("MotorController")]
        MotorController,

        /// <summary>
        /// A dim controller Sjiek
        /// </summary>
        [XmlEnum("DimController")]
        DimController,

        /// <summary>
        /// A ventilation controller Sjiek
        /// </summary>
        [XmlEnum("VentilationController")]
        VentilationController
    }
}
