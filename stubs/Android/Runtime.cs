// Stands in for Mono.Android: Android.Runtime, the UI looper, and Device, the host's entry point.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable { }

    public enum JniHandleOwnership { DoNotTransfer = 0 }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing here, where Mono.Android's version updates the app's Resource ids for
        /// library resources.
        /// </summary>
        public static void UpdateIdValues() { }
    }

    public static class Extensions
    {
        /// <summary>
        /// A plain CLR cast that throws InvalidCastException unless the object already is a
        /// TResult, where Mono.Android can wrap the same Java object in a new peer of the target
        /// type.
        /// </summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject => (TResult)instance;
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e) { Exception = e; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static bool Raise(Exception e)
        {
            Console.Error.WriteLine("Exception on the UI thread: " + e);
            var args = new RaiseThrowableEventArgs(e);
            try { UnhandledExceptionRaiser?.Invoke(null, args); } catch (Exception inner) { Device.Fail(inner); }
            return args.Handled;
        }
    }

    internal static class Looper
    {
        static readonly object gate = new object();
        static readonly List<(long due, Action action)> queue = new List<(long, Action)>();
        static Thread thread;
        static bool busy;

        static long Now => Environment.TickCount64;
        internal static bool OnUiThread => Thread.CurrentThread == thread;

        internal static void Post(Action action, long delayMs = 0)
        {
            lock (gate)
            {
                if (thread == null)
                {
                    thread = new Thread(Loop) { IsBackground = true, Name = "main" };
                    thread.Start();
                }
                long due = Now + Math.Max(0, delayMs);
                int i = queue.FindIndex(q => q.due > due);
                queue.Insert(i < 0 ? queue.Count : i, (due, action));
                Monitor.PulseAll(gate);
            }
        }

        internal static void RunOnUi(Action action)
        {
            if (OnUiThread) action(); else Post(action);
        }

        static void Loop()
        {
            while (true)
            {
                Action action;
                lock (gate)
                {
                    while (queue.Count == 0 || queue[0].due > Now)
                    {
                        busy = false;
                        Monitor.PulseAll(gate);
                        Monitor.Wait(gate, queue.Count == 0 ? Timeout.Infinite : (int)Math.Min(queue[0].due - Now + 1, int.MaxValue));
                    }
                    action = queue[0].action;
                    queue.RemoveAt(0);
                    busy = true;
                }
                // An exception that no UnhandledExceptionRaiser handler marks Handled is only
                // logged and the loop carries on, where on a device an uncaught exception on the
                // main thread ends the process.
                try { action(); }
                catch (Exception e) { if (!AndroidEnvironment.Raise(e)) Device.Fail(e); }
            }
        }

        internal static bool WaitIdle(int timeoutMs, int horizonMs)
        {
            long end = Now + timeoutMs;
            lock (gate)
            {
                while (busy || queue.Count > 0 && queue[0].due <= Now + horizonMs)
                {
                    if (Now >= end) return false;
                    Monitor.Wait(gate, 20);
                }
                return true;
            }
        }
    }

    // The host's side of the device: launch the app, act on the UI thread, read the screen, wait for quiet.
    public static class Device
    {
        public static bool InForeground => ActivityManager.Foreground;

        internal static void Fail(Exception e)
        {
            Console.Error.WriteLine("Not handled by the app: " + e.Message);
        }

        public static void Launch(Assembly app)
        {
            var types = app.GetTypes();
            var application = types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute)));
            var main = types.First(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Launch(main, application);
        }

        public static void Launch(Type activity, Type application = null)
        {
            ResourceTable.App = activity.Assembly;
            Environment.SetEnvironmentVariable("HOME", ResourceTable.DataDir(""));
            ResourceTable.DataDir("Documents");
            Run(() =>
            {
                if (application != null)
                {
                    var app = (Application)(application.GetConstructor(new[] { typeof(IntPtr), typeof(JniHandleOwnership) }) != null
                        ? Activator.CreateInstance(application, IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                        : Activator.CreateInstance(application, true));
                    Application.current = app;
                    app.OnCreate();
                }
                ActivityManager.Foreground = true;
                // A launch is a fresh start: no window of an earlier run stays up.
                foreach (var dialog in ActivityManager.Dialogs.ToList()) dialog.Dismiss();
                Application.Context.StartActivity(new Intent(Application.Context, activity).SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask));
            });
        }

        public static void Run(Action action) => Run<object>(() => { action(); return null; });

        public static T Run<T>(Func<T> func)
        {
            if (Looper.OnUiThread) return func();
            T result = default;
            Exception error = null;
            using var done = new ManualResetEventSlim();
            Looper.Post(() =>
            {
                try { result = func(); }
                catch (Exception e) { if (!AndroidEnvironment.Raise(e)) error = e; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null) throw new TargetInvocationException(error);
            return result;
        }

        public static bool WaitIdle(int timeoutMs = 10000, int horizonMs = 1000) => Looper.WaitIdle(timeoutMs, horizonMs);

        /// <summary>Draws the view as the screen would and returns the texts it drew ("text@x"), on the UI thread.</summary>
        public static string Drawn(Android.Views.View view)
        {
            var canvas = new Android.Graphics.Canvas();
            view.Draw(canvas);
            return string.Join(" ", canvas.texts);
        }

        public static Activity Current => Run(() => ActivityManager.Top);
        public static IReadOnlyList<Dialog> Dialogs => Run(() => ActivityManager.VisibleDialogs());

        public static void Back() => Run(ActivityManager.Back);
        public static void Home() => Run(ActivityManager.GoHome);
        public static void ScreenOff() => Run(ActivityManager.ScreenOff);
        public static void Resume() => Run(ActivityManager.ReturnToApp);

        public static string IdName(int id) => ResourceTable.EntryName(id);
    }
}

namespace Android.Speech { internal static class Placeholder { } }
namespace Android.Provider { internal static class Placeholder { } }
namespace Android.Animation { internal static class Placeholder { } }
