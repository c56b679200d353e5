/*
 * Two system modes with explicit codes, 0x00 and 0x05.
 */
namespace Hal.Enums
{
    public enum SystemModeEnum
    {
        Normal=0x00,
        Addressing=0x05
    }
}
