namespace Shared.ElvinixValues
{
    /// <summary>
    /// Speed units of a SpeedValue
    /// </summary>
    public enum SpeedValueSpeedUnitEnum
    {
        /// <summary>
        /// Seconds is 0 and so is also the default unit.
        /// </summary>
        Seconds,
        Minutes
    }
}
