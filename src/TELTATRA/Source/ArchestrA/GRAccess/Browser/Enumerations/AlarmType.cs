/*
 * Lists the alarm kinds as named integer codes, grouped by a prefix that names their source:
 * analog or discrete devices, fields, platforms, engines, clients, redundancy objects and
 * sequencers. Each member has an explicit number, so reordering the lines leaves the codes
 * unchanged. Casting an int outside 0 to 59 yields an unnamed AlarmType value rather than an
 * error.
 */
namespace TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations
{
    public enum AlarmType
    {
        /// <summary>
        /// Zero is the default of any AlarmType that is never assigned, so an uninitialised value
        /// reads as Unspecified.
        /// </summary>
        Unspecified = 0,
        AnalogDeviceHiHi = 1,
        AnalogDeviceHi = 2,
        AnalogDeviceLo = 3,
        AnalogDeviceLoLo = 4,
        AnalogDeviceROCUp = 5,
        AnalogDeviceROCDown = 6,
        AnalogDeviceDeviationMajor = 7,
        AnalogDeviceDeviationMinor = 8,
        AnalogDeviceBadPV = 9,
        DiscreteDeviceUncommandedChange = 10,
        DiscreteDeviceCommandTimeout = 11,
        DiscreteDeviceActive1 = 12,
        DiscreteDeviceActive2 = 13,
        DiscreteDeviceFault = 14,
        DiscreteDeviceActive1Duration = 15,
        DiscreteDeviceActive2Duration = 16,
        FieldActive = 17,
        FieldBad = 18,
        FieldHiHi = 19,
        FieldHi = 20,
        FieldLo = 21,
        FieldLoLo = 22,
        FieldROCUp = 23,
        FieldROCDown = 24,
        FieldDeviationMajor = 25,
        FieldDeviationMinor = 26,
        PlatformCPULoadHi = 27,
        PlatformDiskSpaceFreeLo = 28,
        PlatformPageFaultsHi = 29,
        PlatformRAMAvailableLo = 30,
        PlatformEngineFailure = 31,
        PlatformEngineCheckPointFailed = 32,
        PlatformObjectQuarantined = 33,
        PlatformEngineFolding = 34,
        PlatformSchedulerScanOverrun = 35,
        PlatformCheckPointFileCorruption = 36,
        AppEngineCheckpointFailure = 37,
        AppEngineFolding = 38,
        AppEngineObjectQuarantined = 39,
        AppEngineScanOverrun = 40,
        AppEngineFailover = 41,
        AppEngineStandbyUnavailable = 42,
        AppEngineStandbyNotReady = 43,
        SwitchPVState = 44,
        DDESuiteLinkClientConnection = 45,
        InTouchProxyConnection = 46,
        OPCClientRestart = 47,
        OPCClientConnection = 48,
        ViewEngineEngineCheckPointFailed = 49,
        ViewEngineObjectQuarantined = 50,
        ViewEngineEngineFolding = 51,
        ViewEngineSchedulerScanOverrun = 52,
        RedundantDIObjectConnection = 53,
        RedundantDiObjectSwitchOver = 54,
        ExtensionAlarm = 55,
        SequencerExecutionHalted = 56,
        SequencerConditionTriggerFailure = 57,
        SequencerOnEntryOutputFailure = 58,
        /// <summary>
        /// 59 is the highest defined code, and changing any number here changes which name an
        /// existing integer converts to.
        /// </summary>
        SequencerOnExitOutputFailure = 59
    }
}
