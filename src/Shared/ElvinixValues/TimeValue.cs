/*
 * Holds a recurring calendar schedule and converts it to and from a 12-byte user data record. The
 * schedule has an interval, a recurrence kind, an hour and minute, month, weekday and
 * week-of-month flags, and a starting date. AssignFromDTO validates and unpacks each field,
 * derives the starting date and its Monday, month start and year start, then fills two seven-entry
 * visibility arrays for the current Monday-first week. UpdateVisibleItems can be called again for
 * any displayed week: it dispatches on Recurrence, narrows the flags by weekday, week of month,
 * month and interval, and hides days before the starting date. The internal setters do not write
 * to the proxy; SaveTimeValue starts the write.
 */
using System;
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using JetBrains.Annotations;
using ValnoNex.Utilities;
using Shared.Model;
using IIpInterfaceProxy;

namespace Shared.ElvinixValues
{
    public class TimeValue : ElvinixValue
    {
        private const byte INTERVAL_MIN_VALUE = 1;
        private const byte INTERVAL_MAX_VALUE = 100;
        private const byte RECURRENCE_MIN_VALUE = 0;
        private const byte RECURRENCE_MAX_VALUE = 3;
        private const byte MINUTE_MIN_VALUE = 0;
        private const byte MINUTE_MAX_VALUE = 59;
        private const byte HOUR_MIN_VALUE = 0;
        private const byte HOUR_MAX_VALUE = 23;
        private const byte DAY_MIN_VALUE = 1;
        private const byte DAY_MAX_VALUE = 31;
        private const byte MONTH_MIN_VALUE = 1;
        private const byte MONTH_MAX_VALUE = 12;
        /// <summary>
        /// Record layout: 0 interval, 1 recurrence, 2-3 month flags, 4 minute, 5 hour, 6 weekday
        /// flags, 7 week-of-month flags, 8 day and 9 month both counted from 0, 10-11 year.
        /// </summary>
        internal const byte BYTE_LENGTH = 12;
        private const byte DAYS_OF_WEEK = 7;
        /// <summary>
        /// These four dates are refreshed only by UpdateStartingDate; until AssignFromDTO has run
        /// they hold default(DateTime).
        /// </summary>
        private DateTime _startingDate;  //The day corresponding to "FirstDay","FirstMonth","FirstYear"
        private DateTime _mondayInStartingWeek; //The day corresponding to "FirstDay","FirstMonth","FirstYear" and "Monday"
        private DateTime _firstDayInStartingMonth; //The first day in month corresponding to "FirstDay","FirstMonth","FirstYear" and "Monday"
        private DateTime _firstDayInStartingYear; //The first day in year corresponding to "FirstDay","FirstMonth","FirstYear" and "Monday"

        public TimeValue(Parameter p)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.Calendartime;
            ByteLength = BYTE_LENGTH;
            // The value starts as an every-day schedule with no month, weekday or week-of-month
            // flags set and a first date of 1 January of the current year. The visibility arrays
            // stay all false until UpdateVisibleItems runs.
            Interval = 1;
            Recurrence = Recurrence.Daily;
            Months = new List<bool> { false, false, false, false, false, false, false, false, false, false, false, false };
            Weekdays = new List<bool> { false, false, false, false, false, false, false };
            Occurences = new List<bool> { false, false, false, false, false };
            Hour = 0;
            Minute = 0;
            FirstDay = 1;
            FirstMonth = 1;
            FirstYear = (ushort)DateTime.Now.Year;

            // Both arrays have one slot per column of a displayed week, with column 0 being the
            // startDayOfWeek passed to UpdateVisibleItems.
            Visibles = new bool[DAYS_OF_WEEK];
            CanVisibleNextLines = new bool[DAYS_OF_WEEK];

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        /// <summary>
        /// Interval is the divisor in every interval test below; AssignFromDTO rejects 0, so values
        /// read from a record keep it at least 1.
        /// </summary>
        internal byte Interval { get; set; }

        internal Recurrence Recurrence { get; set; }

