/*
 * Shows a popup where the user sets the threshold of one analog sensor condition of the current
 * action with a slider. OnCreate loads the condition part by the intent's position, then builds a
 * label and a CustomSlider. The slider works in whole steps: a position maps to position × step +
 * Min, and a value maps back to a position by rounding. Arrow taps, stopping a drag and progress
 * changes not made by the user write the value back to the model's AnalogValue. One external
 * ValueChanged event from the model moves the slider. OnDestroy detaches every handler.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Shared.ElvinixValues;
using Shared.Model;
using Shared.Model.Types;
using Shared.Utilities;
using Android.Views;
using Android.Text;
using Shared.Localization;
using Shared.Model.Infra;
using Android.Graphics;

namespace ValnoNex
{
	[Activity(Label = "AnalogInputActivity")]
	public class AnalogInputActivity : PopupScreenActivity
	{
		#region Predefine value

		private const int SLIDER_MIN_VALUE = 0;

		private const int INFOMATION_TEXT_SIZE = 18;

		private const int INFOMATION_TEXT_WIDTH = 120;

		private const int ANALOG_CONTENT_PADDING = 10;

		private string HOLE_TIME_TEXT = Localizer.GetText("Hold") + " {0}s";

		#endregion

		#region Private variable

		private AnalogInPercentageValue _analogInPercentageValue;

		private ConditionPart _conditionPart;

		private TextView _lblInformation;

		private LinearLayout _contentLayout;

		private CustomSlider _customSlider;

		private SpannableString _wordtoSpan;

		/// <summary>
		/// Value units per slider position, from GetStep for the sensor's input type; it is the
		/// divisor for both Max and Progress, so it must be set before either.
		/// </summary>
		private int _stepDuration;

		/// <summary>
		/// Makes the first ProgressChanged event only refresh the label, so setting the initial
		/// Progress never writes back to the model.
		/// </summary>
		private bool _isInitialized = false;

		#endregion

		#region Methods
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			KeepContentLayoutWidthAsPoirtrait();

			ContentLayout.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;

			// FindInput must run before DrawContentLayout, which reads _conditionPart, and
			// InitializeElement must create _lblInformation before DrawContentLayout sizes it.
			FindInput();

			InitializeElement();

			DrawContentLayout();

			// Hide button group
			LayOutButtonGroup.Visibility = ViewStates.Gone;

			// Set title
			PopupTitle = _conditionPart.Name;

			// Reset padding of content layout
			ContentLayout.SetPadding(0, 0, 0, 0);

			BackButtonEnable = true;
		}

		private void InitializeElement()
		{
			_lblInformation = new TextView(this);
			_lblInformation.Typeface = GlobalInformation.REGULAR_FONT;
		}

		private void DrawContentLayout()
		{
			// Yields null when no general value has the AnalogInputPercentage type or when the
			// match is not an AnalogInPercentageValue; either case leads to the no-configuration
			// popup below.
			_analogInPercentageValue = _conditionPart.GeneralValues
					.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.AnalogInputPercentage)
					as AnalogInPercentageValue;

			_contentLayout = new LinearLayout(BaseContext);
			var contentLayoutParams = new RelativeLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
			contentLayoutParams.AddRule(LayoutRules.CenterHorizontal);
			_contentLayout.LayoutParameters = contentLayoutParams;
			_contentLayout.SetGravity(GravityFlags.CenterVertical);
			_contentLayout.SetBackgroundResource(Resource.Drawable.bg_transparent_box);

			// Converts dp to pixels: at density 2 the padding is 20 px.
			int padding = (int)(GlobalInformation.DENSITY * ANALOG_CONTENT_PADDING);
			_contentLayout.SetPadding(padding, padding, padding, padding);

			_lblInformation.TextSize = INFOMATION_TEXT_SIZE;
			_lblInformation.LayoutParameters = new ViewGroup.LayoutParams((int)(GlobalInformation.DENSITY * INFOMATION_TEXT_WIDTH), ViewGroup.LayoutParams.WrapContent);
			_lblInformation.SetPadding(padding,
				0,
				0,
				0);

			// On phones the label sits above the slider and the box spans the full width.
			if (!GlobalInformation.IS_TABLET)
			{
				_contentLayout.LayoutParameters.Width = ViewGroup.LayoutParams.MatchParent;
				_contentLayout.Orientation = Orientation.Vertical;
			}


			// Any exception while drawing is swallowed, and _contentLayout is still added below in
			// whatever state it reached.
			try
			{
				if (_analogInPercentageValue != null && _conditionPart.InputType.Value != InputType.AnalogRainSensor)
				{
					_analogInPercentageValue.ValueChanged += OnValueChange;
					DrawConditionInputContent();
				}
				else
				{
					// Replaces the box built above, so a missing value or a rain sensor input
					// shows the no-configuration content instead of a slider.
					_contentLayout = LayoutHelper.GetNoConfigurationPopup(this);
				}

			}
			catch (Exception)
			{
			}
			ContentLayout.AddView(_contentLayout);

		}

		private void DrawConditionInputContent()
		{
			_customSlider = new CustomSlider(this);
			_stepDuration = _analogInPercentageValue.GetStep(_conditionPart.InputType.Value);

			_customSlider.IsShowTickMark = false;
			// Integer count of positions: with Min 0, Max 100 and step 5 the bar gets Max 20.
			_customSlider.SeekBar.Max = (_analogInPercentageValue.Max - _analogInPercentageValue.Min) / _stepDuration;

			// Rounds to the nearest position: AnalogValue 42 with Min 0 and step 5 gives 8.4, so
			// position 8.
			_customSlider.SeekBar.Progress = (int)Math.Round((float)(_analogInPercentageValue.AnalogValue - _analogInPercentageValue.Min) / _stepDuration, 0);

			// Passes true so drawing the initial label does not write back to the model.
			UpdateValueText(true);

			_customSlider.OnIncrease += ChangeSlider;
			_customSlider.OnDecrease += ChangeSlider;

			_customSlider.SeekBar.ProgressChanged += SliderProgressChanged;

			_customSlider.SeekBar.StopTrackingTouch += StopTrackingSlider;

			_contentLayout.AddView(_lblInformation);
			_contentLayout.AddView(_customSlider);
		}

		/// <summary>
		/// Commits the value when the finger lifts, because label updates from drags (FromUser
		/// true) skip the write.
		/// </summary>
		private void StopTrackingSlider(object sender, SeekBar.StopTrackingTouchEventArgs e)
		{
			// Update value
			_analogInPercentageValue.AnalogValue = Convert.ToInt32(_customSlider.SeekBar.Progress * _stepDuration + _analogInPercentageValue.Min);
		}

		private void SliderProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			if (!_isInitialized)
			{
				UpdateValueText(true);
				_isInitialized = true;
			}
			else
				UpdateValueText(e.FromUser);
		}

		/// <summary>
		/// The increase and decrease arrows always write the new value through UpdateValueText's
		/// default false.
		/// </summary>
		private void ChangeSlider()
		{
			UpdateValueText();
		}

		private void OnValueChange(ElvinixValue sender)
		{
			if (_customSlider != null && _customSlider.SeekBar != null)
			{
				// Moves the slider to the model's new value and unsubscribes, so only the first
				// external change after opening is applied.
				_customSlider.SeekBar.Progress = (int)Math.Round((float)(_analogInPercentageValue.AnalogValue - _analogInPercentageValue.Min) / _stepDuration, 0);
				_analogInPercentageValue.ValueChanged -= OnValueChange;
			}
		}

		private void UpdateValueText(bool isSlided = false)
		{
			// Shown value is progress * step + Min, so with Min 0 and step 5, position 8 shows
			// 40.
			int value = _customSlider.SeekBar.Progress * _stepDuration + _analogInPercentageValue.Min;

			switch (_conditionPart.InputType.Value)
			{
				case InputType.AnalogWindSensor:
					_lblInformation.Text = value + " km/h";
					break;
				case InputType.AnalogTemperatureSensor:
					_lblInformation.Text = value + " " + Constants.CELSIUS;
					break;
				case InputType.AnalogHumiditySensor:
					_lblInformation.Text = value + " %";
					break;
				case InputType.AnalogCO2Sensor:
					_lblInformation.Text = value + " ppm";
					break;
				default:
					_lblInformation.Text = value.ToString();
					break;
			}
			// Finds where the number starts so only the number is colored black: for "25 km/h"
			// that is characters 0 to 2.
			int startIndex = _lblInformation.Text.IndexOf(value.ToString());
			_wordtoSpan = StringColorHelper.ChangeTextColor(_lblInformation.Text, Color.Black,
				startIndex, startIndex + value.ToString().Length);
			if (_wordtoSpan != null)
			{
				_lblInformation.TextFormatted = _wordtoSpan;
			}

			// isSlided true means a user drag is still in progress or the call comes from setup,
			// so the model is left unchanged.
			if (_customSlider != null && !isSlided)
			{
				// Update value
				_analogInPercentageValue.AnalogValue = Convert.ToInt32(_customSlider.SeekBar.Progress * _stepDuration + _analogInPercentageValue.Min);
			}

			_customSlider.UpdateColorArrow(SLIDER_MIN_VALUE);
		}

		private void FindInput()
		{
			// A missing POSITION extra falls back to the first condition of the current action.
			int position = Intent.GetIntExtra(POSITION, 0);

			_conditionPart = GlobalInformation.CURRENT_ACTION.Conditions[position];

		}

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			// Reapplies the portrait-width content layout after rotation.
			KeepContentLayoutWidthAsPoirtrait();
		}

		protected override void OnDestroy()
		{
			// Removes handlers from the slider and from the model value so neither keeps this
			// activity alive, then drops references before forcing a collection.
			base.OnDestroy();

			if (_customSlider != null)
			{
				_customSlider.OnIncrease -= ChangeSlider;
				_customSlider.OnDecrease -= ChangeSlider;
				if (_customSlider.SeekBar != null)
				{
					_customSlider.SeekBar.ProgressChanged -= SliderProgressChanged;
					_customSlider.SeekBar.StopTrackingTouch -= StopTrackingSlider;
				}
				_customSlider.Dispose();
				_customSlider = null;
			}

			if (_analogInPercentageValue != null)
			{
				_analogInPercentageValue.ValueChanged -= OnValueChange;
				_analogInPercentageValue = null;
			}

			_conditionPart = null;
			_lblInformation = null;
			_contentLayout = null;
			_wordtoSpan = null;

			System.GC.Collect();
		}
		#endregion
	}
}
