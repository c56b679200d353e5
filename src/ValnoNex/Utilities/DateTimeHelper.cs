/*
 * Supplies calendar arithmetic helpers and the month name keys, ordered so that a month number
 * selects its key.
 */
using System.Collections.Generic;

namespace ValnoNex.Utilities
{
    public static class DateTimeHelper
    {
        //localization keys
        public const string MONTH_KEY_JAN = "Jan";
        public const string MONTH_KEY_FEB = "Feb";
        public const string MONTH_KEY_MAR = "Mar";
        public const string MONTH_KEY_APR = "Apr";
        public const string MONTH_KEY_MAY = "May";
        public const string MONTH_KEY_JUN = "Jun";
        public const string MONTH_KEY_JUL = "Jul";
        public const string MONTH_KEY_AUG = "Aug";
        public const string MONTH_KEY_SEP = "Sep";
        public const string MONTH_KEY_OCT = "Oct";
        public const string MONTH_KEY_NOV = "Nov";
        public const string MONTH_KEY_DEC = "Dec";

        private const int MONTHS_PER_YEAR = 12;

        private const int DAYS_PER_WEEK = 7;

        /// <summary>
        /// Counts calendar month boundaries and ignores the day: 31 Jan 2020 minus 1 Dec 2019 gives
        /// 12 + (1 - 12) = 1.
        /// </summary>
        public static int SubMonths(System.DateTime date1, System.DateTime date2)
        {
            return ((date1.Year - date2.Year) * MONTHS_PER_YEAR) +
                (date1.Month - date2.Month);
        }

        public static int SubWeeks(System.DateTime date1, System.DateTime date2)
        {
            // Whole weeks, truncated toward zero: 13 days give 1 and minus 13 days give -1. Time
            // of day counts toward TotalDays.
            return (int)((date1 - date2).TotalDays / DAYS_PER_WEEK);
        }

        public static int GetWeekNumber(System.DateTime date)
        {
            // Week of the month by day number: days 1 to 7 give 1, day 8 gives 2, and days 29 to
            // 31 give 5.
            return (int)System.Math.Ceiling(date.Day / (double)DAYS_PER_WEEK);
        }

        /// <summary>
        /// monthNumber is 1-based, so 1 gives Jan. Values outside 1 to 12 throw
        /// ArgumentOutOfRangeException from the list indexer.
        /// </summary>
        public static string GetMonthLocalizerKey(int monthNumber)
        {
            return MONTH_LOCALIZER_KEYS[monthNumber - 1];
        }

        /// <summary>
        /// The order must match the calendar, because GetMonthLocalizerKey indexes this list by
        /// month minus one.
        /// </summary>
        private static List<string> MONTH_LOCALIZER_KEYS = new List<string>() { 
            MONTH_KEY_JAN,
            MONTH_KEY_FEB,
            MONTH_KEY_MAR,
            MONTH_KEY_APR,
            MONTH_KEY_MAY,
            MONTH_KEY_JUN,
            MONTH_KEY_JUL,
            MONTH_KEY_AUG,
            MONTH_KEY_SEP,
            MONTH_KEY_OCT,
            MONTH_KEY_NOV,
            MONTH_KEY_DEC
        };

    }
}