        /// <summary>
        /// Index 0 is January; UpdateVisibleItemBaseOnMonths looks up Month - 1.
        /// </summary>
        [NotNull]
        internal List<bool> Months { get; set; }

        /// <summary>
        /// Index 0 is taken as Monday: UpdateVisibleItemBaseOnWeekdays copies entry i straight into
        /// column i.
        /// </summary>
        [NotNull]
        internal List<bool> Weekdays { get; set; }

        /// <summary>
        /// Five flags, one per week of the month, indexed by DateTimeHelper.GetWeekNumber minus 1.
        /// </summary>
        [NotNull]
        internal List<bool> Occurences { get; set; }

        internal byte Hour { get; set; }

        internal byte Minute { get; set; }

        /// <summary>
        /// FirstYear, FirstMonth and FirstDay feed UpdateStartingDate only when AssignFromDTO runs;
        /// setting them directly does not move the starting date.
        /// </summary>
        internal UInt16 FirstYear { get; set; }

        internal byte FirstMonth { get; set; }

        internal byte FirstDay { get; set; }

        protected override void AssignFromDTO(UserDataDTO dto)
        {
            //// Interval value should be between [1,100].
            if (dto.DataBytes[0] > INTERVAL_MAX_VALUE || dto.DataBytes[0] < INTERVAL_MIN_VALUE)
            {
                throw new ArgumentOutOfRangeException(
                    "Interval",
                    dto.DataBytes[0],
                    string.Format("TimeValue.Interval should be in range [{0}, {1}]", INTERVAL_MIN_VALUE, INTERVAL_MAX_VALUE));
            }
            Interval = dto.DataBytes[0];

            //// Recurrence value should be between [0,3].
            if (dto.DataBytes[1] > RECURRENCE_MAX_VALUE)
            {
                throw new ArgumentOutOfRangeException(
                    "Recurrence",
                    dto.DataBytes[1],
                    string.Format("TimeValue.Recurrence should be in range [{0}, {1}]", RECURRENCE_MIN_VALUE, RECURRENCE_MAX_VALUE));
            }
            Recurrence = (Recurrence)dto.DataBytes[1];

            //// 12 Months, 2 bytes for 12 months
            Months = ByteArrayHelper.ToBooleanList(new[] { dto.DataBytes[2], dto.DataBytes[3] }, 12);

            //// Minute value should be between [0,59]
            if (dto.DataBytes[4] > MINUTE_MAX_VALUE)
            {
                throw new ArgumentOutOfRangeException(
                    "Minute",
                    dto.DataBytes[4],
                    string.Format("TimeValue.Minute should be in range [{0}, {1}]", MINUTE_MIN_VALUE, MINUTE_MAX_VALUE));
            }
            Minute = dto.DataBytes[4];

            //// Hour value should be between [0,23]
            if (dto.DataBytes[5] > HOUR_MAX_VALUE)
            {
                throw new ArgumentOutOfRangeException(
                    "Hour",
                    dto.DataBytes[5],
                    string.Format("TimeValue.Hour should be in range [{0}, {1}]", HOUR_MIN_VALUE, HOUR_MAX_VALUE));
            }
            Hour = dto.DataBytes[5];

            //// 1 byte for 7 weekdays
            Weekdays = ByteArrayHelper.ToBooleanList(new[] { dto.DataBytes[6] }, DAYS_OF_WEEK);

            //// 5 bits, each one corresponding to a week number in one month
            Occurences = ByteArrayHelper.ToBooleanList(new[] { dto.DataBytes[7] }, 5);

            //// FirstDay value should be between [1,31]
            if (dto.DataBytes[8] >= DAY_MAX_VALUE)
            {
                throw new ArgumentOutOfRangeException(
                    "FirstDay",
                    dto.DataBytes[8],
                    string.Format("TimeValue.FirstDay should be in range [{0}, {1}]", DAY_MIN_VALUE, DAY_MAX_VALUE));
            }
            // The wire stores day and month from 0, so 0 becomes day 1 and a raw 30 day 31.
            FirstDay = (byte)(dto.DataBytes[8] + 1);

            //// FirstMonth value should be between [1,12]
            if (dto.DataBytes[9] >= MONTH_MAX_VALUE)
            {
                throw new ArgumentOutOfRangeException(
                    "FirstMonth",
                    dto.DataBytes[9],
                    string.Format("TimeValue.FirstMonth should be in range [{0}, {1}]", MONTH_MIN_VALUE, MONTH_MAX_VALUE));
            }
            FirstMonth = (byte)(dto.DataBytes[9] + 1);
            // The year bytes are read in swapped order, byte 11 then byte 10, matching how ToDTO
            // writes them.
            FirstYear = ByteArrayHelper.ToUInt16(new[] { dto.DataBytes[11], dto.DataBytes[10] });

            // UpdateStartingDate must run before UpdateVisibleItems, which compares every column
            // against the new dates. A day missing from its month, such as 31 with month 2, makes
            // the DateTime constructor throw there.
            UpdateStartingDate();
            // For example, on a Wednesday (3 + 6) % 7 = 2, so two days are taken off to reach this
            // week's Monday.
            var monday = DateTime.Now;
            // DayOfWeek counts Sunday as 0, so the offset is shifted to make a Sunday land on the
            // Monday before.
            UpdateVisibleItems(monday.AddDays(-(((int)System.DateTime.Now.DayOfWeek + 6) % DAYS_OF_WEEK))); //Suppose Monday as one week start day
        }

