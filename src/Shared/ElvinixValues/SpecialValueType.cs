namespace Shared.ElvinixValues
{
    /// <summary>
    /// Describes the possible values of a SpecialValue
    /// </summary>
    public enum SpecialValueType
    {
        /// <summary>
        /// No explicit values, so the order sets each number, starting at MotorOpen = 0.
        /// </summary>
        MotorOpen,
        MotorClosed,
        Lock,
        Unlock,
        Stop,
        EcoSaveOn,
        EcoSaveOff
    }
}
