/*
 * Gives each client kind its own bit so kinds can be combined; All is their union, 15, and Unknown
 * is 0.
 */
using System.Reflection;

namespace Hal.Enums
{
    [Obfuscation(Feature = "renaming", Exclude = true)]
    public enum IpClientTypeEnum
    {
        Unknown = 0,
        SmartPhone = 1,
        Touch = 2,
        UserPc = 4,
        ConfigPc = 8,
        All = SmartPhone | Touch | UserPc | ConfigPc
    }
}
