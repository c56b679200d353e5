namespace Shared.Model
{
    /// <summary>
    /// This enum describes the type of a part of an automation
    /// </summary>
    public enum AutomationPartType
    {
        /// <summary>
        /// Represents a calendar trigger
        /// </summary>
        CalendarTrigger,

        /// <summary>
        /// Represents a duration trigger
        /// </summary>
        DurationTrigger,

        /// <summary>
        /// Represents a recurrence trigger
        /// </summary>
        RecurrenceTrigger
    }
}
