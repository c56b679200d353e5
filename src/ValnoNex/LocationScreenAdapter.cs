/*
 * Supplies one ActionButton per action of the current location, caching the buttons for each
 * location index in a static array sized to the number of locations. Buttons for an index are
 * built only the first time that index is shown; later SetActions calls for the same index reuse
 * them. Because the array is static, each new adapter's constructor replaces the earlier cache,
 * and Dispose disposes every cached button and clears the array.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.App;

using global::Shared.Model;

namespace ValnoNex
{
    class LocationScreenAdapter : BaseAdapter
    {
        private const float HEIGHT_SCALE = 1.3f;

        private Activity _context;
        private List<global::Shared.Model.Action> _actions;

        private int _currentLocationPosition;

        static List<ActionButton>[] _actionButtons;

        public LocationScreenAdapter(Activity context, List<global::Shared.Model.Action> actions, int currentLocationPosition)
            : base()
        {
            this._context = context;
            _actions = actions;
            _currentLocationPosition = currentLocationPosition;
            // Example: 3 locations give an array of 3 empty slots, filled as each location is
            // visited.
            _actionButtons = new List<ActionButton>[GlobalInformation.LOCATIONS.Count];
            SetActionButtons();
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Position indexes the cached buttons, which follow the order of the actions list they
            // were built from.
            return _actionButtons[_currentLocationPosition][position];
        }

        public override int Count
        {
            get { return _actions.Count; }
        }

        void SetActionButtons()
        {
            // A null slot means this location has not been shown yet.
            if (_actionButtons[_currentLocationPosition] == null)
            {
                var actionButtons = new List<ActionButton>();
                foreach (var action in _actions)
                {
                    actionButtons.Add(new ActionButton(_context, action));
                }
                _actionButtons[_currentLocationPosition] = actionButtons;
            }
        }

        public void SetActions(List<global::Shared.Model.Action> actions, int currentLocationPosition)
        {
            _actions = actions;
            _currentLocationPosition = currentLocationPosition;

            SetActionButtons();

            // Tells the list to redraw with the new location's buttons.
            NotifyDataSetChanged();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _context = null;
            _actions = null;
            foreach (var item in _actionButtons)
            {
                if (item != null)
                {
                    foreach (var item2 in item)
                    {
                        if (item2 != null)
                        {
                            item2.Dispose();
                        }
                    }
                }
            }
            _actionButtons = null;
        }
    }
}
