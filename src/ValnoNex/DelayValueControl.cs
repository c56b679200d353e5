/*
 * Slider control that edits a DelayValue's delay. The slider position is kept in _value, a slider
 * unit that DelayValue converts to and from milliseconds. The label shows the localized delay name
 * and the delay as seconds, minutes or hours, with the number in black. Drags copy the progress
 * into _value and write DelayMsec on touch release. The increase and decrease buttons move _value
 * one step, whose size depends on the slider section the progress is in, and write DelayMsec at
 * once.
 */
namespace ValnoNex
{
	using Android.Content;
	using Android.Graphics;
	using Android.Text;
	using Android.Util;
	using Android.Views;
	using Android.Widget;

	using System;

	using Shared;
	using global::Shared.Localization;
	using global::Shared.ElvinixValues;


	public class DelayValueControl : LinearLayout, SeekBar.IOnSeekBarChangeListener
	{
		#region Constants

		private const int SLIDER_MAX_VALUE = 17880;
		private const int SLIDER_SECTION_SEC_MAX = 6000;
		private const int SLIDER_SECTION_MIN_MAX = 11900;
		private const int SEC_STEP_SIZE = 100; //0.1 s steps
		private const int MIN_STEP_SIZE = 50;
		private const int HOUR_STEP_SIZE = 65;
		private const ushort REGULAR_SLIDER_MIN_VALUE = 100;
		private const ushort TRIGGER_SLIDER_MIN_VALUE = 0;
		private const int SLIDER_MIN_VALUE = 1;

		#endregion

		#region Private members

		private readonly	DelayValue	_delayValue;
		private readonly	string      _delayLabelKey;

		private Context	        _context;
		private CustomSlider	_customSlider;
		private TextView	    _lblDelayValue;
		private LinearLayout	_container;
		private LayoutInflater _inflater;
		double _value;
		bool _isBright;

		#endregion

		#region Constructor

		public DelayValueControl(Context context, ElvinixValue elvinixValue, bool bright, string delayLabelKey)
			: base(context)
		{
			this._context = context;
			// Callers must pass a DelayValue; any other ElvinixValue leaves _delayValue null, and
			// Initialize then throws a NullReferenceException.
			this._delayValue = elvinixValue as DelayValue;
			_isBright = bright;
			this._delayLabelKey = delayLabelKey;

			Initialize();
		}
		#endregion

		#region Properties

		public string DelayLabel
		{
			get { return Localizer.GetText(_delayLabelKey) + " "; }
		}

		#endregion

		#region Initialization
		private void Initialize()
		{
			this._inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
			this._inflater.Inflate(Resource.Layout.Delay_Value, this);

			if(!GlobalInformation.IS_TABLET)
			{
				this._container = FindViewById<LinearLayout>(Resource.Id.container_stepper);
				this._container.Orientation = Orientation.Vertical;
			}

			this.GetViews();
			this._customSlider.IsShowTickMark = true;
			this._customSlider.TickMarkNumber = 3;
			this._customSlider.IsBright = _isBright;
			// Max is set before Progress is assigned below, since a SeekBar clamps progress to its
			// current maximum.
			this._customSlider.SeekBar.Max = (int)this._delayValue.SliderMaxValue;
			this._customSlider.SeekBar.SetOnSeekBarChangeListener(this);
			this._customSlider.OnIncrease += IncreaseSlider;
			this._customSlider.OnDecrease += DecreaseSlider;

			this._value = this._delayValue.ConvertToSliderValue();

			this.UpdateProgressOnChangedValue();
			this.UpdateText();
		}

		#endregion

		#region Private methods

		void IncreaseSlider()
		{
			this.UpdateSeekBarValue(this._customSlider.SeekBar, this._customSlider.SeekBar.Progress);
		}

		void DecreaseSlider()
		{
			// When SliderMinValue equals REGULAR_SLIDER_MIN_VALUE, progress 0 is lifted to 1
			// before stepping, the same floor that UpdateSeekBarValue clamps to.
			if(this._delayValue.SliderMinValue == REGULAR_SLIDER_MIN_VALUE && this._customSlider.SeekBar.Progress == 0)
			{
				this._customSlider.SeekBar.Progress = SLIDER_MIN_VALUE;
			}

			this.UpdateSeekBarValue(this._customSlider.SeekBar, this._customSlider.SeekBar.Progress);
		}

		private void GetViews()
		{
			this._lblDelayValue = this.FindViewById<TextView>(Resource.Id.label_option);
			this._lblDelayValue.Typeface = GlobalInformation.REGULAR_FONT;
			this._customSlider = this.FindViewById<CustomSlider>(Resource.Id.seekbar_option);
		}

