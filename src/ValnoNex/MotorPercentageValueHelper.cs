/*
 * Turns a motor percentage into text: localized "Closed" at or below 0, "Open" at or above 100,
 * and otherwise the current-culture number with "%", such as "42.5%".
 */
namespace ValnoNex
{
	using Shared;
	using global::Shared.Localization;


	public class MotorPercentageValueHelper
	{
		#region Constants

		private const string PERCENTAGE_MARK = "%";

		#endregion

		#region Public methods

		public static string GetPercentageStringFromPercentageValue(double percentageValue)
		{
			if(percentageValue <= 0)
			{
				return Localizer.GetText("Closed");
			}
			else if (percentageValue >= 100)
			{
				return Localizer.GetText("Open");
			}
			else
			{
				return percentageValue.ToString() + PERCENTAGE_MARK;
			}
		}

		#endregion
	}
}
