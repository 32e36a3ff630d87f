/*
 * Models a discrete tag with a single alarm, built from a whole object, from one field or from one
 * alarm of an object. The last two name the tag as the object tag name, a dot, then the field or
 * alarm name.
 */
using System.Linq;
using TELTATRA.Source.ArchestrA.GRAccess.Browser;
using Enumerations = TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations;

namespace TELTATRA.SystemPlatform.ImportUtility.Helpers.GalaxyBrowse
{
    public class DigitalTag : Tag
    {
        public readonly Alarm Alarm;

        public DigitalTag(GalaxyObject galaxyObject) : base(galaxyObject)
        {
            Alarm = new Alarm(galaxyObject.Alarms.FirstOrDefault(o => o.Type == Enumerations.AlarmType.DiscreteDeviceActive1));
        }

        public DigitalTag(GalaxyObject galaxyObject, GalaxyField field)
        {
            Tagname = Itemname = galaxyObject.Tagname + "." + field.Name;
            Description = field.Description;
            Area = GetArea(galaxyObject);
            // Takes the field's first alarm of any type; with none, the alarm is a disabled
            // default.
            Alarm = new Alarm(field.Alarms.FirstOrDefault());
        }

        public DigitalTag(GalaxyObject galaxyObject, GalaxyAlarm alarm)
        {
            Tagname = Itemname = galaxyObject.Tagname + "." + alarm.Name;
            Description = alarm.Message;
            Area = GetArea(galaxyObject);
            Alarm = new Alarm(alarm);
        }

        public override int Priority
        {
            // The raw priority of the single alarm, 0 when there is none.
            get { return Alarm.NativePriority; }
        }
    }
}
