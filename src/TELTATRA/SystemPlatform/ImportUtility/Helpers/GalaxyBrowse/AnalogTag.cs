/*
 * Models an analog tag with four limit alarms, built either from a whole object based on
 * AnalogDevice or from one field of an object. Each slot takes the first alarm of its type, and a
 * missing one becomes a disabled default Alarm, so none of the four fields is ever null. The
 * database helper writes these slots, in the order HiHi, Hi, Lo, LoLo, to its alarm columns 1 to
 * 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELTATRA.Source.ArchestrA.GRAccess.Browser;
using Enumerations = TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations;

namespace TELTATRA.SystemPlatform.ImportUtility.Helpers.GalaxyBrowse
{
    public class AnalogTag : Tag
    {
        public readonly Alarm HiHi;
        public readonly Alarm Hi;
        public readonly Alarm Lo;
        public readonly Alarm LoLo;

        public AnalogTag(GalaxyObject galaxyObject) : base(galaxyObject)
        {
            // Only objects based on AnalogDevice are accepted; any other throws, after the base
            // constructor has already set the name, area and description.
            if (galaxyObject.BasedOn != "AnalogDevice")
            {
                throw new ArgumentException();
            }

            HiHi = new Alarm(
                galaxyObject.Alarms.FirstOrDefault(o => o.Type == Enumerations.AlarmType.AnalogDeviceHiHi));
            Hi =
                new Alarm(
                    galaxyObject.Alarms.FirstOrDefault(o => o.Type == Enumerations.AlarmType.AnalogDeviceHi));
            Lo =
                new Alarm(
                    galaxyObject.Alarms.FirstOrDefault(o => o.Type == Enumerations.AlarmType.AnalogDeviceLo));
            LoLo =
                new Alarm(
                    galaxyObject.Alarms.FirstOrDefault(o => o.Type == Enumerations.AlarmType.AnalogDeviceLoLo));
        }

        /// <summary>
        /// Uses the parameterless base constructor, so the name (object tag name, a dot, then the
        /// field name), the area and the description are all set here.
        /// </summary>
        public AnalogTag(GalaxyObject galaxyObject, GalaxyField field)
        {
            Tagname = Itemname = galaxyObject.Tagname + "." + field.Name;
            Description = field.Description;
            Area = GetArea(galaxyObject);
            HiHi = new Alarm(field.Alarms.FirstOrDefault(o => o.Type == Enumerations.AlarmType.FieldHiHi));
            Hi = new Alarm(field.Alarms.FirstOrDefault(o => o.Type == Enumerations.AlarmType.FieldHi));
            Lo = new Alarm(field.Alarms.FirstOrDefault(o => o.Type == Enumerations.AlarmType.FieldLo));
            LoLo = new Alarm(field.Alarms.FirstOrDefault(o => o.Type == Enumerations.AlarmType.FieldLoLo));
        }

        /// <summary>
        /// The highest raw priority of the four alarms. For example, 300, 700, 0 and 0 give 700,
        /// and an absent alarm counts as 0.
        /// </summary>
        public override int Priority
        {
            get
            {
                return
                    (new List<int>
                            {
                                HiHi.NativePriority,
                                Hi.NativePriority,
                                Lo.NativePriority,
                                LoLo.NativePriority,
                            })
                        .Max();
            }
        }
    }
}
