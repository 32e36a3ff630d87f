/*
 * Builds galaxy objects and fields in memory and checks what their constructors derive: the base
 * type read from the template name, the alarms preset for each base type and field type, the
 * object's alarmed state and a round trip through BinaryFormatter. Every preset alarm starts
 * disabled, so an object counts as alarmed only once a caller enables one.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using TELTATRA.Source.ArchestrA.GRAccess.Browser;
using TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations;
using Xunit;

namespace TELTATRA.Tests
{
    public class GalaxyObjectTests
    {
        [Fact]
        public void BaseTemplateIsReadFromBasedOnAndPresetsItsAlarms()
        {
            var pump = new GalaxyObject("Pump_001", "$AnalogDevice");

            // The template "$AnalogDevice" gives the AnalogDevice base type, and BasedOn keeps the
            // name without its dollar sign.
            Assert.Equal(ObjectType.AnalogDevice, pump.BaseType);
            Assert.Equal("AnalogDevice", pump.BasedOn);
            Assert.Equal(
                new[]
                {
                    AlarmType.AnalogDeviceHiHi, AlarmType.AnalogDeviceHi, AlarmType.AnalogDeviceLo,
                    AlarmType.AnalogDeviceLoLo, AlarmType.AnalogDeviceROCUp, AlarmType.AnalogDeviceROCDown,
                    AlarmType.AnalogDeviceBadPV, AlarmType.AnalogDeviceDeviationMajor,
                    AlarmType.AnalogDeviceDeviationMinor
                },
                pump.Alarms.Select(a => a.Type).ToArray());
            // Presets arrive disabled; nothing is alarmed until a caller enables one.
            Assert.All(pump.Alarms, a => Assert.False(a.IsEnabled));
        }

        [Fact]
        public void UnknownBaseTemplateGivesNoTypeAndNoAlarms()
        {
            var tank = new GalaxyObject("Tank_001", "$TankTemplate");

            // A template name matching no known base type leaves the type Unspecified, BasedOn
            // null and the alarm list empty.
            Assert.Equal(ObjectType.Unspecified, tank.BaseType);
            Assert.Null(tank.BasedOn);
            Assert.Empty(tank.Alarms);
        }

        [Fact]
        public void OneEnabledFieldAlarmMakesTheObjectAlarmed()
        {
            var tank = new GalaxyObject("Tank_001", "$UserDefined");
            var level = new GalaxyField("Level", FieldType.Analog);
            tank.Fields.Add(level);
            Assert.False(tank.IsAlarmed);

            // Enabling a single field alarm is enough, so the object's alarmed state is computed
            // from its fields' alarms as well.
            level.Alarms.Single(a => a.Type == AlarmType.FieldHi).IsEnabled = true;

            Assert.True(tank.IsAlarmed);
        }

        [Fact]
        public void AnObjectWithItsFieldsSurvivesBinarySerialization()
        {
            var tank = new GalaxyObject("Tank_001", "$UserDefined") { Area = "Area_01" };
            tank.Fields.Add(new GalaxyField("Level", FieldType.Analog));
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                // BinaryFormatter fails on any type in the graph that isn't serializable, so this
                // also covers the fields list the object holds.
                formatter.Serialize(stream, tank);
                stream.Position = 0;
                var copy = (GalaxyObject)formatter.Deserialize(stream);

                Assert.Equal("Tank_001", copy.Tagname);
                Assert.Equal("Area_01", copy.Area);
                Assert.Equal("Level", copy.Fields.Single().Name);
            }
        }

        [Theory]
        [InlineData(FieldType.Analog, new[]
        {
            AlarmType.FieldHiHi, AlarmType.FieldHi, AlarmType.FieldLo, AlarmType.FieldLoLo, AlarmType.FieldROCUp,
            AlarmType.FieldROCDown, AlarmType.FieldDeviationMajor, AlarmType.FieldDeviationMinor, AlarmType.FieldBad
        })]
        [InlineData(FieldType.Discrete, new[] { AlarmType.FieldActive, AlarmType.FieldBad })]
        [InlineData(FieldType.Extension, new[] { AlarmType.ExtensionAlarm })]
        [InlineData(FieldType.Unspecified, new AlarmType[0])]
        public void EachFieldTypePresetsItsAlarms(FieldType type, AlarmType[] expected)
        {
            // Each field type's presets are compared in order: nine for analog, two for discrete,
            // one for an extension and none for Unspecified.
            Assert.Equal(expected, new GalaxyField("Field", type).Alarms.Select(a => a.Type).ToArray());
        }
    }
}
