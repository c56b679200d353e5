/*
 * Popup for renaming a location and choosing its icon from a grid. The location comes from the
 * "Current location position" intent extra, indexing GlobalInformation.LOCATIONS. ShowSymbols
 * fills the grid from ResourceHelper's icon list and sizes its column count to the available
 * width, and it runs again on rotation since the activity handles configuration changes itself. On
 * confirm the name is saved, and the icon picked in SymbolsAdapter.CURRENT_ICON is turned from a
 * drawable resource id into a number parsed out of the resource name before LocationIconManager
 * stores it under the location's UniqueId.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Text;

using Shared.Model;
using Shared.Localization;
using Shared.Utilities;
using Shared.NhcRoot;

namespace ValnoNex
{
    [Activity(Label = "ChangeLocationActivity", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard)]			
    public class ChangeLocationActivity : PopupScreenActivity
    {
        const int DEFAULT_LOCATION_POSITION = 0;
        /// <summary>
        /// Column widths in dp for the icon grid, tablet and phone.
        /// </summary>
        const int SYMBOL_BASE_WIDTH = 80;
        const int SYMBOL_BASE_WIDTH_PHONE = 70;
        /// <summary>
        /// Width in dp left for the name column beside the grid on tablets.
        /// </summary>
        const int LOCATION_NAME_WIDTH = 120;

        Location _location;

        GridView _symbolGridView;
        EditText _locationNameTxt;

        View _changeLocationView;
        TextView _symbol;
        TextView _locationName;

        SymbolsAdapter _symbolsAdapter;

        int _currentLocationPosition;
        int _symbolGridViewWidth;


        public ChangeLocationActivity()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            _changeLocationView = inflater.Inflate(Resource.Layout.ChangeLocationActivity, ContentLayout);
            // Falls back to the first location when the extra is missing.
            _currentLocationPosition = Intent.GetIntExtra("Current location position", DEFAULT_LOCATION_POSITION);
            _location = GlobalInformation.LOCATIONS[_currentLocationPosition];

            InitializeElements();
            ShowSymbols();
        }

        void InitializeElements()
        {
            _locationNameTxt = FindViewById<EditText>(Resource.Id.TextControleName_edit);
            _symbolGridView = FindViewById<GridView>(Resource.Id.gridSymbol);

            // The labels are looked up in the inflated view; the edit text and grid are looked up
            // through the activity.
            _symbol = _changeLocationView.FindViewById<TextView>(Resource.Id.lblSymbol);
            _locationName = _changeLocationView.FindViewById<TextView>(Resource.Id.lblLocationName);

            _locationName.Typeface = GlobalInformation.REGULAR_FONT;
            _symbol.Typeface = GlobalInformation.REGULAR_FONT;
            _locationNameTxt.Typeface = GlobalInformation.REGULAR_FONT;

            _symbol.Text = Localizer.GetText("Icon");
            _locationName.Text = Localizer.GetText("Name");

            if (_location != null)
            {
                PopupTitle = _location.Name;
                _locationNameTxt.Text = _location.Name;
                // Name input is capped at 54 characters.
                _locationNameTxt.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(54) });
            }

            // On phones the name label is removed and the grid moves under the icon label instead
            // of beside it.
            if (!GlobalInformation.IS_TABLET)
            {
                _locationName.Visibility = ViewStates.Gone;
                ((RelativeLayout.LayoutParams)_symbolGridView.LayoutParameters).AddRule(LayoutRules.RightOf, 0);
                ((RelativeLayout.LayoutParams)_symbolGridView.LayoutParameters).AddRule(LayoutRules.Below, _symbol.Id);
            }
        }

        public override void Clicked_RightButton(object sender, EventArgs args)
        {
            _location.ChangeName(_locationNameTxt.Text);
            // The icon manager is initialized from the root model's locations right before one
            // entry is updated.
            LocationIconManager.Initialize(Root.Model.Locations);
			// If GetLocationIconId cannot parse the name, the stored id is "-1".
			LocationIconManager.UpdateIconId(_location.UniqueId, GetLocationIconId(SymbolsAdapter.CURRENT_ICON, _currentLocationPosition).ToString());
            Finish();
        }

        void ShowSymbols()
        {
            _symbolsAdapter = new SymbolsAdapter(this, ResourceHelper.GetLocationIconIds());
            // Tablet example: DENSITY 2 and a 1600 px container leave 1600 - 240 = 1360 px for the
            // grid.
            _symbolGridViewWidth = _containerWidth - (GlobalInformation.IS_TABLET ? (int)(GlobalInformation.DENSITY * LOCATION_NAME_WIDTH) : 0);

            var columnNumWidth = (int)(GlobalInformation.DENSITY * (GlobalInformation.IS_TABLET ?  SYMBOL_BASE_WIDTH : SYMBOL_BASE_WIDTH_PHONE));
            // Integer division floors: 1360 / 160 (80 dp at DENSITY 2) gives 8 columns; a width
            // under one column gives 0.
            int columnNum = _symbolGridViewWidth / columnNumWidth;

            _symbolGridView.SetNumColumns(columnNum);
            _symbolGridView.Adapter = _symbolsAdapter;
        }

        /// <summary>
        /// Fix open edit popup screen when orientation changed
        /// </summary>
        /// <param name="newConfig">New config.</param>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Rebuilds the adapter and the column count for the new width.
            ShowSymbols();
        }

        int GetLocationIconId(int resourceId, int currentLocationId)
        {
            int id = -1;
            string fullResourceName = null;
            try
            {
                // Resource names come back in the form package:type/entry.
                fullResourceName = Resources.GetResourceName(resourceId);

                // Delete starting part, stuff that is behind bediening_room_icon_
                string nameNoSuffix = fullResourceName.Substring(fullResourceName.LastIndexOf("bediening_room_icon_") + ("bediening_room_icon_").Length);

                // Drops the three-character suffix: an entry ending bediening_room_icon_12_2x
                // leaves "12_2x" after the prefix, then 12.
                id = Int32.Parse(nameNoSuffix.Substring(0, nameNoSuffix.Length - "_2x".Length));
            }
            catch (Exception)
            {
            }
            // Any failure, such as an unknown id, an unexpected name or a non-numeric part, leaves
            // -1.
            return id;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The icon adapter is disposed before the view references are dropped.
            if (_symbolsAdapter != null)
            {
                _symbolsAdapter.Dispose();
                _symbolsAdapter = null;
            }

            _location = null;
            _symbolGridView = null;
            _locationNameTxt = null;

            _changeLocationView = null;
            _symbol = null;
            _locationName = null;
            GC.Collect();
        }
    }
}
