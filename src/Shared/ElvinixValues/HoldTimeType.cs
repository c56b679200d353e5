namespace Shared.ElvinixValues
{
    /// <summary>
    /// The types of a hold time value
    /// </summary>
    internal enum HoldTimeType
    {
        /// <summary>
        /// Regular time value, for motors and dimmers
        /// </summary>
        Regular,

        /// <summary>
        /// Easywave type, for generating pulses in function of the delay
        /// </summary>
        Easywave
    }
}
