namespace Shared.Model.Types
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// An enum for the step action types
    /// </summary>
    [Serializable]
    public enum StepActionType
    {
        /// <summary>
        /// Preset
        /// </summary>
        [XmlEnum("Preset")]
        Preset,

        /// <summary>
        /// Lock
        /// </summary>
        [XmlEnum("Lock")]
        Lock,

        /// <summary>
        /// UnLock
        /// </summary>
        [XmlEnum("Unlock")]
        Unlock
    }
}
