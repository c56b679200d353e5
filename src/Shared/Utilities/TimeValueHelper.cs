/*
 * Copies, restores and compares the editable fields of a calendar TimeValue. Clone produces a copy
 * whose Months, Weekdays and Occurences lists are new instances. That copy stays unchanged while
 * the original is edited, so it can serve as the reference for Equals and as the source for
 * DeclineChange.
 */
using System;
using System.Collections.Generic;
using Shared.Model;
using Shared.Model.Types;
using Shared.ElvinixValues;

namespace Shared.Utilities
{
    public static class TimeValueHelper
    {
        public static TimeValue Clone(TimeValue timeValue)
        {
            // The copy is built on a new Parameter that carries the same ElvinixId, a length of 12
            // and the Calendartime type.
            var parameter = new Parameter();
            parameter.Id = timeValue.ElvinixId;
            parameter.Length = 12;
            parameter.Type = ParameterType.Calendartime;
            return new TimeValue(parameter)
            {
                Interval = timeValue.Interval,
                FirstDay = timeValue.FirstDay,
                FirstMonth = timeValue.FirstMonth,
                FirstYear = timeValue.FirstYear,
                Hour = timeValue.Hour,
                Minute = timeValue.Minute,
                Recurrence = timeValue.Recurrence,

                Months = new List<Boolean>(timeValue.Months),
                Weekdays = new List<Boolean>(timeValue.Weekdays),
                Occurences = new List<Boolean>(timeValue.Occurences)
            };
        }

        /// <summary>
        /// Scalar fields are copied by value.
        /// </summary>
        public static void DeclineChange(ref TimeValue timeValue, TimeValue originalValue)
        {
            timeValue.Interval = originalValue.Interval;
            timeValue.FirstDay = originalValue.FirstDay;
            timeValue.FirstMonth = originalValue.FirstMonth;
            timeValue.FirstYear = originalValue.FirstYear;
            timeValue.Hour = originalValue.Hour;
            timeValue.Minute = originalValue.Minute;
            timeValue.Recurrence = originalValue.Recurrence;

            // The three lists are assigned by reference. Afterwards timeValue and originalValue
            // share the same list instances, so a later change to one list shows in both.
            timeValue.Months = originalValue.Months;
            timeValue.Weekdays = originalValue.Weekdays;
            timeValue.Occurences = originalValue.Occurences;
        }

        /// <summary>
        /// Fields are compared one at a time, and the lists element by element through IsEqual. The
        /// &amp;&amp; chain stops at the first difference.
        /// </summary>
        public static bool Equals(TimeValue currentValue, TimeValue originalValue)
        {
            return currentValue.Interval.Equals(originalValue.Interval) && 
                    currentValue.FirstDay.Equals(originalValue.FirstDay) &&
                    currentValue.FirstMonth.Equals(originalValue.FirstMonth) &&
                    currentValue.FirstYear.Equals(originalValue.FirstYear) &&
                    currentValue.Hour.Equals(originalValue.Hour) &&
                    currentValue.Minute.Equals(originalValue.Minute) &&
                    currentValue.Recurrence.Equals(originalValue.Recurrence) &&
                    IsEqual(currentValue.Months, originalValue.Months) &&
                    IsEqual(currentValue.Weekdays, originalValue.Weekdays) &&
                    IsEqual(currentValue.Occurences, originalValue.Occurences);
        }

        /// <summary>
        /// Lists of different length are unequal. Otherwise elements are compared pairwise with
        /// Equals, so [true, false] against [true, false] is equal while [true] against [true,
        /// false] is not.
        /// </summary>
        private static bool IsEqual<T>(IList<T> list1, IList<T> list2)
        {
            if(list1.Count != list2.Count)
            {
                return false;
            }

            for (var i = 0; i < list1.Count; i++)
            {
                if(!list1[i].Equals(list2[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
