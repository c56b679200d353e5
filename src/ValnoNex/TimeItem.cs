/*
 * Describes a day with an on time and a visibility flag; DisplayDate returns a localized short
 * weekday name and the day and month as two strings.
 */
namespace ValnoNex
{
	using System;

	using global::Shared.Localization;

	
	public class TimeItem
	{
		public DateTime Day
		{
			get;
			set;
		}

		public float OnTime
		{
			get;
			set;
		}

		public Boolean IsVisible
		{
			get;
			set;
		}

		public String[] DisplayDate
		{
			get
			{
				String[] displayDate = new String[2];

				// All seven DayOfWeek values have a case, so element 0 is always set.
				switch(Day.DayOfWeek)
				{
					case DayOfWeek.Monday:
						displayDate[0] = Localizer.GetText("Mon");
						break;
					case DayOfWeek.Tuesday:
						displayDate[0] = Localizer.GetText("Tue");
						break;
					case DayOfWeek.Wednesday:
						displayDate[0] = Localizer.GetText("Wed");
						break;
					case DayOfWeek.Thursday:
						displayDate[0] = Localizer.GetText("Thu");
						break;
					case DayOfWeek.Friday:
						displayDate[0] = Localizer.GetText("Fri");
						break;
					case DayOfWeek.Saturday:
						displayDate[0] = Localizer.GetText("Sat");
						break;
					case DayOfWeek.Sunday:
						displayDate[0] = Localizer.GetText("Sun");
						break;
				}

				// A "/" in a custom format string becomes the current culture's date separator.
				displayDate[1] = Day.ToString("dd/MM");
				
				return displayDate;
			}
		}
	}
}
