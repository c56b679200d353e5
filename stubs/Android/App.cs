// Stands in for Mono.Android: activities, application, dialogs, intents, receivers, preferences (Android.App, Android.Content, Android.OS).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Icon { get; set; }
        public string Label { get; set; }
    }

    public class Application : ContextWrapper
    {
        internal static Application current;
        public Application() { }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) { }
        public static Context Context => current ??= new Application();
        public virtual void OnCreate() { }
        public virtual void OnLowMemory() { }
        public virtual void OnTerminate() { }
    }

    public class Activity : ContextThemeWrapper
    {
        internal ActivityManager.Life life;
        public Intent Intent { get; set; }
        public ScreenOrientation RequestedOrientation { get; set; }
        public IWindowManager WindowManager => Android.Views.WindowManager.Instance;
        public Window Window { get; } = new Window();
        public bool IsFinishing { get; internal set; }

        public T FindViewById<T>(int id) where T : View => Window.DecorView?.FindViewById<T>(id);
        public void SetContentView(int layoutResID) => Window.SetContent(this, layoutResID);
        public void Finish() => ActivityManager.Finish(this);
        public void RunOnUiThread(Action action) => Looper.RunOnUi(action);
        /// <summary>
        /// This stub does nothing here, so no transition animation is recorded. Android would apply
        /// the two animation resources to the next activity change.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnStop() { }
        protected internal virtual void OnDestroy() { }
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal readonly Context context;
        bool created;
        internal bool hidden;
        public Dialog(Context context) { this.context = context; }
        public Window Window { get; } = new Window();
        public bool IsShowing { get; private set; }

        public T FindViewById<T>(int id) where T : View => Window.DecorView?.FindViewById<T>(id);
        /// <summary>
        /// The stub always returns true and ignores featureId. Android's Dialog can return false
        /// for a feature it does not support.
        /// </summary>
        public bool RequestWindowFeature(int featureId) => true;
        public void SetContentView(int layoutResID) => Window.SetContent(context, layoutResID);

        public void Show()
        {
            if (!created) { created = true; OnCreate(null); }
            hidden = false;
            if (IsShowing) return;
            IsShowing = true;
            ActivityManager.Dialogs.Add(this);
        }

        public void Hide() => hidden = true;

        public void Dismiss()
        {
            IsShowing = hidden = false;
            ActivityManager.Dialogs.Remove(this);
        }

        public virtual void OnBackPressed() => Dismiss();
        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
    }

    // The activity stack, its lifecycle calls, receivers and the showing dialogs.
    internal static class ActivityManager
    {
        internal enum Life { New, Created, Resumed, Paused, Stopped, Destroyed }
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        static readonly List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> receivers = new List<(BroadcastReceiver, IntentFilter, Context)>();
        internal static bool Foreground = true;
        internal static Activity Top => Stack.LastOrDefault();

        internal static void Start(Intent intent) => Looper.Post(() => DoStart(intent));
        internal static void Finish(Activity a) { a.IsFinishing = true; Looper.Post(() => DoFinish(a)); }

        static void DoStart(Intent intent)
        {
            if (intent.Component == null)
            {
                // The only implicit intent handled here is MAIN with category HOME. Any other
                // intent without a component is dropped, whereas Android would resolve it to a
                // matching activity.
                if (intent.Action == Intent.ActionMain && intent.Categories.Contains(Intent.CategoryHome)) GoHome();
                return;
            }
            var flags = intent.Flags;
            var top = Top;
            var doomed = new List<Activity>();
            int same = Stack.FindLastIndex(a => a.GetType() == intent.Component);
            if (flags.HasFlag(ActivityFlags.ReorderToFront) && same >= 0)
            {
                var existing = Stack[same];
                if (existing == top) return;
                Pause(top);
                Stack.Remove(existing);
                Stack.Add(existing);
                if (Foreground) Resume(existing);
                Stop(top);
                return;
            }
            if (flags.HasFlag(ActivityFlags.ClearTask) && flags.HasFlag(ActivityFlags.NewTask)) doomed.AddRange(Stack);
            else if (flags.HasFlag(ActivityFlags.ClearTop) && same >= 0) doomed.AddRange(Stack.Skip(same));
            var next = (Activity)Activator.CreateInstance(intent.Component, true);
            next.Intent = intent;
            Pause(top);
            foreach (var a in doomed) { a.IsFinishing = true; Stack.Remove(a); }
            Stack.Add(next);
            next.life = Life.Created;
            // The new activity always receives a null bundle, so no saved state ever reaches
            // OnCreate in this stub.
            next.OnCreate(null);
            if (Foreground && !next.IsFinishing) Resume(next);
            if (top != null && !doomed.Contains(top)) Stop(top);
            for (int i = doomed.Count - 1; i >= 0; i--) Destroy(doomed[i]);
        }

        static void DoFinish(Activity a)
        {
            if (a.life == Life.Destroyed) return;
            bool wasTop = a == Top;
            Stack.Remove(a);
            if (wasTop)
            {
                Pause(a);
                if (Foreground && Top != null) Resume(Top);
            }
            Destroy(a);
        }

        static void Resume(Activity a)
        {
            if (a == null || a.life == Life.Resumed || a.life == Life.Destroyed) return;
            a.life = Life.Resumed;
            a.OnResume();
        }

        static void Pause(Activity a)
        {
            if (a == null || a.life != Life.Resumed) return;
            a.life = Life.Paused;
            a.OnPause();
        }

        static void Stop(Activity a)
        {
            Pause(a);
            if (a == null || a.life != Life.Paused) return;
            a.life = Life.Stopped;
            a.OnStop();
        }

        static void Destroy(Activity a)
        {
            Stop(a);
            if (a.life == Life.Destroyed) return;
            a.life = Life.Destroyed;
            a.OnDestroy();
        }

        internal static void GoHome()
        {
            if (!Foreground) return;
            Foreground = false;
            Stop(Top);
        }

        internal static void ScreenOff()
        {
            var intent = new Intent(Intent.ActionScreenOff);
            // Receivers are matched only on the filter's single action and are called
            // synchronously, before the app is sent home. A ToList snapshot lets a receiver
            // unregister itself during the loop.
            foreach (var r in receivers.Where(r => r.filter.Action == intent.Action).ToList()) r.receiver.OnReceive(r.context, intent);
            GoHome();
        }

        internal static void ReturnToApp()
        {
            Foreground = true;
            Resume(Top);
        }

        internal static void Back()
        {
            var dialog = VisibleDialogs().LastOrDefault();
            if (dialog != null) dialog.OnBackPressed(); else Top?.OnBackPressed();
        }

        internal static List<Dialog> VisibleDialogs() =>
            Dialogs.Where(d => !d.hidden && (d.context as Activity)?.life != Life.Destroyed).ToList();

        internal static void Register(BroadcastReceiver r, IntentFilter f, Context c) => receivers.Add((r, f, c));
        internal static void Unregister(BroadcastReceiver r) => receivers.RemoveAll(x => x.receiver == r);
    }
}

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { ReorderToFront = 0x20000, ClearTask = 0x8000, ClearTop = 0x4000000, NewTask = 0x10000000 }

    public enum FileCreationMode { Private = 0 }

    public interface IDialogInterface : IJavaObject { }

    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public AssetManager Assets => AssetManager.Instance;
        public Resources Resources => Resources.Instance;
        public string PackageName => ResourceTable.PackageName;
        /// <summary>
        /// The mode is ignored, and the store lives only in memory for the life of the process.
        /// Android's preferences are written to disk.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);
        public Java.IO.File GetExternalFilesDir(string type) => new Java.IO.File(ResourceTable.DataDir(Path.Combine("external", type ?? "")));
        /// <summary>
        /// Every service name other than the layout inflater gives null here. Android would return
        /// the named system service, and each call in this stub builds a fresh LayoutInflater.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name == LayoutInflaterService ? new LayoutInflater(this) : null;
        public void StartActivity(Intent intent) => ActivityManager.Start(intent);
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { ActivityManager.Register(receiver, filter, this); return null; }
        public void UnregisterReceiver(BroadcastReceiver receiver) => ActivityManager.Unregister(receiver);
    }

    public class ContextWrapper : Context
    {
        /// <summary>
        /// This stub returns the wrapper itself. Android's ContextWrapper returns the base context
        /// that it wraps.
        /// </summary>
        public Context BaseContext => this;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute { }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly string Action;
        public IntentFilter(string action) { Action = action; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
        public const string CategoryHome = "android.intent.category.HOME";
        internal readonly Type Component;
        internal readonly string Action;
        internal readonly HashSet<string> Categories = new HashSet<string>();
        internal ActivityFlags Flags;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent AddCategory(string category) { Categories.Add(category); return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
    }

    public interface ISharedPreferences : IJavaObject
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    // In-memory preferences, one store per name for the life of the process.
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
    {
        static readonly Dictionary<string, SharedPreferences> stores = new Dictionary<string, SharedPreferences>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly Dictionary<string, object> pending = new Dictionary<string, object>();

        internal static SharedPreferences Get(string name) { lock (stores) return stores.TryGetValue(name, out var p) ? p : stores[name] = new SharedPreferences(); }
        public ISharedPreferencesEditor Edit() => this;
        public string GetString(string key, string defValue) { lock (values) return values.TryGetValue(key, out var v) && v is string s ? s : defValue; }
        public ISharedPreferencesEditor PutBoolean(string key, bool value) { lock (pending) pending[key] = value; return this; }
        public ISharedPreferencesEditor PutString(string key, string value) { lock (pending) pending[key] = value; return this; }

        public bool Commit()
        {
            lock (pending) lock (values)
            {
                foreach (var kv in pending) values[kv.Key] = kv.Value;
                pending.Clear();
            }
            return true;
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Orientation = 128, ScreenSize = 1024 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object { }

    public class Handler : Java.Lang.Object
    {
        public bool PostDelayed(Action action, long delayMillis) { Looper.Post(action, delayMillis); return true; }
    }
}
