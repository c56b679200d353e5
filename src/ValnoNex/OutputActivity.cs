/*
 * Shows, in a popup, the start and stop behaviour configured for one output of the current action.
 * FindOutput picks the output part from GlobalInformation.CURRENT_ACTION using the position and
 * element-type intent extras. SelectContentType then inflates one of two layouts. The conditional
 * layout has separate panes for when the conditions are met and when they are not; the
 * unconditional layout has a single pair of panes. AddValueControls fills a start pane and a stop
 * pane with one control per delay, special and type-specific value, and on tablets pads the
 * opposite pane with invisible copies so rows line up. Empty panes are then hidden or given
 * placeholders, and OnDestroy unhooks handlers and disposes the controls kept in fields.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using global::Shared.Model;
using global::Shared.Model.Types;
using global::Shared.ElvinixValues;

namespace ValnoNex
{
    [Activity(Label = "OutputActivity", ConfigurationChanges = ConfigChanges.Orientation|ConfigChanges.ScreenSize)]
    public class OutputActivity : PopupScreenActivity
    {
        #region members

        /// <summary>
        /// Obtained in SelectContentType before either Show method runs, because both of them
        /// inflate through it.
        /// </summary>
        private LayoutInflater _inflater;
        /// <summary>
        /// Set by FindOutput and left null when the element-type extra matches none of its cases;
        /// SelectContentType, both Show methods and AddValueControls read it.
        /// </summary>
        private OutputPart _outputPart;
        /// <summary>
        /// Root of the inflated ConditionalControl or UnconditionalControl layout; every
        /// FindViewById for panes and labels searches under it.
        /// </summary>
        private View _content;

        /// <summary>
        /// Section that becomes visible only when a general-value control is added: motor
        /// open/close time or ventilation boost time.
        /// </summary>
        private LinearLayout _layoutBoostTimeValue;
        /// <summary>
        /// The two column containers; on phones their layout parameters are rewritten so they stack
        /// at full width instead of sharing a row.
        /// </summary>
        private LinearLayout _layoutBehaviourStart;
        private LinearLayout _layoutBehaviourStop;
        /// <summary>
        /// Parent of the two columns; switched to vertical on phones, and hidden in the
        /// unconditional view when both behaviour panes stay empty.
        /// </summary>
        private LinearLayout _layoutContent;
        /// <summary>
        /// Condition-not-met panes, bound only by InitializeConditionalElement; AddValueControls
        /// uses them only when isCondition is false, which only the conditional path passes.
        /// </summary>
        private LinearLayout _layoutFalseStartBehaviour;
        private LinearLayout _layoutFalseStopBehaviour;
        /// <summary>
        /// In the conditional layout these point at the condition-met panes; in the unconditional
        /// layout they are the only start and stop panes.
        /// </summary>
        private LinearLayout _layoutStartBehaviour;
        private LinearLayout _layoutStopBehaviour;
        /// <summary>
        /// Holds at most one general-value control, because AddValueControls adds one only while
        /// this layout has no children.
        /// </summary>
        private LinearLayout _layoutAdvancedSettings;
        /// <summary>
        /// Present only in the conditional layout; its background swaps between right and left
        /// arrow drawables as the user toggles met and not-met.
        /// </summary>
        private LinearLayout _layoutCondition;

        /// <summary>
        /// Assigned from the output part in ShowUnconditionalContent and cleared in OnDestroy.
        /// </summary>
        private List<ElvinixValue> _onValues;
        private List<ElvinixValue> _offValues;

        /// <summary>
        /// The met and not-met labels act as a two-way toggle through their Click handlers.
        /// </summary>
        private TextView _lblConditionMet;
        private TextView _lblConditionNotMet;
        private TextView _lblStartBehaviour;
        private TextView _lblStopBehaviour;
        private TextView _lblAdvancedSettings;

        /// <summary>
        /// Visible value controls are stored here so OnDestroy can dispose them; invisible padding
        /// copies and placeholders are not stored.
        /// </summary>
        private MotorGeneralValueControl _motorGeneralValueControl;
        private DelayValueControl _onDelayValueControl;
        private DelayValueControl _offDelayValueControl;
        private MotorPercentageControl _onMotorPercentageControl;
        private MotorPercentageControl _offMotorPercentageControl;
        private SpeedValueControl _onSpeedValueControl;
        private SpeedValueControl _offSpeedValueControl;
        private VentilationGeneralValueControl _ventilationGeneralValueControl;
        private VentilationValueControl _onVentilationValueControl;
        private VentilationValueControl _offVentilationValueControl;
        private ThermostatValueControl _onThermostatValueControl;
        private ThermostatValueControl _offThermostatValueControl;
        #endregion

        #region fields

        /// <summary>
        /// Intent extra key whose value, "Motors", "Lights" or "Others", selects the list
        /// FindOutput indexes into.
        /// </summary>
        public const string ELEMENT_TYPE = "elementtype";

        #endregion

        #region events

        /// <summary>
        /// Runs base setup, sizes and clears the container, locates the output and only then builds
        /// content, since SelectContentType reads _outputPart.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Called again from OnConfigurationChanged, because the attribute's
            // ConfigurationChanges keeps rotation from recreating the activity.
            KeepContentLayoutWidthAsPoirtrait();

            // Padding is removed and the background cleared so the inflated layout supplies its
            // own spacing and look.
            ContentLayout.SetPadding(0, 0, 0, 0);
			ContentLayout.SetBackgroundResource(Color.Transparent); 

            // Must precede SelectContentType, which reads _outputPart.Name right away.
            FindOutput();
            SelectContentType();
            // The popup's button group is hidden, so the enabled back button is the way out.
            LayOutButtonGroup.Visibility = ViewStates.Gone;
            BackButtonEnable = true;
        }

        #endregion

        /// <summary>
        /// Titles the popup with the output's name and picks the conditional or unconditional
        /// layout according to HasConditions.
        /// </summary>
        private void SelectContentType()
        {
            PopupTitle = _outputPart.Name;
            _inflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
            if (_outputPart.HasConditions)
                ShowConditionalContent();
            else
                ShowUnconditionalContent();
        }

        /// <summary>
        /// Inflates the conditional layout, binds its views, adds it to the popup, fills both the
        /// met and not-met pane pairs, and then hides empty met panes.
        /// </summary>
        private void ShowConditionalContent()
        {
            // Passing null as the root yields a detached view tree that is added to ContentLayout
            // further down.
            _content = _inflater.Inflate(Resource.Layout.ConditionalControl, null);
            if (_content != null)
            {
                InitializeConditionalElement();
                ContentLayout.AddView(_content);
                // On phones the columns stack. Orientation becomes vertical, and the margins and
                // weights are zeroed so the FillParent width applies instead of a weighted
                // side-by-side split.
                if (!GlobalInformation.IS_TABLET)
                {
                    _layoutContent.Orientation = Orientation.Vertical;
                    ((LinearLayout.LayoutParams)_layoutBehaviourStart.LayoutParameters).RightMargin = 0;
                    ((LinearLayout.LayoutParams)_layoutBehaviourStart.LayoutParameters).Weight = 0;
                    _layoutBehaviourStart.LayoutParameters.Width = ViewGroup.LayoutParams.FillParent;

                    ((LinearLayout.LayoutParams)_layoutBehaviourStop.LayoutParameters).LeftMargin = 0;
                    ((LinearLayout.LayoutParams)_layoutBehaviourStop.LayoutParameters).Weight = 0;
                    _layoutBehaviourStop.LayoutParameters.Width = ViewGroup.LayoutParams.FillParent;
                }

                // The true call fills the condition-met panes and the false call fills the not-met
                // panes; the general-settings section is filled by whichever call first finds a
                // matching general value.
                AddValueControls(_outputPart.OnValues, _outputPart.OffValues, true);
                AddValueControls(_outputPart.ConditionFalse_OnValues, _outputPart.ConditionFalse_OffValues, false);
                // On tablets the two panes sit side by side, so they are hidden only together when
                // both are empty; on phones each stacked pane is hidden on its own.
                if (GlobalInformation.IS_TABLET)
                {
                    if (_layoutStartBehaviour.ChildCount == 0 && _layoutStopBehaviour.ChildCount == 0)
                    {
                        _layoutStartBehaviour.Visibility = ViewStates.Gone;
                        _layoutStopBehaviour.Visibility = ViewStates.Gone;
                    }
                    
                }
                else
                {
                    if (_layoutStartBehaviour.ChildCount == 0)
                        _layoutStartBehaviour.Visibility = ViewStates.Gone;

                    if (_layoutStopBehaviour.ChildCount == 0)
                        _layoutStopBehaviour.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Builds the unconditional view, or a no-configuration view when there is nothing to show.
        /// The decision is made after AddValueControls, so placeholders count. For example, a relay
        /// with no values, no general values and no conditions leaves all three panes empty and
        /// shows the no-configuration view. If it has any general value, both panes get "no
        /// behaviour" placeholders and the content is shown instead.
        /// </summary>
        private void ShowUnconditionalContent()
        {
            _content = _inflater.Inflate(Resource.Layout.UnconditionalControl, null);
            _onValues = _outputPart.OnValues;
            _offValues = _outputPart.OffValues;
            if (_content != null)
            {
                InitializeUnconditionalElement();
                AddValueControls(_outputPart.OnValues, _outputPart.OffValues, true);
                // Any child in the start, stop or advanced panes, including placeholders, is
                // enough to show the inflated content.
                if (_layoutStartBehaviour.ChildCount != 0 || _layoutStopBehaviour.ChildCount != 0 || _layoutAdvancedSettings.ChildCount != 0)
                {
                    ContentLayout.AddView(_content);
                    if (!GlobalInformation.IS_TABLET)
                    {
                        _layoutContent.Orientation = Orientation.Vertical;
                        ((LinearLayout.LayoutParams)_layoutBehaviourStart.LayoutParameters).RightMargin = 0;
                        ((LinearLayout.LayoutParams)_layoutBehaviourStart.LayoutParameters).Weight = 0;
                        _layoutBehaviourStart.LayoutParameters.Width = ViewGroup.LayoutParams.FillParent;

                        ((LinearLayout.LayoutParams)_layoutBehaviourStop.LayoutParameters).LeftMargin = 0;
                        ((LinearLayout.LayoutParams)_layoutBehaviourStop.LayoutParameters).Weight = 0;
                        _layoutBehaviourStop.LayoutParameters.Width = ViewGroup.LayoutParams.FillParent;
                    }

                }
                else
                    ContentLayout.AddView(LayoutHelper.GetNoConfigurationPopup(this));
                // These visibility rules run whether the content or the no-configuration view was
                // added. When both panes are empty the whole column row is hidden; phones also
                // hide a single empty pane.
                if (GlobalInformation.IS_TABLET)
                {
                    if (_layoutStartBehaviour.ChildCount == 0 && _layoutStopBehaviour.ChildCount == 0)
                        _layoutContent.Visibility = ViewStates.Gone;
                }
                else
                {
                    if (_layoutStartBehaviour.ChildCount == 0 && _layoutStopBehaviour.ChildCount == 0)
                        _layoutContent.Visibility = ViewStates.Gone;
                    else
                    {
                        if (_layoutStartBehaviour.ChildCount == 0)
                            _layoutStartBehaviour.Visibility = ViewStates.Gone;
                        if (_layoutStopBehaviour.ChildCount == 0)
                            _layoutStopBehaviour.Visibility = ViewStates.Gone;
                    }
                }
            }
        }

        /// <summary>
        /// Adds rows in a fixed order (delay, then special, then the output-type value) to the pane
        /// pair chosen by isCondition. On tablets a value present on only one side gets an
        /// invisible copy on the other side, so row n on the left aligns with row n on the right.
        /// For example, with on = {Delay, Speedvalue} and off = {Speedvalue}, the stop pane gets an
        /// invisible delay and then the speed control.
        /// </summary>
        private void AddValueControls(List<ElvinixValue> onValues, List<ElvinixValue> offValues, bool isCondition)
        {
            LinearLayout startBehaviour, stopBehaviour;
            if (isCondition)
            {
                startBehaviour = _layoutStartBehaviour;
                stopBehaviour = _layoutStopBehaviour;
            }
            else
            {
                startBehaviour = _layoutFalseStartBehaviour;
                stopBehaviour = _layoutFalseStopBehaviour;
            }

            // List.Find returns the first match or null, so only the first Delay value of each
            // list is shown.
            ElvinixValue onDelayValue = onValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.Delay);
            ElvinixValue offDelayValue = offValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.Delay);

            if (onDelayValue != null)
            {
                _onDelayValueControl = new DelayValueControl(this, onDelayValue, true,"After");
                startBehaviour.AddView(_onDelayValueControl);
                // Invisible, unlike Gone, keeps the view's measured height, and that height is
                // what holds the rows level across the columns.
                if (offDelayValue == null && GlobalInformation.IS_TABLET)
                {
                    var tempDelayContorol = new DelayValueControl(this, onDelayValue, false,"After") { Visibility = ViewStates.Invisible };
                    stopBehaviour.AddView(tempDelayContorol);
                }
            }
            if (offDelayValue != null)
            {
                _offDelayValueControl = new DelayValueControl(this, offDelayValue, false,"After");
                stopBehaviour.AddView(_offDelayValueControl);
                if (onDelayValue == null && GlobalInformation.IS_TABLET)
                {
                    var tempDelayContorol = new DelayValueControl(this, offDelayValue, false, "After") { Visibility = ViewStates.Invisible };
                    startBehaviour.AddView(tempDelayContorol);
                }
            }

            // Special values follow the same mirror-and-pad rule as delays, except for the
            // eco-save types below.
            ElvinixValue onSpecialValue = onValues.Find(x => x.ElvinixValueType == ElvinixValueTypeEnum.Special);
            ElvinixValue offSpecialValue = offValues.Find(x => x.ElvinixValueType == ElvinixValueTypeEnum.Special);
            if (onSpecialValue != null)
            {
                startBehaviour.AddView(new SpecialValueControl(this, onSpecialValue));
                if (offSpecialValue == null && GlobalInformation.IS_TABLET)
                {
                    // Assumes any value typed Special is a SpecialValue instance; the cast throws
                    // otherwise. EcoSaveOn and EcoSaveOff special values get no padding copy on
                    // the opposite side.
                    if(((SpecialValue) onSpecialValue).SpecialValueType != SpecialValueType.EcoSaveOn && ((SpecialValue) onSpecialValue).SpecialValueType != SpecialValueType.EcoSaveOff)
                    {
						var tempSpecialValueControl = new SpecialValueControl(this, onSpecialValue) { Visibility = ViewStates.Invisible };
						stopBehaviour.AddView(tempSpecialValueControl);
					}
                }
            }
            if (offSpecialValue != null)
            {
                stopBehaviour.AddView(new SpecialValueControl(this, offSpecialValue));
                if (onSpecialValue == null && GlobalInformation.IS_TABLET)
                {                   
					if(((SpecialValue) offSpecialValue).SpecialValueType != SpecialValueType.EcoSaveOn && ((SpecialValue) offSpecialValue).SpecialValueType != SpecialValueType.EcoSaveOff)
					{
						var tempSpecialValueControl = new SpecialValueControl(this, offSpecialValue) { Visibility = ViewStates.Invisible };
						startBehaviour.AddView(tempSpecialValueControl);
					}
                }
            }

            // Kept outside the switch so the emptiness checks after it can see whether a
            // type-specific value was found.
            ElvinixValue onValue = null;
            ElvinixValue offValue = null;
            ElvinixValue onGeneralValue = null;

            // Dimmer types read Speedvalue. Motor types read MotorPercentageValue plus open and
            // close times. Ventilation reads VentilationValue plus boost time, and thermostats
            // read ThermostatValue. Relay, switched, Nikobus and virtual outputs add nothing here,
            // and any other enum value throws ArgumentOutOfRangeException.
            switch (_outputPart.OutputType)
            {
                case OutputType.Dimmer:
                case OutputType.AnalogDimmer010V:
                case OutputType.AnalogDimmer110V:
                    onValue = onValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.Speedvalue);
                    offValue = offValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.Speedvalue);
                    if (onValue != null)
                    {
                        _onSpeedValueControl = new SpeedValueControl(this, onValue, true);
                        startBehaviour.AddView(_onSpeedValueControl);
                        if (offValue == null && GlobalInformation.IS_TABLET)
                        {
                            var tempSpeedControl = new SpeedValueControl(this, onValue, true) { Visibility = ViewStates.Invisible };
                            stopBehaviour.AddView(tempSpeedControl);
                        }
                    }
                    if (offValue != null)
                    {
                        _offSpeedValueControl = new SpeedValueControl(this, offValue, false);
                        stopBehaviour.AddView(_offSpeedValueControl);
                        if (onValue == null && GlobalInformation.IS_TABLET)
                        {
                            var tempSpeedControl = new SpeedValueControl(this, offValue, true) { Visibility = ViewStates.Invisible };
                            startBehaviour.AddView(tempSpeedControl);
                        }
                    }
                    break;
                case OutputType.Relay:
                    break;
                case OutputType.HvacThermostatOutput:
                    break;
                case OutputType.Shutter:
                case OutputType.Blinds:
                case OutputType.SunScreen:
                case OutputType.Gate:
                    // Shutters, blinds, sunscreens and gates share the motor percentage control,
                    // with the same tablet padding as the dimmer branch.
                    onValue = onValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.MotorPercentageValue);
                    offValue = offValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.MotorPercentageValue);
                    if (onValue != null)
                    {
                        _onMotorPercentageControl = new MotorPercentageControl(this, onValue, true);
                        startBehaviour.AddView(_onMotorPercentageControl);
                        if (offValue == null && GlobalInformation.IS_TABLET)
                        {
                            var tempOpenTimeControl = new MotorPercentageControl(this, onValue, true) { Visibility = ViewStates.Invisible };
                            stopBehaviour.AddView(tempOpenTimeControl);
                        }
                    }
                    if (offValue != null)
                    {
                        _offMotorPercentageControl = new MotorPercentageControl(this, offValue, false);
                        stopBehaviour.AddView(_offMotorPercentageControl);
                        if (onValue == null && GlobalInformation.IS_TABLET)
                        {
                            var tempOpenTimeControl = new MotorPercentageControl(this, offValue, true) { Visibility = ViewStates.Invisible };
                            startBehaviour.AddView(tempOpenTimeControl);
                        }
                    }
                    // The empty-section check stops a second AddValueControls call, as in the
                    // conditional view, from adding the general control twice; it needs both
                    // OpenTime and CloseTime to be present.
                    if (_outputPart.GeneralValues != null && _layoutAdvancedSettings.ChildCount == 0)
                    {
                        ElvinixValue openTime = _outputPart.GeneralValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.OpenTime);
                        ElvinixValue closeTime = _outputPart.GeneralValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.CloseTime);

                        if (openTime != null && closeTime != null)
                        {
                            _motorGeneralValueControl = new MotorGeneralValueControl(this, openTime, closeTime);
                            // This section is revealed for the motor open/close control as well as
                            // for ventilation boost time.
                            _layoutBoostTimeValue.Visibility = ViewStates.Visible;
                            _layoutAdvancedSettings.AddView(_motorGeneralValueControl);
                        }
                    }
                    break;
                case OutputType.Ventilation:
                    // Ventilation uses the same on/off pairing and tablet padding as the motor
                    // branch, then looks for a BoostTime general value.
                    onValue = onValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.VentilationValue);
                    offValue = offValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.VentilationValue);
                    if (onValue != null)
                    {
                        _onVentilationValueControl = new VentilationValueControl(this, onValue, true);
                        startBehaviour.AddView(_onVentilationValueControl);
                        if (offValue == null && GlobalInformation.IS_TABLET)
                        {
                            var tempOpenTimeControl = new VentilationValueControl(this, onValue, true) { Visibility = ViewStates.Invisible };
                            stopBehaviour.AddView(tempOpenTimeControl);
                        }
                    }
                    if (offValue != null)
                    {
                        _offVentilationValueControl = new VentilationValueControl(this, offValue, false);
                        stopBehaviour.AddView(_offVentilationValueControl);
                        if (onValue == null && GlobalInformation.IS_TABLET)
                        {
                            var tempOpenTimeControl = new VentilationValueControl(this, offValue, true) { Visibility = ViewStates.Invisible };
                            startBehaviour.AddView(tempOpenTimeControl);
                        }
                    }
                    if (_outputPart.GeneralValues != null && _layoutAdvancedSettings.ChildCount == 0)
                    {
                        onGeneralValue = _outputPart.GeneralValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.BoostTime);
                        if (onGeneralValue != null)
                        {
                            _ventilationGeneralValueControl = new VentilationGeneralValueControl(this, onGeneralValue);
                            _layoutBoostTimeValue.Visibility = ViewStates.Visible;
                            // On phones the boost control is stretched to the full width to match
                            // the stacked columns.
                            if (!GlobalInformation.IS_TABLET)
                            {
                                _ventilationGeneralValueControl.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.WrapContent); 
                            }
                            _layoutAdvancedSettings.AddView(_ventilationGeneralValueControl);
                        }
                    }
                    break;
                // Thermostat values get no invisible padding copies, so on tablets the two columns
                // can differ in row count from here on.
                case OutputType.ThermostatOutput:
                    onValue = onValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.ThermostatValue);
                    offValue = offValues.Find(elvinixValue => elvinixValue.ElvinixValueType == ElvinixValueTypeEnum.ThermostatValue);
                    if (onValue != null)
                    {
                        _onThermostatValueControl = new ThermostatValueControl(this, onValue);
                        startBehaviour.AddView(_onThermostatValueControl);
                    }
                    if (offValue != null)
                    {
                        _offThermostatValueControl = new ThermostatValueControl(this, offValue);
                        stopBehaviour.AddView(_offThermostatValueControl);
                    }
                    break;
                // These types show only the delay and special rows; onValue and offValue stay
                // null.
                case OutputType.SwitchedVentilation:
                    break;
                case OutputType.SwitchedOutlet:
                    break;
                case OutputType.SwitchedOther:
                    break;
                case OutputType.NikobusOutput:
                    break;
                case OutputType.VirtualOutput:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Emptiness is judged from the values found, not from child counts, so tablet padding
            // copies do not count. For example, on = {} and off = {Delay} on a tablet leaves an
            // invisible delay in the start pane, yet startBehaviourEmpty is true.
            bool startBehaviourEmpty = onDelayValue == null && onValue == null && onSpecialValue == null;
            bool stopBehaviourEmpty = offDelayValue == null && offValue == null && offSpecialValue == null;

            // Placeholders are added only when something is configured somewhere: either side has
            // values, the output has general values, or it has conditions. Otherwise the panes
            // stay empty for the callers' hide and no-configuration logic.
            if (!startBehaviourEmpty || !stopBehaviourEmpty || _outputPart.GeneralValues.Count != 0 || _outputPart.HasConditions)
            {
                if(startBehaviourEmpty)
                {
                    var noStartbehaviourDefinedControl = new NoBehaviourDefinedControl(this, true);
                    // RemoveAllViews drops any tablet padding copies before the placeholder is
                    // added, so an empty side shows only the placeholder.
                    startBehaviour.RemoveAllViews();
                    startBehaviour.AddView(noStartbehaviourDefinedControl);
                }
                if(stopBehaviourEmpty)
                {
                    var noStopbehaviourDefinedControl= new NoBehaviourDefinedControl(this, false);
                    stopBehaviour.RemoveAllViews();
                    stopBehaviour.AddView(noStopbehaviourDefinedControl);
                }
            }
        }
        
        /// <summary>
        /// Binds the unconditional layout's panes and labels and sets localized label text in the
        /// regular font; it must run before AddValueControls, which writes into these panes.
        /// </summary>
        private void InitializeUnconditionalElement()
        {
            _layoutContent = _content.FindViewById<LinearLayout>(Resource.Id.layout_content);
            _layoutBehaviourStart = _content.FindViewById<LinearLayout>(Resource.Id.layout_behaviourStart);
            _layoutBehaviourStop = _content.FindViewById<LinearLayout>(Resource.Id.layout_behaviourStop);
            _layoutBoostTimeValue = _content.FindViewById<LinearLayout>(Resource.Id.layout_boostTimeValue);

            // In this layout the start and stop panes use the plain ids; the not-met pane fields
            // stay unset.
            _layoutStartBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.layout_startBehaviour);
            _layoutStopBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.layout_stopBehaviour);
            _layoutAdvancedSettings = _content.FindViewById<LinearLayout>(Resource.Id.layout_advancedSettings);

            _lblStartBehaviour = _content.FindViewById<TextView>(Resource.Id.lbl_startBehaviour);
            _lblStartBehaviour.Typeface = GlobalInformation.REGULAR_FONT;
            _lblStartBehaviour.Text = global::Shared.Localization.Localizer.GetText("Start");

            _lblStopBehaviour = _content.FindViewById<TextView>(Resource.Id.lbl_stopBehaviour);
            _lblStopBehaviour.Typeface = GlobalInformation.REGULAR_FONT;
            _lblStopBehaviour.Text = global::Shared.Localization.Localizer.GetText("Stop");

            _lblAdvancedSettings = _content.FindViewById<TextView>(Resource.Id.lbl_advancedSettings);
            _lblAdvancedSettings.Typeface = GlobalInformation.REGULAR_FONT;
            _lblAdvancedSettings.Text = global::Shared.Localization.Localizer.GetText("General_Settings");
        }

        /// <summary>
        /// Binds the conditional layout: met panes come from the condition_mets ids and not-met
        /// panes from the condition_not_mets ids, and the two condition labels are wired as
        /// toggles.
        /// </summary>
        private void InitializeConditionalElement()
        {
            _layoutCondition = _content.FindViewById<LinearLayout>(Resource.Id.layout_condition);
            _layoutContent = _content.FindViewById<LinearLayout>(Resource.Id.layout_content);
            _layoutBehaviourStart = _content.FindViewById<LinearLayout>(Resource.Id.layout_behaviourStart);
            _layoutBehaviourStop = _content.FindViewById<LinearLayout>(Resource.Id.layout_behaviourStop);
            _layoutBoostTimeValue = _content.FindViewById<LinearLayout>(Resource.Id.layout_boostTimeValue);

            _layoutStartBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.layout_condition_mets_startBehaviour);
            _layoutStopBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.layout_condition_mets_stopBehaviour);

            _layoutFalseStartBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.layout_condition_not_mets_startBehaviour);
            _layoutFalseStopBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.layout_condition_not_mets_stopBehaviour);

            _layoutAdvancedSettings = _content.FindViewById<LinearLayout>(Resource.Id.layout_advancedSettings);

            _lblConditionMet = _content.FindViewById<TextView>(Resource.Id.lbl_condition_met);
            _lblConditionMet.Typeface = GlobalInformation.REGULAR_FONT;
            _lblConditionMet.Text = global::Shared.Localization.Localizer.GetText("Condition_Are_Met");
            // This subscription and the one below are removed in OnDestroy.
            _lblConditionMet.Click += ChangeToConditionMet;


            _lblConditionNotMet = _content.FindViewById<TextView>(Resource.Id.lbl_condition_not_met);
            _lblConditionNotMet.Typeface = GlobalInformation.REGULAR_FONT;
            _lblConditionNotMet.Text = global::Shared.Localization.Localizer.GetText("Condition_Are_Not_Met");
            _lblConditionNotMet.Click += ChangeToConditionNotMet;

            _lblStartBehaviour = _content.FindViewById<TextView>(Resource.Id.lbl_startBehaviour);
            _lblStartBehaviour.Typeface = GlobalInformation.REGULAR_FONT;
            _lblStartBehaviour.Text = global::Shared.Localization.Localizer.GetText("Start");

            _lblStopBehaviour = _content.FindViewById<TextView>(Resource.Id.lbl_stopBehaviour);
            _lblStopBehaviour.Typeface = GlobalInformation.REGULAR_FONT;
            _lblStopBehaviour.Text = global::Shared.Localization.Localizer.GetText("Stop");

            _lblAdvancedSettings = _content.FindViewById<TextView>(Resource.Id.lbl_advancedSettings);
            _lblAdvancedSettings.Typeface = GlobalInformation.REGULAR_FONT;
            _lblAdvancedSettings.Text = global::Shared.Localization.Localizer.GetText("General_Settings");
        }

        /// <summary>
        /// Shows the met panes and hides the not-met panes. The background gets the right arrow,
        /// the active label turns dark grey (102,102,102) and the other light grey (219,219,219).
        /// The device-specific rule for hiding empty panes is then reapplied.
        /// </summary>
        private void ChangeToConditionMet(object sender, EventArgs e)
        {
            _layoutCondition.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.condition_arrow_right));
            _lblConditionMet.SetTextColor(Color.Rgb(102, 102, 102));
            _lblConditionNotMet.SetTextColor(Color.Rgb(219, 219, 219));

            // Both met panes are made visible first, so a pane hidden earlier for being empty is
            // rechecked below rather than left hidden.
            _layoutStartBehaviour.Visibility = ViewStates.Visible;
            _layoutStopBehaviour.Visibility = ViewStates.Visible;
            _layoutFalseStartBehaviour.Visibility = ViewStates.Gone;
            _layoutFalseStopBehaviour.Visibility = ViewStates.Gone;

            if (GlobalInformation.IS_TABLET)
            {
                if (_layoutStartBehaviour.ChildCount == 0 && _layoutStopBehaviour.ChildCount == 0)
                {
                    _layoutStartBehaviour.Visibility = ViewStates.Gone;
                    _layoutStopBehaviour.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                if (_layoutStartBehaviour.ChildCount == 0)
                    _layoutStartBehaviour.Visibility = ViewStates.Gone;

                if (_layoutStopBehaviour.ChildCount == 0)
                    _layoutStopBehaviour.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Mirror of ChangeToConditionMet: left arrow, not-met label highlighted, not-met panes
        /// shown and met panes hidden, with the same tablet-together or phone-each rule for empty
        /// panes.
        /// </summary>
        private void ChangeToConditionNotMet(object sender, EventArgs e)
        {
            _layoutCondition.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.condition_arrow_left));
            _lblConditionNotMet.SetTextColor(Color.Rgb(102, 102, 102));
            _lblConditionMet.SetTextColor(Color.Rgb(219, 219, 219));

            _layoutStartBehaviour.Visibility = ViewStates.Gone;
            _layoutStopBehaviour.Visibility = ViewStates.Gone;
            _layoutFalseStartBehaviour.Visibility = ViewStates.Visible;
            _layoutFalseStopBehaviour.Visibility = ViewStates.Visible;
            if (GlobalInformation.IS_TABLET)
            {
                if (_layoutFalseStartBehaviour.ChildCount == 0 && _layoutFalseStopBehaviour.ChildCount == 0)
                {
                    _layoutFalseStartBehaviour.Visibility = ViewStates.Gone;
                    _layoutFalseStopBehaviour.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                if (_layoutFalseStartBehaviour.ChildCount == 0)
                    _layoutFalseStartBehaviour.Visibility = ViewStates.Gone;

                if (_layoutFalseStopBehaviour.ChildCount == 0)
                    _layoutFalseStopBehaviour.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Indexes the list named by the element-type extra; position defaults to 0 when the extra
        /// is absent, and an unknown element type leaves _outputPart unchanged.
        /// </summary>
        private void FindOutput()
        {
            int position = Intent.GetIntExtra(POSITION, 0);
            string elementType = Intent.GetStringExtra(ELEMENT_TYPE);
            switch (elementType)
            {
                case "Motors":
                    _outputPart = GlobalInformation.CURRENT_ACTION.Motors[position];
                    break;
                case "Lights":
                    _outputPart = GlobalInformation.CURRENT_ACTION.Lights[position];
                    break;
                case "Others":
                    _outputPart = GlobalInformation.CURRENT_ACTION.Others[position];
                    break;
            }
        }

        /// <summary>
        /// Because orientation and screen-size changes are declared as handled, the activity
        /// survives rotation, and only the content width is reapplied here.
        /// </summary>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            KeepContentLayoutWidthAsPoirtrait();
        }
        /// <summary>
        /// After base teardown, unhooks the two label click handlers and releases references. The
        /// null checks cover the unconditional path, where those labels were never bound. Stored
        /// value controls are disposed; padding copies and placeholders are not disposed here.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
			
			if(_lblConditionMet != null)
			{
				_lblConditionMet.Click -= ChangeToConditionMet;
				_lblConditionMet = null;
			}
			
			if(_lblConditionNotMet != null)
			{
				_lblConditionNotMet.Click -= ChangeToConditionNotMet;
				_lblConditionNotMet = null;
			}
			
			_inflater = null;
			_outputPart = null;
			_content = null;
			
			_layoutBoostTimeValue = null;
			_layoutBehaviourStart = null;
			_layoutBehaviourStop = null;
			_layoutContent = null;
			
			_layoutFalseStartBehaviour = null;
			_layoutFalseStopBehaviour = null;
			_layoutStartBehaviour = null;
			_layoutStopBehaviour = null;
			_layoutAdvancedSettings = null;
			
			_layoutCondition = null;

			_onValues = null;
			_offValues = null;
			
			_lblStartBehaviour = null;
			_lblStopBehaviour = null;
			_lblAdvancedSettings = null;
			
			// Each stored control is disposed only when it was created, because AddValueControls
			// fills just the fields that match the output type and values found.
			if(_motorGeneralValueControl != null)
			{
				_motorGeneralValueControl.Dispose();
				_motorGeneralValueControl = null;
			}
			
			if(_onDelayValueControl != null)
			{
				_onDelayValueControl.Dispose();
				_onDelayValueControl = null;
			}
			
			if(_offDelayValueControl != null)
			{
				_offDelayValueControl.Dispose();
				_offDelayValueControl = null;
			}
			
			if(_onMotorPercentageControl != null)
			{
				_onMotorPercentageControl.Dispose();
				_onMotorPercentageControl = null;
			}
			
			if(_offMotorPercentageControl != null)
			{
				_offMotorPercentageControl.Dispose();
				_offMotorPercentageControl = null;
			}
			
			if(_onSpeedValueControl != null)
			{
				_onSpeedValueControl.Dispose();
				_onSpeedValueControl = null;
			}
			
			if(_offSpeedValueControl != null)
			{
				_offSpeedValueControl.Dispose();
				_offSpeedValueControl = null;
			}
			
			if(_ventilationGeneralValueControl != null)
			{
				_ventilationGeneralValueControl.Dispose();
				_ventilationGeneralValueControl = null;
			}
			
			if(_onVentilationValueControl != null)
			{
				_onVentilationValueControl.Dispose();
				_onVentilationValueControl = null;
			}
			
			if(_offVentilationValueControl != null)
			{
				_offVentilationValueControl.Dispose();
				_offVentilationValueControl = null;
			}
			
			if(_onThermostatValueControl != null)
			{
				_onThermostatValueControl.Dispose();
				_onThermostatValueControl = null;
			}
			
			if(_offThermostatValueControl != null)
			{
				_offThermostatValueControl.Dispose();
				_offThermostatValueControl = null;
			}
			
			// Forces a garbage collection once all fields have been released.
			GC.Collect();
        }
    }
}
