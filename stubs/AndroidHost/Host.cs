// The start: does the device's part for the app on the Android stand-in (stubs/Android) and lets a person
// (or a test) use the screens as text: Execute takes one typed command, Screen prints what is showing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    public static class Host
    {
        public const string Commands =
            "tap <id|text>, longtap <id|text>, type <id|text> [<text>], slide <id|text> <progress>, item <id> <n>, longitem <id> <n>, swipe <id|text> left|right, drag <id|text> <x> <y> <x2> <y2>, " +
            "back, home, screenoff, resume, wait <seconds>, show, quit";

        /// <summary>Creates the app's [Application] class and launches its MainLauncher activity.</summary>
        public static void Start()
        {
            Device.Launch(typeof(ValnoNex.Resource).Assembly);
            Device.WaitIdle();
        }

        /// <summary>Runs one command as a user would type it and waits until the app is quiet again.</summary>
        public static void Execute(string line)
        {
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            var arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "tap": var tapped = Find(arg); Device.Run(() => Bubble(tapped, v => v.PerformClick())); break;
                case "longtap": var pressed = Find(arg); Device.Run(() => Bubble(pressed, v => v.PerformLongClick())); break;
                case "type": if (arg.Contains(' ')) WithLastNumberOrText(arg, (v, text) => ((TextView)v).Text = text); else { var box = Find(arg); Device.Run(() => ((TextView)box).Text = ""); } break;
                case "slide": WithLastNumberOrText(arg, (v, text) => Slider(v).Drag(int.Parse(text))); break;
                // A tap on the n-th item: an item that handles its own clicks takes it, else the list (its touch listener, then its item click).
                case "item": WithLastNumberOrText(arg, (v, n) => { var list = (AdapterView)v; var child = list.GetChildAt(int.Parse(n)); if (child == null || !child.PerformClick()) { Swipe(list, 500, 500); list.PerformItemClick(child, int.Parse(n), int.Parse(n)); } }); break;
                case "longitem": WithLastNumberOrText(arg, (v, n) => { Swipe(v, 500, 500); ((AdapterView)v).PerformItemLongClick(int.Parse(n)); }); break;
                case "swipe": WithLastNumberOrText(arg, (v, way) => Swipe(v, way == "left" ? 900 : 100, way == "left" ? 100 : 900)); break;
                case "drag": WithLastNumberOrText(arg, (v, xy) => Drag(v, xy.Split(' ').Select(n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray())); break;
                case "back": Device.Back(); break;
                case "home": Device.Home(); break;
                case "screenoff": Device.ScreenOff(); break;
                case "resume": Device.Resume(); break;
                case "wait": Thread.Sleep(TimeSpan.FromSeconds(double.Parse(arg, System.Globalization.CultureInfo.InvariantCulture))); break;
                case "show": break;
                default: throw new ArgumentException("Unknown command '" + words[0] + "'. Commands: " + Commands);
            }
            Device.WaitIdle();
        }

        /// <summary>The current screen: the top dialog if one shows, else the top activity, with each visible view.</summary>
        public static string Screen()
        {
            return Device.Run(() =>
            {
                var sb = new StringBuilder();
                var dialog = Device.Dialogs.LastOrDefault();
                var activity = Device.Current;
                sb.AppendLine("== " + (activity == null ? "(no activity)" : activity.GetType().Name) + (Device.InForeground ? "" : " (in background)") +
                              (dialog == null ? "" : "  [dialog " + dialog.GetType().Name + "]"));
                var root = dialog != null ? dialog.Window.DecorView : activity?.Window.DecorView;
                foreach (var view in Visible(root))
                {
                    var text = view is TextView t ? " \"" + t.Text + "\"" : view is ProgressBar p ? " " + p.Progress + "/" + p.Max : (" " + Device.Drawn(view)).TrimEnd();
                    var name = view.Id != 0 ? Device.IdName(view.Id) : null;
                    if (name != null || text.Trim().Trim('"').Length > 0)
                        sb.AppendLine("  " + (name ?? "-") + " " + view.GetType().Name + text);
                }
                return sb.ToString();
            });
        }

        /// <summary>The view whose id name is the key, else the one whose text is it, else the first whose text contains it.</summary>
        static View Find(string key)
        {
            return Device.Run(() => Lookup(key)) ?? throw new ArgumentException("No visible view '" + key + "' on this screen.");
        }

        // Runs on the UI thread, where nothing of the host may throw (the app would take it for its own crash).
        static View Lookup(string key)
        {
            var dialog = Device.Dialogs.LastOrDefault();
            var views = Visible(dialog != null ? dialog.Window.DecorView : Device.Current?.Window.DecorView).ToList();
            return views.FirstOrDefault(v => v.Id != 0 && Device.IdName(v.Id) == key)
                ?? views.FirstOrDefault(v => v is TextView t && string.Equals(t.Text, key, StringComparison.OrdinalIgnoreCase))
                ?? views.FirstOrDefault(v => v is TextView t && t.Text.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        static IEnumerable<View> Visible(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible) yield break;
            yield return view;
            if (view is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                    foreach (var child in Visible(group.GetChildAt(i)))
                        yield return child;
        }

        // A tap goes to the view, or to the nearest parent that handles it (a row, a tile).
        static void Bubble(View view, Func<View, bool> perform)
        {
            while (view != null && !perform(view))
                view = view.Parent as View;
        }

        // A finger put on the view at x and lifted at x2 (pixels), as the view's touch listener sees it; x == x2 is a tap.
        static void Swipe(View view, float from, float to)
        {
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, from, 500, 0));
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, to, 500, 0));
        }

        // A finger put on the view at (x, y), moved to (x2, y2) and lifted (pixels); the view is drawn before and after each step, as on a device.
        static void Drag(View view, float[] p)
        {
            Device.Drawn(view);
            foreach (var (action, x, y) in new[] { (MotionEventActions.Down, p[0], p[1]), (MotionEventActions.Move, p[2], p[3]), (MotionEventActions.Up, p[2], p[3]) })
            {
                view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, action, x, y, 0));
                Device.Drawn(view);
            }
        }

        static SeekBar Slider(View view)
        {
            return view as SeekBar ?? Visible(view).OfType<SeekBar>().First();
        }

        // "type lblName New name": the view is named by all words but the last one that make a known view.
        static void WithLastNumberOrText(string arg, Action<View, string> act)
        {
            var words = arg.Split(' ');
            for (var n = words.Length - 1; n >= 1; n--)
            {
                var key = string.Join(" ", words.Take(n));
                var view = Device.Run(() => Lookup(key));
                if (view == null) continue;
                Device.Run(() => act(view, string.Join(" ", words.Skip(n))));
                return;
            }
            throw new ArgumentException("No visible view in '" + arg + "'.");
        }
    }
}
