/*
 * Builds one tappable gallery tile, an icon with a label, and opens the matching editor screen
 * when either one is clicked. The constructor stores the tile's data and inflates the layout. The
 * click handler reads the stored type string to pick the target activity and its extras, and for
 * conditions and automation parts it also reads the part's own type. The hosting context must be a
 * SwipeActivity: it receives the icon's touches, and its fling flag suppresses clicks made during
 * a swipe. Dispose detaches both click handlers and drops the held references.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using Shared.Localization;
using Shared.Model;

namespace ValnoNex
{
	/// <summary>
	/// Gallery tile whose child views come from the GalleryItem layout inflated into it; the stored
	/// position and type decide which screen a tap opens.
	/// </summary>
	public class GalleryItemView : LinearLayout
	{
        public const int ITEM_SIZE = 115;
        /// <summary>
        /// Label size used on non-tablet devices; the TextSize setter reads it as scaled pixels, so
        /// this is 16 sp.
        /// </summary>
        private const int CONTROL_NAME_TEXT_SIZE_PHONE = 16;

        private TextView _lblControlName;
        private ImageView _imgControlIcon;
        private RelativeLayout _galleryItemView;
        private string _controlName;
        /// <summary>
        /// Selects the branch in JumpToActionDetail: Controls, Conditions, Automation, Motors,
        /// Lights, Others, Alarm or ResetAction; any other value opens nothing.
        /// </summary>
        private string _passedType;
        private bool _hasParameters;
        private Context _context;
        private int _resourceId;
        /// <summary>
        /// Passed unchanged as the position extra to every screen this tile opens.
        /// </summary>
        private int _position;
        /// <summary>
        /// Only read when the type is Conditions, where its ConditionType picks the screen, so it
        /// must be non-null for such tiles.
        /// </summary>
        private ConditionPart _condition;
        /// <summary>
        /// Only read when the type is Automation, where its AutomationType picks the screen.
        /// </summary>
        private AutomationPart _automation;

        /// <summary>
        /// Only stores the arguments and builds the views; condition and automation are optional
        /// because just one type string needs each.
        /// </summary>
        public GalleryItemView(Context context, string controlName, int resourceId, int position, string passedType, bool _hasConfigurableParameters, ConditionPart condition=null, AutomationPart automation = null)
            : base(context)
		{
            this._context = context;
            this._controlName = controlName;
            this._resourceId = resourceId;
            this._passedType = passedType;
            this._condition = condition;
            this._position = position;
            this._automation = automation;
            this._hasParameters = _hasConfigurableParameters;
            this.InitializeElement();
		}

        private void InitializeElement()
        {
            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            // Inflating with this tile as root attaches the layout's views to it, so the
            // FindViewById calls below search the tile itself.
            inflater.Inflate(Resource.Layout.GalleryItem, this);

            _lblControlName = FindViewById<TextView>(Resource.Id.lblControlsName);
            _imgControlIcon = FindViewById<ImageView>(Resource.Id.imgControlIcon);
            _lblControlName.Typeface = GlobalInformation.REGULAR_FONT;
            _lblControlName.Text = _controlName;
            if (_hasParameters==false)
            {
                // Tiles without configurable parameters get a mid-grey label, RGB 135,135,135;
                // they stay clickable.
                _lblControlName.SetTextColor(Color.Rgb(135, 135, 135));
            }
            _imgControlIcon.SetImageResource(_resourceId);
            // The cast throws InvalidCastException unless the context is a SwipeActivity, which
            // becomes the icon's touch listener.
            _imgControlIcon.SetOnTouchListener(((SwipeActivity)_context));
            _galleryItemView = FindViewById<RelativeLayout>(Resource.Id.galleryItemView);
            // Icon and label share one handler, so a tap on either opens the same screen.
            _imgControlIcon.Click += JumpToActionDetail;
            _lblControlName.Click += JumpToActionDetail;

            //Detect device with tablet screen
            if (!GlobalInformation.IS_TABLET)
            {
                _lblControlName.TextSize = GalleryItemView.CONTROL_NAME_TEXT_SIZE_PHONE;
            }
        }

        void JumpToActionDetail(object sender, System.EventArgs e)
        {
            // Clicks that arrive while the activity reports a fling are ignored, so a swipe does
            // not also open a screen.
            if (((SwipeActivity)_context).OnFlinged == false)
            {
                Intent intent = null;
                // Any exception raised while building or starting the intent is swallowed by the
                // empty catch, and the tap leaves the screen unchanged.
                try
                {
                    // Each branch creates an intent carrying the position extra, and most branches
                    // also add an inputType or elementtype extra naming the source group.
                    switch (_passedType)
                    {
                        case "Controls":
                            intent = new Intent(_context, typeof(InputActivity));
                            intent.PutExtra("position", _position);
                            intent.PutExtra("inputType", "Controls");
                            break;
                        case "Conditions":
                            //switch based on the control type (Input, Output, Time, Thermostat...).
                            switch (_condition.ConditionType)
                            {
                                case ConditionType.TimeCondition:
                                    intent = new Intent(_context, typeof(TimeConditionActivity));
                                    intent.PutExtra("position", _position);
                                    intent.PutExtra("elementtype", "Conditions");
                                    break;
                                case ConditionType.AnalogInputCondition:
                                    intent = new Intent(_context, typeof(AnalogInputActivity));
                                    intent.PutExtra("position", _position);
                                    // The analog input screen gets only the position, with no type
                                    // extra.
                                    break;
                                case ConditionType.InputCondition:
                                case ConditionType.OutputCondition:
                                case ConditionType.ThermostatCondition:
                                case ConditionType.HvacThermostatCondition:
                                    intent = new Intent(_context, typeof(InputActivity));
                                    intent.PutExtra("position", _position);
                                    intent.PutExtra("inputType", "Conditions");
                                    break;
                                case ConditionType.LightThresholdCondition:
                                    intent = new Intent(_context, typeof(InputActivity));
                                    intent.PutExtra("position", _position);
                                    intent.PutExtra("inputType", "Conditions");
                                    break;
                            }

                            // Every condition screen also gets the tile's name under this key; it
                            // is added after the inner switch.
                            intent.PutExtra("Current action name", _controlName);
                            break;
                        case "Automation":
                            switch (_automation.AutomationType)
                            {
                                case AutomationPartType.CalendarTrigger:
                                    intent = new Intent(_context, typeof(TimeAutomationActivity));
                                    // Of the automation screens, only the calendar trigger screen
                                    // receives the tile's name.
                                    intent.PutExtra("Current action name", _controlName);
                                    intent.PutExtra("position", _position);
                                    intent.PutExtra("elementtype", "Automation");
                                    break;
                                case AutomationPartType.DurationTrigger:
                                case AutomationPartType.RecurrenceTrigger:
                                    intent = new Intent(_context, typeof(InputActivity));
                                    intent.PutExtra("position", _position);
                                    intent.PutExtra("inputType", "Automation");
                                    break;
                                default:
                                    // Thrown for any other automation type; the catch below
                                    // swallows it, so the tap does nothing.
                                    throw new ArgumentOutOfRangeException();
                            }

                            break;
                        case "Motors":
                            intent = new Intent(_context, typeof(OutputActivity));
                            intent.PutExtra("position", _position);
                            intent.PutExtra("elementtype", "Motors");
                            break;
                        case "Lights":
                            intent = new Intent(_context, typeof(OutputActivity));
                            intent.PutExtra("position", _position);
                            intent.PutExtra("elementtype", "Lights");
                            break;
                        case "Others":
                            intent = new Intent(_context, typeof(OutputActivity));
                           
                            intent.PutExtra("position", _position);
                            intent.PutExtra("elementtype", "Others");
                            break;
                        case "Alarm":
                            intent = new Intent(_context, typeof(AlarmActivity));
                            
                            intent.PutExtra("position", _position);
                            intent.PutExtra("elementtype", "Alarm");
                            break;
                        case "ResetAction":
                            // This branch builds no intent; showing the dialog is the whole
                            // response.
                            ResetActionDialog resetActionDialog = new ResetActionDialog(_context, false);
                            resetActionDialog.Show();
                            break;
                    }

                    // ClearTop makes Android close the activities above an existing instance of
                    // the target before showing it, instead of stacking another copy.
                    intent.SetFlags(ActivityFlags.ClearTop);
                    _context.StartActivity(intent);
                }
                catch { }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if(_imgControlIcon !=null)
            { 
                // Unsubscribing removes the child views' references back to this tile through the
                // handler.
                _imgControlIcon.Click -= JumpToActionDetail;
                _imgControlIcon = null;
            }

            if(_lblControlName !=null)
            {
                _lblControlName.Click -= JumpToActionDetail;
                _lblControlName = null;
            }

            // Clearing the references, including the context, keeps a disposed tile from holding
            // on to the activity and the model parts.
            _galleryItemView = null;
            _context = null;
            _lblControlName = null;
            _imgControlIcon = null;
            _controlName = null;
            _passedType = null;
            _condition = null;
            _automation = null;
        }
    }
}
