/*
 * Groups up to four alarms for an action, for the normal on/off outcomes and the condition-false
 * on/off outcomes.
 */
namespace Shared.Model
{
    public class AlarmPart
    {
        public AlarmPart()
        {
        }

        public Alarm OnAlarm { get; set; }
        public Alarm OffAlarm { get; set; }
        public Alarm ConditionFalse_OnAlarm { get; set; }
        public Alarm ConditionFalse_OffAlarm { get; set; }
        public bool HasConditions { get; set; }

        /// <summary>
        /// True as soon as any one of the four alarms is set; HasConditions plays no part in it.
        /// </summary>
        public bool HasConfigurableParameters
        {
            get
            {
                return OnAlarm != null ||
                        OffAlarm != null ||
                        ConditionFalse_OnAlarm != null ||
                        ConditionFalse_OffAlarm != null;
            }
        }
    }
}
