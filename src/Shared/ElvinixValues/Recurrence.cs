namespace Shared.ElvinixValues
{
    /// <summary>
    /// Frequency pattern
    /// </summary>
    public enum Recurrence : byte
    {
        /// <summary>
        /// Daily pattern
        /// </summary>
        Daily,

        /// <summary>
        /// Weekly pattern
        /// </summary>
        Weekly,

        /// <summary>
        /// Monthly pattern
        /// </summary>
        Monthly,

        /// <summary>
        /// Yearly pattern
        /// </summary>
        Yearly
    }
}
