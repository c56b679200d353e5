/*
 * Shows a thermostat mode as a three-slot strip: the current mode's name and icon in the middle,
 * with the previous and next modes' icons on arrow buttons either side. Clicking an arrow, its
 * icon or its surrounding layout moves the ThermostatValue one step through GoPreviousItem or
 * GoNextItem. SetGalleryValues then repaints every label, icon and arrow from the value. The same
 * repaint runs when the value raises ValueChanged, so changes made elsewhere also show. Tablets
 * and phones inflate different layouts, and on phones the value container is switched to vertical.
 */
using System;

using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;

using Shared.ElvinixValues;
using Android.Views;
using Shared.Localization;

namespace ValnoNex
{
    public class ThermostatValueControl : LinearLayout
    {
        #region Member

        private Context _context;

        private ThermostatValue _thermostatValue;

        private TextView _lblTo;
        private TextView _lblThermostatValue;
        private TextView _lblCurrent;

        private ImageView _btnPrevious;
        private ImageView _btnNext;
        private ImageView _btnPreviousIcon;
        private ImageView _btnNextIcon;

        private ImageView _imgIconCurrent;
        private ImageView _imgIconBarCurrent;

        private LinearLayout _container;

        /// <summary>
        /// Icons indexed by mode number. Slot 8 is the fallback image, used at the ends of the
        /// strip and for any number outside 0 to 7.
        /// </summary>
        private Drawable[] _drawables;
        private Drawable _drawableNextEnable;
        private Drawable _drawableNextDisable;
        private Drawable _drawablePreviousEnable;
        private Drawable _drawablePreviousDisable;

        private LinearLayout _linearLayoutNext;
        private LinearLayout _linearLayoutPrevious;
		
        private string TO_TEXT = Localizer.GetText("To");

        #endregion

        #region Constructor

        public ThermostatValueControl(Context context, ElvinixValue elvinixValue)
            : base(context)
        {
            _context = context;
            _thermostatValue = elvinixValue as ThermostatValue;
            Initialize();
        }

        #endregion

        #region Methods

        private void Initialize()
        {
            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);

            // The layout is chosen once here, and both layouts must supply the IDs looked up in
            // GetViews.
            if (GlobalInformation.IS_TABLET)
            {
                inflater.Inflate(Resource.Layout.thermostat_value_control, this);
            }
            else
            {
                inflater.Inflate(Resource.Layout.thermostat_value_control_phone, this);
            }

			// Sized from the count of ThermostatValueEnum names, so the enum needs at least nine
			// names for the nine slots filled below. Slot order must follow mode order, because
			// the current icon is looked up by the value cast to byte.
			_drawables = new Drawable[Enum.GetNames(typeof(ThermostatValueEnum)).Length];
            _drawables[0] = this.Resources.GetDrawable(Resource.Drawable.thermostat_icon_comfort);
            _drawables[1] = this.Resources.GetDrawable(Resource.Drawable.thermostat_icon_defrost);
            _drawables[2] = this.Resources.GetDrawable(Resource.Drawable.thermostat_icon_daily);
            _drawables[3] = this.Resources.GetDrawable(Resource.Drawable.thermostat_icon_night);
            _drawables[4] = this.Resources.GetDrawable(Resource.Drawable.thermostat_icon_away);
            _drawables[5] = this.Resources.GetDrawable(Resource.Drawable.thermostat_icon_program_0);
            _drawables[6] = this.Resources.GetDrawable(Resource.Drawable.thermostat_icon_program_1);
            _drawables[7] = this.Resources.GetDrawable(Resource.Drawable.thermostat_icon_program_2);
            _drawables[8] = this.Resources.GetDrawable(Resource.Drawable.some_question);

            _drawableNextDisable = this.Resources.GetDrawable(Resource.Drawable.thermostat_action_right_disable);
            _drawableNextEnable = this.Resources.GetDrawable(Resource.Drawable.thermostat_action_right_enable);
            _drawablePreviousDisable = this.Resources.GetDrawable(Resource.Drawable.thermostat_action_left_disable);
            _drawablePreviousEnable = this.Resources.GetDrawable(Resource.Drawable.thermostat_action_left_enable);

            // GetViews must run first, because SetGalleryValues writes to the views it finds and
            // the click wiring below uses them.
            GetViews();
            SetGalleryValues();

			if (!GlobalInformation.IS_TABLET)
			{
				_container = FindViewById<LinearLayout>(Resource.Id.layout_place_value_container);
				_container.Orientation = Orientation.Vertical;
			}

            // Each direction is wired to three views (the arrow, its icon and its enclosing
            // layout), so a tap anywhere in that area steps the value.
            _btnNextIcon.Click += ClickNextButton;
            _btnNext.Click += ClickNextButton;
            _linearLayoutNext.Click += ClickNextButton;

            _btnPreviousIcon.Click += ClickPreviousButton;
            _btnPrevious.Click += ClickPreviousButton;
            _linearLayoutPrevious.Click += ClickPreviousButton;

            // The strip also follows changes not made through these buttons, and Dispose detaches
            // this handler.
            _thermostatValue.ValueChanged += ValueChanged;
        }

        private void ClickNextButton(object sender, System.EventArgs e)
        {
            // Moves the model one step and repaints straight away, without waiting for
            // ValueChanged.
            _thermostatValue.GoNextItem();
            SetGalleryValues();
        }

        private void ClickPreviousButton(object sender, System.EventArgs e)
        {
            _thermostatValue.GoPreviousItem();
            SetGalleryValues();
        }

        private void ValueChanged(ElvinixValue sender)
        {
            SetGalleryValues();
        }

