/*
 * Popup for renaming the action held in GlobalInformation.CURRENT_ACTION, which the action and
 * location screens set before opening it. It reuses the ChangeLocationActivity layout with the
 * icon label hidden, prefills the name and caps its length at the action's MaxNameLength. Pressing
 * the right button writes the edited text back through ChangeName and closes the popup.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

using global::Shared.Localization;

namespace ValnoNex
{
    [Activity(Label = "ChangeActionActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard)]
    public class ChangeActionActivity : PopupScreenActivity
    {
        private const int EDITTEXT_PADDING = 10;

        global::Shared.Model.Action _action;

        EditText _locationNameEditText;
        TextView _symbolText, _locationName;

        LayoutInflater _inflater;

        public ChangeActionActivity()
            : base()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            _inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            // Inflated into the base popup's ContentLayout, so the views below are found through
            // the activity.
            _inflater.Inflate(Resource.Layout.ChangeLocationActivity, ContentLayout);
            _locationName = FindViewById<TextView>(Resource.Id.lblLocationName);

            _action = GlobalInformation.CURRENT_ACTION;
            InitializeElement();
            // Only the name field is used here; the layout's icon label stays hidden.
            _symbolText.Visibility = ViewStates.Invisible;
            
            // A null current action leaves the title and the field at their layout defaults.
            if (_action != null)
            {
                PopupTitle = _action.Name;
                _locationNameEditText.Text = _action.Name;
                _locationNameEditText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(_action.MaxNameLength) });
            }
        }

        void InitializeElement()
        {
            // Each lookup happens once; later calls reuse the views already found.
            if (_locationNameEditText == null)
            {
                _locationNameEditText = FindViewById<EditText>(Resource.Id.TextControleName_edit);
            }

            if (_symbolText == null)
            {
                _symbolText = FindViewById<TextView>(Resource.Id.lblSymbol);
            }

            _locationName.Typeface = GlobalInformation.REGULAR_FONT;
            _locationNameEditText.Typeface = GlobalInformation.REGULAR_FONT;
            _locationName.Text = Localizer.GetText("Name");
            _symbolText.Typeface = GlobalInformation.REGULAR_FONT;

            // On phones the field moves under the name label (anchor 0 clears the RightOf rule)
            // and gets 10 dp padding on every side, e.g. 20 px at DENSITY 2.
            if (!GlobalInformation.IS_TABLET)
            {
                ((RelativeLayout.LayoutParams)_locationNameEditText.LayoutParameters).AddRule(LayoutRules.RightOf, 0);
                ((RelativeLayout.LayoutParams)_locationNameEditText.LayoutParameters).AddRule(LayoutRules.Below, _locationName.Id);
                // Add padding for editText
                int padding_in_dp = (int)(GlobalInformation.DENSITY * EDITTEXT_PADDING);
                _locationNameEditText.SetPadding(padding_in_dp, padding_in_dp, padding_in_dp, padding_in_dp);
            }
        }

        public override void Clicked_RightButton(object sender, EventArgs args)
        {
            // Saves whatever the field holds; the length filter already bounds it.
            _action.ChangeName(_locationNameEditText.Text);
            this.Finish();
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // References are dropped so this activity no longer holds the views or the shared
            // action.
            _action = null;
            _locationNameEditText = null;
            _symbolText = null;
            _locationName = null;
            _inflater = null;

            GC.Collect();
        }
    }
}
