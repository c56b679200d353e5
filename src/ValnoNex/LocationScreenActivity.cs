/*
 * Home list of one location's actions, with swipe or previous/next navigation that wraps around
 * through every location in GlobalInformation.LOCATIONS. The list is reloaded in OnResume through
 * ShowActions, so it picks up edits made in popups when the user comes back. A tap opens
 * ActionScreenActivity with the location and tapped action as intent extras, and a long press on
 * an initialized action stores it in GlobalInformation.CURRENT_ACTION and opens
 * ChangeActionActivity. Both are ignored while _onFlinged is set.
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

using global::Shared.Model;

namespace ValnoNex
{
    [Activity(Label = "LocationScreenActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard)]
    public class LocationScreenActivity : SwipeActivity
    {
        const int DEFAULT_LOCATION_POSITION = 0;

        LocationScreenAdapter _locationScreenAdapter = null;

        int _currentLocationPosition;
        List<global::Shared.Model.Action> _actions;
        List<global::Shared.Model.Location> _locations;
        private RelativeLayout _swipeLayout;

        public LocationScreenActivity()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Assigned first because the touch setup and InitializeValue both read the location
            // count.
            _locations = GlobalInformation.LOCATIONS;

            // Swipe listeners are only attached when there is another location to move to.
            if (_locations.Count > 1)
            {
                _containerLayout.SetOnTouchListener(this);
                _previousLayout.SetOnTouchListener(this);
                _nextLayout.SetOnTouchListener(this);
                _actionListView.SetOnTouchListener(this);
            }

            InitializeValue();
        }

        void InitializeValue()
        {
            _swipeLayout = FindViewById<RelativeLayout>(Resource.Id.swipeLayout);
            // Starting location, defaulting to the first one.
            _currentLocationPosition = Intent.GetIntExtra("Current location position", DEFAULT_LOCATION_POSITION);

            _listSize = _locations.Count;
        }

        protected override void MoveToNextScreen(object sender, EventArgs args)
        {
            base.MoveToNextScreen(sender, args);
            // Wraps from the last location back to 0.
            _currentLocationPosition = _currentLocationPosition == _listSize - 1 ? 0 : _currentLocationPosition + 1;
            ShowActions(true);
        }

        protected override void BackToPreviousScreen(object sender, EventArgs args)
        {
            base.BackToPreviousScreen(sender, args);
            // Wraps from 0 to the last location.
            _currentLocationPosition = _currentLocationPosition == 0 ? (_listSize - 1) : _currentLocationPosition - 1;
            ShowActions(false);
        }

        protected override void ClickListItem(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (!_onFlinged)
            {
                Intent intent = new Intent(this, typeof(ActionScreenActivity));
                int listTop = _actionListView.GetChildAt(0).Top;

                intent.SetFlags(ActivityFlags.ClearTop);
                // The list position becomes the action index that ActionScreenActivity reads under
                // the same key.
                intent.PutExtra("Current action position", e.Position);
                intent.PutExtra("Current location position", _currentLocationPosition);
                this.StartActivity(intent);
                OverridePendingTransition(Resource.Animation.specialscreen_fade_in, Resource.Animation.specialscreen_fade_in);
            }
        }

		protected override void LongClickListItem(object sender, AdapterView.ItemLongClickEventArgs e)
		{
			// Uses the _actions loaded by the last ShowActions, which is the list on screen.
			if (!_onFlinged && _actions[e.Position].IsInitialized)
			{
				Intent intent = new Intent(this, typeof(ChangeActionActivity));

				intent.SetFlags(ActivityFlags.ClearTop);
				GlobalInformation.CURRENT_ACTION = _actions[e.Position];
				this.StartActivity(intent);
			}
		}

		protected override void ShowActions(bool isNext = true)
        {
            // A location with null Actions keeps the previous list in _actions.
            if (_locations[_currentLocationPosition].Actions != null)
            {
                _actions = _locations[_currentLocationPosition].Actions;
            }

			_txtCurrentTitle.Text = _locations[_currentLocationPosition].Name;

            // Neighbour titles wrap: with 4 locations at position 3, next shows index 0.
            _previousPage.Text = _locations[_currentLocationPosition == 0 ? (_listSize - 1) : _currentLocationPosition - 1].Name;
            _nextPage.Text = _locations[_currentLocationPosition == _listSize - 1 ? 0 : _currentLocationPosition + 1].Name;
            base.ShowActions(isNext);
        }

        protected override void SetListAdapter()
        {
            base.SetListAdapter();
            // Created once; later locations reuse it through SetActions.
            if (_locationScreenAdapter == null)
            {
                _locationScreenAdapter = new LocationScreenAdapter(this, _actions, _currentLocationPosition);
            }
            else
            {
                _locationScreenAdapter.SetActions(_actions, _currentLocationPosition);
            }

            _actionListView.Adapter = _locationScreenAdapter;
        }

        protected override void OnResume()
        {
            base.OnResume();

            _swipeLayout.SetBackgroundColor(Android.Graphics.Color.Rgb(38, 38, 38));

            // Runs on every resume, so titles and list reload after returning from another screen.
            ShowActions(true);

            // With a single location the navigation areas are removed entirely.
            if (_locations.Count == 1)
            {
                _previousLayout.Visibility = ViewStates.Gone;
                _nextLayout.Visibility = ViewStates.Gone;
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            if (_locations.Count == 1)
            {
                _previousLayout.Visibility = ViewStates.Gone;
                _nextLayout.Visibility = ViewStates.Gone;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_locationScreenAdapter != null)
            {
                // Disposing the adapter also disposes every cached ActionButton.
                _locationScreenAdapter.Dispose();
                _locationScreenAdapter = null;
            }

            _swipeLayout = null;

            GC.Collect();
        }
    }
}
