/*
 * Shows one action of a location at a time as a list of its element categories, and lets the user
 * swipe or tap previous/next to cycle through that location's actions with wraparound. The
 * location and starting action come from the intent extras that LocationScreenActivity puts, and
 * each action shown is published to GlobalInformation.CURRENT_ACTION for ChangeActionActivity.
 * OnCreate runs InitializeValue before ShowActions because ShowActions reads _actions, _listSize
 * and the positions set there. One ListActionElementsAdapter is kept for the activity's life and
 * re-pointed at each new action, and its width is recomputed on orientation changes since the
 * activity handles them itself.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace ValnoNex
{
    [Activity(Label = "ActionScreenActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard)]			
    public class ActionScreenActivity : SwipeActivity
    {
        const int DEFAULT_ACTION_POSITION = 0;
        /// <summary>
        /// Width in dp reserved for the side navigation in landscape; GetListWidth scales it by
        /// DENSITY to pixels.
        /// </summary>
        const int TOTAL_NAVIGATION_SIZE_AND_MARGIN = 380; // 355.0 + 60.0 - 35.0
        ListActionElementsAdapter _listActionElementsAdapter = null;

        /// <summary>
        /// Index into _actions of the action on screen, kept in 0.._listSize-1 by the wraparound in
        /// MoveToNextScreen and BackToPreviousScreen.
        /// </summary>
        int _currentActionPosition;
        int _currentLocationPosition;

        List<global::Shared.Model.Action> _actions;
        private Android.Widget.RelativeLayout _swipeLayout;

        /// <summary>
        /// Pixel width handed to the adapter; set by GetListWidth before the adapter is first
        /// created.
        /// </summary>
        private int _listViewWidth = 0;

        public ActionScreenActivity()
        {
        }

        public int ScrollY 
        {
            get
            { 
                if (_actionListView != null)
                {
                    var c = _actionListView.GetChildAt(0);
                    if (c != null)
                    {
                        // Approximates the scroll offset by assuming every row is as tall as the
                        // first visible one: first visible position 3, row height 100 and top -40
                        // give -340.
                        return c.Top - _actionListView.FirstVisiblePosition * c.Height;
                    }
                }
                // No list or no laid-out rows yet counts as no scroll.
                return 0;
            }
        }

        public void UpdateScrollPosition(int distance)
        {
            _actionListView.SmoothScrollBy(distance, 100);
        }

        public void UpdateScrollPositionWhenRorate(int distance)
        {
            // Same 100 ms smooth scroll as UpdateScrollPosition, but queued on the list to run 300
            // ms later instead of at once.
            _actionListView.PostDelayed(new Java.Lang.Runnable(() => {_actionListView.SmoothScrollBy(distance, 100);}), 300);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            InitializeValue();
            ShowActions();
        }

        void InitializeValue()
        {
            // Runs first so _listViewWidth is ready before any adapter is built for the list.
            GetListWidth();

            ((ViewGroup.MarginLayoutParams)_actionListView.LayoutParameters).TopMargin = 0;
            ((ViewGroup.MarginLayoutParams)_actionListView.LayoutParameters).BottomMargin = 0;

            _swipeLayout = FindViewById<RelativeLayout>(Resource.Id.swipeLayout);
            // Extra keys must match the ones LocationScreenActivity puts when it starts this
            // screen.
            _currentActionPosition = Intent.GetIntExtra("Current action position", DEFAULT_ACTION_POSITION);
            _currentLocationPosition = Intent.GetIntExtra("Current location position", 0);
            _actions = GlobalInformation.LOCATIONS[_currentLocationPosition].Actions;

            _actionListView.LayoutParameters.Width = -1; // should be ViewGroup.LayoutParams.MATCH_PARENT;

            // Add an empty view to the footer so the content will take up all of the
            // space
            var footer = new Android.Views.View(this);
            // The footer keeps at least 100 px of space below the last row.
            footer.SetMinimumHeight(100);
            _actionListView.AddFooterView(footer);

            // Swipe handling is only hooked up when there is another action to go to.
            if (_actions.Count > 1)
            {
                _containerLayout.SetOnTouchListener(this);
                _previousLayout.SetOnTouchListener(this);
                _nextLayout.SetOnTouchListener(this);
                _actionListView.SetOnTouchListener(this);
            }

            _swipeLayout.SetBackgroundColor(Android.Graphics.Color.Rgb(77, 77, 77));

            // Read by ShowActions and the wraparound logic, so it has to be set before ShowActions
            // runs.
            _listSize = _actions.Count;
        }

        protected override void ShowActions(bool isNext = true)
        {
            var inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);

            _txtCurrentTitle.Text = _actions[_currentActionPosition].Name;
            // Neighbour titles wrap around: with 3 actions at position 0, previous shows index 2
            // and next shows index 1.
            _previousPage.Text = _actions[_currentActionPosition == 0 ? (_listSize - 1) : _currentActionPosition - 1].Name;
            _nextPage.Text = _actions[_currentActionPosition == _listSize - 1 ? 0 : _currentActionPosition + 1].Name;
            // Published for ChangeActionActivity, which edits whatever action this holds.
            GlobalInformation.CURRENT_ACTION = _actions[_currentActionPosition];

            if (_actions.Count == 1)
            {
                // With only one action the neighbours are hidden: Invisible in landscape keeps
                // their space, Gone in portrait frees it.
                if (!ResolutionHelper.IsPortraitMode())
                {
                    _previousLayout.Visibility = ViewStates.Invisible;
                    _nextLayout.Visibility = ViewStates.Invisible;
                }
                else
                {
                    _previousLayout.Visibility = ViewStates.Gone;
                    _nextLayout.Visibility = ViewStates.Gone;
                }
            }
            base.ShowActions(isNext);
        }

        protected override void SetListAdapter()
        {
            base.SetListAdapter();
            // The adapter is created once and afterwards re-pointed with SetAction, which drops
            // its cached rows for the new action.
            if (_listActionElementsAdapter == null)
            {
                _listActionElementsAdapter = new ListActionElementsAdapter(this, _listViewWidth, _currentLocationPosition, _currentActionPosition);
            }
            else
            {
                _listActionElementsAdapter.SetAction(this, _listViewWidth, _currentLocationPosition, _currentActionPosition);
            }
            _actionListView.Adapter = _listActionElementsAdapter;
        }

        protected override void MoveToNextScreen(object sender, EventArgs args)
        {
            base.MoveToNextScreen(sender, args);
            // Wraps from the last action back to 0.
            _currentActionPosition = _currentActionPosition == _listSize - 1 ? 0 : _currentActionPosition + 1;
            ShowActions(true);
        }

        protected override void BackToPreviousScreen(object sender, EventArgs args)
        {
            base.BackToPreviousScreen(sender, args);
            // Wraps from 0 to the last action.
            _currentActionPosition = _currentActionPosition == 0 ? (_listSize - 1) : (_currentActionPosition - 1);
            ShowActions(false);
        }
      
        /// <summary>
        /// Fix open edit popup screen when orientation changed
        /// </summary>
        /// <param name="newConfig">New config.</param>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            // The activity is not recreated on rotation, so the list width is recomputed here and
            // pushed to the adapter.
            GetListWidth();
            _listActionElementsAdapter.RefreshListWidth(_listViewWidth);

            // Repeated here because the Invisible/Gone choice depends on the new orientation.
            if (_actions.Count == 1)
            {
                if (!ResolutionHelper.IsPortraitMode())
                {
                    _previousLayout.Visibility = ViewStates.Invisible;
                    _nextLayout.Visibility = ViewStates.Invisible;
                }
                else
                {
                    _previousLayout.Visibility = ViewStates.Gone;
                    _nextLayout.Visibility = ViewStates.Gone;
                }
            }

            _listActionElementsAdapter.RorateHelpPopup();
        }

        /// <summary>
        /// Calculates max list width to display objects
        /// Landscape mode: (screen width - nav width - nav margin * 2)
        /// Portrait mode: (screen width)
        /// </summary>
        private void GetListWidth()
        {
            // Landscape example: DENSITY 2 on a 1920 px wide display reserves 760 px, leaving 1160
            // px for the list; portrait reserves nothing.
            int navigationTotalWidthAndMarginInPixels = (int)(GlobalInformation.DENSITY * (ResolutionHelper.IsPortraitMode() ? 0 : TOTAL_NAVIGATION_SIZE_AND_MARGIN));
            _listViewWidth = ResolutionHelper.GetCurrentWidth() - navigationTotalWidthAndMarginInPixels;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The adapter disposes the element views it built.
            if (_listActionElementsAdapter != null)
            {
                _listActionElementsAdapter.Dispose();
                _listActionElementsAdapter = null;
            }

            _actions = null;
            _swipeLayout = null;

            GC.Collect();
        }

    }
}
