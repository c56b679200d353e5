/*
 * Confirmation dialog with Cancel and OK buttons, whose title and message can be set before or
 * after it is created. The setters store the text and apply it only once the views exist, and
 * OnCreate applies the stored values. ShowResult turns the same dialog into a one-button result
 * message.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Shared.Localization;
using System;

namespace ValnoNex
{
    public class ResetConfirmationDialog : CustomDialog
    {
        #region Private members

        private EventHandler _startButtonEventHandler;
        private string _title;
        private string _message;

        #endregion

        #region Public members

        public ResetConfirmationDialog(Context context, EventHandler startButtonEventHandler) : base(context)
        {
            _startButtonEventHandler = startButtonEventHandler;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Before OnCreate runs, TitleView is null, so the value is kept in _title and applied
        /// there.
        /// </summary>
        public string Title
        {
            set
            {
                _title = value;
                if (TitleView != null)
                {
                    TitleView.Text = _title;
                }
            }
        }

        public string Message
        {
            set
            {
                _message = value;
                if (MessageView != null)
                {
                    MessageView.Text = _message;
                }
            }
        }

        #endregion

        #region Override methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            TitleView.Visibility = ViewStates.Visible;
            ContentLine.Visibility = ViewStates.Visible;
            TitleView.Text = _title;
            MessageView.Text = _message;
            // Cancel is added first and gets the plain background; OK is added second and gets the
            // right-hand one.
            AddDialogButton(Localizer.GetText("Cancel"), OnCancelButtonClicked);
            AddDialogButton(Localizer.GetText("OK"), _startButtonEventHandler);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Each button handler removes itself before closing, so a repeated tap cannot fire it
        /// twice.
        /// </summary>
        private void OnCancelButtonClicked(object sender, EventArgs eventArgs)
        {
            ((Android.Widget.TextView)sender).Click -= OnCancelButtonClicked;
            Dismiss();
        }

        #endregion

        #region Public methods

        public void ShowResult()
        {
            // Depends on OnCreate having run, since ButtonListView is set there. The old buttons
            // are removed and one OK button replaces them.
            ButtonListView.RemoveAllViews();
            AddDialogButton(Localizer.GetText("OK"), OnCloseButtonClicked);
            Show();
        }

        #endregion

        #region Event handlers

        private void OnCloseButtonClicked(object sender, EventArgs eventArgs)
        {
            ((Android.Widget.TextView)sender).Click -= OnCloseButtonClicked;
            Dismiss();
        }

        #endregion
    }
}
