/*
 * A serializable holder for one alarm's settings, with its alarm type chosen when the object is
 * built.
 */
namespace TELTATRA.Source.ArchestrA.GRAccess.Browser
{
    [System.Serializable]
    public class GalaxyAlarm
    {
        public GalaxyAlarm(Enumerations.AlarmType type)
        {
            Type = type;
        }

        /// <summary>
        /// The private setter leaves the constructor as the only place in this class that assigns
        /// the type.
        /// </summary>
        public Enumerations.AlarmType Type { get; private set; }
        public bool IsEnabled { get; set; }
        public string Message { get; set; }
        public int Priority { get; set; }
        public string Name { get; set; }
    }
}
