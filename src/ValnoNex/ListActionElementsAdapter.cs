/*
 * List adapter for the action screen where each row is one ElementItemView for a non-empty
 * category of the current action (controls, conditions, automation, lights, motors, others), plus
 * optional alarm and reset rows. GetCurrentItemsNumber fills two parallel lists, _typeNames and
 * _passedObjects, whose shared index is the row position. Row views are built lazily in GetView
 * and cached in _elementItemViews instead of being rebuilt from convertView. SetAction switches to
 * another action by clearing the cache and both lists, refilling them, then notifying the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

using global::Shared.Localization;
using Newtonsoft.Json.Linq;
using global::Shared.Model;
using global::Shared.NhcRoot;

namespace ValnoNex
{
    public class ListActionElementsAdapter : BaseAdapter
    {
        global::Shared.Model.Action _action;
        Context _context;

        int _currentLocationPosition;
        int _currentActionPosition;
        int _listWidth;

        /// <summary>
        /// Parallel to _passedObjects: index i names the category whose list sits at
        /// _passedObjects[i].
        /// </summary>
        List<string> _typeNames;
        List<object> _passedObjects;
        /// <summary>
        /// Cache of built row views, always covering positions 0 to Count-1 of what has been
        /// requested so far, with index equal to position.
        /// </summary>
        List<ElementItemView> _elementItemViews;

        public ListActionElementsAdapter(Context context, int listWidth, int currentLocationPosition, int currentActionPosition)
            : base()
        {
            _context = context;
            _listWidth = listWidth;
            InitializeAction(currentLocationPosition, currentActionPosition);

            _typeNames = new List<string>();
            _passedObjects = new List<object>();
            _elementItemViews = new List<ElementItemView>();
            GetCurrentItemsNumber();
        }

        public override int Count
        {
            // One row per category collected by GetCurrentItemsNumber.
            get { return _typeNames.Count; }
        }

		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		int GetMaxElementItems()
        {
            int maxNum = 0;
            try
            {
                // Largest total element count over every action of every location; Max on an empty
                // sequence throws, and the catch turns that into 0.
                maxNum = (from m in GlobalInformation.LOCATIONS
                          select 
                          (from n in m.Actions
                           select n.InputParts.Count + n.Conditions.Count + n.AutomationParts.Count
                           + n.Motors.Count + n.Lights.Count + n.Others.Count).Max()).Max();
            }
            catch
            {
            }

            return maxNum;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
            // Views are built lazily and appended in order, so any views before position n are
            // built first when n is asked for.
            while (position >= _elementItemViews.Count)
            {
                int index = _elementItemViews.Count;
                // Each view also receives its own index and the total row count.
                var elementItemView =  new ElementItemView(_context, _typeNames[index], _listWidth, _passedObjects[index], 
                    _currentLocationPosition, _currentActionPosition, index, _typeNames.Count);
                elementItemView.ResetGallery(_context, _listWidth, _typeNames[index]);
                _elementItemViews.Add(elementItemView);
            }

			// convertView is ignored, so each row keeps its own view while scrolling.
			return _elementItemViews[position];
		}

		public void RefreshListWidth(int listWidth)
		{
			_listWidth = listWidth;
			// Makes the list request its rows again; GetView serves them from the cache.
			NotifyDataSetChanged();
		}

        public void RorateHelpPopup()
        {
            if (_elementItemViews != null)
            {
                for (int i = 0; i < _elementItemViews.Count; i++)
                {
                    if (_elementItemViews[i] != null)
                    {
                        _elementItemViews[i].RorateHelpPopup();
                    }
                }
            }
        }

		public void SetAction(Context context, int listWidth, int currentLocationPosition, int currentActionPosition)
		{
            this._context = context;
			_listWidth = listWidth;

            if (_elementItemViews != null)
            {
                // Cached views belong to the old action's categories and are dropped before
                // positions are remapped.
                _elementItemViews.Clear();
            }

            InitializeAction(currentLocationPosition, currentActionPosition);
            _typeNames.Clear();
            _passedObjects.Clear();
            GetCurrentItemsNumber();
			
            NotifyDataSetChanged();
		}

        void GetCurrentItemsNumber()
        {
            // The order of these checks fixes row order. Example: an action with 2 lights and 1
            // motor, no alarm, on a suitable API version gives Lights, Motors, ResetAction, so
            // Count is 3.
            if (_action.InputParts.Count > 0)
            {
                _typeNames.Add("Controls");
                _passedObjects.Add(_action.InputParts);
            }

            if (_action.Conditions.Count > 0)
            {
                _typeNames.Add("Conditions");
                _passedObjects.Add(_action.Conditions);
            }

            if (_action.AutomationParts.Count > 0)
            {
                _typeNames.Add("Automation");
                _passedObjects.Add(_action.AutomationParts);
            }

            if (_action.Lights.Count > 0)
            {
                _typeNames.Add("Lights");
                _passedObjects.Add(_action.Lights);
            }

            if (_action.Motors.Count > 0)
            {
                _typeNames.Add("Motors");
                _passedObjects.Add(_action.Motors);
            }

            if (_action.Others.Count > 0)
            {
                _typeNames.Add("Others");
                _passedObjects.Add(_action.Others);
            }

            if (_action.Alarm != null && _action.Alarm.HasConfigurableParameters)
            {
                _typeNames.Add("Alarm");
                // Wrapped in a one-element list so this row receives a list like the other
                // categories.
                _passedObjects.Add(new List<AlarmPart>() { _action.Alarm });
            }
            
            if (Root.IsSuitableAPIVersion)
            {
                // The reset row has no model data; its object is a one-string list holding its
                // type name.
                _typeNames.Add("ResetAction");
                _passedObjects.Add(new List<string>(){"ResetAction"});
            }
        }

        void InitializeAction(int currentLocationPosition, int currentActionPosition)
        {
			_currentLocationPosition = currentLocationPosition;
			_currentActionPosition = currentActionPosition;
			// Throws if either index is outside the global model.
			_action = GlobalInformation.LOCATIONS[_currentLocationPosition].Actions[currentActionPosition];
            // Called before any category counts are read.
            _action.BeginInitializeContent();
        }

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

            if (_elementItemViews != null)
            {
                for (int i = 0; i < _elementItemViews.Count; i++)
                {
                    if (_elementItemViews != null)
                    {
                        // Each built view is disposed before the lists are dropped.
                        _elementItemViews[i].Dispose();
                        _elementItemViews[i] = null;
                    }
                }

            }
            _elementItemViews = null;
            _action = null;
			_context = null;
			_typeNames = null;
			_passedObjects = null;
		}
    }
}
