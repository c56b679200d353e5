/*
 * Numeric codes for questions sent to modules. 0 is Nop and 1 to 28 are all used except 6, so
 * casting 6 gives an unnamed value.
 */
namespace Hal.Enums
{
    /// <summary>
    /// Elvinix bus commands
    /// </summary>
    public enum QuestionTypeEnum
    {
        Nop = 0,
        GetSoftwareVersion = 1,
        GetBoardIdentification = 2,
        GetHardwareVersion = 3,
        GetBootloaderVersion = 4,
        ReadMemory = 5,
        Bist = 7,
        GetCurrentApplicationType = 8,
        GetTestResults = 9,
        GetMaximumConfigurationFileSize = 10,
        GetConfigurationFileHeader = 11,
        GetConfigurationFileData = 12,
        GetBottomSoftwareVersion = 13,
        GetPowerSupplyState = 14,
        GetRequiredConfigurationVersion = 15,
        GetCalibrationValue = 16,
        GetCortexRevision = 17,
        TimeRequest = 18,
        GetActiveControllerMAC = 19,
        GetMaximumBackboneMessageSize = 20,
        GetUserDataValue = 21,
        GetInternalTime = 22,
        GetAnalogInTestSample = 23,
        GetUserConfigFileHeader = 24,
        GetUserConfigFileData = 25,
        GetUserDataName = 26,
        BootLoader2Question = 27,
        GetPirMiniTestSamples = 28,
        /// <summary>
        /// 66 lies well outside the 0 to 28 run, so a range check on 0 to 28 leaves it out.
        /// </summary>
        GetDimmerDebugInfo = 66
    }
}
