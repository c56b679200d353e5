/*
 * Edits a speed value and a dimmer percentage with two sliders, each with its own label, and
 * copies model changes back into both. The speed slider runs from 0 to 119; positions 60 and up
 * count as minutes and lower ones as seconds. The percentage slider has ten positions for 10 to
 * 100 percent in steps of 10. Construction inflates the layout, sets up both sliders and their
 * handlers, hides the percentage slider when the model is fixed to off, then colours the
 * percentage label. Releasing either slider stores its value in the model, and Dispose detaches
 * the handlers.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Util;
using Android.Graphics;
using Android.Text;
using Shared.ElvinixValues;
using Shared;

using Shared.Localization;

using Android.Content;

namespace ValnoNex
{
  [Activity (Label = "SpeedValueControl")]
  public class SpeedValueControl : LinearLayout
  {
    /// <summary>
    /// Percentage step size: position p stands for p * 10 + 10 percent.
    /// </summary>
    const int DIVIDED_NUMBER = 10;  
    const int SPEED_SLIDER_MAX_VALUE = 119;
    const int SLIDER_MIN_VALUE = 0;
    const int SPEED_SLIDER_TICKMARK = 2;
    /// <summary>
    /// Last seconds position on the speed slider; minute values are offset by it, so 1 minute sits
    /// at position 60.
    /// </summary>
    const int MEDIUM_TOP_BOUNDARY = 59;
    /// <summary>
    /// Lowest percentage in normal mode; it also sets the tick count and the maximum of the
    /// percentage slider.
    /// </summary>
    const double PERCENTAGE_SLIDER_MINIMUM_NORMAL = 10;
    const double PERCENTAGE_SLIDER_MINIMUM_SPECIAL = 0;

    SpeedValue _speedValueModel;
    Context _context;

    CustomSlider _customSliderPercentage;
    CustomSlider _customSliderSpeed;

    TextView _lblSpeedValue;
    TextView _lblPercentageValue;

    LinearLayout _topContainer;
    LinearLayout _bottomContainer;

    /// <summary>
    /// Percentage last worked out from the slider, or the model's dimmer value until the slider
    /// first moves; this is the value that gets stored.
    /// </summary>
    double _percentageValue;
    double _speedValue;
    bool _isBright;
    bool _isSpeedInitialized;
    bool _isPercentageInitialized;
    /// <summary>
    /// Set while ValueChanged moves the sliders, so the progress handlers do not write those
    /// positions back to the model.
    /// </summary>
    bool _isApplyingModelValue;
    SpeedValueSpeedUnitEnum _speedUnit;

    string OFF_TEXT = Localizer.GetText ("Off");
    string TO_TEXT = Localizer.GetText ("To") + " ";

    public SpeedValueControl (Context context, ElvinixValue elvinixValue, bool bright) : base (context)
    {
      _context = context;
      _speedValueModel = elvinixValue as SpeedValue;
      _isBright = bright;
      // Speed and dimmer are copied here because Initialize reads them to place the sliders and
      // build the labels.
      _speedValue = _speedValueModel.Speed;
      _percentageValue = _speedValueModel.DimmerValue;
      Initialize ();
      // Runs after Initialize so the colouring sees the final label text, including the off text
      // set by DisplaySpecialValue.
      UpdateText ();
    }

    private void Initialize ()
    {  	
      LayoutInflater _inflater = (LayoutInflater)_context.GetSystemService (Context.LayoutInflaterService);
      _inflater.Inflate (Resource.Layout.ControlSpeedValueLayout, this);
      InitializeElement ();
      GetViews ();
      DisplaySpecialValue ();
    }

    private void InitializeElement ()
    {
      _lblSpeedValue = FindViewById<TextView> (Resource.Id.lblSpeedValue);
			_lblSpeedValue.Typeface = GlobalInformation.REGULAR_FONT;
			_lblPercentageValue = FindViewById<TextView> (Resource.Id.lblPercentageValue);
			_lblPercentageValue.Typeface = GlobalInformation.REGULAR_FONT;
      _customSliderPercentage = FindViewById<CustomSlider> (Resource.Id.customSliderPercentage);   
      _customSliderSpeed = FindViewById<CustomSlider> (Resource.Id.customSliderSpeed);
			if (!GlobalInformation.IS_TABLET) {
				_topContainer = FindViewById<LinearLayout> (Resource.Id.topContainer);
				_bottomContainer = FindViewById<LinearLayout> (Resource.Id.bottomContainer);
				_topContainer.Orientation = Android.Widget.Orientation.Vertical;
				_bottomContainer.Orientation = Android.Widget.Orientation.Vertical;
				// On phones each label takes the full width reported by ResolutionHelper and is
				// left-aligned within the stacked layout.
				_lblPercentageValue.LayoutParameters.Width = ResolutionHelper.GetCurrentWidth ();
				_lblPercentageValue.Gravity = GravityFlags.Left;
				_lblSpeedValue.LayoutParameters.Width = ResolutionHelper.GetCurrentWidth ();
				_lblSpeedValue.Gravity = GravityFlags.Left;
			}
    }

    void GetViews ()
    {
      _customSliderPercentage.IsShowTickMark = true;
      // Tick count and maximum both come out as 9, giving ten positions for 10 to 100 percent.
      _customSliderPercentage.TickMarkNumber = PERCENTAGE_SLIDER_MINIMUM_NORMAL - 1;
    	_customSliderPercentage.SeekBar.Max = (int)(PERCENTAGE_SLIDER_MINIMUM_NORMAL - PERCENTAGE_SLIDER_MINIMUM_SPECIAL - 1);
      _customSliderPercentage.IsBright = _isBright;

      _customSliderSpeed.IsShowTickMark = true;
      _customSliderSpeed.TickMarkNumber = SPEED_SLIDER_TICKMARK;
      _customSliderSpeed.SeekBar.Max = SPEED_SLIDER_MAX_VALUE;
      _customSliderSpeed.IsBright = _isBright;
      SetSliderValues ();

    }

    void SetSliderValues ()
    {
      // In minutes mode the stored speed is shifted by 59 into the slider's scale before
      // formatting. So 2 minutes is passed as 61, the same number the speed slider hands the
      // helper at position 61.
      _lblSpeedValue.Text = SpeedValueHelper.GetSpeedFormSpeedValue (_speedValueModel.SpeedUnit == SpeedValueSpeedUnitEnum.Minutes ? _speedValue + MEDIUM_TOP_BOUNDARY : _speedValue);

      _lblPercentageValue.Text = TO_TEXT + SpeedValueHelper.GetPercentageStringFromPercentageValue (_percentageValue);
     	// Inverse of the step mapping: 50 percent gives position 4, and 100 gives 9.
     	_customSliderPercentage.SeekBar.Progress = (int)(_percentageValue / PERCENTAGE_SLIDER_MINIMUM_NORMAL - 1);
      // Progress is set before the handlers below are attached, so this first placement raises
      // none of them and writes nothing back.
      _customSliderSpeed.SeekBar.Progress = _speedValueModel.ConvertSpeedToSliderValue ();

      _customSliderSpeed.UpdateColorArrow (SLIDER_MIN_VALUE);
      _customSliderSpeed.SeekBar.ProgressChanged += SpeedSliderProgressChanged;
      _customSliderSpeed.SeekBar.StopTrackingTouch += StopTrackingSpeedSlider;

      _customSliderPercentage.SeekBar.ProgressChanged += PercentageSliderProgressChanged;
      _customSliderPercentage.SeekBar.StopTrackingTouch += StopTrackingPercentageSlider;
			_speedValueModel.ValueChanged += ValueChanged;
    }

		void ValueChanged (ElvinixValue sender)
		{
			_isApplyingModelValue = true;
			if (_customSliderSpeed != null && _customSliderSpeed.SeekBar != null && _speedValueModel != null) {
				_customSliderSpeed.SeekBar.Progress = _speedValueModel.ConvertSpeedToSliderValue ();
			}
			if (_customSliderPercentage != null && _customSliderPercentage.SeekBar != null && _speedValueModel != null) {
				// Integer division snaps the dimmer value down to a step before the minus one, so
				// 55 lands on position 4 and shows as 50.
				_customSliderPercentage.SeekBar.Progress = _speedValueModel.DimmerValue / DIVIDED_NUMBER - 1;
			}
			_isApplyingModelValue = false;
		}

    void StopTrackingPercentageSlider (object sender, Android.Widget.SeekBar.StopTrackingTouchEventArgs e)
    {
      // Stores the percentage once on release, not on every drag step.
      _speedValueModel.DimmerValue = Convert.ToByte (_percentageValue);
    }

    void PercentageSliderProgressChanged (object sender, Android.Widget.SeekBar.ProgressChangedEventArgs e)
    {
      if (!_isPercentageInitialized) {
        UpdatePercentageSlider (e.FromUser || _isApplyingModelValue);
        _isPercentageInitialized = true;
      }
      else {
        UpdatePercentageSlider (e.FromUser || _isApplyingModelValue);
      }
    }

    void StopTrackingSpeedSlider (object sender, Android.Widget.SeekBar.StopTrackingTouchEventArgs e)
    {
      // The raw position goes to the model, which does the conversion; the band check only records
      // the unit, so 59 counts as seconds and 60 as minutes.
      if (_customSliderSpeed.SeekBar.Progress <= _customSliderSpeed.SeekBar.Max && _customSliderSpeed.SeekBar.Progress >= 0) {
        if (_customSliderSpeed.SeekBar.Progress >= 60) {
          _speedUnit = SpeedValueSpeedUnitEnum.Minutes;
        }
        else {
          _speedUnit = SpeedValueSpeedUnitEnum.Seconds;
        }
        _speedValueModel.ConvertToSpeedvalue(Convert.ToUInt32(_customSliderSpeed.SeekBar.Progress));
      }
    }

    void SpeedSliderProgressChanged (object sender, Android.Widget.SeekBar.ProgressChangedEventArgs e)
    {
      if (!_isSpeedInitialized) {
        UpdateSpeedSlider (e.FromUser || _isApplyingModelValue);
        _isSpeedInitialized = true;
      }
      else {
        UpdateSpeedSlider (e.FromUser || _isApplyingModelValue);
      }
    }

    private void DisplaySpecialValue ()
    {
      if (_speedValueModel.FixedToOff) {
        // Invisible, rather than gone, keeps the slider's space in the layout; the label then
        // reads the localized off text.
        _customSliderPercentage.Visibility = ViewStates.Invisible;
        _lblPercentageValue.Text = TO_TEXT + OFF_TEXT;
      }
    }

    void UpdateSpeedSlider (bool isSlided = false)
    {
      // The label is built from the raw position, so the same helper covers both seconds and
      // minutes.
      _lblSpeedValue.Text = SpeedValueHelper.GetSpeedFormSpeedValue (_customSliderSpeed.SeekBar.Progress);
      _customSliderSpeed.UpdateColorArrow (SLIDER_MIN_VALUE);

      if (!isSlided) {
        _speedValueModel.ConvertToSpeedvalue (Convert.ToUInt32 (_customSliderSpeed.SeekBar.Progress));
      }
    }

    void UpdatePercentageSlider (bool isSlided = false)
    {
      // When the model is fixed to off, the percentage and label stay as they are, but a non-drag
      // change still writes the kept percentage to the model below.
      if (!_speedValueModel.FixedToOff) {
        _percentageValue = _customSliderPercentage.SeekBar.Progress * DIVIDED_NUMBER + DIVIDED_NUMBER;
        _lblPercentageValue.Text = TO_TEXT + SpeedValueHelper.GetPercentageStringFromPercentageValue (_percentageValue);   
        UpdateText ();
      }

      if (!isSlided) {
        _speedValueModel.DimmerValue = Convert.ToByte (_percentageValue);
      }
    }

    private void UpdateText ()
    { 			
      int _colorIndex;
      if (_speedValueModel.FixedToOff) {
        // The highlighted span starts where the off text or the percentage string first appears in
        // the label and ends that many characters later.
        _colorIndex = _lblPercentageValue.Text.IndexOf (OFF_TEXT);
      }
      else {
        _colorIndex = _lblPercentageValue.Text.IndexOf (SpeedValueHelper.GetPercentageStringFromPercentageValue (_percentageValue));
        _customSliderPercentage.UpdateColorArrow (SLIDER_MIN_VALUE);
      }			
				
      SpannableString _styledText = StringColorHelper.ChangeTextColor (_lblPercentageValue.Text, Android.Graphics.Color.Black,
				_colorIndex, _colorIndex + ( _speedValueModel.FixedToOff ? OFF_TEXT.Length : SpeedValueHelper.GetPercentageStringFromPercentageValue (_percentageValue).Length)
			);
      // A null result leaves the label's plain text in place.
      if (_styledText != null) {
        _lblPercentageValue.TextFormatted = _styledText;
      } 
    }
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (_customSliderPercentage != null) {
				if (_customSliderPercentage.SeekBar != null) {
					_customSliderPercentage.SeekBar.ProgressChanged -= PercentageSliderProgressChanged;
					_customSliderPercentage.SeekBar.StopTrackingTouch -= StopTrackingPercentageSlider;
				}
				_customSliderPercentage.Dispose ();
				_customSliderPercentage = null;
			}
			if (_customSliderSpeed != null) {
				if (_customSliderSpeed.SeekBar != null) {
					_customSliderSpeed.SeekBar.ProgressChanged -= SpeedSliderProgressChanged;
					_customSliderSpeed.SeekBar.StopTrackingTouch -= StopTrackingSpeedSlider;
				}
				_customSliderSpeed.Dispose ();
				_customSliderSpeed = null;
			}	
			
      // Handlers on both sliders and the model are removed before references are dropped, so later
      // model changes no longer reach this view.
      if (_speedValueModel != null) {
        _speedValueModel.ValueChanged -= ValueChanged;
        _speedValueModel = null;
      }
			_context = null;
			_lblSpeedValue = null;
			_lblPercentageValue = null;
			_topContainer = null;
			_bottomContainer = null;
		}


  }
}
