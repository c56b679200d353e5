/*
 * Lets the user pick a ventilation level on a CustomSlider with positions 0 to 3 and keeps it in
 * step with a VentilationValue. Setup fills in the ticks, range and starting progress before any
 * handler is attached, then sets the label directly. After that, every progress change refreshes
 * the label and arrow colours. Changes made in code write the level back at once, drags write it
 * back only on release, and the model's ValueChanged moves the slider.
 */
using System;

using Android.Content;
using Android.Views;
using Android.Widget;

using Shared.ElvinixValues;
using Shared.Localization;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace ValnoNex
{
    public class VentilationValueControl : LinearLayout
	{
		#region Const

        /// <summary>
        /// Three segments with Max 3 give four positions, one for each level named in
        /// UpdateVentilationValue's switch, and the slider draws two inner tick lines.
        /// </summary>
        private const int STEP_NUMBER = 3;
        private const int SLIDER_MIN_VALUE = 0;
		
		#endregion

		#region Member

        private Context _context;
		private VentilationValue _ventilationValue;
        private CustomSlider _sliderVentilationValue;
        private TextView _lblVentilationValue;
		private bool _isBright;
		private string TO_TEXT = Localizer.GetText("To") + " ";
        private LinearLayout _container;
        private bool _isInitialized;
		#endregion

		#region Constructor

        public VentilationValueControl(Context context, ElvinixValue elvinixValue, bool bright)
            : base(context)
        {
            _context = context;
			_isBright = bright;
            _ventilationValue = elvinixValue as VentilationValue;
            Initialize();
        }

		#endregion

		#region Private methods

        private void Initialize()
        {
            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.ventilation_value_control, this);

			if (!GlobalInformation.IS_TABLET)
			{
				_container = FindViewById<LinearLayout>(Resource.Id.layout_place_value_container);
				_container.Orientation = Orientation.Vertical;
			}

            GetViews();
            SetSliderValues();
        }

        private void GetViews()
        {
            _sliderVentilationValue = FindViewById<CustomSlider>(Resource.Id.sliderVentilationValue);
            _lblVentilationValue = FindViewById<TextView>(Resource.Id.lblVentilationValue);
            _lblVentilationValue.Typeface = GlobalInformation.REGULAR_FONT;
        }

        private void SetSliderValues()
        {
            _sliderVentilationValue.IsShowTickMark = true;
            _sliderVentilationValue.TickMarkNumber = STEP_NUMBER;
            // Max is set before Progress because the SeekBar keeps progress within its current
            // range.
            _sliderVentilationValue.SeekBar.Max = STEP_NUMBER;
            _sliderVentilationValue.SeekBar.Progress = (int)_ventilationValue.Value;
            _sliderVentilationValue.IsBright = _isBright;
            // Handlers are not attached yet, so the label is filled directly. Passing true keeps
            // this first refresh from writing the value back to the model.
            UpdateVentilationValue(true);

            _sliderVentilationValue.SeekBar.ProgressChanged += SliderProgressChanged;
            _sliderVentilationValue.SeekBar.StopTrackingTouch += StopTrackingSlider;
            _ventilationValue.ValueChanged += ValueChanged;
        }

        void ValueChanged(ElvinixValue sender)
        {
            if (_sliderVentilationValue != null && _sliderVentilationValue.SeekBar != null && _ventilationValue != null)
            {
                // Setting Progress from code raises ProgressChanged with FromUser false, which
                // refreshes the label and writes the level back to the model.
                _sliderVentilationValue.SeekBar.Progress = (int)_ventilationValue.Value;
            }
        }

        private void StopTrackingSlider(object sender, SeekBar.StopTrackingTouchEventArgs e)
        {
			// Commits the released position to the model, narrowing the progress through byte
			// before the enum cast.
			_ventilationValue.Value = (VentilationValueEnum)(byte)(_sliderVentilationValue.SeekBar.Progress);
        }

        /// <summary>
        /// Progress changes from a drag are written back only when the touch is released.
        /// </summary>
        private void SliderProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            if (!_isInitialized)
            {
                // FromUser decides write-back: drags arrive as true and are left to
                // StopTrackingSlider, while changes made in code arrive as false and are stored
                // immediately.
                UpdateVentilationValue(e.FromUser);
                _isInitialized = true;
            }
            else
            {
                UpdateVentilationValue(e.FromUser);
            }
        }

        /// <summary>
        /// Turns the slider position into the localized level name and sets the label to the "To "
        /// prefix plus that name. When isSlided is false it also stores the level in the model, and
        /// it always refreshes the arrow colours with 0 as the minimum. A position with no matching
        /// case leaves the name empty, so the label shows only the prefix.
        /// </summary>
        private void UpdateVentilationValue(bool isSlided = false)
        {
            string currentValue = string.Empty;

            switch ((VentilationValueEnum)_sliderVentilationValue.SeekBar.Progress)
            {
                case VentilationValueEnum.Low:
					currentValue = Localizer.GetText("Low");
                    break;
                case VentilationValueEnum.Normal:
					currentValue = Localizer.GetText("VentilationNormal");
                    break;
                case VentilationValueEnum.High:
					currentValue = Localizer.GetText("High");
                    break;
                case VentilationValueEnum.Boost:
					currentValue = Localizer.GetText("Boost");
                    break;
            }

            _lblVentilationValue.Text = TO_TEXT + currentValue;
            StringColorHelper.FormatText(_lblVentilationValue, currentValue);

            if (!isSlided)
            {
                _ventilationValue.Value = (VentilationValueEnum)_sliderVentilationValue.SeekBar.Progress;
            }

            // With minimum 0 and Max 3, position 0 greys the decrease arrow and position 3 the
            // increase arrow.
            _sliderVentilationValue.UpdateColorArrow(SLIDER_MIN_VALUE);
        }

		#endregion

		#region Override methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_sliderVentilationValue != null)
            {
                // Unregister from events
                if (_sliderVentilationValue.SeekBar != null)
                {
                    _sliderVentilationValue.SeekBar.ProgressChanged -= SliderProgressChanged;
                    _sliderVentilationValue.SeekBar.StopTrackingTouch -= StopTrackingSlider;
                }

                // Disposing the slider also detaches its own arrow click handlers.
                _sliderVentilationValue.Dispose();
                _sliderVentilationValue = null;
            }

            if (_ventilationValue != null)
            {
                // Unregister from events.
                _ventilationValue.ValueChanged -= ValueChanged;
                _ventilationValue = null;
            }

            _context = null;
            _ventilationValue = null;
            _lblVentilationValue = null;
            _container = null;
        }

		#endregion
    }
}
