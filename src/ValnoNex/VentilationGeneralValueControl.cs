/*
 * Lets the user pick a boost duration on one slider and shows it in a "Boost For" label with a
 * seconds or minutes suffix. Slider progress 0 to 114 stands for positions 5 to 119; positions up
 * to 59 are seconds and higher ones are minutes. Setup seeds the slider from the model and draws
 * the label before attaching the handlers. After that, progress events redraw the label, releasing
 * the thumb converts the position and stores it, and the model's ValueChanged event moves the
 * slider back.
 */
using System;
using Android.Widget;
using Android.Graphics;
using Android.Text;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;

using Shared;
using Shared.ElvinixValues;
using Shared.Localization;

namespace ValnoNex
{
  public class VentilationGeneralValueControl : LinearLayout
  {
    const int SLIDER_TICKMARK = 2;
    const int SECONDPART_TOP_BOUNDARY_VALUE = 59;
    const int MAXIMUM_VALUE = 119;
    /// <summary>
    /// Offset between progress and position, since SeekBar progress starts at 0: progress 0 means 5
    /// seconds.
    /// </summary>
    const int MINIMUM_VALUE = 5;
    const int SLIDER_MIN_VALUE = 0;

    Context _context;

    BoostTimeValue _boostTimeValueModel;

    CustomSlider _customSlider;
    TextView _lblBoostTimeValue;
    LinearLayout _container;

    bool _isInitialized;
    /// <summary>
    /// True only while ValueChanged sets the slider, so the progress handler does not store that
    /// position back into the model.
    /// </summary>
    bool _isApplyingModelValue;

    string BOOST_FOR_TEXT = Localizer.GetText("Boost_For") + " ";

    public VentilationGeneralValueControl (Context context, ElvinixValue elvinixValue) : base (context)
    {
      _context = context;

      _boostTimeValueModel = elvinixValue as BoostTimeValue;

      Initialize ();
    }

    private void Initialize ()
    {
      LayoutInflater _inflater = (LayoutInflater)_context.GetSystemService (Context.LayoutInflaterService);
      _inflater.Inflate (Resource.Layout.ControlVentilationGeneralValueLayout, this);


      GetViews ();
      SetSliderValues ();

			// Phones get a vertical container; this runs after the slider is set up and does not
			// change its values.
			if (!GlobalInformation.IS_TABLET) {
				_container = FindViewById<LinearLayout> (Resource.Id.container);
				_container.Orientation = Android.Widget.Orientation.Vertical;
			}
    }

    private void GetViews ()
    {
      _customSlider = FindViewById<CustomSlider> (Resource.Id.customSlider);
      _lblBoostTimeValue = FindViewById<TextView> (Resource.Id.txtBoostTimeValue);
			_lblBoostTimeValue.Typeface = GlobalInformation.REGULAR_FONT;
    }

    void SetSliderValues ()
    {
      _customSlider.IsShowTickMark = true;
      _customSlider.TickMarkNumber = SLIDER_TICKMARK;
      _customSlider.SeekBar.Max = MAXIMUM_VALUE - MINIMUM_VALUE;
      // The model's slider value is shifted down by the minimum to fit the zero-based progress:
      // slider value 60 becomes progress 55.
      _customSlider.SeekBar.Progress = Convert.ToInt32 (_boostTimeValueModel.ConvertToSliderValue ()) - MINIMUM_VALUE;
      UpdateBoostTimeValue(true);
      _customSlider.SeekBar.ProgressChanged += SliderProgressChanged;
      _customSlider.SeekBar.StopTrackingTouch += StopTrackingSlider;
			_boostTimeValueModel.ValueChanged += ValueChanged;
    }

		void ValueChanged (ElvinixValue sender)
		{
			_isApplyingModelValue = true;
			if (_customSlider != null && _customSlider.SeekBar != null && _boostTimeValueModel != null) {
				_customSlider.SeekBar.Progress = Convert.ToInt32 (_boostTimeValueModel.ConvertToSliderValue ()) - MINIMUM_VALUE;
			}
			_isApplyingModelValue = false;
		}

    void StopTrackingSlider (object sender, Android.Widget.SeekBar.StopTrackingTouchEventArgs e)
    {
      // ConvertToBoostTimeSec receives the 5-to-119 position, not the raw progress, and its result
      // becomes BoostTimeSec.
      _boostTimeValueModel.BoostTimeSec = _boostTimeValueModel.ConvertToBoostTimeSec (Convert.ToUInt16 (_customSlider.SeekBar.Progress + MINIMUM_VALUE));
    }

    void SliderProgressChanged (object sender, Android.Widget.SeekBar.ProgressChangedEventArgs e)
    {
      // Drags and model changes only refresh the label; an arrow press also writes to the model.
      if (!_isInitialized) {
        UpdateBoostTimeValue (e.FromUser || _isApplyingModelValue);
        _isInitialized = true;
      }
      else {
        UpdateBoostTimeValue (e.FromUser || _isApplyingModelValue);
      }
    }

    private void UpdateBoostTimeValue (bool isSlided = false)
    {
      int _value = 0;
      string _surfix = "s";
      // Worked example: progress 54 is position 59 and shows 59s; progress 55 is position 60 and
      // shows 1m; the top, progress 114, shows 60m.
      if (_customSlider.SeekBar.Progress + MINIMUM_VALUE > SECONDPART_TOP_BOUNDARY_VALUE) {
        _surfix = "m";
        _value = _customSlider.SeekBar.Progress - SECONDPART_TOP_BOUNDARY_VALUE + MINIMUM_VALUE;     
      }
      else {
        _surfix = "s";
        _value = _customSlider.SeekBar.Progress + MINIMUM_VALUE; 
      }

      _lblBoostTimeValue.Text = BOOST_FOR_TEXT + _value + _surfix;
      // Only the number is highlighted, not the prefix or the suffix.
      StringColorHelper.FormatText (_lblBoostTimeValue, _value.ToString ());

      if (!isSlided) {
        _boostTimeValueModel.BoostTimeSec = _boostTimeValueModel.ConvertToBoostTimeSec (Convert.ToUInt16 (_customSlider.SeekBar.Progress + MINIMUM_VALUE));
      }
      _customSlider.UpdateColorArrow (SLIDER_MIN_VALUE);
    }
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (_customSlider != null) {
				if (_customSlider.SeekBar != null) {
					_customSlider.SeekBar.ProgressChanged -= SliderProgressChanged;
					_customSlider.SeekBar.StopTrackingTouch -= StopTrackingSlider;
				}
				_customSlider.Dispose ();
				_customSlider = null;
			}
			// Detaching here stops later model changes from reaching a disposed view.
			if (_boostTimeValueModel != null) {
				_boostTimeValueModel.ValueChanged -= ValueChanged;
				_boostTimeValueModel = null;
			}
			_context = null;
			_boostTimeValueModel = null;
			_lblBoostTimeValue = null;
			_container = null;
		}


  }
}
