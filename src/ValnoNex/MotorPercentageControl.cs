/*
 * Shows a model's motor percentage on a ten-step slider with a "To …" label, and keeps slider and
 * model in step both ways. Each slider step is 10 percent, so positions 0 to 10 stand for 0 to
 * 100. The constructor inflates the layout and seeds the slider and label from the model. After
 * that, progress events redraw the label, releasing the thumb stores the value, and the model's
 * ValueChanged event moves the slider back. Dispose detaches the three handlers it attached.
 */
using System;
using System.Runtime.CompilerServices;
using Shared;
using Shared.Localization;
using Shared.ElvinixValues;
using Android.Content;
using Android.Views;
using Android.OS;
using Android.Widget;
using Android.Graphics;

namespace ValnoNex
{
  public class MotorPercentageControl : LinearLayout
  {
    /// <summary>
    /// Number of slider positions above zero; with STEP_VALUE of 10, the top position 10 stands for
    /// 100 percent.
    /// </summary>
    const int STEP_NUMBER = 10;
    const int STEP_VALUE = 10;
    const int SLIDER_MIN_VALUE = 0;

    private Context _context;
    private MotorPercentageValue _motorPercentageValue;

    private CustomSlider _customSliderPercentage;
    private TextView _lblPercentageValue;

    private LinearLayout _container;
    private LayoutInflater _inflater;

    bool _isBright;
    int _percentageValue;
    bool _isInitialized;
    /// <summary>
    /// Set only while ValueChanged pushes a model value into the slider, so the progress handler
    /// treats that change like a drag and does not write it straight back to the model.
    /// </summary>
    bool _isApplyingModelValue;
    /// <summary>
    /// Built once per instance from the localizer and put in front of every label text.
    /// </summary>
    string TO_TEXT = Localizer.GetText("To") + " ";

    public MotorPercentageControl (Context context, ElvinixValue elvinixValue, bool bright) : base (context)
    {
      _context = context;
      _isBright = bright;
      _motorPercentageValue = elvinixValue as MotorPercentageValue;
      Initialize ();
    }

    private void Initialize ()
    {
      _inflater = (LayoutInflater)_context.GetSystemService (Context.LayoutInflaterService);
      _inflater.Inflate (Resource.Layout.ControlMotorPercentageLayout, this);

			// On phones the container's children are stacked vertically instead of side by side.
			if (!GlobalInformation.IS_TABLET) {
				_container = FindViewById<LinearLayout> (Resource.Id.container);
				_container.Orientation = Android.Widget.Orientation.Vertical;
			}
      GetViews ();
      SetSliderValues ();
    }

    private void GetViews ()
    {
      _customSliderPercentage = FindViewById<CustomSlider> (Resource.Id.customSliderPercentage);
      _lblPercentageValue = FindViewById<TextView> (Resource.Id.txtPercentageValue);

			_lblPercentageValue.Typeface = GlobalInformation.REGULAR_FONT;
    }

    void SetSliderValues ()
    {
      _customSliderPercentage.IsShowTickMark = true;
      _customSliderPercentage.TickMarkNumber = STEP_NUMBER;
      _customSliderPercentage.SeekBar.Max = STEP_NUMBER;
      // Integer division snaps the model value down to a step: 75 becomes position 7, which is
      // shown as 70.
      _customSliderPercentage.SeekBar.Progress = _motorPercentageValue.Percentage / STEP_VALUE;

      _customSliderPercentage.IsBright = _isBright;
      _percentageValue = _motorPercentageValue.Percentage;
      // Passing true draws the label without writing the snapped value back to the model. The
      // handlers are attached only after this, so setting Progress above raised none of them.
      UpdateMotorPercentageValue (true);
      _customSliderPercentage.SeekBar.ProgressChanged += ChangeSliderProgress;
      _customSliderPercentage.SeekBar.StopTrackingTouch += StopSliderTracking;
			_motorPercentageValue.ValueChanged += ValueChanged;

    }

		void ValueChanged (ElvinixValue sender)
		{
			if (_customSliderPercentage != null && _customSliderPercentage.SeekBar != null && _motorPercentageValue != null) {
				_isApplyingModelValue = true;
				// The finally clears the flag even if setting Progress throws, so later user input
				// is not mistaken for a model update.
				try {
					_customSliderPercentage.SeekBar.Progress = _motorPercentageValue.Percentage / STEP_VALUE;
				}
				finally {
					_isApplyingModelValue = false;
				}
			}
		}

    void StopSliderTracking (object sender, Android.Widget.SeekBar.StopTrackingTouchEventArgs e)
    {
      // Stores the value once on release rather than on every drag step, using the value last
      // computed from the progress.
      _motorPercentageValue.Percentage = Convert.ToByte (_percentageValue);
    }

    void ChangeSliderProgress (object sender, Android.Widget.SeekBar.ProgressChangedEventArgs e)
    {
      // Drags and model changes only refresh the label; an arrow press also writes to the model.
      if (!_isInitialized) {
        // Both branches make the same call; the flag only records that the first progress event
        // has arrived.
        UpdateMotorPercentageValue (e.FromUser || _isApplyingModelValue);
        _isInitialized = true;
      }
      else {
        UpdateMotorPercentageValue (e.FromUser || _isApplyingModelValue);
      }
    }

    void UpdateMotorPercentageValue (bool isSlided = false)
    {
      // Progress is the source of truth here: position 3 gives 30, which is then shown and, when
      // isSlided is false, stored in the model.
      _percentageValue = _customSliderPercentage.SeekBar.Progress * STEP_VALUE;  
      string _trailingMotorPercentageString = MotorPercentageValueHelper.GetPercentageStringFromPercentageValue (_percentageValue);
      _lblPercentageValue.Text = TO_TEXT + _trailingMotorPercentageString;
      // Between 0 and 100, exclusive, only the number is highlighted; at either end the helper's
      // whole trailing string is highlighted instead.
      if (_percentageValue < 100 && _percentageValue > 0) {
        StringColorHelper.FormatText (_lblPercentageValue, _percentageValue.ToString ());
      }
      else {
        StringColorHelper.FormatText (_lblPercentageValue, _trailingMotorPercentageString);      
      }

      if (!isSlided) {
        _motorPercentageValue.Percentage = Convert.ToByte (_percentageValue);
      }
      _customSliderPercentage.UpdateColorArrow (SLIDER_MIN_VALUE);
    }
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);

			if (_customSliderPercentage != null) {
				if (_customSliderPercentage.SeekBar != null) {
					_customSliderPercentage.SeekBar.ProgressChanged -= ChangeSliderProgress;
					_customSliderPercentage.SeekBar.StopTrackingTouch -= StopSliderTracking;
				}
				_customSliderPercentage.Dispose ();
				_customSliderPercentage = null;
			}

			// Removing the model handler and dropping references means later model changes no
			// longer reach this disposed view.
			if (_motorPercentageValue != null) {
				_motorPercentageValue.ValueChanged -= ValueChanged;
				_motorPercentageValue = null;
			}
			_context = null;
			_lblPercentageValue = null;
			_container = null;
			_inflater = null;

		}

  }
}
