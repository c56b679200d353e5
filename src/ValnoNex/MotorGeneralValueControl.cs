/*
 * Two slider rows that edit a motor's open and close times, each bound to its OpenTimeValue or
 * CloseTimeValue. Slider progress p stands for TimeSec p + 1, so progress 0 to 254 covers 1 to 255
 * seconds and always fits the byte written by Convert.ToByte. Labels show the localized prefix and
 * the seconds, with the number colored. A model ValueChanged event moves the slider. Slider
 * progress events refresh the label and, when the change did not come from the user, write the
 * value back.
 */
namespace ValnoNex
{
	using Android.Content;
	using System;

	using Android.Widget;
	using Android.Views;

	using Shared;
	using global::Shared.Localization;
	using global::Shared.ElvinixValues;


	public class MotorGeneralValueControl : LinearLayout
	{
		#region Constants
		private const int SLIDER_TICKMARKNUMBER = 12;
		private const int SLIDER_MAX = 254;
		private const int SLIDER_MIN_VALUE = 0;
		private const string TIME_UNIT = "s";
		#endregion

		#region Private members
		private Context _context;

		private readonly OpenTimeValue _openTimeValue;
		private readonly CloseTimeValue _closeTimeValue;

		private LayoutInflater _inflater;

		// Views
		private TextView _lblOpenTime;
		private TextView _lblCloseTime;
		private TextView _lblHeader;
		private TextView _lblText;
		private LinearLayout _topLayout;
		private LinearLayout _bottomLayout;
		private CustomSlider _sliderOpenTime;
		private CustomSlider _sliderCloseTime;
		/// <summary>
		/// Localized once per instance, when the field initializers run.
		/// </summary>
		string OPEN_TEXT = Localizer.GetText("Open_In");
		string CLOSE_TEXT = Localizer.GetText("Close_In");

		private bool _isOpenInitialized;
		private bool _isCloseInitialized;


		#endregion

		#region Constructor
		public MotorGeneralValueControl(Context context, ElvinixValue openTimeValue, ElvinixValue closeTimeValue)
			: base(context)
		{
			this._context = context;
			// Both casts yield null for other ElvinixValue types, and SetSliderValues then
			// dereferences them, so callers must pass the matching types.
			this._openTimeValue = openTimeValue as OpenTimeValue;
			this._closeTimeValue = closeTimeValue as CloseTimeValue;

			this.Initialize();
			_lblHeader.Text = Localizer.GetText("MotorGeneralHeader");
			_lblText.Text = Localizer.GetText("MotorGeneralText");
		}
		#endregion

		#region Initialization
		private void Initialize()
		{
			this._inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
			this._inflater.Inflate(GlobalInformation.IS_TABLET ? Resource.Layout.Motor_Time_Configuration : Resource.Layout.Motor_Time_Configuration_Phone, this);

			this.GetViews();
			this.SetSliderValues();
		}
		private void GetViews()
		{
			this._lblOpenTime = this.FindViewById<TextView>(Resource.Id.lbl_draai_tijd_open);
			this._lblOpenTime.Typeface = GlobalInformation.REGULAR_FONT;
			this._lblCloseTime = this.FindViewById<TextView>(Resource.Id.lbl_draai_tijd_dicht);
			this._lblCloseTime.Typeface = GlobalInformation.REGULAR_FONT;
			this._lblHeader = this.FindViewById<TextView>(Resource.Id.lbl_motor_reaction_time);
			this._lblHeader.Typeface = GlobalInformation.ITALIC_FONT;
			this._lblText = this.FindViewById<TextView>(Resource.Id.lbl_canvas_movement_beschrijving);
			this._lblText.Typeface = GlobalInformation.ITALIC_FONT;
			this._topLayout = this.FindViewById<LinearLayout>(Resource.Id.parent_draai_tijd_open);
			this._bottomLayout = this.FindViewById<LinearLayout>(Resource.Id.parent_draai_tijd_dicht);
			this._sliderOpenTime = this.FindViewById<CustomSlider>(Resource.Id.seekbar_draai_tijd_open);
			this._sliderCloseTime = this.FindViewById<CustomSlider>(Resource.Id.seekbar_draai_tijd_dicht);
		}
		private void SetSliderValues()
		{
			this._sliderOpenTime.IsShowTickMark = true;
			this._sliderOpenTime.TickMarkNumber = SLIDER_TICKMARKNUMBER;
			// Max is set before Progress because a SeekBar clamps progress to its maximum.
			// Example: TimeSec 30 gives progress 29, and the label reads 30 s.
			this._sliderOpenTime.SeekBar.Max = SLIDER_MAX;
			// A TimeSec of 0 would give -1, which the SeekBar clamps to 0, so the label shows 1 s.
			this._sliderOpenTime.SeekBar.Progress = this._openTimeValue.TimeSec - 1;
			this._sliderOpenTime.IsBright = true;

			this._sliderCloseTime.IsShowTickMark = true;
			this._sliderCloseTime.TickMarkNumber = SLIDER_TICKMARKNUMBER;
			this._sliderCloseTime.SeekBar.Max = SLIDER_MAX;
			this._sliderCloseTime.SeekBar.Progress = this._closeTimeValue.TimeSec - 1;
			this._sliderCloseTime.IsBright = true;

			// Called with true, so the initial label refresh writes nothing back to the values.
			this.UpdateOpenTime(true);
			this.UpdateCloseTime(true);


			// Handlers are attached only after the initial Progress assignments, so those
			// assignments raise no events here.
			this._sliderCloseTime.SeekBar.StopTrackingTouch += StopCloseTracking;
			this._sliderOpenTime.SeekBar.StopTrackingTouch += StopOpenTracking;

			this._sliderCloseTime.SeekBar.ProgressChanged += ChangeCloseProgress;
			this._sliderOpenTime.SeekBar.ProgressChanged += ChangeOpenProgress;

			this._openTimeValue.ValueChanged += OnOpenValueChanged;
			this._closeTimeValue.ValueChanged += OnCloseValueChanged;
		}

