/*
 * Builds a model of one galaxy object from its tagname and base-template name, adding the
 * object-level alarm entries its base type supports. The constructor parses the base name into
 * ObjectType and dispatches to a per-type helper, and each helper appends entries through
 * CreateSpecifier. Fields start empty and are filled by callers through the live Fields list,
 * while Alarms hands out copies. IsAlarmed and ToString combine both lists to report whether any
 * object or field alarm is enabled.
 */
namespace TELTATRA.Source.ArchestrA.GRAccess.Browser
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations;

    #endregion

    [Serializable]
    public class GalaxyObject : LightGalaxyObject
    {
        /// <summary>
        /// Fields returns this list as it is, so callers add fields directly to it.
        /// </summary>
        private readonly List<GalaxyField> _fields = new List<GalaxyField>();
        public ObjectType BaseType { get; private set; }
        public List<GalaxyField> Fields
        {
            get
            {
                return _fields;
            }
        }
        private readonly List<GalaxyAlarm> _alarms = new List<GalaxyAlarm>();
        /// <summary>
        /// Returns a new list on every get, so adding or removing items does not change the
        /// object's alarms. The GalaxyAlarm items themselves are shared.
        /// </summary>
        public List<GalaxyAlarm> Alarms
        {
            get
            {
                return new List<GalaxyAlarm>(_alarms);
            }
        }
        /// <summary>
        /// True when any object alarm, or any alarm of any field, has IsEnabled set. With no alarms
        /// and no fields it is false. Each read copies the alarm list.
        /// </summary>
        public bool IsAlarmed
        {
            get
            {
                return Alarms.Any(o => o.IsEnabled)
                    || Fields.Any(o => o.Alarms.Any(a => a.IsEnabled));
            }
        }

        public GalaxyObject(string tagname, string basedOn)
        {
            Tagname = tagname;
            ObjectType type;
            // Substring(1) drops the first character before a case-insensitive parse, so
            // "$analogdevice" gives ObjectType.AnalogDevice. A null or empty basedOn throws: the
            // first through the call on null, the second because Substring(1) is out of range.
            // When the parse fails, the constructor returns with BasedOn null, BaseType at its
            // default and no alarms. Enum.TryParse also accepts digits, so "$3" parses even if 3
            // names no member.
            if (!Enum.TryParse(basedOn.Substring(1), true, out type))
            {
                return;
            }
            // BasedOn is rewritten to the enum's own spelling, so "$analogdevice" is stored as
            // "AnalogDevice".
            BasedOn = type.ToString();
            BaseType = type;
            // Alarm counts per type: WinPlatform 10, AnalogDevice 9, DiscreteDevice and AppEngine
            // 7, ViewEngine and Sequencer 4, OPCClient and RedundantDIObject 2, and
            // DDESuiteLinkClient, InTouchProxy and Switch 1. Any type not listed keeps an empty
            // alarm list.
            switch (BaseType)
            {
                case ObjectType.AnalogDevice:
                    UpdateAlarmsForAnalogDevice();
                    break;
                case ObjectType.DiscreteDevice:
                    UpdateAlarmsForDiscreteDevice();
                    break;
                case ObjectType.AppEngine:
                    UpdateAlarmsForAppEngine();
                    break;
                case ObjectType.WinPlatform:
                    UpdateAlarmsForWinPlatform();
                    break;
                case ObjectType.DDESuiteLinkClient:
                    CreateSpecifier(AlarmType.DDESuiteLinkClientConnection);
                    break;
                case ObjectType.InTouchProxy:
                    CreateSpecifier(AlarmType.InTouchProxyConnection);
                    break;
                case ObjectType.OPCClient:
                    CreateSpecifier(AlarmType.OPCClientConnection);
                    CreateSpecifier(AlarmType.OPCClientRestart);
                    break;
                case ObjectType.RedundantDIObject:
                    CreateSpecifier(AlarmType.RedundantDIObjectConnection);
                    CreateSpecifier(AlarmType.RedundantDiObjectSwitchOver);
                    break;
                case ObjectType.Switch:
                    CreateSpecifier(AlarmType.SwitchPVState);
                    break;
                case ObjectType.ViewEngine:
                    UpdateAlarmsForViewEngine();
                    break;
                case ObjectType.Sequencer:
                    UpdateAlarmsForSequencer();
                    break;
            }
        }

        private void UpdateAlarmsForViewEngine()
        {
            CreateSpecifier(AlarmType.ViewEngineEngineCheckPointFailed);
            CreateSpecifier(AlarmType.ViewEngineEngineFolding);
            CreateSpecifier(AlarmType.ViewEngineObjectQuarantined);
            CreateSpecifier(AlarmType.ViewEngineSchedulerScanOverrun);
        }

        private void UpdateAlarmsForWinPlatform()
        {
            CreateSpecifier(AlarmType.PlatformCPULoadHi);
            CreateSpecifier(AlarmType.PlatformCheckPointFileCorruption);
            CreateSpecifier(AlarmType.PlatformDiskSpaceFreeLo);
            CreateSpecifier(AlarmType.PlatformEngineCheckPointFailed);
            CreateSpecifier(AlarmType.PlatformEngineFailure);
            CreateSpecifier(AlarmType.PlatformEngineFolding);
            CreateSpecifier(AlarmType.PlatformObjectQuarantined);
            CreateSpecifier(AlarmType.PlatformPageFaultsHi);
            CreateSpecifier(AlarmType.PlatformRAMAvailableLo);
            CreateSpecifier(AlarmType.PlatformSchedulerScanOverrun);
        }

        private void UpdateAlarmsForAppEngine()
        {
            CreateSpecifier(AlarmType.AppEngineCheckpointFailure);
            CreateSpecifier(AlarmType.AppEngineFailover);
            CreateSpecifier(AlarmType.AppEngineFolding);
            CreateSpecifier(AlarmType.AppEngineObjectQuarantined);
            CreateSpecifier(AlarmType.AppEngineScanOverrun);
            CreateSpecifier(AlarmType.AppEngineStandbyNotReady);
            CreateSpecifier(AlarmType.AppEngineStandbyUnavailable);
        }

        private void UpdateAlarmsForDiscreteDevice()
        {
            CreateSpecifier(AlarmType.DiscreteDeviceActive1);
            CreateSpecifier(AlarmType.DiscreteDeviceActive1Duration);
            CreateSpecifier(AlarmType.DiscreteDeviceActive2);
            CreateSpecifier(AlarmType.DiscreteDeviceActive2Duration);
            CreateSpecifier(AlarmType.DiscreteDeviceCommandTimeout);
            CreateSpecifier(AlarmType.DiscreteDeviceFault);
            CreateSpecifier(AlarmType.DiscreteDeviceUncommandedChange);
        }

        private void UpdateAlarmsForAnalogDevice()
        {
            CreateSpecifier(AlarmType.AnalogDeviceHiHi);
            CreateSpecifier(AlarmType.AnalogDeviceHi);
            CreateSpecifier(AlarmType.AnalogDeviceLo);
            CreateSpecifier(AlarmType.AnalogDeviceLoLo);
            CreateSpecifier(AlarmType.AnalogDeviceROCUp);
            CreateSpecifier(AlarmType.AnalogDeviceROCDown);
            CreateSpecifier(AlarmType.AnalogDeviceBadPV);
            CreateSpecifier(AlarmType.AnalogDeviceDeviationMajor);
            CreateSpecifier(AlarmType.AnalogDeviceDeviationMinor);
        }

        private void UpdateAlarmsForSequencer()
        {
            CreateSpecifier(AlarmType.SequencerConditionTriggerFailure);
            CreateSpecifier(AlarmType.SequencerExecutionHalted);
            CreateSpecifier(AlarmType.SequencerOnEntryOutputFailure);
            CreateSpecifier(AlarmType.SequencerOnExitOutputFailure);
        }

        /// <summary>
        /// This is the only path into _alarms, so entries keep the order in which the helpers
        /// create them. Each helper runs once from the constructor, so each alarm type appears
        /// once.
        /// </summary>
        private void CreateSpecifier(AlarmType type)
        {
            _alarms.Add(new GalaxyAlarm(type));
        }

        public override string ToString()
        {
            // Placeholder {7} is IsAlarmed, so it prints second even though it is the last
            // argument. The indices must stay in step with the argument order.
            return
                string.Format(
                    "Tagname: {0} IsAlarmed: {7} Area: {1} BasedOn: {2} DerivedFrom: {3} Host: {4} Field Count: {5} Alarm Count: {6}",
                    Tagname,
                    Area,
                    BasedOn,
                    DerivedFrom,
                    Host,
                    Fields.Count,
                    Alarms.Count,
                    IsAlarmed);
        }
    }
}
