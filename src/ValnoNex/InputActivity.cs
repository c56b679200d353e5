/*
 * Builds the editing popup for one part of GlobalInformation.CURRENT_ACTION, chosen by the
 * INPUT_TYPE and POSITION intent extras. The part can be an input part, an automation part or a
 * condition. DrawContentView picks the part and sets the title, and the Draw methods fill a
 * vertical _contentLayout with labelled sliders or value controls. Edits are written straight into
 * the shared value objects. Each value object's ValueChanged event moves its slider back, so the
 * model and the view stay in step in both directions. OnCreate must draw before it adds
 * _contentLayout, because drawing may replace that layout.
 */
using System;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Shared.Model;
using Shared.ElvinixValues;
using Java.Lang;
using Shared.Utilities;
using Android.Text;
using Android.Graphics;
using Shared.Localization;
using Action = System.Action;
using System.Linq;

namespace ValnoNex
{
	[Activity(Label = "InputActivity")]
	public class InputActivity : PopupScreenActivity
	{
        /// <summary>
        /// Passed to UpdateColorArrow for the hold-time slider.
        /// </summary>
        private const int SLIDER_MIN_VALUE = 1;
        private const int TEXT_SIZE = 20;
        private const int SEPARATED_LAYOUT_WIDTH = 30;
        /// <summary>
        /// Turns HoldTimeMSec into whole seconds for the hold-time slider.
        /// </summary>
        private const int MILISECONDS_PER_SECOND = 1000;
        private const int LABEL_WIDTH = 150;
        private const int TOP_MARGIN_PHONE = 5;
        private const int TEXT_SIZE_HOLDTIME_CONTROL_PHONE = 15;

        /// <summary>
        /// This is an instance field, so the localized word is read when the activity object is
        /// constructed, before OnCreate runs. {0} takes whole seconds.
        /// </summary>
        private string HOLE_TIME_TEXT = Localizer.GetText("Hold") + " {0}s";
        private DelayValueControl _delayValueControl;
        private InputPart _inputPart;
        private AutomationPart _automation;
        private ConditionPart _condition;
        private LinearLayout _contentLayout;
        /// <summary>
        /// Shared by every label in the activity; each text update overwrites it, so it only ever
        /// holds the most recent span.
        /// </summary>
        private SpannableString _wordtoSpan;
        /// <summary>
        /// Shared by every hold-time slider: only the first ProgressChanged the activity sees is
        /// treated as a drag, which skips the write-back.
        /// </summary>
        private bool _isInitialized = false;

        /// <summary>
        /// The order matters: the popup width is fixed first, then the container is built and
        /// filled, and only then is it added. DrawContentView can swap _contentLayout for the
        /// no-configuration view, and that swap must happen before AddView.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            KeepContentLayoutWidthAsPoirtrait();
            InitializeElement();
            DrawContentView();
            ContentLayout.LayoutParameters.Height = RelativeLayout.LayoutParams.WrapContent;
            ContentLayout.AddView(_contentLayout);
            // The button group is hidden because edits are written into the value objects as the
            // controls change.
            LayOutButtonGroup.Visibility = ViewStates.Gone;
            BackButtonEnable = true;
        }

