namespace Shared.ElvinixValues
{
    using Shared.Model;

    /// <summary>
    /// The different types of Delay
    /// </summary>
    public enum DelayType
    {
        /// <summary>
        /// Regular delay
        /// </summary>
        Regular,

        /// <summary>
        /// A delay for the duration of a trigger (Only used for dimmers with pushbutton)
        /// </summary>
        TriggerStop,

        /// <summary>
        /// A delay for the duration of a trigger before repeating (Typically used for blinds)
        /// </summary>
        TriggerRestart
    }
}
