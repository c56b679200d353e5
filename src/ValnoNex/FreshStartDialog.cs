/*
 * Shows a warning dialog with one acknowledge button, using text from Localizer, which is
 * initialized for phone or tablet before any text is read. Acknowledging unhooks the button
 * handler, asks the parent RootActivity to start with the argument "/ip", and then dismisses the
 * dialog. The back key does not close the dialog; it sends the user to the home screen instead.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Shared.Localization;
using Shared.Model;
using Shared.NhcRoot;

namespace ValnoNex
{
    public class FreshStartDialog : CustomDialog
    {

        public FreshStartDialog(Context context)
            : base(context)
        { }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            Localizer.Initialize(false, GlobalInformation.IS_TABLET ? DeviceType.Tablet : DeviceType.Phone, string.Empty);

            AddDialogButton(Localizer.GetText("UserConfigAppWarningAck"), AcknowledgeCondition);

            MessageView.Text = Localizer.GetText("UserConfigAppWarningText");
        }

        private void AcknowledgeCondition(object sender, EventArgs e)
        {
            ((TextView)sender).Click -= AcknowledgeCondition;

            // close
            ((RootActivity)Parent).Start(new[] { "/ip" });
            Dismiss();
        }

        //Go to HOME when back button is pressed
        public override void OnBackPressed()
        {
            // A main/home intent with NewTask brings up the launcher while this dialog stays open.
            Intent intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            Parent.StartActivity(intent);
        }

        protected override void Dispose(bool disposing)
        {
 	        base.Dispose(disposing);
        }
    }
}
