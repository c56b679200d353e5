/*
 * Edits a light threshold through a slider running from 0 to 100. The model converts its lux value
 * to a slider position at start, and converts positions back to lux whenever the slider moves.
 * Moves can come from a drag, from the slider's increase and decrease events, or from code. Each
 * change also rewrites the label, whose lux number is coloured black.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using global::Shared.Model;
using global::Shared.ElvinixValues;
using global::Shared.Utilities;
using System;

namespace ValnoNex
{
    public class LightThresholdValueControl : LinearLayout, SeekBar.IOnSeekBarChangeListener
    {
        #region Private Members
        private const int SLIDER_MAX = 100;
        private const int STEP_SIZE = 1;
        private const int SLIDER_MIN = 0;

        private readonly LightThresholdValue _lightThresholdValue;

        private Context _context;
        private CustomSlider _customSlider;
        private TextView _lblLightThresholdValue;
        private LinearLayout _container;
        private LayoutInflater _inflater;
        private double _value;
        private string _lightUnit;
        private bool _isBright;

        /// <summary>
        /// Read once when the control is created, with a trailing space so the number follows
        /// directly.
        /// </summary>
        private string _locale_LightThreshold = global::Shared.Localization.Localizer.GetText("LightThreshold") + " ";
        #endregion

        public LightThresholdValueControl(Context context, ElvinixValue elvinixValue, bool bright) : base(context)
        {
            _context = context;
            _lightThresholdValue = elvinixValue as LightThresholdValue;
            _isBright = bright;
            Initialize();
        }

        private void Initialize()
        {
            _inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            _inflater.Inflate(Resource.Layout.light_threshold_control, this);

            if (!GlobalInformation.IS_TABLET)
            {
                _container = FindViewById<LinearLayout>(Resource.Id.control_container);
                _container.Orientation = Android.Widget.Orientation.Vertical;
            }

            this.GetViews();

            // Draws three tick marks on the track, and IsBright takes the constructor's flag.
            _customSlider.IsShowTickMark = true;
            _customSlider.TickMarkNumber = 3;
            _customSlider.IsBright = _isBright;
            _customSlider.SeekBar.Max = SLIDER_MAX;
            // The listener is attached before the progress is set below, so that first assignment
            // can already reach OnProgressChanged.
            _customSlider.SeekBar.SetOnSeekBarChangeListener(this);

            _customSlider.OnIncrease += SliderChanged;
            _customSlider.OnDecrease += SliderChanged;

            _lightUnit = Constants.LUX;

            // The slider position comes from the model's own conversion of its stored lux.
            _value = _lightThresholdValue.ConvertToSliderValue();

            UpdateProgressOnChangedValue();
            this.UpdateText();
        }

        private void SliderChanged()
        {
            // Reads the position back from the seek bar, so increase and decrease events and drags
            // are handled the same way. The lux written to the model is converted from this
            // position.
            _value = _customSlider.SeekBar.Progress;
            UpdateText();
            _lightThresholdValue.LightThresholdLux = _lightThresholdValue.ConvertToLux(_value);
        }


        /// <summary>Gets the view.</summary>
        private void GetViews()
        {
            _lblLightThresholdValue = this.FindViewById<TextView>(Resource.Id.lblLightThresholdValue);
            _lblLightThresholdValue.Typeface = GlobalInformation.REGULAR_FONT;
            _customSlider = this.FindViewById<CustomSlider>(Resource.Id.timeSlider);
        }
        /// <summary>
        /// The seek bar calls this on every progress change, and the third argument is its
        /// from-user flag. SliderChanged already stores the lux; for changes not made by the user,
        /// the same conversion is written once more.
        /// </summary>
        public void OnProgressChanged(SeekBar seekBar, int progress, bool isSlided = false)
        {
            this.SliderChanged();
            if (!isSlided)
            {
                this._lightThresholdValue.LightThresholdLux = this._lightThresholdValue.ConvertToLux(this._value);
            }
            this.UpdateText();
        }

        public void OnStartTrackingTouch(SeekBar seekBar)
        {
        }

        public void OnStopTrackingTouch(SeekBar seekBar)
        {
            // Writes the lux for the final position when the drag ends.
            _lightThresholdValue.LightThresholdLux = _lightThresholdValue.ConvertToLux((int)_value);
        }

        private string GetLightThresholdValueNumber()
        {
            // The lux is truncated to a whole number for display, so 249.8 shows as 249.
            return ((int)(_lightThresholdValue.ConvertToLux(_value))).ToString();
        }

        private void UpdateProgressOnChangedValue()
        {
            _customSlider.SeekBar.Progress = (int)_value;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Removing the handlers before disposing the slider stops its increase and decrease
            // events from reaching this control.
            if (_customSlider != null)
            {
                _customSlider.OnIncrease -= SliderChanged;
                _customSlider.OnDecrease -= SliderChanged;
                _customSlider.Dispose();
                _customSlider = null;
            }

            _context = null;
            _lblLightThresholdValue = null;
            _container = null;
            _inflater = null;
        }

        private void UpdateText()
        {
            // The number is located with IndexOf in the full label and that range is coloured. For
            // example, with the label "Threshold " and the value 250, the range runs from 10 to
            // 13.
            string lightThresholdStatusStr = _locale_LightThreshold + GetLightThresholdValueNumber() + " " + _lightUnit;
            _lblLightThresholdValue.Text = lightThresholdStatusStr;
            int normalTextIndex = _lblLightThresholdValue.Text.IndexOf(GetLightThresholdValueNumber().ToString());
            SpannableString span = StringColorHelper.ChangeTextColor(lightThresholdStatusStr, Color.Black, normalTextIndex, normalTextIndex + GetLightThresholdValueNumber().ToString().Length);
            if (span != null)
            {
                _lblLightThresholdValue.TextFormatted = span;
            }
            _customSlider.UpdateColorArrow(SLIDER_MIN); //Just for repaint
        }
    }
}
