/*
 * Thermostat modes coded 0x00 to 0x07, with NotInitialized at 0x7F and the two eco-save switches
 * at 0xFE and 0xFF.
 */
namespace Hal.Enums
{
    [System.Reflection.ObfuscationAttribute(Feature = "renaming", Exclude = true)]
    public enum ThermostatMode
    {
        day = 0x00,
        night = 0x01,
        eco = 0x02,
        off = 0x03,
        cooling = 0x04,
        heating1 = 0x05,
        heating2 = 0x06,
        cooling1 = 0x07,
        NotInitialized = 0x7F,

        ecoSaveOn = 0xFE,
        ecoSaveOff = 0xFF
    }
}
