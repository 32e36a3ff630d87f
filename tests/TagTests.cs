/*
 * Checks how Alarm and the analog and digital tags are made from galaxy objects, fields and
 * alarms: the priority band taken from a native priority, the name, area and description a tag
 * takes over, which preset alarms feed each tag slot and the priority the tag takes. Set enables
 * an alarm and gives it a priority and message in one step, and returns the alarm so a test can
 * change it further.
 */
using System;
using System.Linq;
using TELTATRA.Source.ArchestrA.GRAccess.Browser;
using TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations;
using TELTATRA.SystemPlatform.ImportUtility.Helpers.GalaxyBrowse;
using Xunit;

namespace TELTATRA.Tests
{
    public class TagTests
    {
        private static GalaxyAlarm Set(GalaxyAlarm alarm, int priority, string message = "")
        {
            alarm.IsEnabled = true;
            alarm.Priority = priority;
            alarm.Message = message;
            return alarm;
        }

        private static GalaxyAlarm AlarmOf(GalaxyObject galaxyObject, AlarmType type) => galaxyObject.Alarms.Single(a => a.Type == type);

        private static GalaxyAlarm AlarmOf(GalaxyField field, AlarmType type) => field.Alarms.Single(a => a.Type == type);

        [Theory]
        [InlineData(667, Priority.High)]
        [InlineData(666, Priority.Medium)]
        [InlineData(333, Priority.Medium)]
        [InlineData(332, Priority.Low)]
        public void AlarmMapsTheNativePriorityIntoBands(int native, Priority expected)
        {
            // The four cases sit on the band edges: 667 and up is High, 333 to 666 is Medium and
            // 332 and below is Low.
            var alarm = new Alarm(new GalaxyAlarm(AlarmType.FieldHi) { IsEnabled = true, Priority = native, Message = "Hi" });

            Assert.Equal(expected, alarm.Priority);
            Assert.Equal(native, alarm.NativePriority);
            Assert.True(alarm.IsAlarmed);
        }

        [Fact]
        public void AlarmWithoutASourceIsADisabledMediumOne()
        {
            // An alarm built without a galaxy alarm is disabled, Medium, native priority 0 and an
            // empty message.
            var alarm = new Alarm();

            Assert.False(alarm.IsAlarmed);
            Assert.Equal(Priority.Medium, alarm.Priority);
            Assert.Equal(0, alarm.NativePriority);
            Assert.Equal(string.Empty, alarm.Message);
        }

        [Fact]
        public void AnalogTagFromAnAnalogDeviceTakesItsFourLimitAlarms()
        {
            var pump = new GalaxyObject("Pump_001", "$AnalogDevice") { Area = "Pumps", Description = "Feed pump" };
            Set(AlarmOf(pump, AlarmType.AnalogDeviceHiHi), 900, "Pressure very high");
            Set(AlarmOf(pump, AlarmType.AnalogDeviceLo), 200, "Pressure low");
            // ROCUp is enabled at 999 yet isn't one of the four limit slots, so it neither fills a
            // slot nor raises the tag's priority.
            Set(AlarmOf(pump, AlarmType.AnalogDeviceROCUp), 999);

            var tag = new AnalogTag(pump);

            Assert.Equal("Pump_001", tag.Tagname);
            Assert.Equal("Pump_001", tag.Itemname);
            Assert.Equal("Pumps", tag.Area);
            Assert.Equal("Feed pump", tag.Description);
            Assert.Equal("Pressure very high", tag.HiHi.Message);
            Assert.Equal(Priority.High, tag.HiHi.Priority);
            Assert.False(tag.Hi.IsAlarmed);
            Assert.Equal("Pressure low", tag.Lo.Message);
            Assert.False(tag.LoLo.IsAlarmed);
            // The priority is the highest native one among the filled limit slots: HiHi 900
            // against Lo 200 gives 900.
            Assert.Equal(900, tag.Priority);
        }