        /// <summary>
        /// Builds the vertical, full-width container. Its top margin is scaled by density, so a
        /// density of 2 gives 10 px.
        /// </summary>
        private void InitializeElement()
        {
            _contentLayout = new LinearLayout(this.BaseContext);
            RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.WrapContent);
            layoutParams.AddRule(LayoutRules.CenterHorizontal);
            _contentLayout.LayoutParameters = layoutParams;
            _contentLayout.SetGravity(GravityFlags.CenterVertical);
            ((ViewGroup.MarginLayoutParams)_contentLayout.LayoutParameters).TopMargin = (int)(GlobalInformation.DENSITY * TOP_MARGIN_PHONE);
            _contentLayout.LayoutParameters.Width = LinearLayout.LayoutParams.MatchParent;
            _contentLayout.Orientation = Orientation.Vertical;
        }

        /// <summary>
        /// Non-empty GeneralValues get one editor each. An empty list replaces the container with
        /// the no-configuration view and removes the outer padding. Any exception is swallowed, so
        /// the popup shows whatever was added before it.
        /// </summary>
        private void DrawInputView()
        {
            try
            {
                if (_inputPart.GeneralValues.Any())
                {
                    DrawInputParametersView(_inputPart.GeneralValues);
                }
                else
                {
                    ContentLayout.SetPadding(0, 0, 0, 0);
                    _contentLayout = LayoutHelper.GetNoConfigurationPopup(this);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Editors appear in list order, and value types without a case are skipped. The `as` casts
        /// give null when an object's runtime type does not match its ElvinixValueType.
        /// </summary>
        private void DrawInputParametersView(System.Collections.Generic.List<ElvinixValue> parameters)
        {
            foreach (ElvinixValue parameter in parameters)
            {
                System.Console.WriteLine(parameter.ElvinixValueType.ToString());
                switch (parameter.ElvinixValueType)
                {
                    case ElvinixValueTypeEnum.LightThreshold:
                        DrawLightThresholdContent(parameter as LightThresholdValue);
                        break;
                    case ElvinixValueTypeEnum.Delay:
                        DrawDelayContent(parameter as DelayValue);
                        break;
                    case ElvinixValueTypeEnum.OffDelay:
                        DrawOffDelayContent(parameter as DelayValue);
                        break;
                    case ElvinixValueTypeEnum.Time:
                        DrawHoldTimeContent(parameter as HoldTimeValue);
                        break;
                }
            }
        }

        /// <summary>
        /// The 30 px separator is not scaled by density and goes before the control as a spacer.
        /// </summary>
        private void DrawLightThresholdContent(LightThresholdValue parameter)
        {
            LightThresholdValueControl lightThresholdValueControl = new LightThresholdValueControl(this, parameter, true);
            LinearLayout separator = new LinearLayout(this);
            separator.LayoutParameters = new RelativeLayout.LayoutParams(SEPARATED_LAYOUT_WIDTH, RelativeLayout.LayoutParams.MatchParent);
            _contentLayout.AddView(separator);
            _contentLayout.AddView(lightThresholdValueControl);
        }

        private void DrawDelayContent(DelayValue parameter)
        {
            // "After" is the text key this control receives; the off-delay case differs only in
            // passing "minipir.delay".
            DelayValueControl delayValueControl = new DelayValueControl(this, parameter, true, "After");
            LinearLayout separator = new LinearLayout(this);
            separator.LayoutParameters = new RelativeLayout.LayoutParams(SEPARATED_LAYOUT_WIDTH, RelativeLayout.LayoutParams.MatchParent);
            _contentLayout.AddView(separator);
            _contentLayout.AddView(delayValueControl);
        }

        private void DrawOffDelayContent(DelayValue parameter)
        {
            DelayValueControl delayValueControl = new DelayValueControl(this, parameter, true, "minipir.delay");
            LinearLayout separator = new LinearLayout(this);
            separator.LayoutParameters = new RelativeLayout.LayoutParams(SEPARATED_LAYOUT_WIDTH, RelativeLayout.LayoutParams.MatchParent);
            _contentLayout.AddView(separator);
            _contentLayout.AddView(delayValueControl);
        }

        /// <summary>
        /// Unlike the other draw methods, no separator is added here. The control is kept in a
        /// field so that OnDestroy can dispose it.
        /// </summary>
        private void DrawAutomationView()
        {
            _delayValueControl = new DelayValueControl(this, _automation.ElvinixValue, true, "After");
            _contentLayout.AddView(_delayValueControl);
        }

        /// <summary>
        /// Condition types without a slider editor get the no-configuration view, with padding
        /// removed.
        /// </summary>
        private void DrawConditionView()
        {
            ContentLayout.SetPadding(0, 0, 0, 0);
            _contentLayout = LayoutHelper.GetNoConfigurationPopup(this);
        }

        private void DrawHoldTimeContent(HoldTimeValue parameter)
        {
            CustomSlider slider = new CustomSlider(this);
            // Integer division drops milliseconds: 5500 ms gives 5 s.
            int currentHoldTimeValue = parameter.HoldTimeMSec / MILISECONDS_PER_SECOND;

            TextView lblInformation = new TextView(this);
            lblInformation.Typeface = GlobalInformation.REGULAR_FONT;
            lblInformation.TextSize = TEXT_SIZE;
            lblInformation.Text = string.Format(HOLE_TIME_TEXT, currentHoldTimeValue);
            if (GlobalInformation.IS_TABLET)
            {
                lblInformation.TextSize = TEXT_SIZE;
            }
            else
            {
                lblInformation.TextSize = TEXT_SIZE_HOLDTIME_CONTROL_PHONE;
            }
            var labelWidth = (int)(LABEL_WIDTH * GlobalInformation.DENSITY);
            RelativeLayout.LayoutParams lblInformationLayoutParams = new RelativeLayout.LayoutParams(labelWidth, RelativeLayout.LayoutParams.WrapContent);
            lblInformation.LayoutParameters = lblInformationLayoutParams;

            // IndexOf finds the first occurrence of the number's text, and the span colors just
            // those characters black. For "Hold 5s" it covers index 5 to 6.
            int startIndex = lblInformation.Text.IndexOf(currentHoldTimeValue.ToString());
            _wordtoSpan = StringColorHelper.ChangeTextColor(lblInformation.Text, Color.Black, startIndex, startIndex + currentHoldTimeValue.ToString().Length);
            if (_wordtoSpan != null)
            {
                lblInformation.TextFormatted = _wordtoSpan;
            }

            // This is a whole-number tick count: a maximum of 60 with ticks every 10 gives 6
            // marks.
            slider.TickMarkNumber = parameter.SliderMaxValue / parameter.TickMarkValue;
            slider.IsShowTickMark = true;
            slider.SeekBar.Max = (int)parameter.SliderMaxValue;
            slider.SeekBar.Progress = currentHoldTimeValue;
            slider.UpdateColorArrow(SLIDER_MIN_VALUE);

            // Shared by the buttons and the seek bar. It keeps progress at 1 or above, redraws the
            // label, and writes the value back only when isSlided is false. A drag in progress is
            // committed later by StopTrackingTouch.
            Action<bool> onValueChanged = (isSlided) =>
            {
                if (slider.SeekBar.Progress == 0)
                {
                    // Setting Progress here raises ProgressChanged again with FromUser false, so
                    // the nested call writes back 1 before this call carries on.
                    slider.SeekBar.Progress = 1;
                }
                currentHoldTimeValue = (slider.SeekBar.Progress);
                if (lblInformation != null)
                {
                    lblInformation.Text = string.Format(HOLE_TIME_TEXT, currentHoldTimeValue);
                    int newStartIndex = lblInformation.Text.IndexOf(currentHoldTimeValue.ToString());
                    _wordtoSpan = StringColorHelper.ChangeTextColor(lblInformation.Text, Color.Black, newStartIndex, newStartIndex + currentHoldTimeValue.ToString().Length);
                    if (_wordtoSpan != null)
                    {
                        lblInformation.TextFormatted = _wordtoSpan;
                    }       
                }

                if (!isSlided && slider != null)
                {
                    // Convert.ToUInt16 throws OverflowException for progress above 65535, which
                    // can only happen if SliderMaxValue is that large.
                    parameter.HoldTimeMSec = parameter.ConvertToHoldTimeMsec((Convert.ToUInt16(slider.SeekBar.Progress)));
                }

                slider.UpdateColorArrow(SLIDER_MIN_VALUE);
            };

            // The plus and minus buttons pass false, so every step is saved at once.
            slider.OnIncrease += () =>
            {
                onValueChanged(false);
            };

            slider.OnDecrease += () =>
            {
                onValueChanged(false);
            };

            // User drags pass FromUser true and update only the label. Programmatic changes, such
            // as those from ValueChanged below, pass false and are written back.
            slider.SeekBar.ProgressChanged += (object sender, SeekBar.ProgressChangedEventArgs args) =>
            {
                if (!_isInitialized)
                {
                    onValueChanged(true);
                    _isInitialized = true;
                }
                else
                {
                    onValueChanged(args.FromUser);
                }
                
            };

            // Commits the drag position once the finger lifts.
            slider.SeekBar.StopTrackingTouch += (object sender, SeekBar.StopTrackingTouchEventArgs args) =>
            {
                parameter.HoldTimeMSec = parameter.ConvertToHoldTimeMsec((Convert.ToUInt16(slider.SeekBar.Progress)));
            };

            LinearLayout separator = new LinearLayout(this);
            separator.LayoutParameters = new RelativeLayout.LayoutParams(SEPARATED_LAYOUT_WIDTH, RelativeLayout.LayoutParams.MatchParent);
            _contentLayout.AddView(lblInformation);
            _contentLayout.AddView(separator);
            _contentLayout.AddView(slider);

            // When the model changes elsewhere, the slider follows. The resulting ProgressChanged
            // carries FromUser false and so writes back through onValueChanged.
            parameter.ValueChanged += delegate (ElvinixValue sender)
            {
                slider.SeekBar.Progress = (int)parameter.ConvertToSliderValue();
            };
        }

        private void DrawContentView()
        {
            // POSITION defaults to 0. An INPUT_TYPE with no matching case draws nothing and leaves
            // the container empty.
            int position = Intent.GetIntExtra(POSITION, 0);

            switch (Intent.GetStringExtra(INPUT_TYPE))
            {
                case "Controls":
                    _inputPart = GlobalInformation.CURRENT_ACTION.InputParts[position];

                    // The smartphone title wins over the touch title, and the part's own name is
                    // used only when neither flag is set.
                    if (_inputPart.IsSmartPhone)
                        PopupTitle = Localizer.GetText("smartphone");
                    else if (_inputPart.IsTouch)
                        PopupTitle = Localizer.GetText("touch_screen");
                    else
                        PopupTitle = _inputPart.Name;

                    DrawInputView();
                    break;

                case "Automation":
                    _automation = GlobalInformation.CURRENT_ACTION.AutomationParts[position];
                    PopupTitle = _automation.Name;
                    DrawAutomationView();
                    break;

                case "Conditions":
                    _condition = GlobalInformation.CURRENT_ACTION.Conditions[position];
                    PopupTitle = _condition.Name;

                    // Both thermostat kinds share one slider view; light-threshold conditions get
                    // their own.
                    switch (_condition.ConditionType)
                    {
                        case ConditionType.ThermostatCondition:
                        case ConditionType.HvacThermostatCondition:
                            DrawThermostatConditionView();
                            break;

                        case ConditionType.LightThresholdCondition:
                            DrawLightThresholdConditionView();
                            break;
                        default:
                            DrawConditionView();
                            break;
                    }
                    break;
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Reapplies the fixed width after rotation, because the base class may lay the popup
            // out again.
            KeepContentLayoutWidthAsPoirtrait();
        }

        /// <summary>
        /// The label's span stops 3 characters before the end, so only the leading number is
        /// colored.
        /// </summary>
        private static string TEMPERATURE_TEXT = "{0} " + Constants.CELSIUS;
        /// <summary>
        /// The slider works in offsets from this minimum: 6..30 °C maps to progress 0..24, so 21 °C
        /// is progress 15.
        /// </summary>
        private const int TEMPERATURE_MIN_VALUE = 6;
        private const int TEMPERATURE_MAX_VALUE = 30;

        /// <summary>
        /// Filled by DrawThermostatConditionView and read by updateElvinixValue, which writes to
        /// whichever of the two is non-null.
        /// </summary>
        private TemperatureValue _temperatureValue;
        private HvacTemperatureValue _hvacTemperatureValue;

        private void DrawThermostatConditionView()
        {
            // Stays 0 when no matching value exists; the label then reads 0 and the slider is
            // asked for progress -6.
            int temperatureTargetValue = 0;

            CustomSlider temperatureSlider = new CustomSlider(this);

            if (_condition != null)
            {
                if (_condition.ConditionType == ConditionType.ThermostatCondition)
                {
                    // Only one of _temperatureValue and _hvacTemperatureValue is looked up,
                    // depending on the condition type. updateElvinixValue writes to whichever one
                    // is non-null.
                    _temperatureValue = (TemperatureValue)_condition.GeneralValues.Find(x => x.ElvinixValueType == ElvinixValueTypeEnum.Temperature);
                    if (_temperatureValue != null)
                    {
                        temperatureTargetValue = _temperatureValue.TemperatureTargetValue;
                        _temperatureValue.ValueChanged += delegate(ElvinixValue sender)
                        {
                            temperatureSlider.SeekBar.Progress = ToSliderValue(_temperatureValue.TemperatureTargetValue);
                        };
                    }
                }
                else
                {
                    _hvacTemperatureValue = (HvacTemperatureValue)_condition.GeneralValues.Find(x => x.ElvinixValueType == ElvinixValueTypeEnum.HvacTemperature);
                    if (_hvacTemperatureValue != null)
                    {
                        temperatureTargetValue = _hvacTemperatureValue.TemperatureTargetValue;
                        _hvacTemperatureValue.ValueChanged += delegate(ElvinixValue sender)
                        {
                            temperatureSlider.SeekBar.Progress = ToSliderValue(_hvacTemperatureValue.TemperatureTargetValue);
                        };
                    }
                }
            }

            TextView lblInformation = new TextView(this);
            lblInformation.Typeface = GlobalInformation.REGULAR_FONT;
            lblInformation.TextSize = TEXT_SIZE;
            lblInformation.Text = string.Format(TEMPERATURE_TEXT, temperatureTargetValue);
            if (GlobalInformation.IS_TABLET)
            {
                lblInformation.TextSize = TEXT_SIZE;
            }
            else
            {
                lblInformation.TextSize = TEXT_SIZE_HOLDTIME_CONTROL_PHONE;
            }
            var labelWidth = (int)(LABEL_WIDTH * GlobalInformation.DENSITY);
            RelativeLayout.LayoutParams lblInformationLayoutParams = new RelativeLayout.LayoutParams(labelWidth, RelativeLayout.LayoutParams.WrapContent);
            lblInformation.LayoutParameters = lblInformationLayoutParams;
            _wordtoSpan = StringColorHelper.ChangeTextColor(lblInformation.Text, Color.Black, 0, lblInformation.Text.Length - 3);
            if(_wordtoSpan != null)
            {
                lblInformation.TextFormatted = _wordtoSpan;
            }

            // ToSliderValue(30) = 24.
            temperatureSlider.SeekBar.Max = ToSliderValue(TEMPERATURE_MAX_VALUE);
            temperatureSlider.SeekBar.Progress = ToSliderValue(temperatureTargetValue);
            temperatureSlider.UpdateColorArrow(0);

            // Converts the progress back to degrees, so progress 15 reads "21" followed by the
            // unit.
            Action updateTemperatureText = () =>
            {
                lblInformation.Text = string.Format(TEMPERATURE_TEXT, ToRealValue(temperatureSlider.SeekBar.Progress));
                _wordtoSpan = StringColorHelper.ChangeTextColor(lblInformation.Text, Color.Black, 0, lblInformation.Text.Length - 3);
                if (_wordtoSpan != null)
                {
                    lblInformation.TextFormatted = _wordtoSpan;
                }

                temperatureSlider.UpdateColorArrow(0);
            };

            // Writes to at most one value object; if neither was found, nothing is stored.
            Action updateElvinixValue = () =>
            {
                if (_temperatureValue != null)
                {
                    _temperatureValue.TemperatureTargetValue = ToRealValue(temperatureSlider.SeekBar.Progress);
                }
                else if (_hvacTemperatureValue != null)
                {
                    _hvacTemperatureValue.TemperatureTargetValue = ToRealValue(temperatureSlider.SeekBar.Progress);
                }
            };

            // Button steps update both the text and the model right away.
            temperatureSlider.OnIncrease += () =>
            {
                updateTemperatureText();
                updateElvinixValue();
            };

            temperatureSlider.OnDecrease += () =>
            {
                updateTemperatureText();
                updateElvinixValue();
            };

            // Fires for drags and for programmatic changes alike, but only refreshes the label.
            // The model is written on release or by the buttons.
            temperatureSlider.SeekBar.ProgressChanged += (object sender, SeekBar.ProgressChangedEventArgs args) =>
            {
                updateTemperatureText();
            };

            temperatureSlider.SeekBar.StopTrackingTouch += (object sender, SeekBar.StopTrackingTouchEventArgs args) =>
            {
                updateElvinixValue();
            };

            LinearLayout separator = new LinearLayout(this);
            separator.LayoutParameters = new RelativeLayout.LayoutParams(SEPARATED_LAYOUT_WIDTH, RelativeLayout.LayoutParams.MatchParent);
            _contentLayout.AddView(lblInformation);
            _contentLayout.AddView(separator);
            _contentLayout.AddView(temperatureSlider);   
        }

        /// <summary>
        /// This is the exact inverse of ToRealValue. Temperatures are whole degrees, so no rounding
        /// is involved.
        /// </summary>
        private int ToSliderValue(int realValue)
        {
            return realValue - TEMPERATURE_MIN_VALUE;
        }

        private int ToRealValue(int sliderValue)
        {
            return sliderValue + TEMPERATURE_MIN_VALUE;
        }

        /// <summary>
        /// Here the span stops 4 characters before the end of the label.
        /// </summary>
        private static string LIGHTTHRESHOLD_TEXT = "{0} " + Constants.LUX;
        private LightThresholdValue _lightThresholdValue;

        /// <summary>
        /// Only the slider positions come from the value object. ConvertToSliderValue and
        /// ConvertToLux translate between positions and lux, so the slider scale is set by
        /// LightThresholdValue. The condition must contain a LightThreshold value, because the
        /// lines after the lookup read _lightThresholdValue without a null check.
        /// </summary>
        private void DrawLightThresholdConditionView()
        {
            int lightThresholdValueTarget = 0;

            CustomSlider lightThresholdSlider = new CustomSlider(this);
            string lightThresholdLabel = Localizer.GetText("LightThreshold") + " ";
            if (_condition != null && _condition.ConditionType == ConditionType.LightThresholdCondition)
            {
                _lightThresholdValue = (LightThresholdValue)_condition.GeneralValues.Find(x => x.ElvinixValueType == ElvinixValueTypeEnum.LightThreshold);
                if (_lightThresholdValue != null)
                {
                    lightThresholdValueTarget = _lightThresholdValue.ConvertToSliderValue();
                    _lightThresholdValue.ValueChanged += delegate(ElvinixValue sender)
                    {
                        lightThresholdSlider.SeekBar.Progress = _lightThresholdValue.ConvertToSliderValue();
                    };
                }
            }

            TextView lblInformation = new TextView(this);
            lblInformation.Typeface = GlobalInformation.REGULAR_FONT;
            lblInformation.TextSize = TEXT_SIZE;
            // The int cast drops any fraction, so the label shows whole lux.
            lblInformation.Text = lightThresholdLabel + string.Format(LIGHTTHRESHOLD_TEXT, (int)_lightThresholdValue.LightThresholdLux);
            if (GlobalInformation.IS_TABLET)
            {
                lblInformation.TextSize = TEXT_SIZE;
            }
            else
            {
                lblInformation.TextSize = TEXT_SIZE_HOLDTIME_CONTROL_PHONE;
            }
            var labelWidth = (int)(LABEL_WIDTH * GlobalInformation.DENSITY);
            RelativeLayout.LayoutParams lblInformationLayoutParams = new RelativeLayout.LayoutParams(labelWidth, RelativeLayout.LayoutParams.WrapContent);
            lblInformation.LayoutParameters = lblInformationLayoutParams;
            _wordtoSpan = StringColorHelper.ChangeTextColor(lblInformation.Text, Color.Black, 0, lblInformation.Text.Length - 4);
            if (_wordtoSpan != null)
            {
                lblInformation.TextFormatted = _wordtoSpan;
            }

            // The slider range is set by the value object and not by a constant here.
            lightThresholdSlider.SeekBar.Max = _lightThresholdValue.SliderMaxValue;
            lightThresholdSlider.SeekBar.Progress = _lightThresholdValue.ConvertToSliderValue();
            lightThresholdSlider.UpdateColorArrow(0);

            Action updateLightThresholdText = () =>
            {
                lblInformation.Text = lightThresholdLabel + string.Format(LIGHTTHRESHOLD_TEXT, (int)_lightThresholdValue.ConvertToLux(lightThresholdSlider.SeekBar.Progress));
                _wordtoSpan = StringColorHelper.ChangeTextColor(lblInformation.Text, Color.Black, 0, lblInformation.Text.Length - 4);
                if (_wordtoSpan != null)
                {
                    lblInformation.TextFormatted = _wordtoSpan;
                }

                lightThresholdSlider.UpdateColorArrow(0);
            };

            // Stores the lux value for the current slider position. It is called on button steps
            // and when a drag ends.
            Action updateElvinixValue = () =>
            {
                _lightThresholdValue.LightThresholdLux = _lightThresholdValue.ConvertToLux(lightThresholdSlider.SeekBar.Progress);
            };

            lightThresholdSlider.OnIncrease += () =>
            {
                updateLightThresholdText();
                updateElvinixValue();
            };

            lightThresholdSlider.OnDecrease += () =>
            {
                updateLightThresholdText();
                updateElvinixValue();
            };

            lightThresholdSlider.SeekBar.ProgressChanged += (object sender, SeekBar.ProgressChangedEventArgs args) =>
            {
                updateLightThresholdText();
            };

            lightThresholdSlider.SeekBar.StopTrackingTouch += (object sender, SeekBar.StopTrackingTouchEventArgs args) =>
            {
                updateElvinixValue();
            };
            LinearLayout separator = new LinearLayout(this);
            separator.LayoutParameters = new RelativeLayout.LayoutParams(SEPARATED_LAYOUT_WIDTH, RelativeLayout.LayoutParams.MatchParent);
            _contentLayout.AddView(lblInformation);
            _contentLayout.AddView(separator);
            _contentLayout.AddView(lightThresholdSlider);
        }

        /// <summary>
        /// Only the automation DelayValueControl is kept in a field, so it is the only control
        /// disposed here. The references are cleared, and GC.Collect then forces a full collection.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_delayValueControl != null)
            {
                _delayValueControl.Dispose();
                _delayValueControl = null;
            }
            _inputPart = null;
            _automation = null;
            _condition = null;
            _contentLayout = null;
            _wordtoSpan = null;
            GC.Collect();
        }
	}
}
