/*
 * Reads galaxy contents from GRAccess on localhost and turns them into plain objects: galaxy
 * names, lightweight object summaries, or full objects with field attributes and alarm settings.
 * The public methods open a GRAccessApp, find the named galaxy and log in, query instance objects,
 * then build one result per object. Each COM wrapper is released with FinalReleaseComObject once
 * it has been read. A full object gets its alarms by base template first, then field attributes
 * for user-defined objects (listed in XML-valued attributes), then alarm and analog extensions.
 * Every alarm is resolved from attribute names built as a root plus suffixes such as .Alarmed,
 * .Priority and .DescAttrName, with gate flags read from other attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using ArchestrA.GRAccess;
using TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations;

namespace TELTATRA.Source.ArchestrA.GRAccess.Browser
{
    /// <summary>
    /// Has no fields, so each public call creates, uses and releases its own GRAccessApp and galaxy
    /// objects, and separate calls share no COM state.
    /// </summary>
    public class GalaxyBrowser
    {
        #region Public Methods

        /// <summary>
        /// Lists the names of the galaxies on localhost without logging in; returns an empty list
        /// when the query finds none.
        /// </summary>
        public List<string> GetGalaxies()
        {
            // Declared null outside the try so the finally can release whatever was obtained
            // before a failure; Release skips the nulls.
            GRAccessApp app = null;
            IGalaxies galaxies = null;
            var galaxyNames = new List<string>();

            try
            {
                // Create the GRAccessApp class.
                app = new GRAccessApp();

                // Query for the available galaxies.
                galaxies = app.QueryGalaxies("localhost");

                // Loop through the available galaxies and retrieve their names
                for (var i = 1; i < galaxies.count + 1; i++)
                {
                    // The collection is indexed from 1 to count inclusive, hence the start at 1
                    // and the bound of count + 1. Each galaxy is released in its own finally right
                    // after its name is read, so a failing indexer or Name read still frees it.
                    IGalaxy galaxy = null;
                    try
                    {
                        galaxy = galaxies[i];
                        galaxyNames.Add(galaxy.Name);
                    }
                    finally
                    {
                        Release(galaxy);
                    }
                }
            }
            finally
            {
                // Runs after every single galaxy has been released; if the app constructor or
                // QueryGalaxies failed, the unassigned variable is still null and is skipped.
                Release(galaxies, app);
            }
            return galaxyNames;
        }

        /// <summary>
        /// Logs into the named galaxy and returns summary data for each instance object: tagname,
        /// area, host, parent names and ShortDesc, with no fields or alarms. Throws when the galaxy
        /// is not found or the login fails, after releasing whatever was obtained.
        /// </summary>
        public List<LightGalaxyObject> GetLightObjectInfos(string galaxyName, string username, string password)
        {
            var app = new GRAccessApp();
            IGalaxies galaxies = null;
            IGalaxy galaxy = null;
            // Assigned only on success; if anything throws, the method exits after the finally, so
            // it is never returned unassigned.
            List<LightGalaxyObject> objectInfos;
            try
            {
                // Out parameters alias these locals, so once GetGalaxyAndLogin has assigned
                // galaxy, a later failure in Login still leaves it set for the finally to release.
                GetGalaxyAndLogin(galaxyName, username, password, app, out galaxies, out galaxy);
                objectInfos = GetLightweightObjectInfos(galaxy);
            }
            finally
            {
                // Released on the error path too, so a failed login or read leaks no COM object.
                Release(galaxy, galaxies, app);
            }

            return objectInfos;
        }

        /// <summary>
        /// Full read of each instance object with its alarms and, for user-defined objects, its
        /// field attributes. tagnames limits the query to those names; null means all instances.
        /// Cancellation is checked after login and before each object, so a cancelled call returns
        /// the objects built so far or an empty list.
        /// </summary>
        public List<GalaxyObject> GetObjectInfos(string galaxyName, string username, string password, CancellationToken cancellationToken, List<string> tagnames = null)
        {
            var app = new GRAccessApp();
            IGalaxies galaxies = null;
            IGalaxy galaxy = null;
            var objectInfos = new List<GalaxyObject>();

            try
            {
                GetGalaxyAndLogin(galaxyName, username, password, app, out galaxies, out galaxy);

                // A cancellation raised during login is only seen here; the list stays empty and
                // the galaxy is still released.
                if (!cancellationToken.IsCancellationRequested)
                    objectInfos = GetObjectInfos(cancellationToken, galaxy, tagnames);
            }
            finally
            {
                // Released on the error path too, as in GetLightObjectInfos.
                Release(galaxy, galaxies, app);
            }

            return objectInfos;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Walks the query result by 1-based index, building one summary per object; unlike the
        /// full read, it makes no cancellation checks.
        /// </summary>
        private static List<LightGalaxyObject> GetLightweightObjectInfos(IGalaxy galaxy)
        {
            var objectInfos = new List<LightGalaxyObject>();
            IgObjects objects = QueryObjects(galaxy);

            for (int i = 1; i <= objects.count; i++)
            {
                IgObject gObject = objects[i];
                objectInfos.Add(BuildLightweightObjectInfo(gObject));
                // Released inside the loop, so only one object wrapper is held at a time; the
                // collection is released after the loop.
                Marshal.FinalReleaseComObject(gObject);
            }
            Marshal.FinalReleaseComObject(objects);
            return objectInfos;
        }

        /// <summary>
        /// Unlike BuildGalaxyObject, this replaces a null Area or Host with an empty string. The
        /// attributes collection is fetched once, for the description, and released before
        /// returning.
        /// </summary>
        private static LightGalaxyObject BuildLightweightObjectInfo(IgObject gObject)
        {
            IAttributes attributes = gObject.Attributes;
            var curObject = new LightGalaxyObject
            {
                Tagname = gObject.Tagname,
                Area = gObject.Area ?? string.Empty,
                Host = gObject.Host ?? string.Empty,
                DerivedFrom = gObject.DerivedFrom,
                BasedOn = gObject.basedOn,
                Description = GetString(attributes, "ShortDesc")
            };
            Marshal.FinalReleaseComObject(attributes);
            return curObject;
        }

        /// <summary>
        /// The loop condition tests the token before each object, so an object already started is
        /// finished and added while the remaining ones are skipped. Example: with 10 objects and a
        /// cancel during the 4th, the result holds 4 objects.
        /// </summary>
        private static List<GalaxyObject> GetObjectInfos(CancellationToken cancellationToken, IGalaxy galaxy, List<string> tagnames = null)
        {
            var objectInfos = new List<GalaxyObject>();
            IgObjects objects = QueryObjects(galaxy, tagnames);
            for (int i = 1; i <= objects.count && !cancellationToken.IsCancellationRequested; i++)
            {
                IgObject gObject = objects[i];
                // gObject is released only after the build, because every read inside it goes
                // through the attributes collection taken from this object.
                GalaxyObject objectInfo = BuildGalaxyObject(gObject);
                Marshal.FinalReleaseComObject(gObject);
                objectInfos.Add(objectInfo);
            }
            Marshal.FinalReleaseComObject(objects);
            return objectInfos;
        }

        /// <summary>
        /// Fills alarms by base template first, then fields and extensions. All of them come from
        /// one attributes collection, which is released only when both steps are done. Area and
        /// Host are copied as returned, so they may be null. Exceptions from the attribute reads or
        /// XML parsing that are not caught below propagate out of the whole read.
        /// </summary>
        private static GalaxyObject BuildGalaxyObject(IgObject gObject)
        {
            IAttributes attributes = gObject.Attributes;
            var curObject = new GalaxyObject(gObject.Tagname, gObject.basedOn)
            {
                Tagname = gObject.Tagname,
                Area = gObject.Area,
                Host = gObject.Host,
                DerivedFrom = gObject.DerivedFrom,
                Description = GetString(attributes, "ShortDesc")
            };

            PopulateAlarmsByBaseTemplate(curObject, attributes);
            PopulateFieldsAndAlarmExtensions(curObject, attributes);

            Marshal.FinalReleaseComObject(attributes);
            return curObject;
        }

        /// <summary>
        /// Only UserDefined objects get discrete and analog field attributes, with instance-level
        /// ones before inherited ones; alarm and analog extensions are added for every base type.
        /// Fields therefore end up in this order: instance fields, inherited fields, alarm
        /// extension fields, analog extension fields.
        /// </summary>
        private static void PopulateFieldsAndAlarmExtensions(GalaxyObject curObject, IAttributes attributes)
        {
            if (ObjectType.UserDefined == curObject.BaseType)
            {
                PopulateInstanceFieldAttributes(attributes, curObject);
                PopulateInheritedFieldAttributes(attributes, curObject);
            }
            PopulateAlarmExtensions(attributes, curObject);
        }

        /// <summary>
        /// Returns instances only, never templates. With no tagnames, the namedLike condition with
        /// the pattern % is used to match every name.
        /// </summary>
        private static IgObjects QueryObjects(IGalaxy galaxy, List<string> tagnames = null)
        {
            //Filter to return only the type of object that we are interested in.
            if (tagnames == null)
                return galaxy.QueryObjects(EgObjectIsTemplateOrInstance.gObjectIsInstance,
                    EConditionType.namedLike, "%", EMatch.MatchCondition);

            // The API takes the names array by ref, so a local array copy is passed rather than
            // the caller's list.
            string[] names = tagnames.ToArray();
            return galaxy.QueryObjectsByName(EgObjectIsTemplateOrInstance.gObjectIsInstance, ref names);
        }

        /// <summary>
        /// Combines extensions declared on the object itself (Extensions) with inherited ones
        /// (_InheritedExtensions); both attributes must hold XML that parses.
        /// </summary>
        private static void PopulateAlarmExtensions(IAttributes attributes, GalaxyObject curObject)
        {
            var alarmExtensions = GetExtensionsFromAttributes("Extensions", attributes, "alarmextension");
            alarmExtensions.AddRange(GetExtensionsFromAttributes("_InheritedExtensions", attributes, "alarmextension"));
            foreach (var alarmName in alarmExtensions)
            {
                AddAlarmExtension(alarmName, curObject, attributes);
            }

            var analogExtensions = GetExtensionsFromAttributes("Extensions", attributes, "analogextension");
            analogExtensions.AddRange(GetExtensionsFromAttributes("_InheritedExtensions", attributes, "analogextension"));
            // Except drops any analog extension whose name is also an alarm extension, and it also
            // removes duplicate analog names. Example: alarm list [A] and analog list [A, B, B]
            // give one analog field B, while A is added only as an alarm extension field.
            foreach (var extension in analogExtensions.Except(alarmExtensions))
            {
                AddAnalogFieldAttribute(extension, attributes, curObject);
            }
        }

        /// <summary>
        /// Builds an Extension field and sets its first alarm directly. The alarm is marked enabled
        /// without reading any .Alarmed flag, and its message and priority are read from the
        /// .DescAttrName and .Priority attributes of almExtensionName. Errors from these reads are
        /// not caught here.
        /// </summary>
        private static void AddAlarmExtension(string almExtensionName, GalaxyObject galaxyObject, IAttributes attributes)
        {
            var field = new GalaxyField(almExtensionName, FieldType.Extension) { Description = GetFieldDescription(almExtensionName, attributes) };
            field.Alarms[0].IsEnabled = true;
            field.Alarms[0].Message = GetAlmMessage(almExtensionName, attributes);
            field.Alarms[0].Priority = GetAlmPriority(almExtensionName, attributes);
            galaxyObject.Fields.Add(field);
        }

        /// <summary>
        /// Only the FieldActive and FieldBad alarms are filled; the others keep their defaults.
        /// FieldActive uses the attribute name itself as its root, so its flag is read from
        /// name.Alarmed; FieldBad reads name.Bad.Alarmed.
        /// </summary>
        private static void AddDiscreteFieldAttribute(string fieldAttributeName, IAttributes attributes, GalaxyObject galaxyObject)
        {
            var field = new GalaxyField(fieldAttributeName, FieldType.Discrete) { Description = GetFieldDescription(fieldAttributeName, attributes) };

            foreach (GalaxyAlarm alarm in field.Alarms)
            {
                switch (alarm.Type)
                {
                    case AlarmType.FieldActive:
                        PopulateAlarm(alarm, attributes, fieldAttributeName);
                        break;
                    case AlarmType.FieldBad:
                        PopulateAlarm(alarm, attributes, fieldAttributeName + ".Bad");
                        break;
                }
            }

            galaxyObject.Fields.Add(field);
        }

        /// <summary>
        /// Prefers name.Description and falls back to name.Desc when that value is null, empty or
        /// whitespace, or when its read throws. Example: a blank .Description with a .Desc that
        /// throws lands in the catch, which retries .Desc, fails again and returns an empty string.
        /// </summary>
        private static string GetFieldDescription(string fieldAttributeName, IAttributes attributes)
        {
            try
            {
                var description = GetString(attributes, fieldAttributeName + ".Description");
                return string.IsNullOrWhiteSpace(description) ? GetString(attributes, fieldAttributeName + ".Desc") : description;
            }
            catch (Exception)
            {
                try
                {
                    return GetString(attributes, fieldAttributeName + ".Desc");
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The three gate flags are read once per field and outside any try, so a failed read
        /// throws to the caller. Level alarms share LevelAlarmed, rate-of-change alarms share
        /// ROCAlarmed and deviation alarms share DeviationAlarmed; the Bad alarm has no gate.
        /// </summary>
        private static void AddAnalogFieldAttribute(string fieldAttributeName, IAttributes attributes, GalaxyObject galaxyObject)
        {
            var field = new GalaxyField(fieldAttributeName, FieldType.Analog) { Description = GetFieldDescription(fieldAttributeName, attributes) };

            var levelAlarmed = GetBoolean(attributes, fieldAttributeName + ".LevelAlarmed");
            var rateOfChangeAlarmed = GetBoolean(attributes, fieldAttributeName + ".ROCAlarmed");
            var deviationAlarmed = GetBoolean(attributes, fieldAttributeName + ".DeviationAlarmed");
            foreach (GalaxyAlarm alarm in field.Alarms)
            {
                switch (alarm.Type)
                {
                    case AlarmType.FieldHiHi:
                        PopulateAlarm(alarm, attributes, fieldAttributeName + ".HiHi", levelAlarmed);
                        break;
                    case AlarmType.FieldHi:
                        PopulateAlarm(alarm, attributes, fieldAttributeName + ".Hi", levelAlarmed);
                        break;
                    case AlarmType.FieldLo:
                        PopulateAlarm(alarm, attributes, fieldAttributeName + ".Lo", levelAlarmed);
                        break;
                    case AlarmType.FieldLoLo:
                        PopulateAlarm(alarm, attributes, fieldAttributeName + ".LoLo", levelAlarmed);
                        break;
                    case AlarmType.FieldROCUp:
                        PopulateAlarm(alarm, attributes, fieldAttributeName + ".Roc.IncreasingHi", rateOfChangeAlarmed);
                        break;
                    case AlarmType.FieldROCDown:
                        PopulateAlarm(alarm, attributes, fieldAttributeName + ".Roc.DecreasingHi", rateOfChangeAlarmed);
                        break;
                    case AlarmType.FieldDeviationMajor:
                        PopulateAlarm(alarm, attributes, fieldAttributeName + ".Dev.Major", deviationAlarmed);
                        break;
                    case AlarmType.FieldDeviationMinor:
                        PopulateAlarm(alarm, attributes, fieldAttributeName + ".Dev.Minor", deviationAlarmed);
                        break;
                    case AlarmType.FieldBad:
                        PopulateAlarm(alarm, attributes, fieldAttributeName + ".Bad");
                        break;
                }
            }

            galaxyObject.Fields.Add(field);
        }

        /// <summary>
        /// Reads the named attribute as an XML string; a null or malformed string makes
        /// XDocument.Parse throw.
        /// </summary>
        private static List<string> GetExtensionsFromAttributes(string attribute, IAttributes attributes, string extensionType)
        {
            var xmlString = GetString(attributes, attribute);
            var xmlDoc = XDocument.Parse(xmlString);
            return GetExtensionsFromXml(xmlDoc, extensionType);
        }

        /// <summary>
        /// Takes the Attribute elements that are direct children of any AttributeExtension element
        /// and keeps those whose ExtensionType equals extensionType exactly, case included. Returns
        /// their Name values in document order. An Attribute element without ExtensionType or Name
        /// makes .Value throw.
        /// </summary>
        private static List<string> GetExtensionsFromXml(XContainer doc, string extensionType)
        {
           return doc.Descendants("AttributeExtension").Elements("Attribute")
                .Where(element => element.Attribute("ExtensionType").Value == extensionType)
                .Select(element => element.Attribute("Name").Value).ToList();
        }

        /// <summary>
        /// Reads __Attr_Name_List_1, _2 and so on, each holding an XML list of field attributes,
        /// and stops at the first index the indexer returns as null. Example: lists 1 and 2 present
        /// and 3 absent give two parsed documents; any list after a gap is never read.
        /// </summary>
        private static void PopulateInheritedFieldAttributes(IAttributes attributes, GalaxyObject curObject)
        {
            var i = 1;
            while (true)
            {
                var attr = attributes["__Attr_Name_List_" + i];
                if (attr == null)
                    break;

                // Each attribute wrapper is released after its XML has been turned into fields.
                AddFieldAttributesFromXml(XDocument.Parse(attr.value.GetString()), attributes, curObject);
                Marshal.FinalReleaseComObject(attr);
                i++;
            }
        }

        /// <summary>
        /// The object's own field attributes come from the XML stored in UserAttrData.
        /// </summary>
        private static void PopulateInstanceFieldAttributes(IAttributes attributes, GalaxyObject curObject)
        {
            var attributeNameString = GetString(attributes, "UserAttrData");
            AddFieldAttributesFromXml(XDocument.Parse(attributeNameString), attributes, curObject);
        }

        /// <summary>
        /// Both queries are lazy and run during the foreach loops. All discrete fields are added
        /// before any analog field, each group in document order, and a name that appears twice
        /// produces two fields.
        /// </summary>
        private static void AddFieldAttributesFromXml(XContainer doc, IAttributes attributes, GalaxyObject curObject)
        {
            var discreteAttributes = doc.Descendants("DiscreteAttr").Attributes("Name")
                                .Select(o => o.Value);
            var analogAttributes = doc.Descendants("AnalogAttr").Attributes("Name")
                                .Select(o => o.Value);

            foreach (var attribute in discreteAttributes)
            {
                AddDiscreteFieldAttribute(attribute, attributes, curObject);
            }
            foreach (var attribute in analogAttributes)
            {
                AddAnalogFieldAttribute(attribute, attributes, curObject);
            }
        }

        /// <summary>
        /// Base types with no case here are left untouched by this step, so their alarms are not
        /// read from attributes.
        /// </summary>
        private static void PopulateAlarmsByBaseTemplate(GalaxyObject galaxyObject, IAttributes attributes)
        {
            switch (galaxyObject.BaseType)
            {
                case ObjectType.AnalogDevice:
                    PopulateAnalogDeviceAlarms(galaxyObject, attributes);
                    break;
                case ObjectType.DiscreteDevice:
                    PopulateDiscreteDeviceAlarms(galaxyObject, attributes);
                    break;
                case ObjectType.AppEngine:
                    PopulateAppEngineAlarms(galaxyObject, attributes);
                    break;
                case ObjectType.WinPlatform:
                    PopulateWinPlatformAlarms(galaxyObject, attributes);
                    break;
                case ObjectType.DDESuiteLinkClient:
                    PopulateDDESuiteLinkClientAlarms(galaxyObject, attributes);
                    break;
                case ObjectType.InTouchProxy:
                    PopulateInTouchProxyAlarms(galaxyObject, attributes);
                    break;
                case ObjectType.OPCClient:
                    PopulateOPCClientAlarms(galaxyObject, attributes);
                    break;
                case ObjectType.RedundantDIObject:
                    PopulateRedundantDIObjectAlarms(galaxyObject, attributes);
                    break;
                case ObjectType.Switch:
                    PopulateSwitchAlarms(galaxyObject, attributes);
                    break;
                case ObjectType.ViewEngine:
                    PopulateViewEngineAlarms(galaxyObject, attributes);
                    break;
                case ObjectType.Sequencer:
                    PopulateSequencerAlarms(galaxyObject, attributes);
                    break;
            }
        }

        /// <summary>
        /// All four sequencer alarms are ungated; each is enabled purely by its own flag, such as
        /// ExecutionHalted.Alarmed.
        /// </summary>
        private static void PopulateSequencerAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            foreach (var alarm in galaxyObject.Alarms)
            {
                switch (alarm.Type)
                {
                    case AlarmType.SequencerExecutionHalted:
                        PopulateAlarm(alarm, attributes, "ExecutionHalted");
                        break;
                    case AlarmType.SequencerConditionTriggerFailure:
                        PopulateAlarm(alarm, attributes, "ConditionTriggerFailure");
                        break;
                    case AlarmType.SequencerOnEntryOutputFailure:
                        PopulateAlarm(alarm, attributes, "OnEntryOutputFailure");
                        break;
                    case AlarmType.SequencerOnExitOutputFailure:
                        PopulateAlarm(alarm, attributes, "OnExitOutputFailure");
                        break;
                }
            }
        }

        /// <summary>
        /// Connection and restart alarms read the ConnectionAlarm and RestartAlarm roots; alarms of
        /// other types are skipped.
        /// </summary>
        private static void PopulateOPCClientAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            foreach (var alarm in galaxyObject.Alarms)
            {
                if (alarm.Type == AlarmType.OPCClientConnection)
                {
                    PopulateAlarm(alarm, attributes, "ConnectionAlarm");
                }
                else if (alarm.Type == AlarmType.OPCClientRestart)
                {
                    PopulateAlarm(alarm, attributes, "RestartAlarm");
                }
            }
        }

        /// <summary>
        /// Same pattern as the OPC client, with SwitchoverAlarm as the second root.
        /// </summary>
        private static void PopulateRedundantDIObjectAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            foreach (var alarm in galaxyObject.Alarms)
            {
                if (alarm.Type == AlarmType.RedundantDIObjectConnection)
                {
                    PopulateAlarm(alarm, attributes, "ConnectionAlarm");
                }
                else if (alarm.Type == AlarmType.RedundantDiObjectSwitchOver)
                {
                    PopulateAlarm(alarm, attributes, "SwitchoverAlarm");
                }
            }
        }

        /// <summary>
        /// Only the connection alarm is filled, from the ConnectionAlarm.Alarmed, .Priority and
        /// .DescAttrName attributes.
        /// </summary>
        private static void PopulateInTouchProxyAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            foreach (var alarm in galaxyObject.Alarms)
            {
                if (alarm.Type == AlarmType.InTouchProxyConnection)
                {
                    PopulateAlarm(alarm, attributes, "ConnectionAlarm");
                }
            }
        }

        /// <summary>
        /// Same mapping as the InTouch proxy, applied to DDESuiteLinkClient objects.
        /// </summary>
        private static void PopulateDDESuiteLinkClientAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            foreach (var alarm in galaxyObject.Alarms)
            {
                if (alarm.Type == AlarmType.DDESuiteLinkClientConnection)
                {
                    PopulateAlarm(alarm, attributes, "ConnectionAlarm");
                }
            }
        }

        /// <summary>
        /// Fills only the first alarm, whatever its type, from the PV.AlarmState root; an object
        /// with no alarms is left as it is.
        /// </summary>
        private static void PopulateSwitchAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            var alarm = galaxyObject.Alarms.FirstOrDefault();
            if (alarm == null)
                return;

            PopulateAlarm(alarm, attributes, "PV.AlarmState");
        }

        /// <summary>
        /// Uses the same engine roots as AppEngine and WinPlatform, for example Engine.Folding and
        /// Scheduler.ScanOverrun.
        /// </summary>
        private static void PopulateViewEngineAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            foreach (var alarm in galaxyObject.Alarms)
            {
                switch (alarm.Type)
                {
                    case AlarmType.ViewEngineEngineCheckPointFailed:
                        PopulateAlarm(alarm, attributes, "Engine.CheckPointFailed");
                        break;
                    case AlarmType.ViewEngineEngineFolding:
                        PopulateAlarm(alarm, attributes, "Engine.Folding");
                        break;
                    case AlarmType.ViewEngineObjectQuarantined:
                        PopulateAlarm(alarm, attributes, "Engine.ObjectQuarantined");
                        break;
                    case AlarmType.ViewEngineSchedulerScanOverrun:
                        PopulateAlarm(alarm, attributes, "Scheduler.ScanOverrun");
                        break;
                }
            }
        }

        /// <summary>
        /// The three redundancy alarms are enabled only when Redundancy.Enabled is true. That flag
        /// is read once, before the loop and outside PopulateAlarm's try, so a failed read throws
        /// to the caller.
        /// </summary>
        private static void PopulateAppEngineAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            var redundancyEnabled = GetBoolean(attributes, "Redundancy.Enabled");
            foreach (GalaxyAlarm alarm in galaxyObject.Alarms)
            {
                switch(alarm.Type)
                {
                    case AlarmType.AppEngineCheckpointFailure:
                        PopulateAlarm(alarm, attributes, "Engine.CheckPointFailed");
                        break;
                    case AlarmType.AppEngineFolding:
                        PopulateAlarm(alarm, attributes, "Engine.Folding");
                        break;
                    case AlarmType.AppEngineObjectQuarantined:
                        PopulateAlarm(alarm, attributes, "Engine.ObjectQuarantined");
                        break;
                    case AlarmType.AppEngineScanOverrun:
                        PopulateAlarm(alarm, attributes, "Scheduler.ScanOverrun");
                        break;
                    case AlarmType.AppEngineStandbyNotReady:
                        PopulateAlarm(alarm, attributes, "Redundancy.StandbyNotReady", redundancyEnabled);
                        break;
                    case AlarmType.AppEngineStandbyUnavailable:
                        PopulateAlarm(alarm, attributes, "Redundancy.StandbyUnavailable", redundancyEnabled);
                        break;
                    case AlarmType.AppEngineFailover:
                        PopulateAlarm(alarm, attributes, "Redundancy.FailoverOccurred", redundancyEnabled);
                        break;
                }
            }
        }

        /// <summary>
        /// Every alarm here is gated only by its own .Alarmed flag, except the checkpoint file
        /// corruption alarm.
        /// </summary>
        private static void PopulateWinPlatformAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            foreach (var alarm in galaxyObject.Alarms)
            {
                switch (alarm.Type)
                {
                    case AlarmType.PlatformCPULoadHi:
                        PopulateAlarm(alarm, attributes, "CPULoadHiAlarm");
                        break;
                    case AlarmType.PlatformCheckPointFileCorruption:
                        // This case bypasses PopulateAlarm: the alarm is always enabled, no
                        // .Alarmed flag is read, and a failing message or priority read is not
                        // caught here.
                        alarm.IsEnabled = true;
                        alarm.Name = "CheckpointFileCorruptionAlarm";
                        alarm.Message = GetAlmMessage("CheckpointFileCorruptionAlarm", attributes);
                        alarm.Priority = GetAlmPriority("CheckpointFileCorruptionAlarm", attributes);
                        break;
                    case AlarmType.PlatformDiskSpaceFreeLo:
                        PopulateAlarm(alarm, attributes, "DiskSpaceFreeLoAlarm");
                        break;
                    case AlarmType.PlatformEngineCheckPointFailed:
                        PopulateAlarm(alarm, attributes, "Engine.CheckPointFailed");
                        break;
                    case AlarmType.PlatformEngineFailure:
                        PopulateAlarm(alarm, attributes, "EngineFailureAlarm");
                        break;
                    case AlarmType.PlatformEngineFolding:
                        PopulateAlarm(alarm, attributes, "Engine.Folding");
                        break;
                    case AlarmType.PlatformObjectQuarantined:
                        PopulateAlarm(alarm, attributes, "Engine.ObjectQuarantined");
                        break;
                    case AlarmType.PlatformPageFaultsHi:
                        PopulateAlarm(alarm, attributes, "PageFaultsHiAlarm");
                        break;
                    case AlarmType.PlatformRAMAvailableLo:
                        PopulateAlarm(alarm, attributes, "RAMAvailableLoAlarm");
                        break;
                    case AlarmType.PlatformSchedulerScanOverrun:
                        PopulateAlarm(alarm, attributes, "Scheduler.ScanOverrun");
                        break;
                }
            }
        }

        /// <summary>
        /// Three flags are read once: Stats.Enabled, EnableStateActive2 and HasCMD. Active2Duration
        /// needs both Active2 and stats; for example, EnableStateActive2 true with Stats.Enabled
        /// false gives a false gate, so that alarm is disabled with priority 500. Active1 and Fault
        /// are ungated.
        /// </summary>
        private static void PopulateDiscreteDeviceAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            var statsEnabled = GetBoolean(attributes, "Stats.Enabled");
            var active2Enabled = GetBoolean(attributes, "EnableStateActive2");
            var hasCMD = GetBoolean(attributes, "HasCMD");
            foreach (var alarm in galaxyObject.Alarms)
            {
                switch (alarm.Type)
                {
                    case AlarmType.DiscreteDeviceActive1:
                        PopulateAlarm(alarm, attributes, "PV.IsActive1");
                        break;
                    case AlarmType.DiscreteDeviceActive2:
                        PopulateAlarm(alarm, attributes, "PV.IsActive2", active2Enabled);
                        break;
                    case AlarmType.DiscreteDeviceActive1Duration:
                        PopulateAlarm(alarm, attributes, "Stats.Active1DurationAlarm", statsEnabled);
                        break;
                    case AlarmType.DiscreteDeviceActive2Duration:
                        PopulateAlarm(alarm, attributes, "Stats.Active2DurationAlarm", active2Enabled & statsEnabled);
                        break;
                    case AlarmType.DiscreteDeviceFault:
                        PopulateAlarm(alarm, attributes, "PV.IsNull");
                        break;
                    case AlarmType.DiscreteDeviceUncommandedChange:
                        PopulateAlarm(alarm, attributes, "UncommandedChangeAlarm", hasCMD);
                        break;
                    case AlarmType.DiscreteDeviceCommandTimeout:
                        PopulateAlarm(alarm, attributes, "CmdTimeoutAlarm", hasCMD);
                        break;
                }
            }
        }

        /// <summary>
        /// Level alarms use bare roots such as HiHi, so the flag read is HiHi.Alarmed, while
        /// rate-of-change and deviation alarms sit under PV. BadPV has no gate.
        /// </summary>
        private static void PopulateAnalogDeviceAlarms(GalaxyObject galaxyObject, IAttributes attributes)
        {
            var levelAlarmed = GetBoolean(attributes, "PV.LevelAlarmed");
            var rateOfChangeAlarmed = GetBoolean(attributes, "PV.ROCAlarmed");
            var deviationAlarmed = GetBoolean(attributes, "PV.DevAlarmed");
            foreach (var alarm in galaxyObject.Alarms)
            {
                switch (alarm.Type)
                {
                    case AlarmType.AnalogDeviceHiHi:
                        PopulateAlarm(alarm, attributes, "HiHi", levelAlarmed);
                        break;
                    case AlarmType.AnalogDeviceHi:
                        PopulateAlarm(alarm, attributes, "Hi", levelAlarmed);
                        break;
                    case AlarmType.AnalogDeviceLo:
                        PopulateAlarm(alarm, attributes, "Lo", levelAlarmed);
                        break;
                    case AlarmType.AnalogDeviceLoLo:
                        PopulateAlarm(alarm, attributes, "LoLo", levelAlarmed);
                        break;
                    case AlarmType.AnalogDeviceROCUp:
                        PopulateAlarm(alarm, attributes, "PV.Roc.IncreasingHi", rateOfChangeAlarmed);
                        break;
                    case AlarmType.AnalogDeviceROCDown:
                        PopulateAlarm(alarm, attributes, "PV.Roc.DecreasingHi", rateOfChangeAlarmed);
                        break;
                    case AlarmType.AnalogDeviceDeviationMajor:
                        PopulateAlarm(alarm, attributes, "PV.Dev.Major", deviationAlarmed);
                        break;
                    case AlarmType.AnalogDeviceDeviationMinor:
                        PopulateAlarm(alarm, attributes, "PV.Dev.Minor", deviationAlarmed);
                        break;
                    case AlarmType.AnalogDeviceBadPV:
                        PopulateAlarm(alarm, attributes, "PV.Bad");
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the alarm from the attributes root.Alarmed, root.Priority and root.DescAttrName.
        /// Name is set before the try so that it survives a failure. Because &amp;&amp;
        /// short-circuits, a false gate skips the .Alarmed read entirely. Disabled or failed alarms
        /// get an empty message and priority 500. Example: gate true, .Alarmed true and .Priority
        /// 250 give an enabled alarm with priority 250 and the message from the referenced
        /// attribute.
        /// </summary>
        private static void PopulateAlarm(GalaxyAlarm alarm, IAttributes attributes, string root, bool gate = true)
        {
            alarm.Name = root;
            try
            {
                alarm.IsEnabled = gate && GetBoolean(attributes, root + ".Alarmed");
                alarm.Message = alarm.IsEnabled ? GetAlmMessage(root, attributes) : string.Empty;
                alarm.Priority = alarm.IsEnabled ? GetAlmPriority(root, attributes) : 500;
            }
            catch (Exception)
            {
                alarm.IsEnabled = false;
                alarm.Message = string.Empty;
                alarm.Priority = 500;
            }
        }

        /// <summary>
        /// Reads root.Priority as an integer. It is reached only for enabled alarms, or directly in
        /// the extension and checkpoint cases.
        /// </summary>
        private static int GetAlmPriority(string almName, IAttributes attributes)
        {
            return GetInt(attributes, almName + ".Priority");
        }

        /// <summary>
        /// root.DescAttrName holds the name of another attribute whose string is the message; a
        /// null name yields an empty message. A leading me. in any case is stripped: for
        /// me.ShortDesc, IndexOf('.') is 2, so Substring(3) gives ShortDesc. Only the second read
        /// is guarded; a failure reading DescAttrName propagates.
        /// </summary>
        private static string GetAlmMessage(string almName, IAttributes attributes)
        {
            var resAttributeName = GetString(attributes, almName + ".DescAttrName");
            if (resAttributeName == null)
                return string.Empty;
            if (resAttributeName.StartsWith("me.", StringComparison.InvariantCultureIgnoreCase))
                resAttributeName = resAttributeName.Substring(resAttributeName.IndexOf('.') + 1);
            try
            {
                return GetString(attributes, resAttributeName) ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Authenticate using given credentials and query the Galaxy specified
        /// </summary>
        /// <param name="galaxyName"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="app"></param>
        /// <param name="galaxies"></param>
        /// <param name="galaxy"></param>
        private static void GetGalaxyAndLogin(string galaxyName, string username, string password, IGRAccess app, out IGalaxies galaxies, out IGalaxy galaxy)
        {
            // Always queries localhost; the galaxy is then looked up by name in the returned
            // collection.
            galaxies = app.QueryGalaxies("localhost");
            galaxy = galaxies[galaxyName];
            if (galaxy == null)
            {
                // A galaxy that is not found is reported as a NullReferenceException carrying its
                // name. galaxies is already assigned at this point, so the caller's finally still
                // releases it.
                throw new NullReferenceException($"Unable to find galaxy: {galaxyName}");
            }
            // Login is the last step; callers query objects only after it returns.
            galaxy.Login(username, password);
        }

        /// <summary>
        /// Releases each COM object in the order given, skipping those never obtained.
        /// </summary>
        private static void Release(params object[] comObjects)
        {
            foreach (var comObject in comObjects)
            {
                // FinalReleaseComObject drops the runtime wrapper's reference count to zero, so
                // nothing passed here may be used afterwards.
                if (comObject != null)
                    Marshal.FinalReleaseComObject(comObject);
            }
        }

        /// <summary>
        /// Looks the attribute up by name, reads its value, then releases the attribute wrapper
        /// before returning. If the indexer yields null for an unknown name, as
        /// PopulateInheritedFieldAttributes relies on, reading .value throws a
        /// NullReferenceException to the caller.
        /// </summary>
        private static bool GetBoolean(IAttributes attributes, string index)
        {
            IAttribute attribute = attributes[index];
            var value = attribute.value.GetBoolean();
            Marshal.FinalReleaseComObject(attribute);
            return value;
        }

        /// <summary>
        /// Same lookup and release as GetBoolean; the string returned may be null, which
        /// GetAlmMessage and GetFieldDescription both handle.
        /// </summary>
        private static string GetString(IAttributes attributes, string index)
        {
            IAttribute attribute = attributes[index];
            string value = attribute.value.GetString();
            Marshal.FinalReleaseComObject(attribute);
            return value;
        }

        /// <summary>
        /// Same pattern for integer values; used only for alarm priorities.
        /// </summary>
        private static int GetInt(IAttributes attributes, string index)
        {
            IAttribute attribute = attributes[index];
            int value = attribute.value.GetInteger();
            Marshal.FinalReleaseComObject(attribute);
            return value;
        }
    }
}
