namespace Shared.ElvinixValues
{
    /// <summary>
    /// Some percentage values on a motor have special meanings
    /// </summary>
    internal enum MotorPercentageValueType
    {
        /// <summary>
        /// A normal percentage for a motor
        /// </summary>
        Normal,

        /// <summary>
        /// 100% indicates completely closed
        /// </summary>
        Closed,

        /// <summary>
        /// 0% indicates completely open
        /// </summary>
        Open
    }
}