        private void GetViews()
        {
            _lblTo = FindViewById<TextView>(Resource.Id.lb_to);
            _lblTo.Typeface = GlobalInformation.REGULAR_FONT;

            _lblCurrent = FindViewById<TextView>(Resource.Id.lb_current);
            _lblCurrent.Typeface = GlobalInformation.REGULAR_FONT;

            _lblThermostatValue = FindViewById<TextView>(Resource.Id.lb_control);
            _lblThermostatValue.Typeface = GlobalInformation.REGULAR_FONT;

            _btnNext = FindViewById<ImageView>(Resource.Id.lb_next_trans);
            _btnNextIcon = FindViewById<ImageView>(Resource.Id.iv_control_next_icon);
            _btnPrevious = FindViewById<ImageView>(Resource.Id.lb_prev_trans);
            _btnPreviousIcon = FindViewById<ImageView>(Resource.Id.iv_control_prev_icon);

            _imgIconCurrent = FindViewById<ImageView>(Resource.Id.iv_current_icon);
            _imgIconBarCurrent = FindViewById<ImageView>(Resource.Id.iv_current_prog_icon);

            _linearLayoutNext = FindViewById<LinearLayout>(Resource.Id.layout_next);
            _linearLayoutPrevious = FindViewById<LinearLayout>(Resource.Id.layout_prev);

        }

        /// <summary>
        /// Recomputes the display from the current value alone, so the number and order of calls do
        /// not change the result.
        /// </summary>
        private void SetGalleryValues()
        {
            if (_lblTo != null)
            {
                _lblTo.Text = Localizer.GetText("To");
            }

            if (_lblCurrent != null)
            {
                // The enum member's name serves as the localization key, and the second label
                // reuses the same text.
                _lblCurrent.Text = Localizer.GetText(_thermostatValue.Value.ToString());
            }

            if (_lblThermostatValue != null)
            {
                _lblThermostatValue.Text = _lblCurrent.Text;
            }

            if (_btnNextIcon != null)
            {
                // At Program3 there is no next step: both next views are disabled, the icon is
                // hidden and set to the fallback slot, and the arrow gets its disabled image.
                if (_thermostatValue.Value == ThermostatValueEnum.Program3)
                {
                    _btnNextIcon.Enabled = false;
                    _btnNext.Enabled = false;

                    _btnNextIcon.Visibility = ViewStates.Invisible;
                    _btnNextIcon.SetBackgroundDrawable(GetImageDrawable(8));
                    _btnNext.SetBackgroundDrawable(_drawableNextDisable);
                }
                else
                {
                    _btnNextIcon.Enabled = true;
                    _btnNext.Enabled = true;

                    _btnNext.SetBackgroundDrawable(_drawableNextEnable);
                    _btnNextIcon.Visibility = ViewStates.Visible;
                    _btnNextIcon.SetBackgroundDrawable(GetImageDrawable(_thermostatValue.NextItem));
                }
            }

            if (_btnPreviousIcon != null)
            {
                // Mode number 0 has no previous step and is handled the same way on the previous
                // side.
                if ((byte)_thermostatValue.Value == 0)
                {
                    _btnPreviousIcon.Enabled = false;
                    _btnPrevious.Enabled = false;

                    _btnPreviousIcon.Visibility = ViewStates.Invisible;
                    _btnPreviousIcon.SetBackgroundDrawable(GetImageDrawable(8));
                    _btnPrevious.SetBackgroundDrawable(_drawablePreviousDisable);
                }
                else
                {
                    _btnPreviousIcon.Enabled = true;
                    _btnPreviousIcon.Visibility = ViewStates.Visible;

                    _btnPrevious.Enabled = true;
                    _btnPrevious.SetBackgroundDrawable(_drawablePreviousEnable);
                    _btnPreviousIcon.SetBackgroundDrawable(GetImageDrawable(_thermostatValue.PreviousItem));
                }
            }

            if (_imgIconCurrent != null)
            {
                // The current mode's byte value picks the icon directly, and a value above 7 shows
                // the fallback image.
                _imgIconCurrent.SetBackgroundDrawable(GetImageDrawable((byte)_thermostatValue.Value));
            }

            if (_imgIconBarCurrent != null)
            {
                _imgIconBarCurrent.SetBackgroundDrawable(GetImageDrawable((byte)_thermostatValue.Value));
            }
        }

        #endregion

        #region Override method

        protected override void Dispose(bool disposing)
        {
            // Detaches the click handlers from the four arrow views and the model's ValueChanged
            // handler, so the model no longer calls back into a disposed control.
            base.Dispose(disposing);

            if (_btnNext != null)
            {
                _btnNext.Click -= ClickNextButton;
                _btnNext = null;
            }

            if (_btnNextIcon != null)
            {
                _btnNextIcon.Click -= ClickNextButton;
                _btnNextIcon = null;
            }

            if (_btnPrevious != null)
            {
                _btnPrevious.Click -= ClickPreviousButton;
                _btnPrevious = null;
            }

            if (_btnPreviousIcon != null)
            {
                _btnPreviousIcon.Click -= ClickPreviousButton;
                _btnPreviousIcon = null;
            }

            if (_thermostatValue != null)
            {
                _thermostatValue.ValueChanged -= ValueChanged;
                _thermostatValue = null;
            }

            _context = null;
            _lblThermostatValue = null;
            _lblCurrent = null;
            _container = null;
        }

        /// <summary>
        /// Maps a mode number to its icon: 0 to 7 index the array directly, and anything else,
        /// including negative numbers, gets slot 8. For example, 3 gives the night icon and 12 the
        /// fallback.
        /// </summary>
        private Drawable GetImageDrawable(int value)
        {
            if (value >= 0 && value <= 7)
            {
                return _drawables[value];
            }
            else
            {
                return _drawables[8];
            }
        }
		
		#endregion
    }
}
