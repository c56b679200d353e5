/*
 * Android application class that sets up crash handling at startup. Exceptions raised through the
 * Android runtime on the UI side are logged and marked handled, then Root is shut down and
 * AppActivity is started again in a fresh task. Exceptions reported through the AppDomain are only
 * logged. Termination and low-memory callbacks write warnings to the log.
 */
using Android.Runtime;

using Shared.NhcRoot;
using ValnoNex.Utilities.Logging;
using System;


namespace ValnoNex
{
    [Android.App.Application(Icon = "@drawable/elvinix_icon", Label = "@string/app_name")]
    class ElvinixApplication : Android.App.Application
    {
        /// <summary>
        /// The Android runtime uses this constructor to wrap the Java-side application instance.
        /// </summary>
        public ElvinixApplication(IntPtr handle, JniHandleOwnership ownerShip) : base(handle, ownerShip) {}

        public override void OnCreate()
        {
            base.OnCreate();
            Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser += RaiseUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CatchUnhandledException;
        }
        public override void OnTerminate()
        {
            Log.WriteLog(LogMsgType.Warning, "Application - OnTerminate");
            base.OnTerminate();
        }
        public override void OnLowMemory()
        {
            Log.WriteLog(LogMsgType.Warning, "Application - OnLowMemory ");
            base.OnLowMemory();
        }

        private void RaiseUnhandledException(object sender, RaiseThrowableEventArgs e)
        {
            Android.Util.Log.Debug("Elvinix", "UI exception:" + e.Exception);

            Log.WriteLog(LogMsgType.Warning, "Unhandled UI exception: " + e.Exception);
            Log.WriteLog(e.Exception);
            // Marking the exception handled keeps the runtime from treating it as fatal, so the
            // restart below can run.
            e.Handled = true;

            Root.Shutdown();
            var intent = new Android.Content.Intent(this, typeof(AppActivity));
            // ClearTask with NewTask drops the task's existing activities, so the restarted
            // AppActivity is left alone on a new stack.
            intent.SetFlags(Android.Content.ActivityFlags.ClearTask | Android.Content.ActivityFlags.NewTask);
            StartActivity(intent);
        }
        private void CatchUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Android.Util.Log.Debug("Elvinix", "Background exception:" + e.ExceptionObject);

            Log.WriteLog(LogMsgType.Warning, "Unhandled background exception: " + e.ExceptionObject);
            // IsTerminating tells whether the process will end after this handler. This event has
            // no handled flag, so logging is all that happens here.
            Log.WriteLog(LogMsgType.Warning, "app.IsTerminating=" + e.IsTerminating);
            Log.WriteLog(e.ExceptionObject as Exception);
        }
    }
}
