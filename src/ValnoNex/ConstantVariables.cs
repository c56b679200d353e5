using Shared.NhcRoot;

namespace ValnoNex
{
	/// <summary>
	/// Constant variables.<br />
	/// <b>File</b>: Screen/ConstantVariables.cs<br />
	/// <b>Description</b>: Constant variables<br />
	/// </summary>
	public class ConstantVariables
	{
		#region CONSTANTS USED IN PROGRAM
		/// <summary>
		/// These strings are used as keys for extras, so changing a value breaks readers of values
		/// stored under the old key.
		/// </summary>
		public const string CURRENT_LOCATION_POSITION 	= "Current location position";
		public const string UNIQUE_ID_DEFAULT			= "DEFAULT";
		//Current action name & position of an item in the action list
		public const string CURRENT_ACTION_POSITION 	= "Current action position";
		public const string CURRENT_ACTION_NAME 		= "Current action name";
		//Number of nikoanimation on a view
		public const int NUMBER_ICON_PER_VIEW 			= 3;
		/// <summary>
		/// Phones show two icons per view where tablets show three.
		/// </summary>
		public const int NUMBER_ICON_PER_VIEW_PHONE 	= 2;
		//First & last & center position in a view
		public const string FIRST_POSTION 				= "First position";
		public const string LAST_POSTION 				= "Last position";
		public const string CENTER_POSTION 				= "Center position";
		#endregion
		#region INTERFACE CHAPTER
		//Time unit conversion
		public const uint MILISECONDS_PER_SECOND 		= 1000;
		public const int SECONDS_PER_MINUTE 			= 60;
		public const int SECONDS_PER_HOUR 				= 3600;
		public const int MINUTES_PER_HOUR 				= 60;
		public const int HOURS_PER_DAY 					= 24;
		public const int DAYS_OF_WEEKS 					= 7;
		public const int WEEKS_OF_MONTH 				= 5;
		public const int MONTHS_OF_YEAR 				= 12;
		
		/// <summary>
		/// One slider step is a quarter hour, matching 15 minutes per step.
		/// </summary>
		public const float CALENDAR_SLIDER_STEP 		= 0.25f;
		public const int MINUTES_PER_STEP 				= 15;
		//Slider max value
		public const int PERCENTAGE_SLIDER_MAX_VALUE 	= 9;
		public const string SECOND_UNIT					= "s";
		public const string MINUTE_UNIT					= "m";
		public const string HOUR_UNIT					= "h";
		public const int TIME_SLEEP_TO_OPEN_SCREEN		= 1000; //miliseconds
		
		public const string IN_BACKGROUND				= "is_in_background";
		public const string ERROR_TYPE					= "ERROR_TYPE";
		//number of time step
		public const int CALENDAR_STEPS 				= 96;
		#endregion
	}
}
