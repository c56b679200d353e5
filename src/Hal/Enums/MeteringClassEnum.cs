/*
 * Lists metering classes 0 to 2, with 127 for an unknown class.
 */
using System.Reflection;

namespace Hal.Enums
{
    [Obfuscation(Feature = "renaming", Exclude = true)]
    public enum MeteringClassEnum
    { 
        GlobalMetering = 0,
        SubMetering = 1,
        ProducerMetering = 2,
        UnknownMeteringClass = 127,
    }
}
