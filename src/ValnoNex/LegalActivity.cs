/*
 * Shows the localized terms and conditions in a popup screen with a single close button. OnCreate
 * lets the base popup set up first. It then fills in the title and button text, hides the centered
 * button and its separator, and adds a read-only text block to the content area. OnDestroy drops
 * that view and forces a garbage collection.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Shared.Localization;

namespace ValnoNex
{
    /// <summary>
    /// Keyboard, orientation and screen-size changes are declared as handled here, so Android calls
    /// OnConfigurationChanged instead of recreating the activity.
    /// </summary>
    [Activity(Label = "LegalActivity", ConfigurationChanges = (ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize))]
    public class LegalActivity : PopupScreenActivity
    {
        //Variables for controlling activity's UI
        private EditText _termAndConditionContent;
        private const int TERM_TEXT_SIZE_PHONE = 14;

        protected override void OnCreate(Bundle bundle)
        {
            // Runs before the next two calls, which use the popup's PopupTitle, LayOutButtonGroup
            // and ContentLayout members.
            base.OnCreate(bundle);

            SetTextValue();
            AddContentView();
        }

        private void SetTextValue()
        {
            PopupTitle = Localizer.GetText("LegalTitle");
            LeftButtonName = Localizer.GetText("LegalClose");
            // Hiding both the centered button and its separator leaves only the left close button.
            LayOutButtonGroup.FindViewById<Button>(Resource.Id.btnCenteredButton).Visibility = ViewStates.Gone;
            LayOutButtonGroup.FindViewById<View>(Resource.Id.vciveSeparatorButton).Visibility = ViewStates.Gone;
        }

        private void AddContentView()
        {
            //Create EditText content
            _termAndConditionContent = new EditText(this);
            _termAndConditionContent.Text = Localizer.TermsAndConditions;
            _termAndConditionContent.Typeface = GlobalInformation.REGULAR_FONT;
            // With no focus and no key listener, the EditText cannot be edited and acts as a
            // read-only text view.
            _termAndConditionContent.Focusable = false;
            _termAndConditionContent.KeyListener = null;
            _termAndConditionContent.SetBackgroundColor(Color.Transparent);
            _termAndConditionContent.SetTextColor(Color.Rgb(25, 0, 11));
            _termAndConditionContent.VerticalScrollBarEnabled = true;
            if (GlobalInformation.IS_TABLET == false)
            {
                // Phones use 14 sp; tablets keep the view's default size.
                _termAndConditionContent.TextSize = LegalActivity.TERM_TEXT_SIZE_PHONE;
            }

            ContentLayout.AddView(_termAndConditionContent);
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            // Only forwards to the base; the declared changes need no extra handling here.
            base.OnConfigurationChanged(newConfig);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _termAndConditionContent = null;
            // Forces a full garbage collection after the text view reference is dropped.
            System.GC.Collect();
        }
    }
}
