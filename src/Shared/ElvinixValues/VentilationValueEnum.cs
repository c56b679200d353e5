namespace Shared.ElvinixValues
{
    /// <summary>
    /// Possible values for a VentilationValue
    /// </summary>
    public enum VentilationValueEnum:byte
    {
        /// <summary>
        /// Stored as a byte, from Low at 0 up to Boost at 3.
        /// </summary>
        Low = 0x00,
        Normal = 0x01,
        High = 0x02,
        Boost = 0x03
    }   
}
