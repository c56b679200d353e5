/*
 * Lists energy types with fixed values, where 7 stands for an unknown type and 3 to 6 are
 * unassigned.
 */
using System.Reflection;

namespace Hal.Enums
{
    [Obfuscation(Feature = "renaming", Exclude = true)]
    public enum EnergyTypeEnum
    { 
        Electricity = 0,
        Gas = 1,
        Water = 2,
        UnknownEnergyType = 7
    }
}
