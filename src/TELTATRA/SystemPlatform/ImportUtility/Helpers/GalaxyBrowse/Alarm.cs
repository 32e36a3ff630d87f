/*
 * Turns one optional alarm from a source object into the values the import writes: whether it is
 * enabled, its raw priority, a three-level priority and its message.
 */
using TELTATRA.Source.ArchestrA.GRAccess.Browser;

namespace TELTATRA.SystemPlatform.ImportUtility.Helpers.GalaxyBrowse
{
    public class Alarm
    {
        public bool IsAlarmed { get; private set; }
        public Priority Priority { get; private set; }
        public int NativePriority { get; private set; }
        public string Message { get; private set; }

        /// <summary>
        /// Without an alarm, the result is disabled with Medium priority, an empty message and a
        /// NativePriority of 0.
        /// </summary>
        public Alarm(GalaxyAlarm galaxyAlarm = null)
        {
            if (galaxyAlarm == null)
            {
                IsAlarmed = false;
                Priority = Priority.Medium;
                Message = string.Empty;

                return;
            }

            IsAlarmed = galaxyAlarm.IsEnabled;
            NativePriority = galaxyAlarm.Priority;
            Priority = MapPriority(galaxyAlarm.Priority);
            Message = galaxyAlarm.Message;
        }

        /// <summary>
        /// Splits the raw value at 333 and 667. For example, 700 gives High, 500 gives Medium and
        /// 100 gives Low.
        /// </summary>
        private static Priority MapPriority(int wwPriority)
        {
            if (wwPriority >= 667)
            {
                return Priority.High;
            }

            if (wwPriority >= 333)
            {
                return Priority.Medium;
            }

            return Priority.Low;
        }
    }
}
