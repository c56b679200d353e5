/*
 * Assigns each module kind a numeric code between 0 and 255, so every value fits in one byte. The
 * codes are not contiguous: 1, 13, 15 to 17 and others have no member. Casting such a number to
 * this type gives an unnamed value rather than an error.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Hal.Enums
{
    [System.Reflection.ObfuscationAttribute(Feature = "renaming", Exclude = true)]
    public enum ModuleTypeEnum
    {
        RailCoupler = 0,
        PushButtonx1Feedback = 2,
        PushButtonx2Feedback = 3,
        Emox3 = 4,
        Relayx6 = 5,
        DigitalInPotFreex3 = 6,
        Motorx3 = 7,
        PulseCounter = 8,
        Dimmerx2 = 9,
        DimControllerFeedback = 10,
        PowerSupply = 11,
        Controller = 12,
        IpModule = 14,
        Thermostat = 18,
        MoodButton = 19,
        Emox1 = 20,
        RGBDimmer = 21,
        NikobusInterface = 22,
        PushButtonx1 = 23,
        PushButtonx2 = 24,
        DimController = 25,
        PushButtonx6 = 26,
        PushButtonx6Feedback = 27,
        PirIndoor = 28,
        PirOutdoor = 29,
        Relayx3 = 30,
        PushButtonx4 = 32,
        PushButtonx4Feedback = 33,
        VentilationControllerFeedback = 35,
        MotorController = 36,
        MotorControllerFeedback = 37,
        VentilationModule = 38,
        HeatingModule = 39,
        ControllerTest = 40,
        EnergyDisplay = 41,
        DimControllerx2Feedback = 42,
        DimControllerx2 = 43,
        MotorControllerx2Feedback = 44,
        MotorControllerx2 = 45,
        Unused = 46,
        Sjiek = 47,
        Touch = 50,
        SmartPhone = 51,
        AnalogOut1_10V = 52,
        AnalogOut0_10V = 53,
        AnalogIn = 54,
        RFEasywaveInterface = 55,
        HvacThermostat = 57,
        CortexBusAnalyzer = 58,
        CompactController = 59,
        MiniPir = 62,

        /// <summary>
        /// A second block runs from 240 to 255, with 249 and 253 left without a member.
        /// </summary>
        NikobusButton = 240,
        EasywavePushButtonx2 = 241,
        EasywavePushButtonx4 = 242,
        EasywavePushButtonx8 = 243,
        EasywaveRemotex1 = 244,
        EasywaveRemotex4 = 245,
        EasywaveRemotex15 = 246,
        EasywaveSjiek = 247,
        Sniffer = 248,        
        VirtualOutput = 250,
        BusLoader = 251,
        /// <summary>
        /// RgbDimmer (252) and RGBDimmer (21) are separate members whose names differ only in
        /// letter case, so a name lookup that ignores case cannot tell them apart.
        /// </summary>
        RgbDimmer = 252,
        NonVioletModule = 254,
        UnknownModule = 255
    }
}
