/*
 * Resets the current action, or all actions, through two dialogs: a confirmation, then a progress
 * dialog while ResetElvinixValueHelper works. The helper reports through three callbacks: percent
 * progress, the start of a rollback and the final result. When the reset finishes, the progress
 * dialog is closed. The hidden confirmation dialog is then reused to show the outcome with a
 * single OK button.
 */
using Android.Content;
using Shared.Localization;
using Shared.ElvinixValues;
using System;

namespace ValnoNex
{
    public class ResetActionDialog
    {
        private readonly Context _context;
        private ResetConfirmationDialog _resetConfirmationDialog;
        private ResettingDialog _resettingDialog;
        private readonly bool _resetAllActions;

        public ResetActionDialog(Context context, bool resetAllActions)
        {
            _context = context;
            _resetAllActions = resetAllActions;
        }

        public void Show()
        {
            _resetConfirmationDialog = new ResetConfirmationDialog(_context, OnStartButtonClicked);
            _resetConfirmationDialog.Title = Localizer.GetText(_resetAllActions ? "ResetAllActionsConfirmationTitle" : "ResetActionConfirmationTitle");
            _resetConfirmationDialog.Message = Localizer.GetText(_resetAllActions ? "ResetAllActionsConfirmationMessage" : "ResetActionConfirmationMessage");
            _resetConfirmationDialog.Show();
        }

        /// <summary>
        /// The OK handler removes itself on the first click, so a second tap cannot start another
        /// reset. The confirmation is hidden rather than dismissed because Finished shows it again.
        /// </summary>
        private void OnStartButtonClicked(object sender, EventArgs eventArgs)
        {
            ((Android.Widget.TextView)sender).Click -= OnStartButtonClicked;
            _resetConfirmationDialog.Hide();
            _resettingDialog = new ResettingDialog(_context);
            _resettingDialog.Title = Localizer.GetText(_resetAllActions ? "ResettingAllActions" : "ResettingAction");
            // Matches the percent values that UpdateProgress receives, so 100 fills the bar.
            _resettingDialog.ProgressMax = 100;
            _resettingDialog.Show();

            var helper = new ResetElvinixValueHelper();
            if (_resetAllActions)
            {
                helper.ResetAllActions(UpdateProgress, StartRollBack, Finished);
            }
            else
            {
                helper.Reset(GlobalInformation.CURRENT_ACTION, UpdateProgress, StartRollBack, Finished);
            }
        }

        private void UpdateProgress(int percent)
        {
            _resettingDialog.Progress = percent;
        }

        /// <summary>
        /// Only the title changes on rollback; the bar keeps the value the helper last reported.
        /// </summary>
        private void StartRollBack()
        {
            _resettingDialog.Title = Localizer.GetText(_resetAllActions ? "RestoringPreviousSettingForAllActions" : "RestoringPreviousSettingForAction");
        }

        private void Finished(bool success)
        {
            _resettingDialog.Dismiss();
            _resetConfirmationDialog.Title = Localizer.GetText(_resetAllActions ? "ResetAllActionsResultTitle" : "ResetActionResultTitle");
            if (_resetAllActions)
            {
                _resetConfirmationDialog.Message = Localizer.GetText(success ? "ResetAllActionsSuccessful" : "ResetAllActionsFailed");
            }
            else
            {
                _resetConfirmationDialog.Message = Localizer.GetText(success ? "ResetActionSuccessful" : "ResetActionFailed");
            }
            
            _resetConfirmationDialog.ShowResult();
        }
    }
}
