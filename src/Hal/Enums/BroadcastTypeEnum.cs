/*
 * Numbers broadcast message types and, separately, two controller type values; the broadcast
 * numbers skip 1 to 3 and 20.
 */
namespace Hal.Enums
{
    public enum BroadcastTypeEnum
    { 
        Nop = 0,
        GiveStatus = 4,
        OperationMode = 5,
        /// <summary>
        /// Bootloader_Prepare and Bootloader_Flash carry no explicit value, so they follow
        /// OperationMode = 5 as 6 and 7, just below Bootloader_Finish = 8.
        /// </summary>
        Bootloader_Prepare,
        Bootloader_Flash,
        Bootloader_Finish = 8,
        Reboot = 9,
        ControllerRequest = 10,
        ControllerConfirmation = 11,
        AnswerIfAllowed = 12,
        AnswerIsAllowed = 13,
        ForceTimeSync = 14,
        IPDiscovery = 15,
        TimeSync = 16,
        ClearConfiguration = 17,
        SetTime = 18,
        Alarm = 19,
        CanSendData = 21,
        SetUserInterfacePreferences = 22,
        SetTariff = 23,
        ClearExternalFlash = 24,
        EndConfiguration = 25,
        StartConfiguration = 26,
        BootLoader2Command = 27,
        DimmerTuning = 28,
        SetControllerType = 29
    }
    public enum ControllerTypeValue
    {
        ClassicController = 0,
        ConnectedController = 1
    }
}
