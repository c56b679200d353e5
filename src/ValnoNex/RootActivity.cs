/*
 * Base activity that tracks whether the app is in the foreground, using static fields and
 * ApplicationRunningState so every instance sees the same timer, dialog and flags. A resume after
 * a background stay longer than Constants.BackgroundKeepAliveTimeout, or with an error pending,
 * shuts Root down and restarts at AppActivity in a fresh task. While running, a 10-second timer
 * refreshes action state values and a receiver treats screen-off as going to background. Root
 * error notifications are shown as a single ErrorDialog, or buffered until an activity resumes.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;

using Android.App;
using Activity = Android.App.Activity;
using Android.Content;
using Android.OS;

using Shared.Utilities;

using Shared.NhcRoot;
using ValnoNex.Utilities.Logging;
using ValnoNex.IpDiscovery;
using System.Timers;

using Android.Content.PM;

namespace ValnoNex
{
	[Activity (Label="RootActivity")]			
	public class RootActivity : Activity
	{
		private const int ACTION_STATE_UPDATE_INTERVAL = 10000; // In milliseconds
		/// <summary>
		/// A subclass can set this before OnCreate to skip the global state assertion.
		/// </summary>
		protected static bool SkipGlobalInformationInitializedCheck = false;
		/// <summary>
		/// Static, so the dialog and timer outlive the activity that created them and the next
		/// resumed activity checks and reuses them.
		/// </summary>
		private static ErrorDialog _errorDialog = null;
		private static System.Timers.Timer _actionStateTimer = null;
		private ScreenReceiver _screenLockedReceiver;

		protected override void OnCreate (Bundle bundle)
		{
			if (!SkipGlobalInformationInitializedCheck) 
			{
				GlobalInformation.AssertGlobalAppStateInitialized ();
			}
			
			// Phones are locked to portrait before base.OnCreate runs.
			if (!GlobalInformation.IS_TABLET)
			{
				RequestedOrientation = ScreenOrientation.Portrait;
			}
			base.OnCreate (bundle);
		}


		/// <summary>
		/// Screen-off counts as going to background, unless OnStop has already recorded that.
		/// </summary>
		private void HandleScreenLocked ()
		{
			global::ValnoNex.Utilities.Logging.Log.WriteLog(ValnoNex.Utilities.Logging.LogMsgType.Note, "Screen locked");

			if (!ApplicationRunningState.AppWentToBackground) 
			{
				AppWillEnterBackground ();
			}
		}

		protected override void OnPause ()
		{
			base.OnPause ();

			// Cleared on pause and set again by the next OnResume, which lets OnStop tell whether
			// another activity took over.
			ApplicationRunningState.AnActivityIsInForeground = false;

			DebugLog ("OnPause");
		}

		protected override void OnResume ()
		{
			base.OnResume ();

			DebugLog ("OnResume");

			if (ApplicationRunningState.AppWentToBackground) 
			{
				ApplicationRunningState.AppWentToBackground = false;

				TimeSpan backgroundInterval = DateTime.Now - ApplicationRunningState.LatestBackgroundTimeStamp;
				Log.WriteLog (ValnoNex.Utilities.Logging.LogMsgType.Note, "App returned from background to foreground after being {0} seconds in the background", backgroundInterval.TotalSeconds);

				// A shown dialog or a buffered notification counts as a pending error and forces
				// the restart even after a short absence.
				bool errorDialogShowing = _errorDialog != null && _errorDialog.IsShowing || ApplicationRunningState.BufferedRootNotification != null;
				Log.WriteLog (ValnoNex.Utilities.Logging.LogMsgType.Note, "Error dialog showing: {0}{1}, background-keepalive timeout: {2}s", errorDialogShowing, 
				              ApplicationRunningState.BufferedRootNotification == null ? string.Empty : " (buffered)", Constants.BackgroundKeepAliveTimeout);

				if (backgroundInterval.TotalSeconds > Constants.BackgroundKeepAliveTimeout || errorDialogShowing) 
				{
					// Force a soft restart...
					Log.WriteLog (ValnoNex.Utilities.Logging.LogMsgType.Note, "Performing soft restart");

					if (_errorDialog != null) 
					{
						_errorDialog.Dismiss ();
						_errorDialog = null;
					}

					// Cleared so the activity started below does not show the buffered error.
					ApplicationRunningState.BufferedRootNotification = null;

					Root.Shutdown ();

					Intent intent = new Intent (this, typeof(AppActivity));
					// ClearTask together with NewTask removes every activity in the task before
					// AppActivity starts.
					intent.SetFlags (ActivityFlags.ClearTask | ActivityFlags.NewTask);
					StartActivity (intent);
					// Returning skips the timer, notification and receiver setup for this
					// activity, whose task is being cleared.
					return;
				} 
				else 
				{
					Log.WriteLog (ValnoNex.Utilities.Logging.LogMsgType.Note, "No restart, just continue the app");
				}
			}

			ApplicationRunningState.AnActivityIsInForeground = true;
			
			// Only one timer exists process-wide. AppWillEnterBackground stops it and nulls the
			// field, so the next resume creates a fresh one.
			if (_actionStateTimer == null) 
			{
				_actionStateTimer = new System.Timers.Timer ();
				_actionStateTimer.Interval = ACTION_STATE_UPDATE_INTERVAL;
				_actionStateTimer.Elapsed += new ElapsedEventHandler (ActionStateTimerTick);
				_actionStateTimer.Enabled = true;
			}

			// Removing all handlers first leaves only the most recently resumed activity
			// subscribed.
			Root.RemoveAllRootNotificationEventHandlers ();
			Root.RootNotification += OnRootNotification;

			// Registered per activity on resume and unregistered in OnStop.
			if (_screenLockedReceiver == null) 
			{
				_screenLockedReceiver = new ScreenReceiver ();
				IntentFilter screenLockIntentFilter = new IntentFilter (Intent.ActionScreenOff);
				RegisterReceiver (_screenLockedReceiver, screenLockIntentFilter);
				_screenLockedReceiver.ScreenLocked += HandleScreenLocked;
			}

			// A notification buffered while nothing was in the foreground is shown now. The field
			// is cleared before ShowErrorDialog so it is shown once.
			if (ApplicationRunningState.BufferedRootNotification != null) 
			{
				Log.WriteLog (ValnoNex.Utilities.Logging.LogMsgType.Note, "Found a buffered error notification: {0}", ApplicationRunningState.BufferedRootNotification.Error);
				global::IIpInterfaceProxy.IpProxyNotificationEventArgs eventArgs = ApplicationRunningState.BufferedRootNotification;
				ApplicationRunningState.BufferedRootNotification = null;
				ShowErrorDialog (eventArgs);
			}
		}

		protected override void OnStop ()
		{
			base.OnStop ();

			DebugLog ("OnStop");

			// With activity A paused, B resumed and then A stopped, the flag is true again, so
			// switching screens does not count as going to background.
			if (!ApplicationRunningState.AnActivityIsInForeground && !ApplicationRunningState.AppWentToBackground) 
			{
				AppWillEnterBackground ();
			}

			if (_screenLockedReceiver != null) {
				UnregisterReceiver (_screenLockedReceiver);
				_screenLockedReceiver.ScreenLocked -= HandleScreenLocked;
				_screenLockedReceiver = null;
			}
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			
			DebugLog ("OnDestroy");

			GC.Collect ();
		}

		/// <summary>
		/// Records the timestamp OnResume compares against the keep-alive timeout, and stops and
		/// discards the update timer.
		/// </summary>
		private void AppWillEnterBackground ()
		{
			ApplicationRunningState.AppWentToBackground = true;
			Log.WriteLog (ValnoNex.Utilities.Logging.LogMsgType.Note, "App sent to background");
			ApplicationRunningState.LatestBackgroundTimeStamp = DateTime.Now;
		
			if (_actionStateTimer != null) 
			{
				_actionStateTimer.Elapsed -= ActionStateTimerTick;
				_actionStateTimer.Stop ();
				_actionStateTimer = null;
			}
		}

		private void ActionStateTimerTick (object sender, ElapsedEventArgs e)
		{
			// The timer runs from the first screen on, before Root.Create and after Root.Destroy, which leave no
			// registrar; an exception on this timer thread would end the process.
			Root.Registrar?.UpdateActionStateValues ();
		}
		
		/// <summary>
		/// Buffers while no activity is in the foreground. A later notification replaces an earlier
		/// buffered one.
		/// </summary>
		private void OnRootNotification (object sender, EventArgs e)
		{
			global::IIpInterfaceProxy.IpProxyNotificationEventArgs eventArgs = e as global::IIpInterfaceProxy.IpProxyNotificationEventArgs;

			DebugLog ("OnRootNotification: error:{0}, isFinishing: {1}", eventArgs == null ? "null" : eventArgs.Error.ToString (), this.IsFinishing);
			
			if (!ApplicationRunningState.AnActivityIsInForeground) {
				Log.WriteLog (ValnoNex.Utilities.Logging.LogMsgType.Warning, "Buffering error notification: {0}", eventArgs == null ? "null" : eventArgs.Error.ToString ());
				ApplicationRunningState.BufferedRootNotification = eventArgs;
			} else {
				ShowErrorDialog (eventArgs);
			}
		}

		private void ShowErrorDialog (global::IIpInterfaceProxy.IpProxyNotificationEventArgs eventArgs)
		{
			// A null argument or a dialog already showing suppresses a new one, so at most one
			// ErrorDialog is visible. A dismissed dialog is replaced.
			bool showErrorDialog = eventArgs != null && (_errorDialog == null || !_errorDialog.IsShowing);

			Log.WriteLog (ValnoNex.Utilities.Logging.LogMsgType.Error, "Error dialog show={0} err={1} (errorDialog is null = {2}, isShowing={3})", 
							showErrorDialog,
		              		eventArgs == null ? "null" : eventArgs.Error.ToString (), 
		              		_errorDialog == null, 
		              		_errorDialog != null && _errorDialog.IsShowing);

			if (showErrorDialog) {
				_errorDialog = new ErrorDialog (this, eventArgs.Error);
				_errorDialog.Show ();
			}
		}

		/// <summary>
		/// Passes the Android dispatcher and IP discovery helper to Root.Create along with two
		/// navigation callbacks. One brings StartUpActivity to the front; the other opens
		/// StartScreenActivity in a cleared task.
		/// </summary>
		public void Start (string[] args)
		{
			Root.Create (new AndroidDispathcher (this), new IpDiscoveryHelperForAndroid (global::ValnoNex.Utilities.Logging.Log.Instance), 
			             null, args, () => {
				Intent intent = new Intent(this, typeof(StartUpActivity));
				intent.SetFlags (ActivityFlags.ReorderToFront);
				StartActivity(intent);
				}, () => {
				Intent intent = new Intent (this, typeof(StartScreenActivity));
				intent.SetFlags (ActivityFlags.ClearTask | ActivityFlags.NewTask);
				StartActivity (intent);
				}, 
				() => {
				// Arguments-callback
				}, null, DeviceType.Desktop, string.Empty);
		}

		private void DebugLog (string formatString, params object[] args)
		{
		}
	}
}
