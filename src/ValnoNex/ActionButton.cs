/*
 * Builds a horizontal list row for one model action: a fixed-height inner layout holding a state
 * icon and a single-line name. The constructor asks the action to initialize if needed and
 * subscribes to its ModelUpdate and ValueChanged events. It then adds the icon before the name.
 * ValueChanged is passed to the icon's virtual SetValue, which each icon subclass overrides to
 * redraw its own image, while ModelUpdate only refreshes the name text. Dispose removes both
 * handlers and disposes the icon, so the action's events no longer point at this view.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Shared.Model;
using Shared.Model.Infra;
using Shared.Model.Types;
using Action = Shared.Model.Action;

namespace ValnoNex
{
    public class ActionButton : LinearLayout
    {
        private const int ACTION_NAME_TEXT_SIZE = 20;
        private const float ACTION_NAME_TEXT_SIZE_PHONE = 18.5f;
        private const int ACTION_NAME_LEFT_MARGIN = 15;
        private const int BUTTON_PADDING = 10;
        private const float BUTTON_HEIGHT = 80;
        private const float BUTTON_HEIGHT_PHONE = 70;
        private const int ICON_SIZE = 65; 
        private const int ICON_SIZE_PHONE = 55; 
        private Action _action;
        private GenericActionStateIcon _actionIcon;
        private Context _context;
        private TextView _actionName;
        private LinearLayout.LayoutParams _actionNameLayoutParams;
        private LinearLayout.LayoutParams _iconLayoutParams;
        private LinearLayout _layoutContent;
        private int _layoutHeight;
        private int _iconSize;

        

        public ActionButton(Context context, Action action)
            : base(context)
        {
            _action = action;

            UpdateAction();
            _context = context;
            // Row height in pixels from density-independent units: a tablet with density 2.0 gets
            // 80 × 2.0 = 160 px, and phones use 70 instead of 80.
            _layoutHeight = (int)
                (GlobalInformation.DENSITY * (
                GlobalInformation.IS_TABLET ? BUTTON_HEIGHT : BUTTON_HEIGHT_PHONE));
            _action.ModelUpdate += OnActionUpdated;
            _action.ValueChanged += OnValueChanged;
            Orientation = Orientation.Horizontal;

            var layoutParams = new LinearLayout.LayoutParams(LayoutParams.MatchParent, _layoutHeight);

            _layoutContent = new LinearLayout(context) { LayoutParameters = layoutParams };
            // The background goes on the inner layout, not on this view, so the drawable covers
            // exactly the fixed-height content area.
            _layoutContent.SetBackgroundDrawable(Resources.GetDrawable(ValnoNex.Resource.Drawable.action_button_backgound));

            AddView(_layoutContent);
            // A horizontal layout places children left to right, so the icon must be added before
            // the name to sit on its left.
            AddActionIcon();
            AddActionName();
        }

        private void AddActionName()
        {
            _actionName = new TextView(_context)
            {
                Typeface = GlobalInformation.REGULAR_FONT,
                TextSize = GlobalInformation.IS_TABLET ? 
                ACTION_NAME_TEXT_SIZE : ACTION_NAME_TEXT_SIZE_PHONE,
            };
            _actionName.SetSingleLine();
            _actionName.Text = _action.Name;
            _actionName.SetTextColor(Color.Rgb(219, 219, 219));
            // Together with SetSingleLine, a long name is cut with an ellipsis at the end instead
            // of wrapping and growing the row.
            _actionName.Ellipsize = Android.Text.TextUtils.TruncateAt.End;

            // Layout params are built once and reused; the name takes the remaining width, with a
            // 15 dp left margin and a 10 dp right margin.
            if (_actionNameLayoutParams == null)
            {
                _actionNameLayoutParams = new LinearLayout.LayoutParams(
                    LayoutParams.MatchParent, LayoutParams.WrapContent)
                {
                    Gravity = GravityFlags.CenterVertical,
                    LeftMargin = (int)(ACTION_NAME_LEFT_MARGIN * GlobalInformation.DENSITY),
                    RightMargin = (int)(BUTTON_PADDING * GlobalInformation.DENSITY)
                };
            }

            _actionName.LayoutParameters = _actionNameLayoutParams;
            _layoutContent.AddView(_actionName);
        }

        /// <summary>
        /// The icon is null for thermostat actions, which get none, so the guard skips them;
        /// SetValue dispatches to the icon class chosen in AddActionIcon.
        /// </summary>
        private void OnValueChanged(Action action, uint value) 
        {
            if (_actionIcon != null)
            {
                _actionIcon.SetValue(value);
            }
        }
       
        private void OnActionUpdated() 
        {
            _actionName.Text = _action.Name;

            // Lets the single-line text view measure itself again after the name changes.
            _actionName.RequestLayout();
        }

        private void AddActionIcon()
        {
            // Icon side in pixels: 65 dp at density 1.5 gives 97.5, truncated to 97 px on a
            // tablet.
            _iconSize = (int) (GlobalInformation.DENSITY *
                               (GlobalInformation.IS_TABLET ? ICON_SIZE :
                                                            ICON_SIZE_PHONE));
            // The action type chooses the icon class. On/off types get the generic icon, dimmers
            // the circle icon, motor controllers the shutter icon and ventilation its own icon.
            // Thermostats get none, and any other value throws ArgumentOutOfRangeException, which
            // aborts building the row.
            switch (_action.ActionType)
            {
                case ActionType.GeneralPurposeAction:
                case ActionType.OnlyAlarms:
                    _actionIcon = new GenericActionStateIcon(_context, 
                                                             _action.LatestActionStateValue, 
                                                             _iconSize);
                    break;
                case ActionType.DimControllerAction:
                case ActionType.SingleButtonDimControllerAction:
                    _actionIcon = new CircleActionStateIcon(_context,
                                                            _action.LatestActionStateValue, 
                                                            _iconSize);
                    break;
                case ActionType.MotorControllerAction:
                case ActionType.SingleButtonMotorControllerAction:
                    {
                        _actionIcon = new ShutterActionStateIcon(_context,
                                                                _action.LatestActionStateValue,
                                                                _iconSize, _action.MotorControllerActionIsShutter());
                        break;
                    }
                case ActionType.VentilationControllerAction:
                    _actionIcon = new CentralVentilationIcon(_context, 
                                                             _action.LatestActionStateValue,
                                                             _iconSize);
                    break;
                case ActionType.ThermostatAction:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            if (_iconLayoutParams == null)
            {
                _iconLayoutParams = 
                        new LinearLayout.LayoutParams(_iconSize, _iconSize)
                {
                    Gravity = GravityFlags.CenterVertical, 
                    LeftMargin = (int) (BUTTON_PADDING * GlobalInformation.DENSITY)
                };
            }
            // When the type produced no icon, nothing is added, so the name starts at the left of
            // the row.
            if (_actionIcon != null)
            {
                _actionIcon.LayoutParameters = _iconLayoutParams;
                _layoutContent.AddView(_actionIcon);
            }
        }
        
        /// <summary>
        /// Begins initialization only when the action reports that it is not initialized; this runs
        /// before the event handlers are attached.
        /// </summary>
        private void UpdateAction()
        {
            if (!_action.IsInitialized)
            {
                _action.BeginInitialize();
            }
        }
        
        /// <summary>
        /// Handlers are removed before the action reference is dropped; otherwise the action's
        /// events would still hold and call into this disposed view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_action != null)
            {
                _action.ModelUpdate -= OnActionUpdated;
                _action.ValueChanged -= OnValueChanged;
                _action = null;
            }
            if (_actionIcon != null)
            {
                _actionIcon.Dispose();
                _actionIcon = null;
            }
            _context = null;
            _actionName = null;
            _actionNameLayoutParams = null;
            _iconLayoutParams = null;
            _layoutContent = null;
        }
    }
}
