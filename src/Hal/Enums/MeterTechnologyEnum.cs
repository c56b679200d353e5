/*
 * Lists meter technologies 0 to 2, with 0x0F, that is 15, for an unknown one.
 */
using System.Reflection;

namespace Hal.Enums
{
    [Obfuscation(Feature = "renaming", Exclude = true)]
    public enum MeterTechnologyEnum
    { 
        Pulse = 0,
        Current_1F = 1,
        Current_3F = 2,
        UnknownMeterTechnology = 0x0F
    }
}
