/*
 * Extends TimeItem with an off time and two flags about a new line.
 */
namespace ValnoNex
{
	public class ConditionTimeItem : TimeItem
	{

		#region Properties

		public float OffTime
		{
			get;
			set;
		}

		public bool IsNewLine
		{
			get;
			set;
		}

		public bool IsNewLineVisible
		{
			get;
			set;
		}
		#endregion
	}
}