        protected override UserDataDTO ToDTO()
        {
            //// Each field is validated when assigned, not need to verify here
            var bytes = new byte[BYTE_LENGTH];
            bytes[0] = Interval;
            bytes[1] = (byte)Recurrence;
            var monthBytes = ByteArrayHelper.FromBooleanList(Months);
            bytes[2] = monthBytes[0];
            bytes[3] = monthBytes[1];
            bytes[4] = Minute;
            bytes[5] = Hour;
            var weekdaysBytes = ByteArrayHelper.FromBooleanList(Weekdays);
            bytes[6] = weekdaysBytes[0];
            var occurencesBytes = ByteArrayHelper.FromBooleanList(Occurences);
            bytes[7] = occurencesBytes[0];
            // Day and month go back to their 0-based wire form, and the year bytes are swapped
            // into the order AssignFromDTO reads.
            bytes[8] = (byte)(FirstDay - 1);
            bytes[9] = (byte)(FirstMonth - 1);
            var yearBytes = ByteArrayHelper.FromUInt16(FirstYear);
            bytes[10] = yearBytes[1];
            bytes[11] = yearBytes[0];

            var retVal = new UserDataDTO()
            {
                DataBytes = bytes,
                ParameterId = ElvinixId
            };

            return retVal;
        }

        public void ConvertToStartTimeValue(double startTime)
        {
            //// the input startTime (Double) is something like 14:37x
            var val = (byte)Math.Floor(startTime);
            // Hour is clamped before the minutes are worked out, so 14.5 gives 14:30. For 25.5,
            // Hour becomes 23 and the minutes are (25.5 - 23) * 60 = 150, clamped to 59.
            Hour = val > HOUR_MAX_VALUE ? HOUR_MAX_VALUE : val; //// Hour should be between 0 to 23

            var mins = (byte)((startTime - Hour) * 60);

            Minute = mins > MINUTE_MAX_VALUE ? MINUTE_MAX_VALUE : mins; //// Minute should be between 0 to 59
        }

        public void SaveTimeValue()
        {
            // Fields set by ConvertToStartTimeValue or the internal setters stay local until this
            // call starts the write.
            BeginWriteValueToProxy();
        }

        public bool[] Visibles { get; private set; }

        /// <summary>
        /// CanVisibleNextLines[i] applies the same rules as Visibles[i] to the day before column i,
        /// so column 0 looks at the day before startDayOfWeek.
        /// </summary>
        public bool[] CanVisibleNextLines { get; set; }