		private void UpdateSeekBarValue(SeekBar seekBar, int progress, bool isSlided = false)
		{
			if (this._delayValue.SliderMinValue == REGULAR_SLIDER_MIN_VALUE && progress == 0)
			{
				progress = SLIDER_MIN_VALUE;
			}

			// The step size comes from the section that holds progress: up to 6000 it is 100,
			// below 11900 it is 50, and otherwise 65. It is signed toward progress, and it is 0
			// when _value already equals progress. Example: _value 5900 and progress 6000 give
			// +100; _value 6000 and progress 6050 give +50.
			int step = 0;

			if(progress <= SLIDER_SECTION_SEC_MAX)
			{
				if(this._value > progress)
				{
					step = -SEC_STEP_SIZE;
				}
				else if(this._value < progress)
				{
					step = SEC_STEP_SIZE;
				}
			}
			else if (progress < SLIDER_SECTION_MIN_MAX)
			{
				if (this._value > progress)
				{
					step = -MIN_STEP_SIZE;
				}
				else if (this._value < progress)
				{
					step = MIN_STEP_SIZE;
				}
			}
			else
			{
				if (this._value > progress)
				{
					step = -HOUR_STEP_SIZE;
				}
				else if (this._value < progress)
				{
					step = HOUR_STEP_SIZE;
				}
			}

			if (!isSlided)
			{
				this._value += step;
				// Clamped to 1 for regular delays or 0 for trigger delays, and to the SeekBar
				// maximum.
				this._value = Math.Max(this._delayValue.SliderMinValue == REGULAR_SLIDER_MIN_VALUE ? SLIDER_MIN_VALUE : TRIGGER_SLIDER_MIN_VALUE, Math.Min(this._value, seekBar.Max));
			}
			else
			{
				this._value = progress;
			}
			// Setting Progress from code raises OnProgressChanged with fromUser false, which that
			// handler ignores, so this does not recurse.
			this._customSlider.SeekBar.Progress = (int)this._value;
			this.UpdateText();
			// During a drag DelayMsec is left alone; OnStopTrackingTouch writes it once the touch
			// ends.
			if (!isSlided)
			{
				this._delayValue.DelayMsec = this._delayValue.ConvertToDelayMsec(_value);
			}
		}

		#endregion

		#region Inteface implementation

		public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
		{
			if(fromUser)
			{
				// fromUser is true here, so UpdateSeekBarValue copies progress into _value without
				// stepping.
				this.UpdateSeekBarValue(seekBar, progress, fromUser);
			}
		}

		public void OnStartTrackingTouch(SeekBar seekBar)
		{
		}

		public void OnStopTrackingTouch(SeekBar seekBar)
		{
			this._delayValue.DelayMsec = this._delayValue.ConvertToDelayMsec(_value);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			// Handlers are detached before the slider is disposed, so it holds no references back
			// to this control.
			if(this._customSlider != null)
			{
				this._customSlider.OnIncrease -= IncreaseSlider;
				this._customSlider.OnDecrease -= DecreaseSlider;
				this._customSlider.Dispose();
				this._customSlider = null;
			}

			this._context = null;
			this._lblDelayValue = null;
			this._container = null;
			this._inflater = null;
		}
		#endregion

		#region Update values

		private void UpdateProgressOnChangedValue()
		{
			this._customSlider.SeekBar.Progress = (Int32)this._value;
		}

		private void UpdateText()
		{
			string unit = string.Empty;
			string displayValue = GetDisplayValue(this._delayValue.ConvertToDelayMsec(_value), out unit);
			string text = DelayLabel + displayValue + unit;
			this._lblDelayValue.Text = text;

			// The colored span starts at the first occurrence of the number in the label text. A
			// null result from ChangeTextColor leaves the plain text in place.
			int valueIndex = this._lblDelayValue.Text.IndexOf(displayValue);
			SpannableString coloredText = StringColorHelper.ChangeTextColor(text, Color.Black, valueIndex, valueIndex + displayValue.Length);

			if(coloredText != null)
			{
				this._lblDelayValue.TextFormatted = coloredText;
			}

			this._delayValue.ConvertToDelayMsec(_customSlider.SeekBar.Progress);
			this._customSlider.UpdateColorArrow(this._delayValue.SliderMinValue == REGULAR_SLIDER_MIN_VALUE ? SLIDER_MIN_VALUE : TRIGGER_SLIDER_MIN_VALUE);
		}

		/// <summary>
		/// Integer division truncates: 45500 ms gives "45" and "s", and 125000 ms gives "2:05" and
		/// "m". 3720000 ms gives "1:02" and "h", where leftover seconds are dropped.
		/// </summary>
		internal static string GetDisplayValue(uint delayMiliseconds, out string unit)
		{
			uint seconds = delayMiliseconds / 1000;

			if(seconds < 60)
			{
				unit = "s";
				return seconds.ToString();
			}

			uint minutes;

			if(seconds < 3600)
			{
				unit = "m";
				minutes = seconds / 60;
				seconds %= 60;
				return minutes + ":" + seconds.ToString().PadLeft(2, '0');
			}

			unit = "h";
			uint hours = seconds / 3600;
			minutes = seconds % 3600 / 60;
			return hours + ":" + minutes.ToString().PadLeft(2, '0');
		}
		#endregion
	}
}
