/*
 * Numbers IP interface entry kinds 0 to 4, with 255 for an unknown kind.
 */
namespace Hal.Enums
{
    public enum IpInterfaceTypeEnum
    { 
        ActionObject = 0,
        EnergyObject = 1,
        AddLocationObject = 2,
        AddThermostatObject = 3,
        AddNotification = 4,
        UnknownObjectType = 255
    }
}
