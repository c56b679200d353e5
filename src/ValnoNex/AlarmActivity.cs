/*
 * Shows a popup for viewing and editing the alarm settings of the current action, taken from
 * GlobalInformation.CURRENT_ACTION.Alarm. OnCreate inflates one of two layouts, depending on
 * whether the alarm part has conditions. Both layouts fill a start container and a stop container
 * with AlarmControl views. When a behaviour is null, a NoBehaviourDefinedControl placeholder goes
 * in its place. The conditional layout adds a second pair for the condition-false case, and two
 * labels act as a switch between the pairs. The right button saves each AlarmControl that was
 * created and then finishes; OnDestroy unhooks the handlers, disposes the controls and clears
 * every field.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using Shared.Localization;
using Shared.Model;

namespace ValnoNex
{
	/// <summary>
	/// Orientation, screen size and keyboard changes are handled by the activity itself rather than
	/// by recreating it. The built views and fields therefore survive rotation, and
	/// OnConfigurationChanged runs instead.
	/// </summary>
	[Activity(Label = "AlarmActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard)]
	public class AlarmActivity: PopupScreenActivity
	{
		/// <summary>
		/// Alarm model shown by this screen; it is assigned in OnCreate before any view is built,
		/// and its behaviour objects are handed to the AlarmControl instances.
		/// </summary>
		private AlarmPart _alarmPart;

		private LayoutInflater _inflater;

		private View _content;

		private LinearLayout _layoutStart;

		private LinearLayout _layoutStop;

		private LinearLayout _layoutContent;

		/// <summary>
		/// Holds the condition-false start behaviour; it is looked up only in the conditional
		/// layout, so it stays null in unconditional mode.
		/// </summary>
		private LinearLayout _layoutFalseStartBehaviour;

		/// <summary>
		/// Holds the condition-false stop behaviour; like the false start container, it is null in
		/// unconditional mode.
		/// </summary>
		private LinearLayout _layoutFalseStopBehaviour;

		/// <summary>
		/// Receives the start behaviour control (condition-true or unconditional), or the start
		/// placeholder.
		/// </summary>
		private LinearLayout _layoutStartBehaviour;

		/// <summary>
		/// Receives the stop behaviour control (condition-true or unconditional), or the stop
		/// placeholder.
		/// </summary>
		private LinearLayout _layoutStopBehaviour;

		/// <summary>
		/// Carries the met/not-met switch background; it exists only in the conditional layout.
		/// </summary>
		private LinearLayout _layoutCondition;

		private TextView _lblConditionMet;

		private TextView _lblConditionNotMet;

        private TextView _lblStartBehaviour;

        private TextView _lblStopBehaviour;

        /// <summary>
        /// Each of the four AlarmControl fields is set only when the matching behaviour on the
        /// alarm part is non-null. Clicked_RightButton and OnDestroy therefore null-check each one
        /// before use.
        /// </summary>
        private AlarmControl _onAlarmControl;

        private AlarmControl _offAlarmControl;

        private AlarmControl _falseOnAlarmControl;

        private AlarmControl _falseOffAlarmControl;

        /// <summary>
        /// The order matters here: _alarmPart must be assigned before SelectContentType, which
        /// reads HasConditions to choose a layout.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            KeepContentLayoutWidthAsPoirtrait();
            // The padding is zeroed so the inflated alarm layout can fill the popup's content area
            // edge to edge.
            ContentLayout.SetPadding(0, 0, 0, 0);
            ContentLayout.SetBackgroundResource((int)Color.Transparent);
			_alarmPart = GlobalInformation.CURRENT_ACTION.Alarm;
			SelectContentType();
			BackButtonEnable = true;
		}

		private void SelectContentType()
		{
			PopupTitle = Localizer.GetText("Alarm");
			// The inflater is kept in a field because both Show methods use it after this point.
			_inflater = (LayoutInflater)this.GetSystemService(LayoutInflaterService);

			// HasConditions picks the layout: with conditions, both a true pair and a false pair
			// of behaviour containers are built; without them, only one pair is built.
			if (_alarmPart.HasConditions)
			{
				ShowConditionalContent();
			}
			else
			{
				ShowUnconditionalContent();
			}
		}

		private void ShowConditionalContent()
		{
			_content = _inflater.Inflate(Resource.Layout.AlarmConditionalLayout, null);
			if (_content != null)
			{
				InitializeConditionalElement();

				ContentLayout.AddView(_content);

                // On phones, the side-by-side start and stop columns are restacked vertically. The
                // container becomes vertical, the inner margin and weight are cleared, and the
                // width is set to -1 (MATCH_PARENT), so each column spans the full width.
                if (!GlobalInformation.IS_TABLET)
                {
                    _layoutContent.Orientation = Android.Widget.Orientation.Vertical;

                    ((Android.Widget.LinearLayout.LayoutParams)_layoutStart.LayoutParameters).RightMargin = 0;
                    ((Android.Widget.LinearLayout.LayoutParams)_layoutStart.LayoutParameters).Weight = 0;
                    _layoutStart.LayoutParameters.Width = -1;

                    ((Android.Widget.LinearLayout.LayoutParams)_layoutStop.LayoutParameters).LeftMargin = 0;
                    ((Android.Widget.LinearLayout.LayoutParams)_layoutStop.LayoutParameters).Weight = 0;
                    _layoutStop.LayoutParameters.Width = -1;
                }

				// In the conditional layout, the true pair is filled first and the false pair
				// second. All four containers were found by InitializeConditionalElement.
				AddTrueConditionControls();

                AddFalseConditionControls();
			}
		}

		private void ShowUnconditionalContent()
		{
			_content = _inflater.Inflate(Resource.Layout.AlarmUnConditionalLayout, null);
			
			if (_content != null)
			{
				InitializeUnconditionalElement();

                // Only the true pair is filled here; the false containers and their controls stay
                // null in unconditional mode.
                AddTrueConditionControls();

				ContentLayout.AddView(_content);

                if (!GlobalInformation.IS_TABLET)
                {
                    _layoutContent.Orientation = Android.Widget.Orientation.Vertical;

                    ((Android.Widget.LinearLayout.LayoutParams)_layoutStart.LayoutParameters).RightMargin = 0;
                    ((Android.Widget.LinearLayout.LayoutParams)_layoutStart.LayoutParameters).Weight = 0;
                    _layoutStart.LayoutParameters.Width = -1;

                    ((Android.Widget.LinearLayout.LayoutParams)_layoutStop.LayoutParameters).LeftMargin = 0;
                    ((Android.Widget.LinearLayout.LayoutParams)_layoutStop.LayoutParameters).Weight = 0;
                    _layoutStop.LayoutParameters.Width = -1;
                }
			}		
		}

		private void AddTrueConditionControls()
		{
			// For a non-null behaviour, an AlarmControl is created and kept in a field so
			// Clicked_RightButton can save it later.
			if (_alarmPart.OnAlarm != null)
			{
				_onAlarmControl = new AlarmControl(this, _alarmPart.OnAlarm);
				_layoutStartBehaviour.AddView(_onAlarmControl);
			}

			if (_alarmPart.OffAlarm != null)
			{
				_offAlarmControl = new AlarmControl(this, _alarmPart.OffAlarm);
				_layoutStopBehaviour.AddView(_offAlarmControl);
			}

			// For a null behaviour, the container is emptied and a placeholder is added, so the
			// placeholder is its only child. The bool argument is true for the start side and
			// false for the stop side.
			if (_alarmPart.OnAlarm == null)
			{
				_layoutStartBehaviour.RemoveAllViews();
				_layoutStartBehaviour.AddView(new NoBehaviourDefinedControl(this, true));
			}

			if (_alarmPart.OffAlarm == null)
			{
				_layoutStopBehaviour.RemoveAllViews();
				_layoutStopBehaviour.AddView(new NoBehaviourDefinedControl(this, false));
			}
		}

        private void AddFalseConditionControls()
        {
            // Mirrors AddTrueConditionControls for the condition-false behaviours, using the false
            // start and stop containers.
            if (_alarmPart.ConditionFalse_OnAlarm != null)
            {
                _falseOnAlarmControl = new AlarmControl(this, _alarmPart.ConditionFalse_OnAlarm);
                _layoutFalseStartBehaviour.AddView(_falseOnAlarmControl);
            }

            if (_alarmPart.ConditionFalse_OffAlarm != null)
            {
                _falseOffAlarmControl = new AlarmControl(this, _alarmPart.ConditionFalse_OffAlarm);
                _layoutFalseStopBehaviour.AddView(_falseOffAlarmControl);
            }

            // Just as on the true side, a missing false behaviour leaves one placeholder child in
            // its container.
            if (_alarmPart.ConditionFalse_OnAlarm == null)
            {
                _layoutFalseStartBehaviour.RemoveAllViews();
                _layoutFalseStartBehaviour.AddView(new NoBehaviourDefinedControl(this, true));
            }

            if (_alarmPart.ConditionFalse_OffAlarm == null)
            {
                _layoutFalseStopBehaviour.RemoveAllViews();
                _layoutFalseStopBehaviour.AddView(new NoBehaviourDefinedControl(this, false));
            }
        }

		private void InitializeUnconditionalElement()
		{
			// Every view lookup must succeed before AddTrueConditionControls runs, since that
			// method adds into these containers. The label texts come from the Localizer keys
			// "Start" and "Stop".
			_layoutContent = _content.FindViewById<LinearLayout>(Resource.Id.AlarmUnconditionalLayout);
			_layoutStart = _content.FindViewById<LinearLayout>(Resource.Id.AlarmUnconditionalStartBehaviourLayout);
			_layoutStop = _content.FindViewById<LinearLayout>(Resource.Id.AlarmUnconditionalStopBehaviourLayout);

			_layoutStartBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.AlarmUnconditionalOnBehaviourLayout);
			_layoutStopBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.AlarmUnconditionalOffBehaviourLayout);
			
			_lblStartBehaviour = _content.FindViewById<TextView>(Resource.Id.lblAlarmUnconditionalStartBehaviorLabel);
			_lblStartBehaviour.Typeface = GlobalInformation.REGULAR_FONT;
			_lblStartBehaviour.Text = Localizer.GetText("Start");

			_lblStopBehaviour = _content.FindViewById<TextView>(Resource.Id.lblAlarmUnconditionalStopBehaviourLabel);
			_lblStopBehaviour.Typeface = GlobalInformation.REGULAR_FONT;
			_lblStopBehaviour.Text = Localizer.GetText("Stop");
		}

		private void InitializeConditionalElement()
		{
			// _layoutCondition is the switch whose background image flips between its left and
			// right states.
			_layoutCondition = _content.FindViewById<LinearLayout>(Resource.Id.AlarmConditionalLayout);

			_layoutContent = _content.FindViewById<LinearLayout>(Resource.Id.AlarmConditionalConditionsLayout);
			_layoutStart = _content.FindViewById<LinearLayout>(Resource.Id.AlarmConditionalStartBehaviourLayout);
			_layoutStop = _content.FindViewById<LinearLayout>(Resource.Id.AlarmConditionalStopBehaviourLayout);

			_layoutStartBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.AlarmConditionalTrueStartBehaviourLayout);
			_layoutStopBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.AlarmConditionalTrueStopBehaviourLayout);

            _layoutFalseStartBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.AlarmConditionalFalseStartBehaviourLayout);
			_layoutFalseStopBehaviour = _content.FindViewById<LinearLayout>(Resource.Id.AlarmConditionalFalseStopBehaviourLayout);

			_lblConditionMet = _content.FindViewById<TextView>(Resource.Id.lbAlarmConditionalConditionsMet);
			_lblConditionMet.Typeface = GlobalInformation.REGULAR_FONT;
			_lblConditionMet.Text = Localizer.GetText("Condition_Are_Met");
			// The two condition labels act as a two-way switch. Their Click handlers are removed
			// again in OnDestroy.
			_lblConditionMet.Click += ChangeToConditionMet;

			_lblConditionNotMet = _content.FindViewById<TextView>(Resource.Id.lbAlarmConditionalConditionsNotMet);
			_lblConditionNotMet.Typeface = GlobalInformation.REGULAR_FONT;
			_lblConditionNotMet.Text = Localizer.GetText("Condition_Are_Not_Met");
			_lblConditionNotMet.Click += ChangeToConditionNotMet;

			_lblStartBehaviour = _content.FindViewById<TextView>(Resource.Id.lblAlarmConditionalTrueStartBehaviorLabel);
			_lblStartBehaviour.Typeface = GlobalInformation.REGULAR_FONT;
			_lblStartBehaviour.Text = Localizer.GetText("Start");

			_lblStopBehaviour = _content.FindViewById<TextView>(Resource.Id.lblAlarmConditionalTrueStopBehaviourLabel);
			_lblStopBehaviour.Typeface = GlobalInformation.REGULAR_FONT;
			_lblStopBehaviour.Text = Localizer.GetText("Stop");
		}

		/// <summary>
		/// Selects the "met" side. The background flips to the left image, the active label turns
		/// dark grey (102,102,102) and the inactive one light grey (219,219,219), the true pair is
		/// shown and the false pair is hidden.
		/// </summary>
		private void ChangeToConditionMet(object sender, EventArgs e)
		{
			_layoutCondition.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.switch_left));
			_lblConditionMet.SetTextColor(Color.Rgb(102, 102, 102));
			_lblConditionNotMet.SetTextColor(Color.Rgb(219, 219, 219));

			_layoutStartBehaviour.Visibility = ViewStates.Visible;
			_layoutStopBehaviour.Visibility = ViewStates.Visible;
			
			_layoutFalseStartBehaviour.Visibility = ViewStates.Gone;
			_layoutFalseStopBehaviour.Visibility = ViewStates.Gone;

            // On tablets, the two columns hide together only when both are empty. On phones, where
            // the columns are stacked, each empty column hides on its own.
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
                {
                    _layoutStartBehaviour.Visibility = ViewStates.Gone;
                }

                if (_layoutStopBehaviour.ChildCount == 0)
                {
                    _layoutStopBehaviour.Visibility = ViewStates.Gone;
                }
            }
		}

		/// <summary>
		/// Mirror of ChangeToConditionMet: it uses the right background image, shows the false
		/// pair, hides the true pair, and applies the same empty-container rules.
		/// </summary>
		private void ChangeToConditionNotMet(object sender, EventArgs e)
		{
			_layoutCondition.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.switch_right));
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
                {
                    _layoutFalseStartBehaviour.Visibility = ViewStates.Gone;
                }

                if (_layoutFalseStopBehaviour.ChildCount == 0)
                {
                    _layoutFalseStopBehaviour.Visibility = ViewStates.Gone;
                }
            }
		}

        /// <summary>
        /// Because the activity is not recreated on rotation, the portrait-width rule is applied
        /// again here after each configuration change.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig) {
            base.OnConfigurationChanged(newConfig);
            this.KeepContentLayoutWidthAsPoirtrait();
        }

		/// <summary>
		/// Saves each AlarmControl that exists, then closes the popup. Skipping the null fields
		/// covers unconditional mode and behaviours that are missing.
		/// </summary>
		public override void Clicked_RightButton(object sender, EventArgs args)
		{
            if (_onAlarmControl != null)
            {
                _onAlarmControl.SaveValue();
            }

            if (_offAlarmControl != null)
            {
                _offAlarmControl.SaveValue();
            }

            if (_falseOnAlarmControl != null)
            {
                _falseOnAlarmControl.SaveValue();
            }

            if (_falseOffAlarmControl != null)
            {
                _falseOffAlarmControl.SaveValue();
            }

			Finish();
		}

		/// <summary>
		/// Click handlers are detached before the label references are dropped. The four controls
		/// are disposed and every view field is nulled, then GC.Collect forces a collection.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();

			if (_lblConditionMet != null)
			{
				_lblConditionMet.Click -= ChangeToConditionMet;
				_lblConditionMet = null;
			}

			if (_lblConditionNotMet != null)
			{
				_lblConditionNotMet.Click -= ChangeToConditionNotMet;
				_lblConditionNotMet = null;
			}

			_inflater = null;
			_alarmPart = null;
			_content = null;
			_layoutStart = null;
			_layoutStop = null;
			_layoutContent = null;
			_layoutFalseStartBehaviour = null;
			_layoutFalseStopBehaviour = null;
			_layoutStartBehaviour = null;
			_layoutStopBehaviour = null;
			_layoutCondition = null;
			_lblStartBehaviour = null;
			_lblStopBehaviour = null;

            if (_onAlarmControl != null)
            {
                _onAlarmControl.Dispose();
                _onAlarmControl = null;
            }

            if (_offAlarmControl != null)
            {
                _offAlarmControl.Dispose();
                _offAlarmControl = null;
            }

            if (_falseOnAlarmControl != null)
            {
                _falseOnAlarmControl.Dispose();
                _falseOnAlarmControl = null;
            }

            if (_falseOffAlarmControl != null)
            {
                _falseOffAlarmControl.Dispose();
                _falseOffAlarmControl = null;
            }

            GC.Collect();
		}
	}
}
