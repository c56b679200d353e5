/*
 * An activity that edits one start time, shown on seven day rows of a week, each row holding a
 * DiamondSeekBar. Once base.OnCreate has loaded _timeValue, the rows are built from this week's
 * Monday. Moving any thumb sets the one shared time and refreshes every row in place. The
 * navigation and recurrence callbacks shift the week or refresh visibility. The ruler image's
 * width is pushed into DiamondSeekBar.RULE_WIDTH on layout passes, and the time is written back
 * into _timeValue on back press and on every week refresh.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using Android.Content.Res;
using Shared.Localization;

namespace ValnoNex
{
	[Activity (Label = "TimeAutomationActivity", ConfigurationChanges=ConfigChanges.Touchscreen | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]			
	public class TimeAutomationActivity : GenericCalendarActivity, ViewTreeObserver.IOnGlobalLayoutListener
	{
		/// <summary>
		/// Static, so the first landscape ruler width measured on a phone carries over to later
		/// instances of this activity.
		/// </summary>
		private static int _ruleWidthLandScape = 0;
		
		private LayoutInflater _inflater;
		private ImageView _imgDateRule;
		private DateTime _startDayOfWeek;
		private float _onTime;
		private DiamondSeekBar[] _seekBars;
		private TextView[] _dateLabels;
		private TextView[] _occurentLabels;
		/// <summary>
		/// Cleared by the first UpdateRecurrenceMode call; until then recurrence slider moves do
		/// not refresh the rows.
		/// </summary>
		private bool _isFirstCome = true;
		
		/// <summary>
		/// _isCondition is already true while base.OnCreate runs. The arrays, rows and title are
		/// set up only when _timeValue is non-null.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			_isCondition = true;
			base.OnCreate (bundle);
			if (_timeValue != null) {
				_seekBars = new DiamondSeekBar[7];
				_dateLabels = new TextView[7];
				_occurentLabels = new TextView[7];	
			
				InitializeDateRule ();
	
				CreateDateList ();
				
				_lblSchemeTitle.Text = Localizer.GetText ("Details");
			}
		}	
		
		private void InitializeDateRule ()
		{
			_imgDateRule = FindViewById<ImageView> (Resource.Id.ImgDateRule);
			if (!GlobalInformation.IS_TABLET) {
				_imgDateRule.SetBackgroundDrawable (Resources.GetDrawable (Resource.Drawable.date_ruler));
			}
			// The listener fires on every layout pass of the tree, not once, so RULE_WIDTH follows
			// later size changes.
			_imgDateRule.ViewTreeObserver.AddOnGlobalLayoutListener (this);
		}
		
		/// <summary>
		/// Tablets and portrait phones take the ruler's current width. In phone landscape, the
		/// first width is cached in the static field and later passes use the larger of the cached
		/// and current widths: a cached 800 and a current 760 give 800.
		/// </summary>
		public void OnGlobalLayout ()
		{
			if (GlobalInformation.IS_TABLET) {
				DiamondSeekBar.RULE_WIDTH = _imgDateRule.Width;
			} else {
				if (ResolutionHelper.IsPortraitMode ()) {
					DiamondSeekBar.RULE_WIDTH = _imgDateRule.Width;
				} else {
					if (_ruleWidthLandScape > 0) {
						DiamondSeekBar.RULE_WIDTH = _imgDateRule.Width < _ruleWidthLandScape ? _ruleWidthLandScape : _imgDateRule.Width;
					} else {
						_ruleWidthLandScape = _imgDateRule.Width;
						DiamondSeekBar.RULE_WIDTH = _ruleWidthLandScape;
					}
				}
			}
		}
		
		private void CreateDateList ()
		{
			// Moves back to the Monday of this week: DayOfWeek counts Sunday as 0, so a Wednesday
			// (3) adds -2 days, and the offset is shifted so that a Sunday adds -6.
			_startDayOfWeek = System.DateTime.Now.AddDays (-(((int)System.DateTime.Now.DayOfWeek + 6) % 7));
			// Converts the time to hours and rounds it to the nearest quarter hour: 7:40 gives
			// 7.667, and 7.667 / 0.25 = 30.67 rounds to 31, which times 0.25 is 7.75.
			_onTime = _timeValue.Hour + _timeValue.Minute / 60.00f;
			_onTime = (float)(System.Math.Round (_onTime / 0.25f) * 0.25f);
				
			_inflater = (LayoutInflater)GetSystemService (Context.LayoutInflaterService);
			AddCalendarItems ();
		}
		
		/// <summary>
		/// With isUpdatedAllRow, the slider area is cleared and seven rows are inflated, wired and
		/// cached in the arrays. Otherwise the cached rows are updated in place, so a full build
		/// must have run first. UpdateVisibleItems recomputes Visibles for the current week before
		/// the loop reads them.
		/// </summary>
		private void AddCalendarItems (bool isUpdatedAllRow = true, bool isUpdatedDateLabel = false)
		{
			if (isUpdatedAllRow) {
				_layoutSliderContent.RemoveAllViews ();
			}
			_timeValue.UpdateVisibleItems (_startDayOfWeek);
			for (int i = 0; i < 7; i++) {
				TimeItem item = new TimeItem { Day = _startDayOfWeek.AddDays (i), OnTime = _onTime, IsVisible = _timeValue.Visibles [i] };
				if (isUpdatedAllRow) {
					View view;
					if (GlobalInformation.IS_TABLET) {
						view = _inflater.Inflate (Resource.Layout.time_automation_item_tablet, null);
					} else {
						view = _inflater.Inflate (Resource.Layout.time_automation_item_phone, null);
					}					
					_dateLabels [i] = view.FindViewById<TextView> (Resource.Id.LblDate);
					_seekBars [i] = view.FindViewById<DiamondSeekBar> (Resource.Id.SeekBarTime);
					// Phones put the two DisplayDate parts in separate labels; tablets join them
					// with a space in one label.
					if (!GlobalInformation.IS_TABLET) {
						_occurentLabels [i] = view.FindViewById<TextView> (Resource.Id.LblOccurent);

						_occurentLabels [i].Text = item.DisplayDate [0];
						_dateLabels [i].Text = item.DisplayDate [1];
						_occurentLabels [i].Typeface = GlobalInformation.REGULAR_FONT;
					} else {
						_dateLabels [i].Text = item.DisplayDate [0] + " " + item.DisplayDate [1];
					}

					_seekBars [i].CurrentTime = _onTime;
					// Every row's thumb reports to MoveDiamondThumb, so dragging one row moves the
					// time on all seven.
					_seekBars [i].MoveDiamondThumbHandler += new DiamondSeekBar.ThumbMovedHandler (MoveDiamondThumb);
					if (!item.IsVisible) {
						_seekBars [i].Visibility = ViewStates.Invisible;
					}
					_layoutSliderContent.AddView (view);
				} else {
					// In-place path: shows or hides the bar and sets the shared time. Labels are
					// rewritten only when the week changed.
					if (_seekBars [i] != null) {
						_seekBars [i].Visibility = item.IsVisible ? ViewStates.Visible : ViewStates.Invisible;
						_seekBars [i].CurrentTime = _onTime;
					}
					if (isUpdatedDateLabel) {
						if (!GlobalInformation.IS_TABLET) {
							_occurentLabels [i].Text = item.DisplayDate [0];
							_dateLabels [i].Text = item.DisplayDate [1];
						} else {
							_dateLabels [i].Text = item.DisplayDate [0] + " " + item.DisplayDate [1];
						}
					}
					_seekBars [i].Invalidate ();
				}
			}
		}
		
		public override void OnBackPressed ()
		{
			// The time goes into _timeValue before UpdateValue runs, so that call sees the
			// slider's value.
			SaveElvinixValues ();
			UpdateValue ();
			base.OnBackPressed ();
		}
		
		private void SaveElvinixValues ()
		{
			_timeValue.ConvertToStartTimeValue (_onTime);
		}
		
		private void MoveDiamondThumb (float onTime)
		{
			_onTime = onTime;
			AddCalendarItems (false);
		}
		
		/// <summary>
		/// Shifts the week by index days (7 or -7 for navigation, 0 for a plain refresh), updates
		/// the rows in place and saves the time each time.
		/// </summary>
		private void UpdateDateList (int index, bool isUpdatedAllRow = true, bool isUpdatedDateLabel = false)
		{
			_startDayOfWeek = _startDayOfWeek.AddDays (index);
			AddCalendarItems (isUpdatedAllRow, isUpdatedDateLabel);
			SaveElvinixValues ();
		}
		
		protected override void Clicked_NextNavigationButton (object sender, EventArgs args)
		{
			UpdateDateList (7, false, true);
		}
		
		protected override void Clicked_PreviousNavigationButton (object sender, EventArgs args)
		{
			UpdateDateList (-7, false, true);
		}

		protected override void Moved_RecurrenceSlider (object sender, EventArgs args)
		{
			base.Moved_RecurrenceSlider (sender, args);
			if (!_isFirstCome) {
				UpdateDateList (0, false);
			}
		}

		protected override void Clicked_DayButton (object sender, EventArgs args)
		{
			base.Clicked_DayButton (sender, args);
			UpdateDateList (0, false);
		}
		
		#region calendar

		protected override void Clicked_EveryYearImageView ()
		{
			base.Clicked_EveryYearImageView ();
			UpdateRecurrenceMode ();
		}

		protected override void Clicked_EveryYearsImageView ()
		{
			base.Clicked_EveryYearsImageView ();
			UpdateRecurrenceMode ();
		}

		protected override void Clicked_WeekButton (object sender, EventArgs e)
		{
			base.Clicked_WeekButton (sender, e);
			UpdateDateList (0, false);
		}
		
		protected override void Clicked_MonthButton (object sender, EventArgs e)
		{
			base.Clicked_MonthButton (sender, e);
			UpdateDateList (0, false);
		}
		
		private void UpdateRecurrenceMode ()
		{
			if (!_isFirstCome) {
				UpdateDateList (0, false);
			}
			_isFirstCome = false;
		}
		#endregion
		
		/// <summary>
		/// ConfigurationChanges keeps the activity alive across rotation, so the rows are rebuilt
		/// here from fresh layouts with the current week and time.
		/// </summary>
		public override void OnConfigurationChanged (Configuration newConfig)
		{
			base.OnConfigurationChanged (newConfig);
			_imgDateRule.ViewTreeObserver.AddOnGlobalLayoutListener (this);
			AddCalendarItems (true, false);
		}
		
		/// <summary>
		/// Unsubscribes and disposes each seek bar, drops the label and view references, then
		/// forces a garbage collection.
		/// </summary>
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			
			if (_seekBars != null) {
				for (int i = 0; i < _seekBars.Length; i++) {
					if (_seekBars [i] != null) {
						_seekBars [i].MoveDiamondThumbHandler -= new DiamondSeekBar.ThumbMovedHandler (MoveDiamondThumb);
						_seekBars [i].Dispose ();
						_seekBars [i] = null;
					}
				}
				_seekBars = null;
			}

			if (_dateLabels != null) {
				for (int i = 0; i < _dateLabels.Length; i++) {
					if (_dateLabels [i] != null) {
						_dateLabels [i] = null;
					}
				}
				_dateLabels = null;
			}
			
			if (_occurentLabels != null) {
				for (int i = 0; i < _occurentLabels.Length; i++) {
					if (_occurentLabels [i] != null) {
						_occurentLabels [i] = null;
					}
				}
				_occurentLabels = null;
			}
			
			_inflater = null;
			_imgDateRule = null;

			GC.Collect ();
		}		
	}
}
