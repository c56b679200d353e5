/*
 * Builds the tiles for a scrolling gallery of action elements, with one GalleryItemView per item
 * of a model list chosen by the type string. The constructor calls GetCurrentItemsNumber, which
 * fills index-aligned name and resource-id lists. For conditions, automations and outputs it also
 * fills a filtered copy holding only the entries that got a tile. Count can report more positions
 * than there are tiles. GetView wraps each position back into the tile range, and GetCustomView
 * builds the view, passing either the entry's index in the full list or the wrapped position.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using global::Shared.Model;
using global::Shared.Model.Types;
using System.Collections.Generic;

namespace ValnoNex
{
    class ActionElementItemAdapter : BaseAdapter
    {
        /// <summary>
        /// This field is static, so every instance shares it and it holds the context of whichever
        /// adapter was constructed last.
        /// </summary>
        private static Context _context;
        private object _passedObject;
        /// <summary>
        /// Number of tiles built, which always matches the entry count of _controlNames and
        /// _resourceIds.
        /// </summary>
        private int _controlNumbers;
        private string _passedType;
        private List<string> _controlNames;
        private List<int> _resourceIds;

        /// <summary>
        /// GetCurrentItemsNumber sets at most one of these four lists, chosen by _passedType, and
        /// the rest stay null. GetCustomView picks its branch by which one is non-null.
        /// </summary>
        private List<InputPart> _controls;
        private List<ConditionPart> _conditions;
        private List<AutomationPart> _automations;
        private List<OutputPart> _outputs;

        private int _currentLocationPosition;
        private int _currentActionPosition;
        private int _elementPosition;

        public ActionElementItemAdapter(Context context, object passedObject, string passedType, int currentLocationPosition, int currentActionPosition, int elementPosition)
        {
            _context = context;
            _passedObject = passedObject;
            _passedType = passedType;

            _currentLocationPosition = currentLocationPosition;
            _currentActionPosition = currentActionPosition;
            _elementPosition = elementPosition;


            _controlNumbers = 0;

            _controlNames = new List<string>();
            _resourceIds = new List<int>();
            // Must run here, because Count and GetView read the lists it fills.
            GetCurrentItemsNumber();
        }
     
        public override int Count
        {
            get
            {
                // Above the threshold (more than 3 tiles on a tablet, more than 2 on a phone),
                // Count is the full length of the passed list, which can exceed the tile count
                // when unnamed entries were skipped. At or below the threshold it is exactly the
                // tile count. Example: 6 conditions with 4 named, on a phone, give a Count of 6.
                // Alarm and ResetAction build one tile, so they never reach the list cast.
                if (_controlNumbers > (GlobalInformation.IS_TABLET ? 3 : 2))
                {
                    return ((System.Collections.IList)_passedObject).Count;
                }
                else
                {
                    return _controlNumbers;
                }
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // No backing Java object is exposed, so items are identified only by position, and
            // GetItemId returns the position itself.
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        // Returns a new custom control for each position
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Positions past the last tile wrap around, so position 5 with 4 tiles shows tile 1.
            // The wrapped value is used both to index the lists and as the position number given
            // to the view.
            if (position >= _controlNumbers) { position = position % _controlNumbers; }

            // Return a new CustomControl for each position
            return (GalleryItemView)this.GetCustomView(position, _controlNames[position], _resourceIds[position], parent, position);
        }
        
        public int GetSecondElementPosition()
        {
            // Rounds half of Count down to a multiple of the tile count and adds one, giving a
            // position near the middle whose wrapped index is 1. Example: Count 10 with 4 tiles
            // gives 5 - (5 % 4) + 1 = 5, and 5 % 4 = 1.
            return ((Count / 2) -((Count / 2) % _controlNumbers) + 1);
        }
        
        private View GetCustomView(int position, string itemName, int resourceName, ViewGroup parent, int positionNumber)
        {
            View view;
            // Conditions also pass their ConditionPart to the view and automations pass their
            // AutomationPart; outputs pass neither.
            if (_conditions != null)
            {
                // position is an index into the tile list, and _conditions holds only the entries
                // that got a tile; the screen it opens is given the entry's index in the full list.
                view = new GalleryItemView(_context, itemName, resourceName, (_passedObject as List<ConditionPart>).IndexOf(_conditions[position]), _passedType, _conditions[position].HasConfigurableParameters, _conditions[position]);
            }
            else if (_automations != null)
            {
                view = new GalleryItemView(_context, itemName, resourceName, (_passedObject as List<AutomationPart>).IndexOf(_automations[position]), _passedType, _automations[position].HasConfigurableParameters, null, _automations[position]);
            }
            else if (_outputs != null)
            {
                view = new GalleryItemView(_context, itemName, resourceName, (_passedObject as List<OutputPart>).IndexOf(_outputs[position]), _passedType, _outputs[position].HasConfigurableParameters);
            }
            else if (_controls != null)
            {
                // Controls get a tile for every entry without filtering, so the wrapped position
                // already equals the entry's index in the passed list.
                view = new GalleryItemView(_context, itemName, resourceName, positionNumber, _passedType, _controls[position].HasConfigurableParameters);
            }
            else
            {
                // Alarm and ResetAction have no model list to look up, and they pass false where
                // the other branches pass HasConfigurableParameters.
                view = new GalleryItemView(_context, itemName, resourceName, positionNumber, _passedType, false);
            }

            return view;
        }

        private void GetCurrentItemsNumber()
        {
            // The type string selects both the cast of _passedObject and which filtered list is
            // created. An unrecognised string builds no tiles, so Count is 0.
            switch (_passedType)
            {
                case "Controls":
                    // Unlike the other cases, every control gets a tile, including ones with blank
                    // names, and no exception is caught here.
                    _controls = _passedObject as List<InputPart>;
                    foreach (var control in _controls)
                    {
                        // Entries without configurable parameters pass the "grey_" prefix to the
                        // resource helper along with their type; configurable entries pass an
                        // empty string.
                        var configurable = (control.HasConfigurableParameters) ? string.Empty : "grey_";

                        var name = string.Empty;
                        if (control.IsTouch) name = global::Shared.Localization.Localizer.GetText("touch_screen");
                        else if (control.IsSmartPhone) name = global::Shared.Localization.Localizer.GetText("smartphone");
                        else name = control.Name;

                        _controlNames.Add(name);
                        _controlNumbers++;
                        var inputType = control.Type;

                        // A Sjiek input uses the icon of its sub-type; for example,
                        // SjiekType.MotorController uses the MotorController icon. A sub-type not
                        // listed keeps the Sjiek type, and EasywaveSjiek always uses the
                        // PushButtonx4 icon.
                        if (control.Type == InputType.Sjiek)
                        {
                            switch (control.SjiekType)
                            {
                                case SjiekType.DimController:
                                    inputType = InputType.DimController;
                                    break;
                                case SjiekType.MotorController:
                                    inputType = InputType.MotorController;
                                    break;
                                case SjiekType.PushButtonx4:
                                    inputType = InputType.PushButtonx4;
                                    break;
                                case SjiekType.VentilationController:
                                    inputType = InputType.VentilationController;
                                    break;
                            }
                        }
                        else if ( control.Type == InputType.EasywaveSjiek)
                        {
                            inputType = InputType.PushButtonx4;
                        }

                        _resourceIds.Add(ResourceHelper.GetInputResourceId(inputType, control.IsTouch, control.IsSmartPhone, configurable, control.Index, (uint)control.MoodButtonIcon));

                    }
                    break;


                case "Conditions":
                    _conditions = new List<ConditionPart>();
                    // Entries with a blank name are skipped, and an exception while processing one
                    // is caught and the loop moves on. Only named entries reach _conditions, so
                    // its indexes line up with the tile indexes used in GetCustomView.
                    foreach (var condition in _passedObject as List<ConditionPart>)
                    {
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(condition.Name))
                            {

                                var configurable = (condition.HasConfigurableParameters) ? string.Empty : "grey_";

                                _controlNames.Add(condition.Name);
                                _resourceIds.Add(ResourceHelper.GetConditionResourceId(condition, configurable));
                                _controlNumbers++;
                                _conditions.Add(condition);
                            }
                        }
                        catch
                        {
                        }
                    }
                    break;

                case "Automation":
                    // Filtered the same way as conditions, but the icon depends only on
                    // AutomationType and no "grey_" prefix is passed.
                    _automations = new List<AutomationPart>();
                    foreach (var action in _passedObject as List<AutomationPart>)
                    {

                        try
                        {
                            if (!string.IsNullOrWhiteSpace(action.Name))
                            {
                                _controlNames.Add(action.Name);
                                _resourceIds.Add(ResourceHelper.GetAutomationResourceId(action.AutomationType));
                                _controlNumbers++;
                                _automations.Add(action);

                            }
                        }
                        catch
                        {
                            
                        }
                    }
                    break;

                case "Lights":
                case "Motors":
                case "Others":
                    _outputs = new List<OutputPart>();
                    // The three output categories share this handling, and the category string
                    // reaches the views only through _passedType.
                    foreach (var output in _passedObject as List<OutputPart>)
                    {
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(output.Name))
                            {
                                var configurable = (output.HasConfigurableParameters) ? string.Empty : "grey_";
                               
                                _controlNames.Add(output.Name);
                                _resourceIds.Add(ResourceHelper.GetOutputResourceId(output.OutputType, configurable));
                                _controlNumbers++;
                                _outputs.Add(output);
                            }
                        }
                        catch
                        {
                        }
                    }
                    break;
                case "Alarm":
                    // A single fixed tile with no backing list, so _controlNumbers becomes 1.
                    _controlNames.Add("Alarm");
                    _resourceIds.Add(ResourceHelper.GetAlarmResourceId());
                    _controlNumbers++;
                    break;
                case "ResetAction":
                    _controlNames.Add("ResetAction");
                    _resourceIds.Add(ResourceHelper.GetResetActionResourceId());
                    _controlNumbers++;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing the fields releases the adapter's hold on the model lists and the built
            // names and icons.
            base.Dispose(disposing);

            _passedObject = null;
            _passedType = null;

            _controlNames = null;
            _resourceIds = null;

            _controls = null;
            _conditions = null;
            _automations = null;
            _outputs = null;
        }

    }
}
