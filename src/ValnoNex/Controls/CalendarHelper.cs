/*
 * Formats hour values as H:MM rounded to the nearest quarter; for example, 2.3 gives 9 quarters,
 * so "2:15", and negative values give an empty string. Converts minutes to hours, so 90 gives 1.5,
 * and returns -1 for negative input or when TimeSpan throws.
 */
namespace ValnoNex.Controls
{
	using System;

	
	public class CalendarHelper
	{
		public static string ConvertValueToDisplay(float value)
		{
			if(value < 0)
			{
				return string.Empty;
			}

			// Make sure it's rounded
			double full = Math.Floor(Math.Round(value * 4) / 4);

			double fourth = Math.Round(value * 4) % 4;

			if(fourth.Equals(0))
			{
				return full + ":00";
			}
			else if (fourth.Equals(1))
			{
				return full + ":15";
			}
			else if (fourth.Equals(2))
			{
				return full + ":30";
			}

			return full + ":45";
		}

		public static float ConvertMinutesToHour(float minutes)
		{
			float retVal = -1;

			if(minutes >= 0)
			{
				try
				{
					retVal = (float)TimeSpan.FromMinutes(minutes).TotalHours;
				}
				catch { /* Nothing to do here */}
			}

			return retVal;
		}


	}


}
