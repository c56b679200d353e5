/*
 * Client device kinds stored as a byte, coded 0 to 2.
 */
namespace Shared.NhcRoot
{
    public enum DeviceType : byte
    {
        Desktop = 0x00,
        Phone = 0x01,
        Tablet = 0x02,
    }
}
