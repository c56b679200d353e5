/*
 * Android screen for editing the recurrence of a calendar TimeValue that belongs to an automation
 * part or a condition of the current action, picked by the intent's position and element type.
 * OnCreate finds that TimeValue and clones it as a baseline. It then builds toggle buttons for the
 * recurrence kind, months, week-of-month occurrences and weekdays, plus a slider for the interval,
 * wires the handlers and draws everything through UpdateViews. Each click writes straight into the
 * model's fields or arrays and then calls UpdateViews, which shows or hides groups by recurrence
 * and refreshes the interval text. UpdateValue calls SaveTimeValue only when the model differs
 * from the baseline, and OnDestroy detaches handlers and clears references.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.Linq;

using Android.App;
using Activity = Android.App.Activity;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Localization;
using Shared.Model;
using Shared.ElvinixValues;
using Shared.Utilities;
using ValnoNex.Utilities;

namespace ValnoNex
{
    /// <summary>
    /// Listing orientation, screen size and keyboard changes here means Android keeps the activity
    /// alive for them and calls OnConfigurationChanged instead of recreating it, so the edited
    /// model and built buttons survive a rotation.
    /// </summary>
    [Activity(Label = "GenericCalendarActivity",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard)]
    public class GenericCalendarActivity : RootActivity
    {
        /// <summary>
        /// Selects which button group DrawButton and UpdateViews work on; All draws every group.
        /// These values are only compared in switches inside this class and are never written into
        /// the model.
        /// </summary>
        private new enum ButtonType
        {
            Interval = 0,
            Month = 1,
            Week = 2,
            Day = 4,
            All = 5
        }

        /// <summary>
        /// Lowest interval the slider and the model may hold; progress below it is pushed back up
        /// to it, and it is also the threshold at which the label switches from the counted "every
        /// X" form to the singular form.
        /// </summary>
        private const byte INTERVAL_MIN_VALUE = 1;
        /// <summary>
        /// Months per row on phones: the 12 month buttons become 4 rows of 3.
        /// </summary>
        private const int MONTH_PER_ROW_PHONE = 3;
        private const float NAVIGATION_BUTTON_PERCENT = 0.12f;
        protected LinearLayout _layoutSliderContent;
        protected TextView _lblSchemeTitle;
        /// <summary>
        /// Passed to ResolutionHelper.AdjustContentWidth; nothing in this class assigns it, so it
        /// stays false unless a derived class sets it.
        /// </summary>
        protected bool _isCondition;

        private LinearLayout _layoutWeekly, _layoutMonthly, _layoutOccurence;
        private LinearLayout _layoutInterval, _layoutRecurrence, _layoutPreviousImage;
        private LinearLayout _layoutSeekBar, _layoutDayWeekPhone;
        private LinearLayout _layoutOccurencePhone, _layoutWeeklyPhone;
        private LinearLayout _layoutSeperatedPhone;
        private RelativeLayout _layoutRecurrenceSchemeContent, _layoutWholeContent;
        private RelativeLayout _layoutMultipleMode, _layoutStartDate, _layoutCalendar;

        private ImageView _imgPreviousNavigation, _imgNextNavigation;
        private TextView _lblEveryYears, _lblStartingDate, _lblTitleBar, _lblCalendarTitle;
        /// <summary>
        /// One button per recurrence kind, indexed like _intervalOptions so that index i matches
        /// the Recurrence whose byte value is i; kept as an array so a click can deselect the
        /// others.
        /// </summary>
        private CalendarToggleButton[] _intervalButtons;
        /// <summary>
        /// Button labels built in InitializeValue; their counts (4 interval kinds, 12 months, 5
        /// weeks, 7 days) decide how many buttons DrawButton creates.
        /// </summary>
        private List<String> _intervalOptions, _monthOptions, _weekOptions, _dayOptions;

        private CustomSlider _slider;
        /// <summary>
        /// _timeValue is the model every click edits in place; _originalTimeValue is a clone taken
        /// in OnCreate and after each ValueChanged, against which UpdateValue decides whether
        /// anything needs saving.
        /// </summary>
        protected TimeValue _timeValue, _originalTimeValue;
        /// <summary>
        /// Filled only when the screen was opened for a condition, from that condition's duration
        /// value.
        /// </summary>
        protected TimeDurationValue _timeDurationValue;
        private Button _backButton;

        public GenericCalendarActivity()
           : base()
        {

        }

        /// <summary>
        /// Text for the start-date label, built from the model's first year, month and day; empty
        /// when there is no model.
        /// </summary>
        private string StartingDate
        {
            get
            {
                if (_timeValue != null)
                {
                    // The DateTime constructor throws ArgumentOutOfRangeException when FirstYear,
                    // FirstMonth and FirstDay do not form a valid date, so the model must hold one
                    // before this property is read.
                    DateTime tempDate = new DateTime((Int32)_timeValue.FirstYear, (Int32)_timeValue.FirstMonth, (Int32)_timeValue.FirstDay);
                    string year = tempDate.ToString("yyyy");
                    string month = Localizer.GetText(DateTimeHelper.GetMonthLocalizerKey(tempDate.Month));
                    string day = tempDate.ToString("dd");
                    // The day uses "dd", so day 7 prints as "07"; the month name comes from the
                    // localizer rather than the culture, giving the localized "Starting_From"
                    // text, then day, localized month and four-digit year.
                    return String.Format("{0} {1} {2} {3}", Localizer.GetText("Starting_From"), day, month, year);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Tablets and phones inflate different layouts; later steps use the phone-only
            // containers whenever IS_TABLET is false.
            SetContentView(GlobalInformation.IS_TABLET ? Resource.Layout.ValuesCalendar : Resource.Layout.ValuesCalendar_phone);
            // Must run first because every later step reads _timeValue. If the element type extra
            // is neither Automation nor Conditions, or no calendar value is found, _timeValue
            // stays null and the subscription on the next line throws.
            FindControl();
            _timeValue.ValueChanged += OnValueChanged;
            // Baseline for UpdateValue: edits are compared against this copy, not against the live
            // object that the handlers change.
            _originalTimeValue = TimeValueHelper.Clone(_timeValue);

            // Views are looked up here before InitializeValue writes into the title labels, and
            // the option lists InitializeValue builds must exist before UpdateViews draws any
            // buttons.
            InitializeElement();
            InitializeValue();
            // Handlers are attached only after InitializeElement set the slider's first progress,
            // so that initial assignment does not pass through Moved_RecurrenceSlider and touch
            // the model.
            SetEvent();
            // Draws all four button groups and sets the interval text; from this point on,
            // assigning slider progress does fire Moved_RecurrenceSlider.
            UpdateViews(ButtonType.All);

            // Also called from OnConfigurationChanged, so the content width follows the current
            // screen size.
            AdjustContentWidth();

            _lblStartingDate.Text = StartingDate;
            _slider.UpdateColorArrow(INTERVAL_MIN_VALUE);
            _backButton = FindViewById<Button>(Resource.Id.BackButton);

            // Phones size the back button to 87 by 38 density-independent units, converted to
            // pixels by multiplying with DENSITY.
            if (!GlobalInformation.IS_TABLET)
            {
                _backButton.LayoutParameters.Height = (Int32)(38 * GlobalInformation.DENSITY);
                _backButton.LayoutParameters.Width = (Int32)(87 * GlobalInformation.DENSITY);
            }

            _backButton.Click += BackButtonOnClick;
        }

        void BackButtonOnClick(object sender, EventArgs eventArgs)
        {
            // Detaching first means a second tap arriving before the activity has closed does not
            // call OnBackPressed again.
            _backButton.Click -= BackButtonOnClick;
            OnBackPressed();
        }

        /// <summary>
        /// Empty hooks for the navigation arrows, attached in SetEvent; derived classes may
        /// override them.
        /// </summary>
        protected virtual void Clicked_PreviousNavigationButton(object sender, EventArgs args)
        {

        }

        protected virtual void Clicked_NextNavigationButton(object sender, EventArgs args)
        {

        }

        /// <summary>
        /// Slider handler: clamps progress to at least INTERVAL_MIN_VALUE, stores it in the model's
        /// Interval as a byte, and refreshes the interval text and the arrow colours.
        /// </summary>
        protected virtual void Moved_RecurrenceSlider(object sender, EventArgs args)
        {
            // Progress 0 would mean "every 0 units", so it is lifted to 1. Assigning Progress
            // inside the handler raises ProgressChanged again, and that second call passes this
            // check.
            if (_slider.SeekBar.Progress < INTERVAL_MIN_VALUE)
            {
                _slider.SeekBar.Progress = INTERVAL_MIN_VALUE;
            }
            _timeValue.Interval = (Byte)_slider.SeekBar.Progress;
            _lblEveryYears.Text = GetCurrentIntervals();
            _slider.UpdateColorArrow(INTERVAL_MIN_VALUE);
        }

        /// <summary>
        /// Flips a weekday button and mirrors its new state into the model's Weekdays at the
        /// button's Index. A sender that is not a CalendarToggleButton changes nothing, but the
        /// view is still refreshed.
        /// </summary>
        protected virtual void Clicked_DayButton(object sender, EventArgs args)
        {
            CalendarToggleButton button = sender as CalendarToggleButton;
            if (button != null)
            {
                if (button.IsSelected == true)
                {
                    button.IsSelected = false;
                }
                else
                {
                    button.IsSelected = true;
                }
                _timeValue.Weekdays[button.Index] = button.IsSelected;
            }
            // Only the day group is passed, yet UpdateViews still recomputes every group's
            // visibility and the interval text; buttons already drawn are not created again.
            UpdateViews(ButtonType.Day);
        }

        /// <summary>
        /// Makes the interval buttons behave like a radio group: the clicked one is selected, the
        /// model's Recurrence follows it, and the others are deselected.
        /// </summary>
        private void Clicked_IntervalButton(Object sender, EventArgs e)
        {
            CalendarToggleButton button = sender as CalendarToggleButton;
            button.IsSelected = true;
            // The Tag holds the button's index, and DrawButton selects a button when its index
            // equals the Recurrence byte value, so the same number converts back into the kind
            // shown on the button.
            _timeValue.Recurrence = (Recurrence)(byte)(int)button.Tag;

            // Deselects each button whose Tag differs from the clicked button's, leaving only the
            // clicked one selected.
            for (int i = 0; i < _intervalOptions.Count; i++)
            {
                if (_intervalButtons[i].Tag != button.Tag)
                {
                    _intervalButtons[i].IsSelected = false;
                }
            }
            UpdateViews(ButtonType.Interval);
            // Changing the kind can reveal or hide groups but not the interval; the slider is
            // resynced with the model and never set below 1.
            _slider.SeekBar.Progress = (_timeValue.Interval < INTERVAL_MIN_VALUE) ? INTERVAL_MIN_VALUE : _timeValue.Interval;
        }

        /// <summary>
        /// Same toggle pattern as the weekday buttons, writing into the model's Months; UpdateViews
        /// shows this group only for Yearly.
        /// </summary>
        protected virtual void Clicked_MonthButton(Object sender, EventArgs e)
        {
            CalendarToggleButton button = sender as CalendarToggleButton;
            if (button != null)
            {
                if (button.IsSelected == true)
                {
                    button.IsSelected = false;
                }
                else
                {
                    button.IsSelected = true;
                }
                _timeValue.Months[button.Index] = button.IsSelected;
            }
            UpdateViews(ButtonType.Month);
        }

        /// <summary>
        /// Same toggle pattern again, writing into Occurences, the week-of-month flags that
        /// UpdateViews shows for Monthly and Yearly.
        /// </summary>
        protected virtual void Clicked_WeekButton(Object sender, EventArgs e)
        {
            CalendarToggleButton button = sender as CalendarToggleButton;
            if (button != null)
            {
                if (button.IsSelected == true)
                {
                    button.IsSelected = false;
                }
                else
                {
                    button.IsSelected = true;
                }
                _timeValue.Occurences[button.Index] = button.IsSelected;
            }
            UpdateViews(ButtonType.Week);
        }

        /// <summary>
        /// Locates the TimeValue to edit from the intent: "elementtype" picks automation part or
        /// condition, and "position" indexes into the current action's list.
        /// </summary>
        private void FindControl()
        {
            // Defaults to 0 when the launching intent carries no position.
            int position = Intent.GetIntExtra("position", 0);
            string type = Intent.GetStringExtra("elementtype");
            switch (type)
            {
                case "Automation":
                    {
                        AutomationPart automation;
                        automation = GlobalInformation.CURRENT_ACTION.AutomationParts[position];
                        // The as cast leaves _timeValue null when the part's value is not a
                        // TimeValue.
                        _timeValue = automation.ElvinixValue as TimeValue;
                    }
                    break;
                case "Conditions":
                    {
                        ConditionPart condition;
                        condition = GlobalInformation.CURRENT_ACTION.Conditions[position];
                        // Find returns the first value of each type, or null when the condition
                        // has none; the duration value is kept alongside the calendar value.
                        _timeValue = condition.GeneralValues.Find(x => x.ElvinixValueType == ElvinixValueTypeEnum.Calendartime) as TimeValue;
                        _timeDurationValue = condition.GeneralValues.Find(x => x.ElvinixValueType == ElvinixValueTypeEnum.Duration) as TimeDurationValue;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the slider, looks up views and places the slider into its container, then applies
        /// the device-specific layout changes.
        /// </summary>
        private void InitializeElement()
        {
            _slider = new CustomSlider(this);
            InitializeLayout();
            InitializeImageView();
            InitializeTextView();
            // The slider replaces whatever the seek-bar container held in the inflated layout.
            _layoutSeekBar.RemoveAllViews();
            _layoutSeekBar.AddView(_slider);
            if (!GlobalInformation.IS_TABLET)
            {
                // Phones restructure the scheme area into a vertical stack before any buttons are
                // drawn.
                SetRecurrenceLayout();
            }
            else
            {
                // Hidden on tablets until UpdateViews shows them for the current recurrence.
                _layoutOccurence.Visibility = ViewStates.Gone;
                _layoutWeekly.Visibility = ViewStates.Gone;
            }
            // SetEvent has not run yet, so this assignment does not reach Moved_RecurrenceSlider
            // or change the model.
            _slider.SeekBar.Progress = _timeValue.Interval;
        }

        /// <summary>
        /// Phone only: rebuilds the scheme container as a vertical stack of spacer, a horizontal
        /// row holding the multiple-mode block, spacer, slider container, start-date container and
        /// a closing spacer.
        /// </summary>
        private void SetRecurrenceLayout()
        {
            _layoutDayWeekPhone.Visibility = ViewStates.Visible;
            _layoutRecurrence.RemoveAllViews();
            _layoutRecurrence.Orientation = Android.Widget.Orientation.Vertical;
            // Zero width with a weight lets the horizontal row hand its spare width to this block
            // instead of sizing it by content.
            LinearLayout.LayoutParams _multipleModeParams = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 0.5f);
            _layoutMultipleMode.LayoutParameters = _multipleModeParams;
            RelativeLayout.LayoutParams _startDateParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            _startDateParams.AddRule(LayoutRules.CenterInParent);
            _lblStartingDate.LayoutParameters = _startDateParams;
            LinearLayout _schemeLayout = new LinearLayout(this);
            _schemeLayout.Orientation = Android.Widget.Orientation.Horizontal;
            _layoutRecurrence.AddView(GetSeparetedLayout());
            _schemeLayout.AddView(_layoutMultipleMode);
            _layoutRecurrence.AddView(_schemeLayout);
            // One LayoutParams object is shared by the seek-bar and start-date containers; both
            // fill the width and wrap their height.
            LinearLayout.LayoutParams _paremts = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            _layoutSeekBar.LayoutParameters = _paremts;
            _layoutStartDate.LayoutParameters = _paremts;
            _layoutRecurrence.AddView(GetSeparetedLayout());
            _layoutRecurrence.AddView(_layoutSeekBar);
            _layoutRecurrence.AddView(_layoutStartDate);
            _layoutRecurrence.AddView(GetSeparetedLayout());
        }

        /// <summary>
        /// Returns a new blank spacer, full width and 20 dp tall. A fresh instance is needed on
        /// every call because an Android view can have only one parent.
        /// </summary>
        private LinearLayout GetSeparetedLayout()
        {
            LinearLayout.LayoutParams _paremts = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (Int32)(20 * GlobalInformation.DENSITY));
            LinearLayout _seperatedLine = new LinearLayout(this);
            _seperatedLine.LayoutParameters = _paremts;
            return _seperatedLine;
        }

        /// <summary>
        /// Builds the label lists and sizes the interval button array, then sets the title texts
        /// and fonts.
        /// </summary>
        private void InitializeValue()
        {
            // Month and day names always come from en-US whatever the device culture, and are used
            // as localizer keys rather than shown directly.
            CultureInfo _cultureInfo = new CultureInfo("en-US");
            string[] _monthStirng = _cultureInfo.DateTimeFormat.AbbreviatedMonthNames;
            string[] _dayStirng = _cultureInfo.DateTimeFormat.DayNames;
            _intervalOptions = new List<string>()
            {
                Localizer.GetText("Daily"),
                Localizer.GetText("Weekly"),
                Localizer.GetText("Monthly"),
                Localizer.GetText("Yearly")
            };
            // One slot per recurrence kind on both device types; phone rows fill it with indexes 0
            // to 3.
            _intervalButtons = new CalendarToggleButton[_intervalOptions.Count];
            _monthOptions = new List<string>();
            _weekOptions = new List<string>();
            _dayOptions = new List<string>();
            // AbbreviatedMonthNames has 13 entries, the last one empty, so only the first 12 are
            // taken.
            for (int i = 0; i < 12; i++)
            {
                _monthOptions.Add(Localizer.GetText(_monthStirng[i]));
            }
            // Week_Count is a format string; i fills {0}, giving labels for the first to fifth
            // week of a month.
            for (int i = 1; i <= 5; i++)
            {
                _weekOptions.Add(String.Format(Localizer.GetText("Week_Count"), i));
            }
            // DayNames starts at Sunday; this loop adds Monday to Saturday and the next line
            // appends Sunday, so day button 0 is Monday and day button 6 is Sunday.
            for (int i = 1; i < 7; i++)
            {
                _dayOptions.Add(Localizer.GetText(_dayStirng[i]));
            }
            _dayOptions.Add(Localizer.GetText(_dayStirng[0]));
            // The title comes from the launching intent's "Current action name" extra.
            _lblTitleBar.Text = Intent.GetStringExtra("Current action name");

            _lblTitleBar.Typeface = GlobalInformation.REGULAR_FONT;
            _lblCalendarTitle.Text = Localizer.GetText("Calendar");
            _lblCalendarTitle.Typeface = GlobalInformation.REGULAR_FONT;

            _lblSchemeTitle.Text = Localizer.GetText("Recurrence_Scheme");
            _lblSchemeTitle.Typeface = GlobalInformation.REGULAR_FONT;
        }
        /*
         * Get the controls with theri layout name
         */
        private void InitializeLayout()
        {
            _layoutWeekly = FindViewById<LinearLayout>(Resource.Id.layout_weekly);
            _layoutMonthly = FindViewById<LinearLayout>(Resource.Id.layout_monthly);
            _layoutOccurence = FindViewById<LinearLayout>(Resource.Id.layout_occurence);
            _layoutInterval = FindViewById<LinearLayout>(Resource.Id.layout_interval);
            _layoutRecurrence = FindViewById<LinearLayout>(Resource.Id.layout_scheme);
            _layoutSliderContent = FindViewById<LinearLayout>(Resource.Id.layout_slider_content);
            _layoutPreviousImage = FindViewById<LinearLayout>(Resource.Id.layout_slider_previousNavigation);
            _layoutSeekBar = FindViewById<LinearLayout>(Resource.Id.layout_slider_graph);
            _layoutDayWeekPhone = FindViewById<LinearLayout>(Resource.Id.layout_phone_weekly);
            _layoutWeeklyPhone = FindViewById<LinearLayout>(Resource.Id.layout_weeklyphone);
            _layoutOccurencePhone = FindViewById<LinearLayout>(Resource.Id.layout_occurencephone);
            _layoutSeperatedPhone = FindViewById<LinearLayout>(Resource.Id.layout_seperated);
            _layoutRecurrenceSchemeContent = FindViewById<RelativeLayout>(Resource.Id.scheme_content);
            _layoutWholeContent = FindViewById<RelativeLayout>(Resource.Id.calendar_content);
            _layoutMultipleMode = FindViewById<RelativeLayout>(Resource.Id.layout_andmoedontequalother_inscheme);
            _layoutStartDate = FindViewById<RelativeLayout>(Resource.Id.layout_startdate_inscheme);
            _layoutCalendar = FindViewById<RelativeLayout>(Resource.Id.layout_calendarinfo_inscheme);
        }
        /*
            * Get the Image views of the navigation buttons
            */
        private void InitializeImageView()
        {
            _imgPreviousNavigation = FindViewById<ImageView>(Resource.Id.imageview_slider_previousNavigationbutton);
            _imgNextNavigation = FindViewById<ImageView>(Resource.Id.imageview_slider_nextNavigationbutton);
        }

        private void InitializeTextView()
        {
            // This label shows the text GetCurrentIntervals builds, such as the singular or
            // counted recurrence phrase.
            _lblEveryYears = FindViewById<TextView>(Resource.Id.label_current_intervals);
            _lblEveryYears.Typeface = GlobalInformation.REGULAR_FONT;
            _lblStartingDate = FindViewById<TextView>(Resource.Id.label_startingdate);
            _lblStartingDate.Typeface = GlobalInformation.REGULAR_FONT;
            _lblTitleBar = FindViewById<TextView>(Resource.Id.lblDescription);
            _lblStartingDate.Typeface = GlobalInformation.REGULAR_FONT;
            _lblSchemeTitle = FindViewById<TextView>(Resource.Id.lblScheme);
            _lblSchemeTitle.Typeface = GlobalInformation.REGULAR_FONT;
            _lblCalendarTitle = FindViewById<TextView>(Resource.Id.lblCalendar);
            _lblCalendarTitle.Typeface = GlobalInformation.REGULAR_FONT;
        }
        /*
        * Create the Buttons according to the button type
        */
        private void DrawButton(Int32 buttonNumbers, ButtonType buttonType)
        {
            // One pass per button on tablets and for the week and day groups; on phones the
            // interval and month groups build a whole row per pass, so buttonNumbers is the row
            // count there.
            for (int i = 0; i < buttonNumbers; i++)
            {
                switch (buttonType)
                {
                    case ButtonType.Interval:
                        {
                            // Guard against drawing twice: the container gains one child per pass,
                            // so a first draw runs to the end and any later call, when the child
                            // count already equals buttonNumbers, adds nothing. Tablet example:
                            // four interval buttons pass at child counts 0 to 3, then 4 stops
                            // every later redraw.
                            if (_layoutInterval.ChildCount != buttonNumbers)
                            {
                                if (GlobalInformation.IS_TABLET)
                                {
                                    _intervalButtons[i] = new CalendarToggleButton(this);
                                    _intervalButtons[i].CurrentPosition = GetCurrentButtonPosition(i, buttonNumbers);
                                    _intervalButtons[i].SetAttributes(_intervalOptions[i], i, 1f / buttonNumbers, false);
                                    // Selected when its index equals the model's Recurrence byte
                                    // value.
                                    _intervalButtons[i].IsSelected = ((byte)_timeValue.Recurrence == (byte)i);
                                    _intervalButtons[i].Tag = i;
                                    _intervalButtons[i].Click += Clicked_IntervalButton;
                                    _layoutInterval.AddView(_intervalButtons[i]);
                                }
                                else
                                {
                                    // With buttonNumbers 2, pass i builds row i from indexes j =
                                    // 2i to 2i + 1, so the rows hold options 0 and 1, then 2 and
                                    // 3, each button at weight 0.5.
                                    _layoutInterval.Orientation = Android.Widget.Orientation.Vertical;
                                    LinearLayout _linearLayout = new LinearLayout(this);
                                    LinearLayout.LayoutParams _layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                                    _linearLayout.LayoutParameters = _layoutParams;
                                    _linearLayout.Orientation = Android.Widget.Orientation.Horizontal;
                                    for (int j = i * buttonNumbers; j < buttonNumbers * (1 + i); j++)
                                    {
                                        _intervalButtons[j] = new CalendarToggleButton(this);
                                        _intervalButtons[j].CurrentPosition = GetCurrentButtonPosition(j, buttonNumbers * (1 + i));
                                        _intervalButtons[j].SetAttributes(_intervalOptions[j], _intervalButtons.Length, 0.5f, false);
                                        _intervalButtons[j].SeIntervalButtonPositon(j);
                                        _intervalButtons[j].IsSelected = ((byte)_timeValue.Recurrence == (byte)j);
                                        // The Tag, not the index argument given to SetAttributes,
                                        // is what Clicked_IntervalButton reads to set Recurrence.
                                        _intervalButtons[j].Tag = j;
                                        _intervalButtons[j].Click += Clicked_IntervalButton;
                                        _linearLayout.AddView(_intervalButtons[j]);
                                    }
                                    _layoutInterval.AddView(_linearLayout);
                                }
                            }
                            break;
                        }
                    case ButtonType.Month:
                        {
                            // Same guard as the interval group; on phones each child is a row, so
                            // four rows end the drawing.
                            if (_layoutMonthly.ChildCount != buttonNumbers)
                            {
                                if (GlobalInformation.IS_TABLET)
                                {
                                    CalendarToggleButton _button = new CalendarToggleButton(this);
                                    _button.CurrentPosition = GetCurrentButtonPosition(i, buttonNumbers);
                                    _button.SetAttributes(_monthOptions[i], i, 1f / buttonNumbers, false);
                                    _button.IsSelected = _timeValue.Months[i];
                                    _button.Click += Clicked_MonthButton;
                                    _layoutMonthly.AddView(_button);
                                }
                                else
                                {
                                    _layoutMonthly.Orientation = Android.Widget.Orientation.Vertical;
                                    LinearLayout _linearLayout = new LinearLayout(this);
                                    LinearLayout.LayoutParams _layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                                    _linearLayout.LayoutParameters = _layoutParams;
                                    _linearLayout.Orientation = Android.Widget.Orientation.Horizontal;
                                    // Pass i builds row i from months j = 3i to 3i + 2, so
                                    // buttonNumbers 4 gives rows 0 to 2, 3 to 5, 6 to 8 and 9 to
                                    // 11, each button at a third of the row.
                                    for (int j = i * MONTH_PER_ROW_PHONE; j < MONTH_PER_ROW_PHONE * (1 + i); j++)
                                    {
                                        CalendarToggleButton _isMonthSelectButton = new CalendarToggleButton(this);
                                        _isMonthSelectButton.CurrentPosition = GetCurrentButtonPosition(j, buttonNumbers);
                                        _isMonthSelectButton.SetAttributes(_monthOptions[j], j, 0.33333334f, false);
                                        _isMonthSelectButton.SetMonthButtonPositon(j);
                                        _isMonthSelectButton.IsSelected = _timeValue.Months[j];
                                        _isMonthSelectButton.Click += Clicked_MonthButton;
                                        _linearLayout.AddView(_isMonthSelectButton);
                                    }
                                    _layoutMonthly.AddView(_linearLayout);
                                }
                            }
                            break;
                        }
                    case ButtonType.Week:
                        {
                            // Week and day groups add one button per pass on both device types;
                            // phones put them in their own containers at full weight instead of
                            // sharing a row.
                            if ((GlobalInformation.IS_TABLET ? _layoutWeekly.ChildCount : _layoutWeeklyPhone.ChildCount) != buttonNumbers)
                            {
                                CalendarToggleButton _button = new CalendarToggleButton(this);
                                _button.CurrentPosition = GetCurrentButtonPosition(i, buttonNumbers);
                                _button.SetAttributes(_weekOptions[i], i, GlobalInformation.IS_TABLET ? 1f / buttonNumbers : 1f, true);
                                _button.IsSelected = _timeValue.Occurences[i];
                                _button.Click += Clicked_WeekButton;
                                if (GlobalInformation.IS_TABLET)
                                    _layoutWeekly.AddView(_button);
                                else
                                    _layoutWeeklyPhone.AddView(_button);
                            }
                            break;
                        }
                    case ButtonType.Day:
                        {
                            if ((GlobalInformation.IS_TABLET ? _layoutOccurence.ChildCount : _layoutOccurencePhone.ChildCount) != buttonNumbers)
                            {
                                CalendarToggleButton _button = new CalendarToggleButton(this);
                                _button.CurrentPosition = GetCurrentButtonPosition(i, buttonNumbers);
                                _button.SetAttributes(_dayOptions[i], i, GlobalInformation.IS_TABLET ? 1f / buttonNumbers : 1f, false);
                                _button.IsSelected = _timeValue.Weekdays[i];
                                _button.Click += Clicked_DayButton;
                                if (GlobalInformation.IS_TABLET)
                                    _layoutOccurence.AddView(_button);
                                else
                                    _layoutOccurencePhone.AddView(_button);
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gives a button's place in its group as one of three strings, stored in CurrentPosition:
        /// index 0 is first, buttonNumbers minus 1 is last, anything else is centre. For 7 day
        /// buttons: 0 first, 6 last, 1 to 5 centre; with a single button the first case wins.
        /// </summary>
        private String GetCurrentButtonPosition(Int32 position, Int32 buttonNumbers)
        {
            if (position == 0)
            {
                return "First position";
            }
            else if (position == buttonNumbers - 1)
            {
                return "Last position";
            }
            else
            {
                return "Center position";
            }
        }


        /*
        * Set seek bar and imageview click event
        */
        private void SetEvent()
        {
            // ProgressChanged also fires for values set in code, so every programmatic slider move
            // after this point updates the model through Moved_RecurrenceSlider.
            _slider.SeekBar.ProgressChanged += Moved_RecurrenceSlider;
            _imgPreviousNavigation.Click += Clicked_PreviousNavigationButton;
            _imgNextNavigation.Click += Clicked_NextNavigationButton;
        }

        /// <summary>
        /// Resets both the slider and the model to the minimum interval; setting Progress first
        /// fires Moved_RecurrenceSlider when the value changes, which stores the same value.
        /// </summary>
        protected virtual void Clicked_EveryYearImageView()
        {
            _slider.SeekBar.Progress = INTERVAL_MIN_VALUE;
            _timeValue.Interval = INTERVAL_MIN_VALUE;
        }

        /// <summary>
        /// Normalises the model's interval to at least 1, recolours and refreshes the interval
        /// text, and moves the slider to match; a changed progress then re-enters
        /// Moved_RecurrenceSlider, which writes the same value back.
        /// </summary>
        protected virtual void Clicked_EveryYearsImageView()
        {
            _lblEveryYears.SetTextColor(Color.Rgb(16, 5, 3));
            _timeValue.Interval = _timeValue.Interval < INTERVAL_MIN_VALUE ? INTERVAL_MIN_VALUE : _timeValue.Interval;
            _lblEveryYears.Text = GetCurrentIntervals();
            _slider.SeekBar.Progress = (_timeValue.Interval < INTERVAL_MIN_VALUE) ? INTERVAL_MIN_VALUE : _timeValue.Interval;
        }

        /// <summary>
        /// Calls SaveTimeValue only when the model differs from the baseline clone, then stops
        /// listening for ValueChanged, so after this call OnValueChanged no longer refreshes the
        /// screen.
        /// </summary>
        protected void UpdateValue()
        {
            if (TimeValueHelper.Equals(_timeValue, _originalTimeValue) == false)
            {
                _timeValue.SaveTimeValue();
            }
            _timeValue.ValueChanged -= OnValueChanged;
        }

        /// <summary>
        /// Redraws after the model raises ValueChanged and moves the baseline to the new state, so
        /// those changes are not treated as unsaved edits by UpdateValue.
        /// </summary>
        void OnValueChanged(ElvinixValue sender)
        {
            if (_timeValue != null)
            {
                UpdateViews(ButtonType.All);
                _originalTimeValue = TimeValueHelper.Clone(_timeValue);
            }
        }

        /// <summary>
        /// Picks the counted phrase for the recurrence and fills in Interval when it is above 1; at
        /// 1 or below it returns the singular phrase instead. Example: Weekly with Interval 3 gives
        /// EveryXWeeks with 3 in {0}; Weekly with Interval 1 gives EveryWeek.
        /// </summary>
        private string GetCurrentIntervals()
        {
            string _text = string.Empty;
            if (_timeValue != null)
            {
                switch (_timeValue.Recurrence)
                {
                    case Recurrence.Daily:
                        {
                            _text = Localizer.GetText("EveryXDays");
                            break;
                        }
                    case Recurrence.Monthly:
                        {
                            _text = Localizer.GetText("EveryXMonths");
                            break;
                        }
                    case Recurrence.Weekly:
                        {
                            _text = Localizer.GetText("EveryXWeeks");
                            break;
                        }
                    case Recurrence.Yearly:
                        {
                            _text = Localizer.GetText("EveryXYears");
                            break;
                        }
                }
                if (_timeValue.Interval > INTERVAL_MIN_VALUE)
                {
                    return string.Format(_text, _timeValue.Interval);
                }
                else
                {
                    return GetEveryYearString();
                }
            }
            // Reached only when there is no model, returning the empty string.
            return _text;
        }

        /// <summary>
        /// Singular phrase used when the interval is 1; a recurrence outside the four known kinds
        /// yields an empty string.
        /// </summary>
        private String GetEveryYearString()
        {
            switch (_timeValue.Recurrence)
            {
                case Recurrence.Daily:
                    {
                        return Localizer.GetText("EveryDay");
                    }
                case Recurrence.Monthly:
                    {
                        return Localizer.GetText("EveryMonth");
                    }
                case Recurrence.Weekly:
                    {
                        return Localizer.GetText("EveryWeek");
                    }
                case Recurrence.Yearly:
                    {
                        return Localizer.GetText("EveryYear");
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Central refresh called after every change: sets each group's visibility from the
        /// recurrence kind, draws the requested groups when they are still missing, then syncs the
        /// slider and interval text with the model.
        /// </summary>
        private void UpdateViews(ButtonType buttonType)
        {
            if (_timeValue != null)
            {
                if (_layoutMonthly != null)
                {
                    // Month buttons are shown only for Yearly.
                    _layoutMonthly.Visibility = (_timeValue.Recurrence == Recurrence.Yearly) ? ViewStates.Visible : ViewStates.Gone;
                }
                if (_layoutWeekly != null && _layoutOccurence != null)
                {
                    if (GlobalInformation.IS_TABLET)
                    {
                        // Tablet: week-of-month buttons for Monthly and Yearly, weekday buttons
                        // for Weekly, Monthly and Yearly; Daily hides both.
                        _layoutWeekly.Visibility = (_timeValue.Recurrence == Recurrence.Monthly || _timeValue.Recurrence == Recurrence.Yearly) ? ViewStates.Visible : ViewStates.Gone; ;
                        _layoutOccurence.Visibility = (_timeValue.Recurrence == Recurrence.Weekly || _timeValue.Recurrence == Recurrence.Monthly || _timeValue.Recurrence == Recurrence.Yearly) ? ViewStates.Visible : ViewStates.Gone;
                    }
                    else
                    {
                        // Month-or-year implies week-or-month-or-year, so three cases occur:
                        // Monthly or Yearly shows the shared container and separator, Daily hides
                        // the container, and Weekly shows it without the separator because only
                        // the weekday buttons are visible.
                        Boolean _isMonthOrYear = (_timeValue.Recurrence == Recurrence.Monthly || _timeValue.Recurrence == Recurrence.Yearly);
                        Boolean _isWeekOrMonthOrYear = (_timeValue.Recurrence == Recurrence.Weekly || _timeValue.Recurrence == Recurrence.Monthly || _timeValue.Recurrence == Recurrence.Yearly);
                        _layoutWeeklyPhone.Visibility = _isMonthOrYear ? ViewStates.Visible : ViewStates.Gone;
                        _layoutOccurencePhone.Visibility = _isWeekOrMonthOrYear ? ViewStates.Visible : ViewStates.Gone;
                        if (_layoutDayWeekPhone != null && _layoutSeperatedPhone != null)
                        {
                            if (_isMonthOrYear && _isWeekOrMonthOrYear)
                            {
                                _layoutDayWeekPhone.Visibility = ViewStates.Visible;
                                _layoutSeperatedPhone.Visibility = ViewStates.Visible;
                            }
                            else if (_isMonthOrYear == false && _isWeekOrMonthOrYear == false)
                            {
                                _layoutDayWeekPhone.Visibility = ViewStates.Gone;
                            }
                            else
                            {
                                _layoutDayWeekPhone.Visibility = ViewStates.Visible;
                                _layoutSeperatedPhone.Visibility = ViewStates.Gone;
                            }
                        }
                    }

                }
                // Tablets pass one pass per option; phones pass row counts instead, 4 / 2 = 2
                // interval rows and 12 / 3 = 4 month rows.
                switch (buttonType)
                {
                    case ButtonType.All:
                        {

                            DrawButton(GlobalInformation.IS_TABLET ? _intervalOptions.Count : _intervalOptions.Count / 2, ButtonType.Interval);
                            DrawButton(GlobalInformation.IS_TABLET ? _monthOptions.Count : (_monthOptions.Count) / 3, ButtonType.Month);
                            DrawButton(_weekOptions.Count, ButtonType.Week);
                            DrawButton(_dayOptions.Count, ButtonType.Day);
                            break;
                        }
                    case ButtonType.Day:
                        {
                            DrawButton(_dayOptions.Count, buttonType);
                            break;
                        }
                    case ButtonType.Week:
                        {
                            DrawButton(_weekOptions.Count, buttonType);
                            break;
                        }
                    case ButtonType.Interval:
                        {
                            DrawButton(GlobalInformation.IS_TABLET ? _intervalOptions.Count : _intervalOptions.Count / 2, buttonType);
                            break;
                        }
                    case ButtonType.Month:
                        {
                            DrawButton(GlobalInformation.IS_TABLET ? _monthOptions.Count : (_monthOptions.Count) / 3, buttonType);
                            break;
                        }
                    default:
                        break;
                }
                // Brings the interval text, its colour and the slider in line with the model after
                // any redraw, lifting an interval below 1 to 1.
                if (_timeValue != null)
                {
                    Clicked_EveryYearsImageView();
                }
                else
                {
                    Clicked_EveryYearImageView();
                }
                // Final text refresh, since the slider sync above may have changed Interval.
                _lblEveryYears.Text = GetCurrentIntervals();
            }
        }


        /// <summary>
        /// Called instead of recreation for the changes listed in the Activity attribute, so the
        /// content width is recomputed here.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            AdjustContentWidth();
        }

        /// <summary>
        /// Applies the layout parameters ResolutionHelper computes, which depend on _isCondition,
        /// to the outer content container.
        /// </summary>
        private void AdjustContentWidth()
        {
            _layoutWholeContent.LayoutParameters = ResolutionHelper.AdjustContentWidth(false, _isCondition);
        }

        /* 
         * Unset event and variables.
         */
        protected override void OnDestroy()
        {
            // Detaches every handler this class attached, disposes the slider and interval
            // buttons, and clears all references.
            base.OnDestroy();

            // Only direct children are inspected, and only those that are CalendarToggleButton
            // lose their click handler.
            if (_layoutOccurencePhone != null)
            {
                for (int i = 0; i < _layoutOccurencePhone.ChildCount; i++)
                {
                    View _view = _layoutOccurencePhone.GetChildAt(i);
                    if (_view != null)
                    {
                        if (_view is CalendarToggleButton)
                        {
                            (_view as CalendarToggleButton).Click -= Clicked_DayButton;
                            _view = null;
                        }
                    }
                }
                _layoutOccurencePhone = null;
            }
            if (_layoutInterval != null)
            {
                for (int i = 0; i < _layoutInterval.ChildCount; i++)
                {
                    View _view = _layoutInterval.GetChildAt(i);
                    if (_view != null)
                    {
                        if (_view is CalendarToggleButton)
                        {
                            (_view as CalendarToggleButton).Click -= Clicked_IntervalButton;
                            _view = null;
                        }
                    }
                }
                _layoutInterval = null;
            }
            // The model is reached through GlobalInformation.CURRENT_ACTION and can stay
            // referenced after this activity ends, so its ValueChanged subscription is removed
            // here.
            if (_timeValue != null)
            {
                _timeValue.ValueChanged -= OnValueChanged;
                _timeValue = null;
            }
            if (_layoutMultipleMode != null)
            {
                _layoutMultipleMode = null;
            }

            if (_slider != null)
            {
                if (_slider.SeekBar != null)
                {
                    _slider.SeekBar.ProgressChanged -= Moved_RecurrenceSlider;
                }
                _slider.Dispose();
                _slider = null;
            }
            if (_imgPreviousNavigation != null)
            {
                _imgPreviousNavigation.Click -= Clicked_PreviousNavigationButton;
                _imgPreviousNavigation = null;
            }
            if (_imgNextNavigation != null)
            {
                _imgNextNavigation.Click -= Clicked_NextNavigationButton;
                _imgNextNavigation = null;
            }
            // Interval buttons are disposed through the array, which on phones also reaches the
            // buttons that sit inside row layouts.
            if (_intervalButtons != null)
                for (int i = 0; i < _intervalButtons.Length; i++)
                {
                    if (_intervalButtons[i] != null)
                    {
                        _intervalButtons[i].Dispose();
                        _intervalButtons[i] = null;
                    }
                }

            if (_layoutWeekly != null)
            {
                for (int i = 0; i < _layoutWeekly.ChildCount; i++)
                {
                    View _view = _layoutWeekly.GetChildAt(i);
                    if (_view != null)
                    {
                        if (_view is CalendarToggleButton)
                        {
                            (_view as CalendarToggleButton).Click -= Clicked_WeekButton;
                            _view = null;
                        }
                    }
                }
                _layoutWeekly = null;
            }
            if (_layoutWeeklyPhone != null)
            {
                for (int i = 0; i < _layoutWeeklyPhone.ChildCount; i++)
                {
                    View _view = _layoutWeeklyPhone.GetChildAt(i);
                    if (_view != null)
                    {
                        if (_view is CalendarToggleButton)
                        {
                            (_view as CalendarToggleButton).Click -= Clicked_WeekButton;
                            _view = null;
                        }
                    }
                }
                _layoutWeeklyPhone = null;
            }

            if (_layoutMonthly != null)
            {
                for (int i = 0; i < _layoutMonthly.ChildCount; i++)
                {
                    View _view = _layoutMonthly.GetChildAt(i);
                    if (_view != null)
                    {
                        if (_view is CalendarToggleButton)
                        {
                            (_view as CalendarToggleButton).Click -= Clicked_MonthButton;
                            _view = null;
                        }
                    }
                }
                _layoutMonthly = null;
            }
            if (_layoutOccurence != null)
            {
                for (int i = 0; i < _layoutOccurence.ChildCount; i++)
                {
                    View _view = _layoutOccurence.GetChildAt(i);
                    if (_view != null)
                    {
                        if (_view is CalendarToggleButton)
                        {
                            (_view as CalendarToggleButton).Click -= Clicked_DayButton;
                            _view = null;
                        }
                    }
                }
                _layoutOccurence = null;
            }
            // All remaining view and data references are cleared; any later call into a method
            // that reads them would throw.
            _intervalButtons = null;
            _layoutSliderContent = null;
            _lblSchemeTitle = null;
            _layoutRecurrence = null;
            _layoutPreviousImage = null;
            _layoutSeekBar = null;
            _layoutDayWeekPhone = null;
            _layoutSeperatedPhone = null;
            _layoutRecurrenceSchemeContent = null;
            _layoutWholeContent = null;
            _layoutStartDate = null;
            _layoutCalendar = null;
            _lblEveryYears = null;
            _lblStartingDate = null;
            _lblTitleBar = null;
            _lblCalendarTitle = null;

            _intervalOptions = null;
            _monthOptions = null;
            _weekOptions = null;
            _dayOptions = null;
            _timeValue = null;
            _originalTimeValue = null;
            _timeDurationValue = null;

            // Forces a managed collection right after the references are dropped.
            GC.Collect();
        }
    }
}
