/*
 * An activity that edits a start time and a duration on seven day rows of a week, each row holding
 * a HalfMoonSeekBar with an on thumb and an off thumb. After base.OnCreate loads _timeValue and
 * _timeDurationValue, CreateDateList turns them into _onTime and _offTime in hours and builds the
 * rows from this week's Monday. Thumb moves update the shared times and refresh every row in
 * place. The navigation and recurrence callbacks shift or refresh the rows. Back press writes the
 * start time and duration back and saves the duration.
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
	[Activity (Label = "TimeConditionActivity", ConfigurationChanges=ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]	
	public class TimeConditionActivity : GenericCalendarActivity, ViewTreeObserver.IOnGlobalLayoutListener
	{
		/// <summary>
		/// Hour limits for the loaded duration. RIGHT_THUM_MAX_VALUE is the latest off time drawn
		/// on the same day; anything later wraps to the next day.
		/// </summary>
		private const float SLIDER_DURATION_MIN_VALUE = 0.25f;
		private const float SLIDER_DURATION_MAX_VALUE = 23.00f;
		private const float RIGHT_THUM_MAX_VALUE = 23.75f;
		
		/// <summary>
		/// Static, so the first landscape ruler width measured on a phone carries over to later
		/// instances.
		/// </summary>
		private static int _ruleWidthLandScape = 0;
		
		private LayoutInflater _inflater;
		private ImageView _imgDateRule;
		private DateTime _startDayOfWeek;
		private uint _originalDurationValue;
		private float _onTime;
		private float _offTime;
		private float _duration;
		private HalfMoonSeekBar[] _seekBars;
		private TextView[] _dateLabels;
		private TextView[] _occurentLabels;
		private bool _isFirstCome = true;
		
		/// <summary>
		/// The ruler listener is registered even when the values are missing; the arrays, rows and
		/// title need both _timeValue and _timeDurationValue.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			_isCondition = true;
			base.OnCreate (bundle);
			
			InitializeDateRule ();
			
			if (_timeValue != null && _timeDurationValue != null) {
				_seekBars = new HalfMoonSeekBar[7];
				_dateLabels = new TextView[7];
				_occurentLabels = new TextView[7];
				_originalDurationValue = _timeDurationValue.Duration;	

				CreateDateList ();
				
				_lblSchemeTitle.Text = Localizer.GetText ("Recurrence_Scheme");
			}
		}
		
		private void InitializeDateRule ()
		{
			_imgDateRule = FindViewById<ImageView> (Resource.Id.ImgDateRule);
			if (!GlobalInformation.IS_TABLET) {
				_imgDateRule.SetBackgroundDrawable (Resources.GetDrawable (Resource.Drawable.date_ruler));
			}
			_imgDateRule.ViewTreeObserver.AddOnGlobalLayoutListener (this);
		}
		
		/// <summary>
		/// In phone landscape, the first measured width is cached in the static field and later
		/// passes use the larger width: a cached 800 and a current 820 give 820. Other cases take
		/// the current width.
		/// </summary>
		public void OnGlobalLayout ()
		{			
			if (GlobalInformation.IS_TABLET) {
				HalfMoonSeekBar.RULE_WIDTH = _imgDateRule.Width;
			} else {
				if (ResolutionHelper.IsPortraitMode ()) {
					HalfMoonSeekBar.RULE_WIDTH = _imgDateRule.Width;
				} else {
					if (_ruleWidthLandScape > 0) {
						HalfMoonSeekBar.RULE_WIDTH = _imgDateRule.Width < _ruleWidthLandScape ? _ruleWidthLandScape : _imgDateRule.Width;
					} else {
						_ruleWidthLandScape = _imgDateRule.Width;
						HalfMoonSeekBar.RULE_WIDTH = _ruleWidthLandScape;
					}
				}
			}					
		}
		
		private void CreateDateList ()
		{
			// Goes back to the Monday of the current week, keeping the current time of day.
			_startDayOfWeek = System.DateTime.Now.AddDays (-(((int)System.DateTime.Now.DayOfWeek + 6) % 7));
			// Duration / 3600 gives hours, clamped to 0.25..23: 5400 gives 1.5, and 60 gives
			// 0.0167, which is raised to 0.25.
			_duration = _timeDurationValue.Duration / 3600f;
			if (_duration < SLIDER_DURATION_MIN_VALUE) {
				_duration = SLIDER_DURATION_MIN_VALUE;
			} else if (_duration > SLIDER_DURATION_MAX_VALUE) {
				_duration = SLIDER_DURATION_MAX_VALUE;
			}
			// The start time is not rounded to quarter hours here. The off time is the start plus
			// the clamped duration: 22.5 + 1.5 = 24.0.
			_onTime = _timeValue.Hour + _timeValue.Minute / 60.00f;
			_offTime = _onTime + _duration;
			
			if (_inflater == null) {
				_inflater = (LayoutInflater)GetSystemService (Context.LayoutInflaterService);
			}
			AddCalendarItems ();
		}
		
		/// <summary>
		/// With isUpdatedAllRow, each row is inflated, wired to MoveOnThumb and MoveOffThumb, and
		/// cached. Otherwise the cached bars are updated in place, so a full build must have run
		/// first.
		/// </summary>
		private void AddCalendarItems (bool isUpdatedAllRow = true, bool isUpdatedDateLabel = false)
		{
			if (isUpdatedAllRow) {
				_layoutSliderContent.RemoveAllViews ();
			}
			_timeValue.UpdateVisibleItems (_startDayOfWeek);
			for (int i = 0; i < 7; i++) {
				ConditionTimeItem item = new ConditionTimeItem {
					Day = _startDayOfWeek.AddDays (i), 
					IsVisible = _timeValue.Visibles [i],
					IsNewLineVisible = _timeValue.CanVisibleNextLines [i]
				};
				if (isUpdatedAllRow) {
					View view;
					if (GlobalInformation.IS_TABLET) {
						view = _inflater.Inflate (Resource.Layout.time_condition_item_tablet, null);
					} else {
						view = _inflater.Inflate (Resource.Layout.time_condition_item_phone, null);
					}
					_dateLabels [i] = view.FindViewById<TextView> (Resource.Id.LblDate);
					_seekBars [i] = view.FindViewById<HalfMoonSeekBar> (Resource.Id.SeekBarTime);
										
					if (!GlobalInformation.IS_TABLET) {
						_occurentLabels [i] = view.FindViewById<TextView> (Resource.Id.LblOccurent);

						_occurentLabels [i].Text = item.DisplayDate [0];
						_dateLabels [i].Text = item.DisplayDate [1];
						_occurentLabels [i].Typeface = GlobalInformation.REGULAR_FONT;
					} else {
						// On tablets the single date label is centered in its RelativeLayout row.
						RelativeLayout.LayoutParams _layoutParams = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
						_layoutParams.AddRule (LayoutRules.CenterInParent);
						_dateLabels [i].LayoutParameters = _layoutParams;
						_dateLabels [i].Text = item.DisplayDate [0] + " " + item.DisplayDate [1];
					}
					
					_dateLabels [i].Typeface = GlobalInformation.REGULAR_FONT;
					
					_seekBars [i].OnTime = _onTime;
					// An off time past 23.75 is drawn on the next day: 24.0 becomes 0.0 with
					// IsNewLine set.
					if (_offTime > RIGHT_THUM_MAX_VALUE) { // make offToFirstSeekBar
						item.IsNewLine = true;
						_seekBars [i].OffTime = _offTime - 24.00f;
						_seekBars [i].IsNewLine = true;
					} else {
						_seekBars [i].OffTime = _offTime;
						_seekBars [i].IsNewLine = false;
					}
					// Each row overwrites these static limits from its own bar, so after a full
					// build they hold the seventh bar's values. The in-place path never sets them.
					HalfMoonSeekBar.LIMITED_ONTIME = _seekBars [i].OnTime;
					HalfMoonSeekBar.LIMITED_OFFTIME = _seekBars[i].OffTime;
					_seekBars [i].IsNewLineThumbShown = item.IsNewLineVisible && item.IsNewLine;
					// The on thumb shows on every visible day. The normal off thumb shows only
					// when the off time stays on the same day. The wrapped thumb needs both the
					// wrap and that day's IsNewLineVisible.
					_seekBars [i].IsOnThumbShown = item.IsVisible;
					_seekBars [i].IsOffThumbShown = item.IsVisible && !item.IsNewLine;
					_seekBars [i].MoveOnThumbHandler += new HalfMoonSeekBar.ThumbMovedHandler (MoveOnThumb);
					_seekBars [i].MoveOffThumbHandler += new HalfMoonSeekBar.ThumbMovedHandler (MoveOffThumb);
					
				
					_layoutSliderContent.AddView (view);
				} else {
					if (_seekBars [i] != null) {
						_seekBars [i].OnTime = _onTime;
						if (_offTime > RIGHT_THUM_MAX_VALUE) { // make offToFirstSeekBar
							item.IsNewLine = true;
							_seekBars [i].OffTime = _offTime - 24.00f;
							_seekBars [i].IsNewLine = true;
						} else {
							_seekBars [i].OffTime = _offTime;
							_seekBars [i].IsNewLine = false;
						}
						_seekBars [i].IsNewLineThumbShown = item.IsNewLineVisible && item.IsNewLine;
						_seekBars [i].IsOnThumbShown = item.IsVisible;
						_seekBars [i].IsOffThumbShown = item.IsVisible && !item.IsNewLine;
					};					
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
		
		/// <summary>
		/// Shifts the week by index days and refreshes the rows in place; nothing is saved here,
		/// only on back press.
		/// </summary>
		private void UpdateDateList (int index, bool isUpdatedAllRow = true, bool isUpdatedDateLabel = false)
		{
			_startDayOfWeek = _startDayOfWeek.AddDays (index);
			AddCalendarItems (isUpdatedAllRow, isUpdatedDateLabel);
		}
		
		public override void OnBackPressed ()
		{
			SaveElvinixValues ();
			UpdateValue ();
			base.OnBackPressed ();
		}
		
		/// <summary>
		/// Stores the start time, then the duration as _offTime minus _onTime in hours (24.0 - 22.5
		/// = 1.5), and persists it through SaveTimeDuration.
		/// </summary>
		private void SaveElvinixValues ()
		{
			_timeValue.ConvertToStartTimeValue (_onTime);
			_timeDurationValue.ConvertToDuration (_offTime - _onTime);
			_timeDurationValue.SaveTimeDuration ();
		}
		
		protected override void Clicked_NextNavigationButton (object sender, EventArgs args)
		{
			UpdateDateList (7, false, true);
		}
		
		protected override void Clicked_PreviousNavigationButton (object sender, EventArgs args)
		{
			UpdateDateList (-7, false, true);
		}
		
		/// <summary>
		/// Each thumb callback changes only its own shared time; the duration is recomputed only
		/// when saving.
		/// </summary>
		private void MoveOnThumb (float onTime)
		{
			_onTime = onTime;
			AddCalendarItems (false);
		}
		
		private void MoveOffThumb (float offTime)
		{
			_offTime = offTime;
			AddCalendarItems (false);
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
		
		/// <summary>
		/// The first call only clears _isFirstCome, which also lets later recurrence slider moves
		/// refresh the rows.
		/// </summary>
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
		/// from fresh layouts with the current times and week.
		/// </summary>
		public override void OnConfigurationChanged (Configuration newConfig)
		{
			base.OnConfigurationChanged (newConfig);
			_imgDateRule.ViewTreeObserver.AddOnGlobalLayoutListener (this);
			AddCalendarItems (true, false);
		}
		
		/// <summary>
		/// Unsubscribes both thumb handlers and disposes each seek bar, drops the label and view
		/// references, then forces a garbage collection.
		/// </summary>
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			
			if (_seekBars != null) {
				for (int i = 0; i < _seekBars.Length; i++) {
					if (_seekBars [i] != null) {
						_seekBars [i].MoveOnThumbHandler -= new HalfMoonSeekBar.ThumbMovedHandler (MoveOnThumb);
						_seekBars [i].MoveOffThumbHandler -= new HalfMoonSeekBar.ThumbMovedHandler (MoveOffThumb);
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
