/*
 * Static helpers that turn speed and percentage values into display text and slider positions.
 * Speeds below 60 count as seconds and speeds from 60 up as minutes, offset so that position 60
 * reads as one minute.
 */
using Shared.Localization;
using Shared.ElvinixValues;

namespace ValnoNex
{
    public class SpeedValueHelper
    {
        private const int DIVIDED_NUMBER = 10;
        private const int FAST_TOP_BOUNDARY = 5;
        private const int MEDIUM_TOP_BOUNDARY = 59;

        public SpeedValueHelper()
        { 
        }

		public static string GetSpeedFormSpeedValue(double speedValue)
		{
			string slow = Localizer.GetText("Slow");
			string dimmerNormal = Localizer.GetText("DimmerNormal");
			string fast = Localizer.GetText("Fast");

			if (speedValue < 0)
			{
				return string.Empty;
			}

			string unit = string.Empty;
			string value = string.Empty;

			// Seconds band: 3 gives the fast label with "(3s)" and 30 the normal label with
			// "(30s)". A fractional value above 59 but below 60 matches neither test, leaves value
			// empty and returns an empty string.
			if (speedValue < 60)
			{
				unit = "s";

				if (speedValue <= FAST_TOP_BOUNDARY)
				{
					value = fast;
				}
				else if (speedValue <= MEDIUM_TOP_BOUNDARY)
				{
					value = dimmerNormal;
				}
			}
			else
			{
				unit = "m";
				value = slow;

				// Positions from 60 up are minutes starting at one, so 60 shows "(1m)" and 75
				// shows "(16m)".
				speedValue -= 59;
			}

			if (value == string.Empty)
			{
				return string.Empty;
			}

			return value + " (" + speedValue + unit + ")";					

		}	

        public static int GetSpeedProgressValue(SpeedValueSpeedUnitEnum speedUnit, double speedValue)
        {
            int speedProgress = 0;

            if (speedValue >= 0)
            {
                if (speedUnit == SpeedValueSpeedUnitEnum.Minutes)
                {
                    if (speedValue > 0)
                    {
                        // Inverse of the text mapping: one minute is position 60 and two minutes
                        // 61. Zero minutes, negative values and any other unit leave 0.
                        speedProgress = 60 + ((int)speedValue - 1);
                    }
                }
                else if (speedUnit == SpeedValueSpeedUnitEnum.Seconds)
                {
                    speedProgress = (int)speedValue;
                }
            }

            return speedProgress;
        }

        public static string GetPercentageStringFromPercentageValue(double percentageValue)
        {
			string onText = Localizer.GetText("On") + " ";

			if (percentageValue < 0)
			{
				return string.Empty;
			}

			// Anything above 90 shows the localized On text alone, while 45 shows "45%".
			if (percentageValue > 90)
			{
				return onText;
			}

			return percentageValue.ToString() + "%";
        }
    }
}
