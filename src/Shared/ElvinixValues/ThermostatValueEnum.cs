namespace Shared.ElvinixValues
{
    /// <summary>
    /// Contains the possible values for a ThermostatValue
    /// </summary>
    public enum ThermostatValueEnum:byte
    {
        /// <summary>
        /// Stored as a byte; LastItem (0x08) sits past the last mode and marks the count of modes,
        /// with Program1 to Program3 at 0x05 to 0x07.
        /// </summary>
        Day         =0x00,
        Night       =0x01,
        Eco         =0x02,
        Off         =0x03,
        Cooling     =0x04,
        Program1    =0x05,
        Program2    =0x06,
        Program3    =0x07,
        LastItem    =0x08
    }
}
