/*
 * Shows an error dialog whose text and buttons depend on the IIpInterfaceProxy.ErrorEnum given to
 * the constructor. OnCreate calls DisplayErrorView, which sets a localized message and adds
 * buttons through AddButton, and each button routes its kind to OnErrorButtonClick. Reconnect and
 * Try restart with "/ip", Switch_To_Simulation restarts with "/s", and Close or Exit opens the
 * home screen unless the error is a communication warning; every click then dismisses the dialog.
 * Restart runs on the UI thread, shutting Root down and starting the parent RootActivity again.
 */
using Android.OS;
using Android.App;
using Android.Content;
using ValnoNex.Shared;
using Shared.Localization;
using Shared.NhcRoot;

namespace ValnoNex
{
    public class ErrorDialog : CustomDialog
    {
        /// <summary>
        /// Static, so one value is shared by all instances; each new dialog resets it to false.
        /// </summary>
        public static bool IsBacked;

        /// <summary>
        /// Set in the constructor, then read to pick the message and buttons and, on Close or Exit,
        /// to decide whether to open the home screen.
        /// </summary>
        private ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum _errorDialogType;

        public ErrorDialog(Context context, ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum errorDialogType)
            : base(context)
        {
            _errorDialogType = errorDialogType;
            IsBacked = false;
        }

        /// <summary>
        /// DisplayErrorView runs after base.OnCreate; it writes to MessageView and adds buttons
        /// through members of the base class.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            DisplayErrorView();
        }

        private void DisplayErrorView()
        {
            // add buttons depending on display mode
            switch (_errorDialogType)
            {
                // A version mismatch in either direction offers Switch_To_Simulation and then
                // Close, with no retry.
                case ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.AppVersionGreaterThanSystemVersion:
                    AddButton(ErrorDialogButton.Switch_To_Simulation);
                    MessageView.Text = Localizer.GetText("App_Version_Greater_Than_System_Version");
                    break;
                case ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.AppVersionLessThanSystemVersion:
                    AddButton(ErrorDialogButton.Switch_To_Simulation);
                    MessageView.Text = Localizer.GetText("App_Version_Less_Than_System_Version");
                    break;
                case ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.ConnectionError:
                    // In simulation mode, break leaves the switch before any button or text is
                    // set, so the dialog shows only Close and no message from this method.
                    if (Root.IsSimulationModeActive)
                        break;
                    AddButton(ErrorDialogButton.Try);
                    AddButton(ErrorDialogButton.Switch_To_Simulation);
                    MessageView.Text = Localizer.GetText("Connection_Failed");
                    break;
                case ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.ConnectionLostError:
                    if (Root.IsSimulationModeActive)
                        break;
                    AddButton(ErrorDialogButton.Reconnect);
                    AddButton(ErrorDialogButton.Switch_To_Simulation);
                    MessageView.Text = Localizer.GetText("Connection_Lost");
                    break;
                // A communication warning gets only the Close button, and OnErrorButtonClick then
                // just dismisses it without opening the home screen.
                case ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.CommunicationWarning:
                    MessageView.Text = Localizer.GetText("CommunicationWarning");
                    break;
                case ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.NoIpInterface:
                    AddButton(ErrorDialogButton.Switch_To_Simulation);
                    MessageView.Text = Localizer.GetText("NoIpInterface");
                    break;
                // Fatal is the one case with a fixed English text instead of a Localizer key.
                case ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.Fatal:
                    AddButton(ErrorDialogButton.Try);
                    AddButton(ErrorDialogButton.Switch_To_Simulation);
                    MessageView.Text = "An unexpected problem occurred. User Config needs to close";
                    break;
            }
            // Close is always added last, so every dialog has at least one way out, even when a
            // case leaves the switch early.
            AddButton(ErrorDialogButton.Close);
        }

        private void AddButton(ErrorDialogButton buttonType)
        {
            var text = string.Empty;
            switch(buttonType)
            {
                case ErrorDialogButton.Reconnect:
                    text = Localizer.GetText("Reconnect");
                    break;
                case ErrorDialogButton.Switch_To_Simulation:
                    text = Localizer.GetText("Switch_To_Simulation");
                    break;
                case ErrorDialogButton.Exit:
                    text = Localizer.GetText("Exit");
                    break;
                case ErrorDialogButton.Close:
                    text = Localizer.GetText("Close");
                    break;
                case ErrorDialogButton.Try:
                    text = Localizer.GetText("Try_Again");
                    break;
            }

            // The lambda captures buttonType, so each button passes its own kind to
            // OnErrorButtonClick and ignores the click arguments a and b.
            AddDialogButton(text, (a,b) => OnErrorButtonClick(buttonType));
        }

        private void OnErrorButtonClick(ErrorDialogButton buttonType)
        {
            // Reconnect and Try both restart with "/ip", Switch_To_Simulation with "/s"; the
            // strings go to RootActivity.Start unchanged.
            if (buttonType == ErrorDialogButton.Reconnect || buttonType == ErrorDialogButton.Try)
                Restart(new[] { "/ip" });
            else if(buttonType == ErrorDialogButton.Switch_To_Simulation)
                Restart(new[] { "/s" });
            else if (buttonType == ErrorDialogButton.Exit || buttonType == ErrorDialogButton.Close)
            {
                // For CommunicationWarning, Close only dismisses; for every other error type it
                // first launches the home screen.
                if (_errorDialogType != ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.CommunicationWarning)
                {
                    var startMain = new Intent(Intent.ActionMain);
                    startMain.AddCategory(Intent.CategoryHome);
                    // SetFlags replaces the intent's flags, so only ClearTop is set here, while
                    // OnBackPressed uses NewTask instead.
                    startMain.SetFlags(ActivityFlags.ClearTop);
                    Parent.StartActivity(startMain);
                }
            }

            // Dismiss runs for every button kind, after any restart has been handed to the
            // dispatcher or the home screen requested.
            Dismiss();
        }

        /// <summary>
        /// Parent must be a RootActivity, otherwise the cast inside the dispatched action throws
        /// InvalidCastException.
        /// </summary>
        private void Restart(string[] args)
        {
            // Note: a restart can only happen from the UI-thread ...
            var handler = new AndroidDispathcher(Parent);
            handler.Invoke(() =>
                {
                    Root.Shutdown();
                    ((RootActivity)Parent).Start(args);
                }
            );
        }

        /// <summary>
        /// Back does not call base.OnBackPressed, so any dismissal the base handler would do is
        /// skipped; it only launches the home screen as a new task.
        /// </summary>
        public override void OnBackPressed()
        {
            var startMain = new Intent(Intent.ActionMain);
            startMain.AddCategory(Intent.CategoryHome);
            startMain.SetFlags(ActivityFlags.NewTask);
            Parent.StartActivity(startMain);
        }

        private enum ErrorDialogButton
        {
            Reconnect,
            Switch_To_Simulation,
            Exit,
            Close,
            Try
        }
    }
}