        [Fact]
        public void AnalogTagFromAnAnalogFieldTakesTheFieldsFourLimitAlarms()
        {
            // A blank area is replaced by "Unassigned Area" in the tag.
            var tank = new GalaxyObject("Tank_001", "$UserDefined") { Area = " " };
            var level = new GalaxyField("Level", FieldType.Analog) { Description = "Tank level" };
            Set(AlarmOf(level, AlarmType.FieldHi), 400, "Level high");
            Set(AlarmOf(level, AlarmType.FieldLoLo), 800, "Level very low");
            // Bad at 999 is skipped as before, so LoLo's 800 beats Hi's 400 and becomes the tag's
            // priority.
            Set(AlarmOf(level, AlarmType.FieldBad), 999);

            var tag = new AnalogTag(tank, level);

            // A tag made from a field is named object tag name, a dot, then field name, and takes
            // the field's description.
            Assert.Equal("Tank_001.Level", tag.Tagname);
            Assert.Equal("Tank_001.Level", tag.Itemname);
            Assert.Equal("Tank level", tag.Description);
            Assert.Equal("Unassigned Area", tag.Area);
            Assert.False(tag.HiHi.IsAlarmed);
            Assert.Equal("Level high", tag.Hi.Message);
            Assert.False(tag.Lo.IsAlarmed);
            Assert.Equal("Level very low", tag.LoLo.Message);
            Assert.Equal(800, tag.Priority);
        }

        [Fact]
        public void AnalogTagRefusesAnObjectThatIsNoAnalogDevice()
        {
            // A discrete device isn't an analog device, so the constructor throws.
            Assert.Throws<ArgumentException>(() => new AnalogTag(new GalaxyObject("Valve_001", "$DiscreteDevice")));
        }

        [Fact]
        public void DigitalTagFromADiscreteDeviceTakesItsActiveState()
        {
            var valve = new GalaxyObject("Valve_001", "$DiscreteDevice");
            Set(AlarmOf(valve, AlarmType.DiscreteDeviceFault), 100, "Valve fault");
            // Fault is enabled too, but the tag takes Active1, so its message and its priority of
            // 700 come from that alarm.
            Set(AlarmOf(valve, AlarmType.DiscreteDeviceActive1), 700, "Valve open");

            var tag = new DigitalTag(valve);

            Assert.Equal("Valve_001", tag.Tagname);
            Assert.Equal("Valve open", tag.Alarm.Message);
            Assert.Equal(700, tag.Priority);
            // No area was set on the valve, so the tag falls back to "Unassigned Area".
            Assert.Equal("Unassigned Area", tag.Area);
        }

        [Fact]
        public void DigitalTagFromAFieldTakesItsFirstAlarm()
        {
            var tank = new GalaxyObject("Tank_001", "$UserDefined") { Area = "Tanks" };
            var running = new GalaxyField("Running", FieldType.Discrete) { Description = "Mixer running" };
            Set(AlarmOf(running, AlarmType.FieldBad), 900);
            // FieldActive comes first in the discrete presets, so the tag takes it over Bad even
            // though Bad has the higher priority; 300 is below 333, giving Low.
            Set(AlarmOf(running, AlarmType.FieldActive), 300, "Mixer on");

            var tag = new DigitalTag(tank, running);

            Assert.Equal("Tank_001.Running", tag.Tagname);
            Assert.Equal("Tank_001.Running", tag.Itemname);
            Assert.Equal("Mixer running", tag.Description);
            Assert.Equal("Tanks", tag.Area);
            Assert.Equal("Mixer on", tag.Alarm.Message);
            Assert.Equal(Priority.Low, tag.Alarm.Priority);
        }

        [Fact]
        public void DigitalTagFromAnAlarmIsNamedAfterItAndDescribedByItsMessage()
        {
            var engine = new GalaxyObject("AppEngine_001", "$AppEngine") { Area = "Servers" };
            var folding = Set(AlarmOf(engine, AlarmType.AppEngineFolding), 500, "Engine folding");
            // The alarm's name, dots included, is appended to the object's tag name to form the
            // tag's name.
            folding.Name = "Engine.Folding";

            var tag = new DigitalTag(engine, folding);

            Assert.Equal("AppEngine_001.Engine.Folding", tag.Tagname);
            Assert.Equal("AppEngine_001.Engine.Folding", tag.Itemname);
            // A tag made from an alarm is described by the alarm's message and takes its native
            // priority of 500.
            Assert.Equal("Engine folding", tag.Description);
            Assert.Equal("Servers", tag.Area);
            Assert.Equal(500, tag.Priority);
        }
    }
}