		private void OnOpenValueChanged(ElvinixValue sender)
		{
			// The guards skip the update once Dispose has cleared the slider.
			if(this._sliderOpenTime != null && this._sliderOpenTime.SeekBar != null && this._openTimeValue != null)
			{
				this._sliderOpenTime.SeekBar.Progress = this._openTimeValue.TimeSec - 1;
			}
		}

		private void OnCloseValueChanged(ElvinixValue sender)
		{
			if(this._sliderCloseTime != null && this._sliderCloseTime.SeekBar != null && this._closeTimeValue != null)
			{
				this._sliderCloseTime.SeekBar.Progress = this._closeTimeValue.TimeSec - 1;
			}
		}

		private void StopCloseTracking(object sender, SeekBar.StopTrackingTouchEventArgs e)
		{
			// Runs on touch release and stores the dragged position as progress + 1 seconds.
			this._closeTimeValue.TimeSec = Convert.ToByte(this._sliderCloseTime.SeekBar.Progress + 1);
		}

		private void StopOpenTracking(object sender, SeekBar.StopTrackingTouchEventArgs e)
		{
			this._openTimeValue.TimeSec = Convert.ToByte(this._sliderOpenTime.SeekBar.Progress + 1);
		}
		/// <summary>
		/// Progress changes from a drag are written back only when the touch is released.
		/// </summary>
		private void ChangeCloseProgress(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// On the first event this branch also sets _isCloseInitialized. Both branches pass
			// FromUser as isSlided, so user drags refresh only the label.
			if(!this._isCloseInitialized)
			{
				this.UpdateCloseTime(e.FromUser);
				this._isCloseInitialized = true;
			}
			else
			{
				this.UpdateCloseTime(e.FromUser);
			}			
		}
		private void ChangeOpenProgress(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			if(!this._isOpenInitialized)
			{
				this.UpdateOpenTime(e.FromUser);
				this._isOpenInitialized = true;
			}
			else
			{
				this.UpdateOpenTime(e.FromUser);
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// With isSlided false, as for programmatic progress changes such as those from
		/// OnOpenValueChanged, TimeSec is written back as progress + 1. The label is null after
		/// Dispose, and then nothing happens.
		/// </summary>
		private void UpdateOpenTime(bool isSlided = false)
		{
			if(this._lblOpenTime != null)
			{
				this._lblOpenTime.Text = this.OPEN_TEXT + " " + (this._sliderOpenTime.SeekBar.Progress + 1) + TIME_UNIT;
				// FormatText colors the first occurrence of the seconds number in the label.
				StringColorHelper.FormatText(this._lblOpenTime, (this._sliderOpenTime.SeekBar.Progress + 1).ToString());
				if (!isSlided)
				{
					this._openTimeValue.TimeSec = Convert.ToByte(this._sliderOpenTime.SeekBar.Progress + 1);
				}
				this._sliderOpenTime.UpdateColorArrow(SLIDER_MIN_VALUE);
			}			
		}
		/// <summary>
		/// Mirrors UpdateOpenTime for the close slider and CloseTimeValue.
		/// </summary>
		private void UpdateCloseTime(bool isSlided = false)
		{
			if(this._lblCloseTime != null)
			{
				this._lblCloseTime.Text = this.CLOSE_TEXT + " " + (this._sliderCloseTime.SeekBar.Progress + 1) + TIME_UNIT;
				StringColorHelper.FormatText(this._lblCloseTime, (this._sliderCloseTime.SeekBar.Progress + 1).ToString());
				if (!isSlided)
				{
					this._closeTimeValue.TimeSec = Convert.ToByte(this._sliderCloseTime.SeekBar.Progress + 1);
				}
				this._sliderCloseTime.UpdateColorArrow(SLIDER_MIN_VALUE);
			}			
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// Model handlers are removed so later ValueChanged events no longer reach this
			// control, and seekbar handlers are removed before each slider is disposed.
			if(this._openTimeValue != null)
			{
				this._openTimeValue.ValueChanged -= OnOpenValueChanged;
			}
			if(this._closeTimeValue != null)
			{
				this._closeTimeValue.ValueChanged -= OnCloseValueChanged;
			}
			if(this._sliderOpenTime != null)
			{
				if(this._sliderOpenTime.SeekBar != null)
				{
					this._sliderOpenTime.SeekBar.StopTrackingTouch -= StopOpenTracking;
					this._sliderOpenTime.SeekBar.ProgressChanged -= ChangeOpenProgress;
				}
				this._sliderOpenTime.Dispose();
				this._sliderOpenTime = null;
			}
			if(this._sliderCloseTime != null)
			{
				if (this._sliderCloseTime.SeekBar != null)
				{
					this._sliderCloseTime.SeekBar.StopTrackingTouch -= StopCloseTracking;
					this._sliderCloseTime.SeekBar.ProgressChanged -= ChangeCloseProgress;
				}
				this._sliderCloseTime.Dispose();
				this._sliderCloseTime = null;
			}
			// References are dropped so the disposed control keeps no views or context alive.
			this._context = null;
			this._inflater = null;
			this._lblOpenTime = null;
			this._lblCloseTime = null;
			this._lblHeader = null;
			this._lblText = null;
			this._topLayout = null;
			this._bottomLayout = null;
			
		}
		#endregion
	}
}