        /// <summary>
        /// Update the item's visibility and editable when current RecyclerView showing starts from weekStartDay
        /// </summary>
        /// <param name="startDayOfWeek">The Day showing in the first column in RecyclerView</param>
        public void UpdateVisibleItems(DateTime startDayOfWeek)
        {
            // Each case rebuilds both arrays for its rule; a Recurrence value that matches no case
            // leaves them as the previous call set them.
            switch (Recurrence)
            {
                case Recurrence.Daily:
                    UpdateDailyItems(startDayOfWeek);
                    break;
                case Recurrence.Weekly:
                    UpdateWeeklyItems(startDayOfWeek);
                    break;
                case Recurrence.Monthly:
                    UpdateMonthlyItems(startDayOfWeek);
                    break;
                case Recurrence.Yearly:
                    UpdateYearlyItems(startDayOfWeek);
                    break;
            }

            for (var j = 0; j < DAYS_OF_WEEK; j++)
            {
                // Days before the starting date are hidden. CanVisibleNextLines uses a strict
                // comparison because it tests the day before column j, which is on or after the
                // start only when column j is after it.
                Visibles[j] = Visibles[j] && startDayOfWeek.AddDays(j).Date >= _startingDate.Date;
                CanVisibleNextLines[j] = CanVisibleNextLines[j] && startDayOfWeek.AddDays(j).Date > _startingDate.Date;
            }
        }

        /// <summary>
        /// Update _mondayInStartingWeek and _startingDate when FirstDay,FirstMonth and FirstYear changed
        /// </summary>
        private void UpdateStartingDate()
        {
            _startingDate = new DateTime(
                                        FirstYear,
                                        FirstMonth,
                                        FirstDay);
            // For a Sunday start this gives the Monday before it, matching the Monday-first week
            // used above.
            _mondayInStartingWeek = _startingDate.AddDays(-(((int)_startingDate.DayOfWeek + 6) % DAYS_OF_WEEK));
            _firstDayInStartingMonth = new DateTime(_startingDate.Year, _startingDate.Month, 1);
            _firstDayInStartingYear = new DateTime(_startingDate.Year, 1, 1);
        }

        private void UpdateDailyItems(DateTime startDayOfWeek)
        {
            // With Interval 1 every day matches, so both arrays are simply filled with true.
            if (Interval == 1)
            {
                for (var i = 0; i < DAYS_OF_WEEK; i++)
                {
                    Visibles[i] = true;
                    CanVisibleNextLines[i] = true;
                }
            }
            else
            {
                //Occur one day for every "Interval" days
                for (var i = 0; i < DAYS_OF_WEEK; i++)
                {
                    // A column matches when its whole-day distance from the start is a multiple of
                    // Interval: with a start on the 1st and Interval 3, the 1st, 4th and 7th
                    // match. Distances before the start can also give remainder 0, but
                    // UpdateVisibleItems hides those days afterwards.
                    Visibles[i] = ((startDayOfWeek.AddDays(i) - _startingDate).Days % Interval) == 0;
                    CanVisibleNextLines[i] = ((startDayOfWeek.AddDays(i - 1) - _startingDate).Days % Interval) == 0;
                }
            }
        }

        private void UpdateWeeklyItems(DateTime startDayOfWeek)
        {
            // The weekday flags set the base pattern, and the interval test below can only clear
            // entries, never set them.
            UpdateVisibleItemBaseOnWeekdays();

            if (Interval > 1)
            {
                //Occur one week for every "Interval" weeks
                for (var i = 0; i < DAYS_OF_WEEK; i++)
                {
                    // A column is kept only when the DateTimeHelper.SubWeeks result, measured from
                    // the Monday of the starting week, is a multiple of Interval.
                    var subWeekNumber = DateTimeHelper.SubWeeks(startDayOfWeek.AddDays(i), _mondayInStartingWeek);
                    Visibles[i] = Visibles[i] && ((subWeekNumber % Interval) == 0);

                    var subLastWeekNumber = DateTimeHelper.SubWeeks(startDayOfWeek.AddDays(i - 1), _mondayInStartingWeek);
                    CanVisibleNextLines[i] = CanVisibleNextLines[i] && ((subLastWeekNumber % Interval) == 0);
                }
            }
        }

