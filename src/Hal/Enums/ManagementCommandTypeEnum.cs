/*
 * Assigns the codes of management commands; every member has an explicit number and the range has
 * gaps, among them 9, 10, 16, 20, 21, 26, 28, 43, 45 to 59, 61 and 75, so a value cannot be
 * inferred from a member's position.
 */
namespace Hal.Enums
{
    public enum ManagementCommandTypeEnum
    {
        Nop                             = 0,
        AddressRequest                  = 1,
        AddOutputFrame                  = 2,
        AddOutput                       = 3,
        AddConnection                   = 4,
        ConfigureOutput                 = 5,
        ConfigureInput                  = 6,
        AddFeedbackConnection           = 7,
        /// <summary>
        /// BroadcastTypeEnum also has a ClearConfiguration, numbered 17 there, so the two enums
        /// cannot be converted into each other by value.
        /// </summary>
        ClearConfiguration              = 8,
        AddTimedAction                  = 11,
        AddSharedData                   = 12,
        ConfigureBusLoader              = 13,
        StoreIpAddress                  = 14,
        AddIpAddress                    = 15,
        RemoteInputAction               = 17,
        UnconfigureOutput               = 18,
        /// <summary>
        /// AnswerIsAllowed is 19 here but 13 in BroadcastTypeEnum.
        /// </summary>
        AnswerIsAllowed                 = 19,
        AddCalendarAction               = 22,
        /// <summary>
        /// SetTime is 23 here and 18 in BroadcastTypeEnum.
        /// </summary>
        SetTime                         = 23,
        SetTimezoneDST                  = 24, 
        /// <summary>
        /// EndConfiguration happens to be 25 in both this enum and BroadcastTypeEnum.
        /// </summary>
        EndConfiguration                = 25,
        BindRemoteOutput                = 27,
        AddObject                       = 29,
        ConfigSendOnStartup             = 30,
        AddInput                        = 31,
        SetModuleParam                  = 32,
        SetEmoLiveMode                  = 33,
        SetSubassemblyTestResult        = 34,
        SetAssemblyTestResult           = 35,
        WriteConfigurationFileData      = 36,
        WriteConfigurationFileHeader    = 37,
        AddNikobusVioletConnection      = 38,
        AddVioletNikobusConnection      = 39,
        ClearExternalFlash              = 40,
        SetEmoCalibrationMode           = 41,
        SetLeds                         = 42,
        ConfigureKey                    = 44,
        AddCalendarPeriod               = 60,
        ChangeMacAddress                = 62,
        ClearEnergyChannel              = 63,
        UpdateUserChangeableData        = 64,
        WriteUserConfigFile             = 65,
        WriteUserConfigFileHeader       = 66,
        AddUserChangeableName           = 67,
        AddUserChangeableValue          = 68,
        ChangeInputState                = 69,
        ForceInputState                 = 70,
        FastForwardControllerInternalTime=71,
        ForceOutputState                = 72,
        /// <summary>
        /// Reboot is 73 here and 9 in BroadcastTypeEnum.
        /// </summary>
        Reboot                          = 73,
        UpdateUserChangeableName        = 74,
        ForceThermostatOutputState      = 76,
        ForceHvacThermostatOutputState  = 77,
        /// <summary>
        /// DimmerTuning is 78 here and 28 in BroadcastTypeEnum.
        /// </summary>
        DimmerTuning                    = 78,
        AddCondition                    = 79,
        SetTimeZone                     = 80,
    }
}
