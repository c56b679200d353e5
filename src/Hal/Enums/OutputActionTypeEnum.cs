/*
 * Gives each output action a fixed numeric code. The codes are not contiguous: 2, 3, 6, 10, 22 and
 * 23 have no member, so casting one of them gives an unnamed value instead of failing. Codes 0 to
 * 39 mix relay, dimmer, motor, thermostat, ventilation and alarm actions rather than grouping them
 * by device.
 */
namespace Hal.Enums
{
    /// <summary>
    /// Elvinix bus commands
    /// </summary>
    public enum OutputActionTypeEnum
    {
        Nop = 0,
        RelayOutputToggle = 1,
        DimmerHalt = 4,
        DimmerDimTo = 5,
        RelayOutputOn = 7,
        RelayOutputOff = 8,
        DimmerGoTo = 9,
        CombineBinaryOutputs = 11,
        DimmerOff = 12,
        SaveOutputs = 13,
        LoadOutputs = 14,
        DimmerStartSine = 15,
        ThermostatTemperatureChange = 16,
        ThermostatModeChange = 17,
        ThermostatOverruleChange = 18,
        ThermostatSetpointChange = 19,
        ThermostatEcoSaveOn = 20,
        ThermostatEcoSaveOff = 21,
        DimmerOn = 24,
        MotorHalt = 25,
        MotorUp = 26,
        MotorDown = 27,
        DimmerSet = 28,
        MotorGoTo = 29,
        MotorGoToPreference = 30,
        MotorStorePreference = 31,
        DimmerGoToPreference = 32,
        DimmerStorePreference = 33,
        MotorUpSlow = 34,
        MotorDownSlow = 35,
        MotorSet = 36,
        VentilationModuleGoto = 37,
        SendAlarm = 38,
        NikobusOutputSet = 39,

        //HVAC OUTPUT ACTIONS
        HvacThermostatSetpointStateChange = 40,
        /// <summary>
        /// Starting at 40 above, the HVAC codes run without gaps up to 53, so a range check of 40
        /// to 53 selects exactly these actions.
        /// </summary>
        HvacThermostatModeChange = 41,
        HvacThermostatFanSpeedChange = 42,
        HvacThermostatThermostatOn = 43,
        HvacThermostatThermostatOff = 44,
        HvacThermostatOverruleChange = 45,
        HvacThermostatSetpointTemperatureChange = 46,
        HvacThermostatHvacOn = 47,
        HvacThermostatHvacOff = 48,
        HvacThermostatTemperatureChange = 49,
        HvacThermostatEcoSaveOn = 50,
        HvacThermostatEcoSaveOff = 51,
        HvacThermostatProtectOn = 52,
        HvacThermostatProtectOff = 53
    }
    
}