        private void UpdateMonthlyItems(DateTime startDayOfWeek)
        {
            // Monthly rules combine the weekday and week-of-month flags, then keep only months
            // whose DateTimeHelper.SubMonths distance from the first of the starting month divides
            // by Interval.
            UpdateVisibleItemBaseOnWeekdays();
            UpdateVisibleItemBaseOnOccurrences(startDayOfWeek);

            if (Interval > 1)
            {
                //Occur one month for every "Interval" month
                for (var i = 0; i < DAYS_OF_WEEK; i++)
                {
                    var subMonthNumber = DateTimeHelper.SubMonths(startDayOfWeek.AddDays(i), _firstDayInStartingMonth);
                    Visibles[i] = Visibles[i] && ((subMonthNumber % Interval) == 0);

                    var subLastMonthNumber = DateTimeHelper.SubMonths(startDayOfWeek.AddDays(i - 1), _firstDayInStartingMonth);
                    CanVisibleNextLines[i] = CanVisibleNextLines[i] && ((subLastMonthNumber % Interval) == 0);
                }
            }
        }

        private void UpdateYearlyItems(DateTime startDayOfWeek)
        {
            UpdateVisibleItemBaseOnWeekdays();
            UpdateVisibleItemBaseOnOccurrences(startDayOfWeek);
            // Yearly rules add the month flags on top of the monthly filters.
            UpdateVisibleItemBaseOnMonths(startDayOfWeek);

            if (Interval > 1)
            {
                //Occur one year for every "Interval" year
                for (var i = 0; i < DAYS_OF_WEEK; i++)
                {
                    // Years are compared by calendar year number alone, so with Interval 2 and
                    // start year Y, days in Y + 2 pass and days in Y + 1 do not.
                    var subYearNumber = startDayOfWeek.AddDays(i).Year - _firstDayInStartingYear.Year;
                    Visibles[i] = Visibles[i] && ((subYearNumber % Interval) == 0);

                    var subLastYearNumber = startDayOfWeek.AddDays(i - 1).Year - _firstDayInStartingYear.Year;
                    CanVisibleNextLines[i] = CanVisibleNextLines[i] && ((subLastYearNumber % Interval) == 0);
                }
            }
        }

        private void UpdateVisibleItemBaseOnWeekdays()
        {
            for (var i = 0; i < DAYS_OF_WEEK; i++)
            {
                Visibles[i] = Weekdays[i];
                // Column 0's previous day is the Sunday before, so it reads Weekdays[6]. Like the
                // rest of this method, this ignores startDayOfWeek and relies on columns starting
                // on Monday.
                if (i == 0)
                {
                    CanVisibleNextLines[i] = Weekdays[6];  // if the start of week is Monday
                }
                else
                {
                    CanVisibleNextLines[i] = Weekdays[i - 1];
                }
            }
        }

        private void UpdateVisibleItemBaseOnOccurrences(DateTime startDayOfWeek)
        {
            for (var i = 0; i < DAYS_OF_WEEK; ++i)
            {
                var weekNumberInMonth = DateTimeHelper.GetWeekNumber(startDayOfWeek.AddDays(i));
                // GetWeekNumber is used as 1-based, so week 1 reads Occurences[0].
                Visibles[i] = Visibles[i] && Occurences[weekNumberInMonth - 1];

                var weekNumberInLastMonth = DateTimeHelper.GetWeekNumber(startDayOfWeek.AddDays(i - 1));
                CanVisibleNextLines[i] = CanVisibleNextLines[i] && Occurences[weekNumberInLastMonth - 1];
            }
        }

        private void UpdateVisibleItemBaseOnMonths(DateTime startDayOfWeek)
        {
            for (var j = 0; j < DAYS_OF_WEEK; j++)
            {
                // A week that crosses a month boundary can have columns governed by two different
                // month flags.
                Visibles[j] = Visibles[j] && Months[startDayOfWeek.AddDays(j).Month - 1];
                CanVisibleNextLines[j] = CanVisibleNextLines[j] && Months[startDayOfWeek.AddDays(j - 1).Month - 1];
            }
        }
    }
}
