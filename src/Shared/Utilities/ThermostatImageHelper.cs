/*
 * Maps a thermostat program value to an image base name without an extension. Day through Program3
 * are numbered in order as thermometer_programma_1 to thermometer_programma_8.
 */
using Shared.ElvinixValues;

namespace Shared.Utilities
{
    public static class ThermostatImageHelper
    {
        public static string GetThermostatImageName(ThermostatValueEnum thermostatValueEnum)
        {
            // Names follow the case order, so Cooling gives thermometer_programma_5. Any other
            // value gives an empty string, so no image name is produced for it.
            switch (thermostatValueEnum)
            {
                case ThermostatValueEnum.Day:
                    return "thermometer_programma_1";
                case ThermostatValueEnum.Night:
                    return "thermometer_programma_2";
                case ThermostatValueEnum.Eco:
                    return "thermometer_programma_3";
                case ThermostatValueEnum.Off:
                    return "thermometer_programma_4";
                case ThermostatValueEnum.Cooling:
                    return "thermometer_programma_5";
                case ThermostatValueEnum.Program1:
                    return "thermometer_programma_6";
                case ThermostatValueEnum.Program2:
                    return "thermometer_programma_7";
                case ThermostatValueEnum.Program3:
                    return "thermometer_programma_8";
                default:
                    return string.Empty;
            }
        }
    }
}
