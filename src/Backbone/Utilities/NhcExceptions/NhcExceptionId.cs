/*
 * Defines a closed set of numbered error identifiers as static instances of a class instead of as
 * a C# enum. Each public static readonly field is built once, through the private constructor,
 * with a fixed integer that the read-only Id property then exposes. Static field initializers run
 * in declaration order when the type is initialized, before any of these fields is first read.
 * Callers get an identifier only by naming one of these fields, because no other code can
 * construct one. All the numbers are distinct and rise in declaration order from 0 to 385, with
 * gaps that no field here fills.
 */
using Backbone.Utilities;

namespace Backbone.Utilities.NhcExceptions
{
    /// <summary>
    /// Passes itself as the type argument to ClassBasedEnum, the usual self-referencing generic
    /// pattern. Base-class code typed on that argument can then work with NhcExceptionId values
    /// directly instead of with the base type. Besides what it inherits, this class declares only
    /// the fields, the constructor and Id.
    /// </summary>
    public class NhcExceptionId : ClassBasedEnum<NhcExceptionId>
    {
        /// <summary>
        /// Holds 0, the lowest value here and also default(int). A plain int that was never
        /// assigned therefore compares equal to this entry's Id, and a comparison against Id alone
        /// cannot tell such an int apart from a deliberate use of this field.
        /// </summary>
        public static readonly NhcExceptionId UnspecifiedError = new NhcExceptionId(0);
        /// <summary>
        /// Numbers 1, 3 and 4 are skipped: the values go from 0 to 2 here and from 2 to 5 on the
        /// next line, so no field in this class carries any of them.
        /// </summary>
        public static readonly NhcExceptionId IllegalHardwareVersion = new NhcExceptionId(2);
        public static readonly NhcExceptionId InternalError = new NhcExceptionId(5);
        /// <summary>
        /// Has value 6. InvalidCommandLineArgumentDirectoryDoesNotExist, further down, is a
        /// separate instance with 224, so code that compares an Id against 6 does not match that
        /// later field, and code that needs both must name both.
        /// </summary>
        public static readonly NhcExceptionId InvalidCommandLineArgument = new NhcExceptionId(6);
        /// <summary>
        /// UnknownModuleType (9), UnknownModule (17) and UnknownModuleInProject (180) share a stem
        /// but are three separate instances with three different numbers.
        /// </summary>
        public static readonly NhcExceptionId UnknownModuleType = new NhcExceptionId(9);
        /// <summary>
        /// Numbers 10 and 13 are unused: ContextNotSet takes 11, ControllerConnectionError 12 and
        /// ControllerSocket 14.
        /// </summary>
        public static readonly NhcExceptionId ContextNotSet = new NhcExceptionId(11);
        public static readonly NhcExceptionId ControllerConnectionError = new NhcExceptionId(12);
        /// <summary>
        /// ControllerSocket has 14. The ControllerSocketBufferFull, Timeout, SendException and
        /// SendError entries are separate, at 203 to 206, and nothing in this class links them to
        /// this one.
        /// </summary>
        public static readonly NhcExceptionId ControllerSocket = new NhcExceptionId(14);
        public static readonly NhcExceptionId ControllerWrongVersion = new NhcExceptionId(15);
        /// <summary>
        /// From DiscoveryFailed at 16 the values rise by one per line through
        /// OutputSetAlreadyAssigned at 26. Within that run an entry's Id is 16 plus its distance in
        /// lines from this one; for example, IncompatibleInput, seven lines below, is 23.
        /// </summary>
        public static readonly NhcExceptionId DiscoveryFailed = new NhcExceptionId(16);
        public static readonly NhcExceptionId UnknownModule = new NhcExceptionId(17);
        public static readonly NhcExceptionId MaxShortAddressesExceeded = new NhcExceptionId(18);
        public static readonly NhcExceptionId IncompatibleOutput = new NhcExceptionId(19);
        /// <summary>
        /// The three ResponseIncorrect entries take 20, 21 and 22. Entries with the same suffixes
        /// but a Broadcast or Question prefix appear much later, at 198–199 and 207–209. Each is
        /// its own instance, so handling keyed on these three values does not cover the prefixed
        /// ones.
        /// </summary>
        public static readonly NhcExceptionId ResponseIncorrectLength = new NhcExceptionId(20);
        public static readonly NhcExceptionId ResponseIncorrectCommand = new NhcExceptionId(21);
        public static readonly NhcExceptionId ResponseIncorrectAddress = new NhcExceptionId(22);
        public static readonly NhcExceptionId IncompatibleInput = new NhcExceptionId(23);
        public static readonly NhcExceptionId InputSetAlreadyAssigned = new NhcExceptionId(24);
        public static readonly NhcExceptionId IllegalInputSetAssignation = new NhcExceptionId(25);
        public static readonly NhcExceptionId OutputSetAlreadyAssigned = new NhcExceptionId(26);
        /// <summary>
        /// Number 27 is skipped before InvalidTarget at 28, and 29 and 32 are skipped around the
        /// next entries, so the values from here to InvalidAddressForModule run 28, 30, 31, 33, 34.
        /// </summary>
        public static readonly NhcExceptionId InvalidTarget = new NhcExceptionId(28);
        public static readonly NhcExceptionId CloneNeedsParameterlessConstructor = new NhcExceptionId(30);
        /// <summary>
        /// ManagementCommandFailed is 31. The ManagementCommandNoAnswer, IncorrectAnswerCount and
        /// IllegalLength entries are separate, at 213, 214 and 215.
        /// </summary>
        public static readonly NhcExceptionId ManagementCommandFailed = new NhcExceptionId(31);
        public static readonly NhcExceptionId NoInputShortAddress = new NhcExceptionId(33);
        public static readonly NhcExceptionId InvalidAddressForModule = new NhcExceptionId(34);
        /// <summary>
        /// The largest gap in the class sits here: after InvalidAddressForModule at 34 the next
        /// value is 52, so 35 through 51 have no field. The next two entries, 54 and 58, also leave
        /// 53 and 55 to 57 unused.
        /// </summary>
        public static readonly NhcExceptionId InvalidMoodButtonIndex = new NhcExceptionId(52);
        public static readonly NhcExceptionId UnknownTypeException = new NhcExceptionId(54);
        public static readonly NhcExceptionId IllegalOutputSetAssignation = new NhcExceptionId(58);
        /// <summary>
        /// From ShouldNotBeReached at 59 the values increase by exactly one on every line up to
        /// InvalidMinute at 219, a run of 161 entries. Within it, an entry's Id is 59 plus the
        /// number of lines it sits below this one; for example, IllegalValueLengthZero, 41 lines
        /// down, is 100.
        /// </summary>
        public static readonly NhcExceptionId ShouldNotBeReached = new NhcExceptionId(59);
        public static readonly NhcExceptionId IllegalInputState = new NhcExceptionId(60);
        public static readonly NhcExceptionId SimulatorContextNotSet = new NhcExceptionId(61);
        public static readonly NhcExceptionId MessageFailed = new NhcExceptionId(62);
        /// <summary>
        /// Four differently named IllegalValue entries exist: this one at 63,
        /// IllegalValueLengthZero at 100, IllegalValueLengthTooLong at 101 and IllegalValueLength
        /// at 201. This class does not group them, so a check for one Id does not catch the others.
        /// </summary>
        public static readonly NhcExceptionId IllegalValue = new NhcExceptionId(63);
        public static readonly NhcExceptionId InputIsNotConfigured = new NhcExceptionId(64);
        public static readonly NhcExceptionId OutputIsNotConfigured = new NhcExceptionId(65);
        public static readonly NhcExceptionId NoUserSettingsPersistenceBackupFiles = new NhcExceptionId(66);
        public static readonly NhcExceptionId ParameterNotFound = new NhcExceptionId(67);
        public static readonly NhcExceptionId IllegalPulseConversion = new NhcExceptionId(68);
        public static readonly NhcExceptionId UnexpectedResponse = new NhcExceptionId(69);
        public static readonly NhcExceptionId UpgradeBeforeScan = new NhcExceptionId(70);
        public static readonly NhcExceptionId CouldNotConnectToEthernetModule = new NhcExceptionId(71);
        public static readonly NhcExceptionId ConnectedToWrongEthernetModule = new NhcExceptionId(72);
        /// <summary>
        /// The Vds-prefixed entries start here with 73 to 78 and resume at 350–359, 368–369 and
        /// 381. The class keeps no grouping by prefix, so code that needs all of them has to list
        /// each field.
        /// </summary>
        public static readonly NhcExceptionId VdsCommandFailed = new NhcExceptionId(73);
        public static readonly NhcExceptionId VdsGetVersionFailed = new NhcExceptionId(74);
        public static readonly NhcExceptionId VdsUpgradeFailed = new NhcExceptionId(75);
        public static readonly NhcExceptionId VdsUpgradeFailedVersionNotInstalled = new NhcExceptionId(76);
        public static readonly NhcExceptionId VdsUpgradeFailedVersionNotRunning = new NhcExceptionId(77);
        public static readonly NhcExceptionId VdsUpgradeFailedVersionAvailable = new NhcExceptionId(78);
        /// <summary>
        /// LostModulesAfterUpgrade (79), LostModules (230), VerifyUpgradeLostModules (262) and
        /// LostIpDevicesAfterUpgrade (266) are four independent instances; a match on any one Id
        /// excludes the other three.
        /// </summary>
        public static readonly NhcExceptionId LostModulesAfterUpgrade = new NhcExceptionId(79);
        public static readonly NhcExceptionId ModuleUpgradeFailed = new NhcExceptionId(80);
        public static readonly NhcExceptionId NotAllPowerSuppliesUpToDate = new NhcExceptionId(81);
        public static readonly NhcExceptionId NoIpInterface = new NhcExceptionId(82);
        /// <summary>
        /// The singular NoIpClient here has 83, while the plural NoIpClients has 334. The names
        /// differ by one letter, but picking the wrong field changes the Id by 251.
        /// </summary>
        public static readonly NhcExceptionId NoIpClient = new NhcExceptionId(83);
        public static readonly NhcExceptionId IpInterfaceStillHasClients = new NhcExceptionId(84);
        public static readonly NhcExceptionId UnknownActionStep = new NhcExceptionId(85);
        public static readonly NhcExceptionId AlarmTextTooLong = new NhcExceptionId(86);
        public static readonly NhcExceptionId AlarmHasNoSystemId = new NhcExceptionId(87);
        public static readonly NhcExceptionId OutputHasNoLength = new NhcExceptionId(88);
        /// <summary>
        /// The frame-related entries take 89, 90 and 92. IllegalBoardId sits between them at 91, so
        /// a numeric range check from 89 to 92 would include it.
        /// </summary>
        public static readonly NhcExceptionId NoRoomInFrame = new NhcExceptionId(89);
        public static readonly NhcExceptionId FrameNoDuplicateFound = new NhcExceptionId(90);
        public static readonly NhcExceptionId IllegalBoardId = new NhcExceptionId(91);
        public static readonly NhcExceptionId FrameNotFound = new NhcExceptionId(92);
        public static readonly NhcExceptionId IllegalOperator = new NhcExceptionId(93);
        public static readonly NhcExceptionId UnknownOutputType = new NhcExceptionId(94);
        public static readonly NhcExceptionId UnknownOutputField = new NhcExceptionId(95);
        public static readonly NhcExceptionId IllegalOutputValue = new NhcExceptionId(96);
        public static readonly NhcExceptionId NoOutputsInAction = new NhcExceptionId(97);
        public static readonly NhcExceptionId InvalidIpInterfaceObjectId = new NhcExceptionId(98);
        public static readonly NhcExceptionId LocationNotFound = new NhcExceptionId(99);
        public static readonly NhcExceptionId IllegalValueLengthZero = new NhcExceptionId(100);
        public static readonly NhcExceptionId IllegalValueLengthTooLong = new NhcExceptionId(101);
        public static readonly NhcExceptionId TooManyInputs = new NhcExceptionId(102);
        /// <summary>
        /// The map image entries occupy 103 to 107 with no other entry among them, four
        /// InvalidMapImage ones followed by MapImageDoesNotExist.
        /// </summary>
        public static readonly NhcExceptionId InvalidMapImageName = new NhcExceptionId(103);
        public static readonly NhcExceptionId InvalidMapImageScale = new NhcExceptionId(104);
        public static readonly NhcExceptionId InvalidMapImageTransparency = new NhcExceptionId(105);
        public static readonly NhcExceptionId InvalidMapImageRotation = new NhcExceptionId(106);
        public static readonly NhcExceptionId MapImageDoesNotExist = new NhcExceptionId(107);
        public static readonly NhcExceptionId InputModuleNotRfEasywave = new NhcExceptionId(108);
        /// <summary>
        /// Input and output entries alternate from 109 to 114: slot-not-found, index-out-of-bounds
        /// and unknown-in-module, input first in each pair. The paired IncompatibleInputSlot and
        /// IncompatibleOutputSlot entries come later, at 126 and 127.
        /// </summary>
        public static readonly NhcExceptionId InputSlotNotFoundInModule = new NhcExceptionId(109);
        public static readonly NhcExceptionId OutputSlotNotFoundInModule = new NhcExceptionId(110);
        public static readonly NhcExceptionId InputIndexOutOfBounds = new NhcExceptionId(111);
        public static readonly NhcExceptionId OutputIndexOutOfBounds = new NhcExceptionId(112);
        public static readonly NhcExceptionId UnknownInputInModule = new NhcExceptionId(113);
        public static readonly NhcExceptionId UnknownOutputInModule = new NhcExceptionId(114);
        public static readonly NhcExceptionId SjiekNotSpecialPurpose = new NhcExceptionId(115);
        public static readonly NhcExceptionId InputNotAssignedInSpecialPurposeInput = new NhcExceptionId(116);
        /// <summary>
        /// NotCabinetModule is 117 and the similarly named ModuleNotCabinetModule is 223. They are
        /// separate instances, so code that tests one does not see the other.
        /// </summary>
        public static readonly NhcExceptionId NotCabinetModule = new NhcExceptionId(117);
        public static readonly NhcExceptionId ModuleNotInCabinet = new NhcExceptionId(118);
        public static readonly NhcExceptionId IllegalOperation = new NhcExceptionId(119);
        public static readonly NhcExceptionId InputDoesNotSupportLongPressTime1 = new NhcExceptionId(120);
        public static readonly NhcExceptionId InputDoesNotSupportLongPressTime2 = new NhcExceptionId(121);
        public static readonly NhcExceptionId InputDoesNotSupportPressType = new NhcExceptionId(122);
        public static readonly NhcExceptionId UnsupportedInputAction = new NhcExceptionId(123);
        /// <summary>
        /// NumberOfChannelsTooHigh is 124. Its Energy, Thermostat and Hvac variants are separate,
        /// at 134, 135 and 136.
        /// </summary>
        public static readonly NhcExceptionId NumberOfChannelsTooHigh = new NhcExceptionId(124);
        public static readonly NhcExceptionId UnknownBehaviour = new NhcExceptionId(125);
        public static readonly NhcExceptionId IncompatibleInputSlot = new NhcExceptionId(126);
        public static readonly NhcExceptionId IncompatibleOutputSlot = new NhcExceptionId(127);
        public static readonly NhcExceptionId UnknownInputType = new NhcExceptionId(128);
        public static readonly NhcExceptionId ModuleNotSpecialPurpose = new NhcExceptionId(129);
        public static readonly NhcExceptionId NoOutputShortAddress = new NhcExceptionId(130);
        public static readonly NhcExceptionId InvalidParameterCount = new NhcExceptionId(131);
        /// <summary>
        /// UnknownInput (132) and UnknownOutput (133) are distinct from the InModule forms at 113
        /// and 114 and from the InProject forms at 177 and 179.
        /// </summary>
        public static readonly NhcExceptionId UnknownInput = new NhcExceptionId(132);
        public static readonly NhcExceptionId UnknownOutput = new NhcExceptionId(133);
        public static readonly NhcExceptionId NumberOfEnergyChannelsTooHigh = new NhcExceptionId(134);
        public static readonly NhcExceptionId NumberOfThermostatChannelsTooHigh = new NhcExceptionId(135);
        public static readonly NhcExceptionId NumberOfHvacChannelsTooHigh = new NhcExceptionId(136);
        /// <summary>
        /// The condition-element entries run 137 to 139. InvalidConditionChild, at 318, is declared
        /// far from them and is not tied to them by anything here.
        /// </summary>
        public static readonly NhcExceptionId IncorrectConditionElementType = new NhcExceptionId(137);
        public static readonly NhcExceptionId UnknownConditionElement = new NhcExceptionId(138);
        public static readonly NhcExceptionId IncorrectTruthTableSize = new NhcExceptionId(139);
        public static readonly NhcExceptionId IncompatibleInputForAction = new NhcExceptionId(140);
        public static readonly NhcExceptionId IncompatibleOutputForAction = new NhcExceptionId(141);
        public static readonly NhcExceptionId SpecialPurposeActionHasTimeAutomation = new NhcExceptionId(142);
        public static readonly NhcExceptionId IncompatibleInputForSpecialPurposeAction = new NhcExceptionId(143);
        public static readonly NhcExceptionId UnableToDetermineActionType = new NhcExceptionId(144);
        public static readonly NhcExceptionId SpecialPurposeActionHasCalendarTriggers = new NhcExceptionId(145);
        public static readonly NhcExceptionId SpecialPurposeActionHasDelayTriggers = new NhcExceptionId(146);
        public static readonly NhcExceptionId SpecialPurposeActionHasNoInputs = new NhcExceptionId(147);
        public static readonly NhcExceptionId CannotConnectInputToAction = new NhcExceptionId(148);
        public static readonly NhcExceptionId CannotAddCalendarTriggerToAction = new NhcExceptionId(149);
        public static readonly NhcExceptionId OutputNotInAction = new NhcExceptionId(150);
        public static readonly NhcExceptionId BehaviourNotInAction = new NhcExceptionId(151);
        public static readonly NhcExceptionId AlarmNotInAction = new NhcExceptionId(152);
        public static readonly NhcExceptionId ConfigObjectIdParameterShouldNotBeSentToSystem = new NhcExceptionId(153);
        public static readonly NhcExceptionId IllegalParameterValueLength = new NhcExceptionId(154);
        public static readonly NhcExceptionId IllegalModuleParameterChangeFromNull = new NhcExceptionId(155);
        public static readonly NhcExceptionId IllegalModuleParameterChangeFromDifferentType = new NhcExceptionId(156);
        public static readonly NhcExceptionId InvalidParameterType = new NhcExceptionId(157);
        public static readonly NhcExceptionId InvalidParameterName = new NhcExceptionId(158);
        public static readonly NhcExceptionId InvalidParameterValue = new NhcExceptionId(159);
        public static readonly NhcExceptionId ObjectNameTooLong = new NhcExceptionId(160);
        public static readonly NhcExceptionId AnalogValueTooLow = new NhcExceptionId(161);
        public static readonly NhcExceptionId AnalogValueTooHigh = new NhcExceptionId(162);
        public static readonly NhcExceptionId ConfigFileTooLarge = new NhcExceptionId(163);
        public static readonly NhcExceptionId NoControllerInSegment = new NhcExceptionId(164);
        public static readonly NhcExceptionId TooManyEnergyDisplaysInSegment = new NhcExceptionId(165);
        /// <summary>
        /// InputNotAssigned, OutputNotAssigned and EnergyInputNotAssigned take 166 to 168. The
        /// Vds-prefixed versions of the first two are separate, at 369 and 368, in the reverse
        /// order.
        /// </summary>
        public static readonly NhcExceptionId InputNotAssigned = new NhcExceptionId(166);
        public static readonly NhcExceptionId OutputNotAssigned = new NhcExceptionId(167);
        public static readonly NhcExceptionId EnergyInputNotAssigned = new NhcExceptionId(168);
        public static readonly NhcExceptionId ActionIsEmpty = new NhcExceptionId(169);
        public static readonly NhcExceptionId ActionWithoutOnSteps = new NhcExceptionId(170);
        public static readonly NhcExceptionId DuplicateConnection = new NhcExceptionId(171);
        public static readonly NhcExceptionId ActionWithDelayTriggerStopButNoOffSteps = new NhcExceptionId(172);
        public static readonly NhcExceptionId ActionWithCalendarTriggerStopButNoOffSteps = new NhcExceptionId(173);
        public static readonly NhcExceptionId MissingHvacUnitId = new NhcExceptionId(174);
        public static readonly NhcExceptionId DuplicateHvacUnitId = new NhcExceptionId(175);
        public static readonly NhcExceptionId TooManyIpInterfacesInSegment = new NhcExceptionId(176);
        /// <summary>
        /// The InProject lookup entries take 177 to 180, 182 to 184 and 188 to 192. ModuleNotInput
        /// at 181 and the three CouldNotAddBehaviour entries at 185 to 187 break the run, so a
        /// range check over 177 to 192 also includes those four.
        /// </summary>
        public static readonly NhcExceptionId UnknownInputInProject = new NhcExceptionId(177);
        public static readonly NhcExceptionId UnknownActionInProject = new NhcExceptionId(178);
        public static readonly NhcExceptionId UnknownOutputInProject = new NhcExceptionId(179);
        public static readonly NhcExceptionId UnknownModuleInProject = new NhcExceptionId(180);
        public static readonly NhcExceptionId ModuleNotInput = new NhcExceptionId(181);
        public static readonly NhcExceptionId UnknownActionBehaviourInProject = new NhcExceptionId(182);
        public static readonly NhcExceptionId UnknownBehaviourInProject = new NhcExceptionId(183);
        public static readonly NhcExceptionId UnknownActionStepInProject = new NhcExceptionId(184);
        /// <summary>
        /// The three CouldNotAddBehaviour entries are consecutive at 185, 186 and 187, with the
        /// base reason first and the two True/False variants after it.
        /// </summary>
        public static readonly NhcExceptionId CouldNotAddBehaviourNotAConditionalBehaviour = new NhcExceptionId(185);
        public static readonly NhcExceptionId CouldNotAddBehaviourAlreadyTrueBehaviour = new NhcExceptionId(186);
        public static readonly NhcExceptionId CouldNotAddBehaviourAlreadyFalseBehaviour = new NhcExceptionId(187);
        public static readonly NhcExceptionId UnknownDelayTriggerInProject = new NhcExceptionId(188);
        public static readonly NhcExceptionId UnknownCalendarTriggerInProject = new NhcExceptionId(189);
        public static readonly NhcExceptionId UnknownCabinetInProject = new NhcExceptionId(190);
        public static readonly NhcExceptionId UnknownPrerequisiteInProject = new NhcExceptionId(191);
        public static readonly NhcExceptionId UnknownInputExpressionElementInProject = new NhcExceptionId(192);
        public static readonly NhcExceptionId ChangingModuleTypeNotAllowed = new NhcExceptionId(193);
        public static readonly NhcExceptionId ChangingPushButtonInterfaceTypeNotAllowed = new NhcExceptionId(194);
        public static readonly NhcExceptionId CabinetAlreadyInProject = new NhcExceptionId(195);
        public static readonly NhcExceptionId NoTimePeriodId = new NhcExceptionId(196);
        public static readonly NhcExceptionId IllegalObjectId = new NhcExceptionId(197);
        /// <summary>
        /// Broadcast-prefixed entries are 198 and 199. They are not linked to
        /// ResponseIncorrectLength (20) or ResponseIncorrectCommand (21) here.
        /// </summary>
        public static readonly NhcExceptionId BroadcastResponseIncorrectLength = new NhcExceptionId(198);
        public static readonly NhcExceptionId BroadcastResponseIncorrectCommand = new NhcExceptionId(199);
        public static readonly NhcExceptionId UnknownMeterType = new NhcExceptionId(200);
        public static readonly NhcExceptionId IllegalValueLength = new NhcExceptionId(201);
        public static readonly NhcExceptionId IllegalByteArrayLength = new NhcExceptionId(202);
        /// <summary>
        /// The ControllerSocket-prefixed entries run 203 to 206 in the order BufferFull, Timeout,
        /// SendException, SendError.
        /// </summary>
        public static readonly NhcExceptionId ControllerSocketBufferFull = new NhcExceptionId(203);
        public static readonly NhcExceptionId ControllerSocketTimeout = new NhcExceptionId(204);
        public static readonly NhcExceptionId ControllerSocketSendException = new NhcExceptionId(205);
        public static readonly NhcExceptionId ControllerSocketSendError = new NhcExceptionId(206);
        /// <summary>
        /// The six Question-prefixed entries occupy 207 to 212 with nothing between them.
        /// </summary>
        public static readonly NhcExceptionId QuestionResponseIncorrectLength = new NhcExceptionId(207);
        public static readonly NhcExceptionId QuestionResponseIncorrectAddress = new NhcExceptionId(208);
        public static readonly NhcExceptionId QuestionResponseIncorrectCommand = new NhcExceptionId(209);
        public static readonly NhcExceptionId QuestionNoResponse = new NhcExceptionId(210);
        public static readonly NhcExceptionId QuestionMultipleResponses = new NhcExceptionId(211);
        public static readonly NhcExceptionId QuestionResponseTooShort = new NhcExceptionId(212);
        /// <summary>
        /// The ManagementCommand-prefixed entries continue directly at 213 to 215 and are separate
        /// from ManagementCommandFailed at 31.
        /// </summary>
        public static readonly NhcExceptionId ManagementCommandNoAnswer = new NhcExceptionId(213);
        public static readonly NhcExceptionId ManagementCommandIncorrectAnswerCount = new NhcExceptionId(214);
        public static readonly NhcExceptionId ManagementCommandIllegalLength = new NhcExceptionId(215);
        public static readonly NhcExceptionId UnknownUpgradeStatus = new NhcExceptionId(216);
        /// <summary>
        /// InvalidXml is 217, while UpgradeDataInvalidXml is 258. Each has its own Id, and neither
        /// is derived from the other.
        /// </summary>
        public static readonly NhcExceptionId InvalidXml = new NhcExceptionId(217);
        public static readonly NhcExceptionId InvalidHour = new NhcExceptionId(218);
        public static readonly NhcExceptionId InvalidMinute = new NhcExceptionId(219);
        /// <summary>
        /// This is the second gap in the upper range: InvalidMinute above is 219 and this entry is
        /// 223, so 220, 221 and 222 have no field. From here the values again rise by one per line
        /// through GuiTransmitBufferFull at 320, a run of 98 entries.
        /// </summary>
        public static readonly NhcExceptionId ModuleNotCabinetModule = new NhcExceptionId(223);
        /// <summary>
        /// This is separate from InvalidCommandLineArgument at 6; the two are 218 apart despite
        /// sharing a name prefix.
        /// </summary>
        public static readonly NhcExceptionId InvalidCommandLineArgumentDirectoryDoesNotExist = new NhcExceptionId(224);
        public static readonly NhcExceptionId IncompatibleSaveFileVersion = new NhcExceptionId(225);
        public static readonly NhcExceptionId ModuleNotPhysical = new NhcExceptionId(226);
        public static readonly NhcExceptionId ModuleScanFailed = new NhcExceptionId(227);
        public static readonly NhcExceptionId ConfigSoftwareNeedsUpgrade = new NhcExceptionId(228);
        public static readonly NhcExceptionId IncompatibleModuleVersion = new NhcExceptionId(229);
        public static readonly NhcExceptionId LostModules = new NhcExceptionId(230);
        public static readonly NhcExceptionId MaximumBackboneMessageSizeReached = new NhcExceptionId(231);
        public static readonly NhcExceptionId ControllerHasNoConfigFile = new NhcExceptionId(232);
        public static readonly NhcExceptionId ModuleHasNoAddress = new NhcExceptionId(233);
        public static readonly NhcExceptionId NoNikobusInterface = new NhcExceptionId(234);
        public static readonly NhcExceptionId NoRfEasywaveInterface = new NhcExceptionId(235);
        public static readonly NhcExceptionId InvalidNikobusInputAddress = new NhcExceptionId(236);
        public static readonly NhcExceptionId InvalidNikobusOutputAddress = new NhcExceptionId(237);
        /// <summary>
        /// The three BoardNotSupported entries take 238 to 240, with the plain name last at 240
        /// after the Unknown and NoSoftwareVersion variants.
        /// </summary>
        public static readonly NhcExceptionId BoardNotSupportedUnknown = new NhcExceptionId(238);
        public static readonly NhcExceptionId BoardNotSupportedNoSoftwareVersion = new NhcExceptionId(239);
        public static readonly NhcExceptionId BoardNotSupported = new NhcExceptionId(240);
        /// <summary>
        /// The five Tftp-prefixed entries run 241 to 245 with no gap.
        /// </summary>
        public static readonly NhcExceptionId TftpError = new NhcExceptionId(241);
        public static readonly NhcExceptionId TftpTimeOut = new NhcExceptionId(242);
        public static readonly NhcExceptionId TftpPortsInUse = new NhcExceptionId(243);
        public static readonly NhcExceptionId TftpStartTimeOut = new NhcExceptionId(244);
        public static readonly NhcExceptionId TftpStopTimeOut = new NhcExceptionId(245);
        public static readonly NhcExceptionId BootpFileName = new NhcExceptionId(246);
        public static readonly NhcExceptionId ZipError = new NhcExceptionId(247);
        public static readonly NhcExceptionId BinariesNotFound = new NhcExceptionId(248);
        public static readonly NhcExceptionId NoIpDevices = new NhcExceptionId(249);
        public static readonly NhcExceptionId TypeOnHardwareNotSupported = new NhcExceptionId(250);
        public static readonly NhcExceptionId NoHardwareDescription = new NhcExceptionId(251);
        public static readonly NhcExceptionId NoSoftwareVersions = new NhcExceptionId(252);
        public static readonly NhcExceptionId NoDirectory = new NhcExceptionId(253);
        public static readonly NhcExceptionId NoMemoryLayout = new NhcExceptionId(254);
        /// <summary>
        /// The UpgradeData-prefixed entries take 255 to 258. The similarly named InvalidTarget
        /// (28), IllegalHardwareVersion (2) and InvalidXml (217) are separate instances, so
        /// matching on one of those Ids does not match the UpgradeData ones.
        /// </summary>
        public static readonly NhcExceptionId UpgradeDataFileNotFound = new NhcExceptionId(255);
        public static readonly NhcExceptionId UpgradeDataInvalidTarget = new NhcExceptionId(256);
        public static readonly NhcExceptionId UpgradeDataInvalidHardwareVersion = new NhcExceptionId(257);
        public static readonly NhcExceptionId UpgradeDataInvalidXml = new NhcExceptionId(258);
        /// <summary>
        /// CouldNotConnectToController is 259 and CouldNotConnectToEthernetModule is 71.
        /// ConnectedToWrongController, the last entry at 385, likewise stands apart from
        /// ConnectedToWrongEthernetModule at 72.
        /// </summary>
        public static readonly NhcExceptionId CouldNotConnectToController = new NhcExceptionId(259);
        public static readonly NhcExceptionId ScanBusModulesNoController = new NhcExceptionId(260);
        public static readonly NhcExceptionId IncorrectIpConnection = new NhcExceptionId(261);
        public static readonly NhcExceptionId VerifyUpgradeLostModules = new NhcExceptionId(262);
        public static readonly NhcExceptionId NoAllowedIpInterfacesAvailable = new NhcExceptionId(263);
        public static readonly NhcExceptionId UpgradeBusModulesNotConnectedToController = new NhcExceptionId(264);
        public static readonly NhcExceptionId NotConnectedToControllerAfterUpgrade = new NhcExceptionId(265);
        public static readonly NhcExceptionId LostIpDevicesAfterUpgrade = new NhcExceptionId(266);
        public static readonly NhcExceptionId UnknownActionType = new NhcExceptionId(267);
        /// <summary>
        /// The OutputLockError entries are consecutive, at 268, 269 and 270.
        /// </summary>
        public static readonly NhcExceptionId OutputLockErrorNeverLocked = new NhcExceptionId(268);
        public static readonly NhcExceptionId OutputLockErrorNeverUnLocked = new NhcExceptionId(269);
        public static readonly NhcExceptionId OutputLockErrorNotUsed = new NhcExceptionId(270);
        public static readonly NhcExceptionId ExpressionLoopDetected = new NhcExceptionId(271);
        /// <summary>
        /// The ThermostatAction-prefixed entries fill 272 to 283, twelve in a row.
        /// NoTriggerForThermostatAction at 288 shares the word but not the prefix and lies outside
        /// that range.
        /// </summary>
        public static readonly NhcExceptionId ThermostatActionInvalidInputType = new NhcExceptionId(272);
        public static readonly NhcExceptionId ThermostatActionThermostatAlreadyUsed = new NhcExceptionId(273);
        public static readonly NhcExceptionId ThermostatActionWrongInputCount = new NhcExceptionId(274);
        public static readonly NhcExceptionId ThermostatActionInvalidOutputType = new NhcExceptionId(275);
        public static readonly NhcExceptionId ThermostatActionHeatingOutputAlreadyUsed = new NhcExceptionId(276);
        public static readonly NhcExceptionId ThermostatActionCoolingOutputAlreadyUsed = new NhcExceptionId(277);
        public static readonly NhcExceptionId ThermostatActionWrongOutputCount = new NhcExceptionId(278);
        public static readonly NhcExceptionId ThermostatActionHeatingOutputUsedInMoreThanOneAction = new NhcExceptionId(279);
        public static readonly NhcExceptionId ThermostatActionCoolingOutputUsedInMoreThanOneAction = new NhcExceptionId(280);
        public static readonly NhcExceptionId ThermostatActionMixingHeatingCoolingOutputs = new NhcExceptionId(281);
        public static readonly NhcExceptionId ThermostatActionThermostatHeatingInputUsedInMoreThanOneAction = new NhcExceptionId(282);
        public static readonly NhcExceptionId ThermostatActionThermostatCoolingInputUsedInMoreThanOneAction = new NhcExceptionId(283);
        public static readonly NhcExceptionId UnusedOutputUsedInCondition = new NhcExceptionId(284);
        public static readonly NhcExceptionId UnsupportedInputTypeInCondition = new NhcExceptionId(285);
        public static readonly NhcExceptionId NoTriggerForAction = new NhcExceptionId(286);
        public static readonly NhcExceptionId IncompatibleOutputForRandomTime = new NhcExceptionId(287);
        public static readonly NhcExceptionId NoTriggerForThermostatAction = new NhcExceptionId(288);
        public static readonly NhcExceptionId InputAlreadyInAction = new NhcExceptionId(289);
        public static readonly NhcExceptionId ActionDoesNotHaveLogicAutomation = new NhcExceptionId(290);
        public static readonly NhcExceptionId IncorrectBehaviourType = new NhcExceptionId(291);
        public static readonly NhcExceptionId ActionIsSpecialPurpose = new NhcExceptionId(292);
        public static readonly NhcExceptionId BehaviourOutputNotInAction = new NhcExceptionId(293);
        public static readonly NhcExceptionId OutputAlreadyInBehaviour = new NhcExceptionId(294);
        public static readonly NhcExceptionId OutputNotInBehaviour = new NhcExceptionId(295);
        public static readonly NhcExceptionId UnknownAlarm = new NhcExceptionId(296);
        public static readonly NhcExceptionId ConfigFileNotFound = new NhcExceptionId(297);
        public static readonly NhcExceptionId IncompatibleOutputForDimmerAction = new NhcExceptionId(298);
        public static readonly NhcExceptionId IncompatibleOutputForMotorAction = new NhcExceptionId(299);
        public static readonly NhcExceptionId IncompatibleInputForSingleButtonMotorAction = new NhcExceptionId(300);
        public static readonly NhcExceptionId IncompatibleOutputForVentilationAction = new NhcExceptionId(301);
        public static readonly NhcExceptionId UnsupportedAction = new NhcExceptionId(302);
        /// <summary>
        /// The calendar-related entries run from 303 to 310 and then from 313 to 315. The two
        /// GuiSocket entries at 311 and 312 sit in between, so a range check over 303 to 315
        /// includes them.
        /// </summary>
        public static readonly NhcExceptionId InvalidInterval = new NhcExceptionId(303);
        public static readonly NhcExceptionId CalendarTimeMissingInterval = new NhcExceptionId(304);
        public static readonly NhcExceptionId InvalidOccurrence = new NhcExceptionId(305);
        public static readonly NhcExceptionId OccurrenceMultipleOccurrences = new NhcExceptionId(306);
        public static readonly NhcExceptionId InvalidWeekday = new NhcExceptionId(307);
        public static readonly NhcExceptionId WeekdayMultipleOccurrences = new NhcExceptionId(308);
        public static readonly NhcExceptionId InvalidMonth = new NhcExceptionId(309);
        public static readonly NhcExceptionId MonthMultipleOccurrences = new NhcExceptionId(310);
        public static readonly NhcExceptionId GuiSocketIllegalMessageStreamEnded = new NhcExceptionId(311);
        public static readonly NhcExceptionId GuiSocketIllegalMessageUnexpectedXml = new NhcExceptionId(312);
        /// <summary>
        /// These three CalendarTimeMissing entries (313 to 315) continue the set begun by
        /// CalendarTimeMissingInterval at 304, which lies on the other side of the GuiSocket pair.
        /// </summary>
        public static readonly NhcExceptionId CalendarTimeMissingOccurrence = new NhcExceptionId(313);
        public static readonly NhcExceptionId CalendarTimeMissingWeekday = new NhcExceptionId(314);
        public static readonly NhcExceptionId CalendarTimeMissingMonth = new NhcExceptionId(315);
        public static readonly NhcExceptionId IllegalActionStepOnOffValue = new NhcExceptionId(316);
        public static readonly NhcExceptionId MultipleVirtualModulesInSegment = new NhcExceptionId(317);
        public static readonly NhcExceptionId InvalidConditionChild = new NhcExceptionId(318);
        public static readonly NhcExceptionId UnsupportedInputValue = new NhcExceptionId(319);
        public static readonly NhcExceptionId GuiTransmitBufferFull = new NhcExceptionId(320);
        /// <summary>
        /// Numbers 321 and 322 are skipped: GuiTransmitBufferFull above is 320 and this entry is
        /// 323. The values then rise by one per line through UnknownReportType at 343.
        /// </summary>
        public static readonly NhcExceptionId TestSystemError = new NhcExceptionId(323);
        public static readonly NhcExceptionId UpgraderNotInitalized = new NhcExceptionId(324);
        public static readonly NhcExceptionId TempNotSet = new NhcExceptionId(325);
        public static readonly NhcExceptionId WrongParameterId = new NhcExceptionId(326);
        public static readonly NhcExceptionId WrongParameterLength = new NhcExceptionId(327);
        public static readonly NhcExceptionId InvalidDoorLockAssertionTime = new NhcExceptionId(328);
        public static readonly NhcExceptionId InvalidDoorLockOutputType = new NhcExceptionId(329);
        public static readonly NhcExceptionId InvalidChimeActivatedTime = new NhcExceptionId(330);
        public static readonly NhcExceptionId InvalidChimeOutputType = new NhcExceptionId(331);
        public static readonly NhcExceptionId ProjectAlreadyContainsAVdsConfiguration = new NhcExceptionId(332);
        public static readonly NhcExceptionId ProjectDoesNotContainAVdsConfiguration = new NhcExceptionId(333);
        public static readonly NhcExceptionId NoIpClients = new NhcExceptionId(334);
        public static readonly NhcExceptionId IncompatibleInputForBellButton = new NhcExceptionId(335);
        public static readonly NhcExceptionId IncompatibleActionForCallAction = new NhcExceptionId(336);
        public static readonly NhcExceptionId TooManyVdsPlayers = new NhcExceptionId(337);
        public static readonly NhcExceptionId CannotRemoveVdsHasPlayers = new NhcExceptionId(338);
        public static readonly NhcExceptionId CannotRemoveIpClientHasActions = new NhcExceptionId(339);
        public static readonly NhcExceptionId CannotRemoveIpClientVdsInProject = new NhcExceptionId(340);
        public static readonly NhcExceptionId CannotAddVdsProjectHasHashTagActions = new NhcExceptionId(341);
        public static readonly NhcExceptionId CannotAddNewHashTagAction = new NhcExceptionId(342);
        public static readonly NhcExceptionId UnknownReportType = new NhcExceptionId(343);
        /// <summary>
        /// Number 344 is skipped between UnknownReportType (343) and this entry (345). From 345 the
        /// values rise by one per line to the final entry at 385, 41 entries with no further gap.
        /// </summary>
        public static readonly NhcExceptionId NoPowerSupplyInProject = new NhcExceptionId(345);
        public static readonly NhcExceptionId NhcLimitProjectNotSet = new NhcExceptionId(346);
        public static readonly NhcExceptionId EthernetModuleUpgradeFailed = new NhcExceptionId(347);
        public static readonly NhcExceptionId LimitExceeded = new NhcExceptionId(348);
        public static readonly NhcExceptionId ActionIsNotSpecialPurpose = new NhcExceptionId(349);
        public static readonly NhcExceptionId VdsCommunicationError = new NhcExceptionId(350);
        /// <summary>
        /// The patch-related VdsUpgradeFailed entries take 351 and 352. They are separate from the
        /// version-related VdsUpgradeFailed entries at 76 to 78 and from the plain VdsUpgradeFailed
        /// at 75.
        /// </summary>
        public static readonly NhcExceptionId VdsUpgradeFailedPatchNotUploaded = new NhcExceptionId(351);
        public static readonly NhcExceptionId VdsUpgradeFailedPatchNotInstalled = new NhcExceptionId(352);
        public static readonly NhcExceptionId VdsChangeRequestWithoutVdsConfiguration = new NhcExceptionId(353);
        public static readonly NhcExceptionId VdsConfigurationDoesNotContainRequestedDoorLock = new NhcExceptionId(354);
        public static readonly NhcExceptionId VdsConfigurationDoesNotContainRequestedChime = new NhcExceptionId(355);
        public static readonly NhcExceptionId VdsConfigurationDoesNotContainRequestedCallAction = new NhcExceptionId(356);
        public static readonly NhcExceptionId VdsConfigurationDoesNotContainRequestedBellButton = new NhcExceptionId(357);
        public static readonly NhcExceptionId VdsCommunicationTimeOut = new NhcExceptionId(358);
        public static readonly NhcExceptionId VdsUpgradeNoInternet = new NhcExceptionId(359);
        public static readonly NhcExceptionId ActionHasNoCondition = new NhcExceptionId(360);
        public static readonly NhcExceptionId NoFreeInputSlots = new NhcExceptionId(361);
        public static readonly NhcExceptionId NoFreeOutputSlots = new NhcExceptionId(362);
        /// <summary>
        /// The five CommunicationErrorDuring entries run 363 to 367, one per operation named in
        /// their suffixes.
        /// </summary>
        public static readonly NhcExceptionId CommunicationErrorDuringBusScan = new NhcExceptionId(363);
        public static readonly NhcExceptionId CommunicationErrorDuringBusUpgrade = new NhcExceptionId(364);
        public static readonly NhcExceptionId CommunicationErrorDuringLoadFromController = new NhcExceptionId(365);
        public static readonly NhcExceptionId CommunicationErrorDuringUpload = new NhcExceptionId(366);
        public static readonly NhcExceptionId CommunicationErrorDuringAddressing = new NhcExceptionId(367);
        public static readonly NhcExceptionId VdsOutputNotAssigned = new NhcExceptionId(368);
        public static readonly NhcExceptionId VdsInputNotAssigned = new NhcExceptionId(369);
        /// <summary>
        /// Three NotEnoughFreeSpace entries are spread out: InCabinet at 370, ForConversion at 380
        /// and InAnyCabinet at 384.
        /// </summary>
        public static readonly NhcExceptionId NotEnoughFreeSpaceInCabinet = new NhcExceptionId(370);
        public static readonly NhcExceptionId TimeZoneIdNotFound = new NhcExceptionId(371);
        public static readonly NhcExceptionId IncompatibleModuleDetected = new NhcExceptionId(372);
        public static readonly NhcExceptionId HttpPostError = new NhcExceptionId(373);
        public static readonly NhcExceptionId NoAcceptableSoftwareVersion = new NhcExceptionId(374);
        public static readonly NhcExceptionId ActivationLevelDoesNotSupportIpConnectivity = new NhcExceptionId(375);
        public static readonly NhcExceptionId TooManyModulesForActivationLevel = new NhcExceptionId(376);
        public static readonly NhcExceptionId DiagnosticsPageNotAvailableOnThisController = new NhcExceptionId(377);
        public static readonly NhcExceptionId FirmwareFileNotFound = new NhcExceptionId(378);
        public static readonly NhcExceptionId TryingToAddUnavailableModule = new NhcExceptionId(379);
        public static readonly NhcExceptionId NotEnoughFreeSpaceForConversion = new NhcExceptionId(380);
        public static readonly NhcExceptionId VdsDiscoveryFailed = new NhcExceptionId(381);
        /// <summary>
        /// The two PartialUpload entries are consecutive, at 382 for the controller form and 383
        /// for the power-supply form.
        /// </summary>
        public static readonly NhcExceptionId NoConfiguredControllerFoundDuringPartialUpload = new NhcExceptionId(382);
        public static readonly NhcExceptionId NoConfiguredPowerSupplyFoundDuringPartialUpload = new NhcExceptionId(383);
        public static readonly NhcExceptionId NotEnoughFreeSpaceInAnyCabinet = new NhcExceptionId(384);
        /// <summary>
        /// This is the last and highest value, 385. Giving a new entry the next unused number keeps
        /// the values rising in declaration order. Reusing any number already present above would
        /// give two fields the same Id, and this class itself does not detect that.
        /// </summary>
        public static readonly NhcExceptionId ConnectedToWrongController = new NhcExceptionId(385);

        /// <summary>
        /// Because the constructor is private, no code outside this class can create further
        /// instances with new, so the set of identifiers is fixed by the field initializers above.
        /// Each call stores its argument in Id and does nothing else. It accepts any int, including
        /// negative values, and does not check whether the number is already taken.
        /// </summary>
        private NhcExceptionId(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Only the constructor assigns this, and the private setter keeps code outside the class
        /// from changing it. Each field therefore keeps the number it was created with for the life
        /// of the program, and static readonly prevents the field from being pointed at another
        /// instance.
        /// </summary>
        public int Id { get; private set; }
    }
}
