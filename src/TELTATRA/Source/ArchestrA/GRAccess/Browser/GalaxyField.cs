/*
 * Models one field of a galaxy object, together with the alarm entries its FieldType can raise.
 * The constructor fixes Name and Type and fills a private collection from Type. Callers reach that
 * collection only through Alarms, so the set of alarm entries cannot change after construction.
 */
namespace TELTATRA.Source.ArchestrA.GRAccess.Browser
{
    using System.Collections.ObjectModel;

    using TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations;

    [System.Serializable]
    public class GalaxyField
    {
        public string Name { get; private set; }

        public string Description { get; set; }

        public FieldType Type { get; private set; }

        private readonly Collection<GalaxyAlarm> _alarms = new Collection<GalaxyAlarm>();

        public ReadOnlyCollection<GalaxyAlarm> Alarms
        {
            get
            {
                // A new wrapper is created on each call, but it views the same collection. The
                // items are the same GalaxyAlarm objects, not copies.
                return new ReadOnlyCollection<GalaxyAlarm>(_alarms);
            }
        }

        public GalaxyField(string name, FieldType type)
        {
            Type = type;
            Name = name;

            // Analog gets nine alarms, Discrete two and Extension one. Any other FieldType leaves
            // Alarms empty.
            switch (Type)
            {
                case FieldType.Analog:
                    CreateSpecifier(AlarmType.FieldHiHi);
                    CreateSpecifier(AlarmType.FieldHi);
                    CreateSpecifier(AlarmType.FieldLo);
                    CreateSpecifier(AlarmType.FieldLoLo);
                    CreateSpecifier(AlarmType.FieldROCUp);
                    CreateSpecifier(AlarmType.FieldROCDown);
                    CreateSpecifier(AlarmType.FieldDeviationMajor);
                    CreateSpecifier(AlarmType.FieldDeviationMinor);
                    CreateSpecifier(AlarmType.FieldBad);
                    break;
                case FieldType.Discrete:
                    CreateSpecifier(AlarmType.FieldActive);
                    CreateSpecifier(AlarmType.FieldBad);
                    break;
                case FieldType.Extension:
                    CreateSpecifier(AlarmType.ExtensionAlarm);
                    break;
            }
        }

        private void CreateSpecifier(AlarmType type)
        {
            _alarms.Add(new GalaxyAlarm(type));
        }
    }
}
