/*
 * Numbers IP interface object kinds 0 to 5 on an explicit int underlying type.
 */
namespace Hal.Enums
{
    public enum IpInterfaceObjectType : int
    { 
        ActionObject       = 0,
        EnergyObject       = 1,
        LocationObject     = 2,
        ThermostatObject   = 3,
        AlarmObject        = 4,
        HvacThermostatObject = 5
    }
}
