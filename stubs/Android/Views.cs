// Stands in for Mono.Android: Android.Views (views, view groups, windows, inflation, touch) and Android.Views.Animations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;
using Android.Widget;

namespace Android.Views
{
    public class ContextThemeWrapper : ContextWrapper { }

    [Flags]
    public enum GravityFlags { Left = 3, CenterVertical = 16, Center = 17 }
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum MeasureSpecMode { Unspecified = 0 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }
    public enum WindowFeatures { NoTitle = 1 }
    [Flags]
    public enum WindowManagerFlags { LayoutInScreen = 256, Fullscreen = 1024 }

    public interface IViewManager : IJavaObject { }
    public interface IViewParent : IJavaObject { void RequestDisallowInterceptTouchEvent(bool disallowIntercept); }
    public interface IWindowManager : IViewManager { Display DefaultDisplay { get; } }

    public class Display : Java.Lang.Object
    {
        public int Width => Screen.Width;
        public int Height => Screen.Height;
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        internal static readonly WindowManager Instance = new WindowManager();
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Window : Java.Lang.Object
    {
        internal Window() { }
        public View DecorView { get; private set; }
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        /// <summary>
        /// Both window setters ignore their arguments, so no background or flag reaches the window,
        /// unlike Android's Window.
        /// </summary>
        public void SetBackgroundDrawable(Drawable drawable) { }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { }

        internal void SetContent(Context context, int layout)
        {
            var frame = new FrameLayout(context);
            new LayoutInflater(context).Inflate(layout, frame, true);
            DecorView = frame;
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        float x, y;
        public MotionEventActions Action { get; private set; }
        public float GetX() => x;
        public float GetY() => y;
        /// <summary>
        /// Only the action and coordinates are kept; downTime, eventTime and metaState are dropped.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent { Action = action, x = x, y = y };
    }

    public class GestureDetector : Java.Lang.Object
    {
        readonly IOnGestureListener listener;
        MotionEvent down;
        public GestureDetector(IOnGestureListener listener) { this.listener = listener; }

        /// <summary>
        /// Unlike Android, there is no velocity tracking, long press or show press: OnScroll
        /// distances run from the down point, not the last move, and an up that moved more than 10
        /// × Density pixels in x plus y is a fling at ten times the offset; at density 3, a move of
        /// 20 and 15 px (35 &gt; 30) flings at 200 and 150.
        /// </summary>
        public bool OnTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down: down = ev; return listener.OnDown(ev);
                case MotionEventActions.Move: return down != null && listener.OnScroll(down, ev, down.GetX() - ev.GetX(), down.GetY() - ev.GetY());
                case MotionEventActions.Up:
                    var start = down;
                    down = null;
                    if (start == null) return false;
                    bool moved = Math.Abs(ev.GetX() - start.GetX()) + Math.Abs(ev.GetY() - start.GetY()) > 10 * Screen.Density;
                    return moved ? listener.OnFling(start, ev, (ev.GetX() - start.GetX()) * 10, (ev.GetY() - start.GetY()) * 10) : listener.OnSingleTapUp(ev);
            }
            return false;
        }

        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }
    }

    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        /// <summary>
        /// The callback runs once on a later looper turn and the listener is not kept, where
        /// Android calls it after every global layout until it is removed.
        /// </summary>
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener victim) => Looper.Post(victim.OnGlobalLayout);
        public interface IOnGlobalLayoutListener : IJavaObject { void OnGlobalLayout(); }
    }

    public class View : Java.Lang.Object
    {
        internal readonly Context context;
        IOnTouchListener touchListener;
        EventHandler<LongClickEventArgs> longClick;
        ViewTreeObserver observer;

        protected View(IntPtr javaReference, JniHandleOwnership transfer) { }
        public View(Context context) { this.context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { if (attrs is XmlAttributes x) Apply(x); }

        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Focusable { get; set; }
        public bool LongClickable { get; set; }
        public bool VerticalScrollBarEnabled { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Drawable Background { get; set; }
        Animations.Animation animation;
        // As on a device's next frame: an animation set on a view plays.
        public Animations.Animation Animation { get => animation; set { animation = value; value?.Start(); } }
        public IViewParent Parent { get; internal set; }
        public Resources Resources => Resources.Instance;
        public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver();
        // Laid out plainly: a weighted share of a horizontal row, else a fixed width, match_parent as wide as the parent (the screen at the top), wrap_content 0.
        public int Width => LayoutParameters is LinearLayout.LayoutParams { Weight: > 0 } w && Parent is LinearLayout { Orientation: Android.Widget.Orientation.Horizontal } row
            ? (int)(row.Width * w.Weight / row.children.Sum(c => (c.LayoutParameters as LinearLayout.LayoutParams)?.Weight ?? 0))
            : LayoutParameters == null || LayoutParameters.Width == ViewGroup.LayoutParams.MatchParent ? (Parent as View)?.Width ?? Screen.Width : Math.Max(LayoutParameters.Width, 0);
        /// <summary>
        /// No layout pass runs, so Height, Left and Top are always 0, unlike Android.
        /// </summary>
        public int Height => 0;
        public int Left => 0;
        public int Top => 0;
        public int MeasuredWidth { get; private set; }
        public int ScrollY { get; set; }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick { add { longClick += value; LongClickable = true; } remove { longClick -= value; } }

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public bool PerformLongClick()
        {
            var e = new LongClickEventArgs(true);
            longClick?.Invoke(this, e);
            return longClick != null && e.Handled;
        }

        /// <summary>
        /// The touch listener is called even on a disabled view, and ViewGroup does not override
        /// this, so touches never reach child views as they do on Android.
        /// </summary>
        public bool DispatchTouchEvent(MotionEvent e) => touchListener?.OnTouch(this, e) == true || OnTouchEvent(e);
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        public T FindViewById<T>(int id) where T : View => (T)Find(id);
        internal virtual View Find(int id) => Id == id ? this : null;

        internal virtual void Apply(XmlAttributes a)
        {
            string id = a["id"];
            if (id != null) Id = ResourceTable.Id("id", id.Substring(id.IndexOf('/') + 1));
            Visibility = a["visibility"] switch { "invisible" => ViewStates.Invisible, "gone" => ViewStates.Gone, _ => Visibility };
            if (a["enabled"] == "false") Enabled = false;
            string bg = a["background"];
            if (bg == null) return;
            if (bg.StartsWith("@drawable/")) Background = Resources.GetDrawable(ResourceTable.Id("drawable", bg.Substring(10)));
            else Background = new ColorDrawable(bg.StartsWith("#") ? new Color(unchecked((int)Convert.ToUInt32(bg.Length <= 7 ? "FF" + bg.Substring(1) : bg.Substring(1), 16))) : Color.Transparent);
        }

        public bool Post(Java.Lang.IRunnable action) { Looper.Post(action.Run); return true; }
        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) { Looper.Post(action.Run, delayMillis); return true; }

        public void StartAnimation(Animations.Animation animation) => Animation = animation;
        public void ClearAnimation() { Animation?.Cancel(); Animation = null; }
        public void BringToFront() { if (Parent is ViewGroup g && g.children.Remove(this)) g.children.Add(this); }
        /// <summary>
        /// The rect is left unfilled here and in the two methods below, and this returns only
        /// whether the view's own Visibility is Visible.
        /// </summary>
        public bool GetLocalVisibleRect(Rect r) => Visibility == ViewStates.Visible;
        public void GetHitRect(Rect outRect) { }
        public void GetLocationOnScreen(int[] location) { }
        public void Invalidate() { }
        public void RequestLayout() { }
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { }
        /// <summary>
        /// Only OnDraw runs: unlike Android's Draw, neither the background nor any child view is
        /// drawn.
        /// </summary>
        public void Draw(Canvas canvas) => OnDraw(canvas);
        protected virtual void OnDraw(Canvas canvas) { }
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) => MeasuredWidth = measuredWidth;
        public void ScrollTo(int x, int y) => ScrollY = y;
        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public void SetBackgroundDrawable(Drawable d) => Background = d;
        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Resources.GetDrawable(resid);
        public void SetMinimumHeight(int minHeight) { }
        public void SetPadding(int left, int top, int right, int bottom) { }

        public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public static class MeasureSpec
        {
            /// <summary>
            /// The mode is dropped, so a spec is just the size and OnMeasure cannot tell modes
            /// apart.
            /// </summary>
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => size;
        }
    }

    public abstract class ViewGroup : View, IViewParent, IViewManager
    {
        internal readonly List<View> children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }

        public void AddView(View child)
        {
            if (child.Parent != null) throw new InvalidOperationException("The specified child already has a parent.");
            var p = child.LayoutParameters ?? DefaultParams();
            if (!NewParams(0, 0).GetType().IsInstanceOfType(p))
            {
                var converted = NewParams(p.Width, p.Height);
                if (p is MarginLayoutParams m && converted is MarginLayoutParams c) c.SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
                p = converted;
            }
            child.LayoutParameters = p;
            child.Parent = this;
            children.Add(child);
        }

        public void RemoveAllViews()
        {
            foreach (var c in children) c.Parent = null;
            children.Clear();
        }

        internal virtual LayoutParams NewParams(int width, int height) => new MarginLayoutParams(width, height);
        internal virtual LayoutParams DefaultParams() => NewParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        internal LayoutParams ParamsFrom(XmlAttributes a)
        {
            var p = NewParams(ResourceTable.Dimension(a["layout_width"], LayoutParams.WrapContent), ResourceTable.Dimension(a["layout_height"], LayoutParams.WrapContent));
            if (p is MarginLayoutParams m)
            {
                int all = ResourceTable.Dimension(a["layout_margin"], 0);
                m.SetMargins(ResourceTable.Dimension(a["layout_marginLeft"] ?? a["layout_marginStart"], all), ResourceTable.Dimension(a["layout_marginTop"], all),
                    ResourceTable.Dimension(a["layout_marginRight"] ?? a["layout_marginEnd"], all), ResourceTable.Dimension(a["layout_marginBottom"], all));
            }
            if (p is LinearLayout.LayoutParams lp && float.TryParse(a["layout_weight"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float w)) lp.Weight = w;
            return p;
        }

        internal override View Find(int id)
        {
            if (Id == id) return this;
            foreach (var c in children.ToList())
            {
                var hit = c.Find(id);
                if (hit != null) return hit;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var xml = ResourceTable.Xml(resource, "layout") ?? throw new ArgumentException("Layout XML not embedded: " + ResourceTable.Name(resource));
            if (xml.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new ArgumentException("<merge /> needs a root to attach to");
                AddChildren(xml, root);
                return root;
            }
            var view = Create(xml);
            var lp = root?.ParamsFrom(new XmlAttributes(xml));
            AddChildren(xml, view as ViewGroup);
            view.LayoutParameters = lp;
            if (root == null || !attachToRoot) return view;
            root.AddView(view);
            return root;
        }

        void AddChildren(XElement xml, ViewGroup parent)
        {
            foreach (var e in xml.Elements())
            {
                if (parent == null) throw new ArgumentException($"<{xml.Name}> cannot hold child views");
                if (e.Name.LocalName == "include")
                {
                    // Only the layout attribute of an include is read; an id or layout_ attribute
                    // on it is ignored, where Android applies them to the included root.
                    Inflate(ResourceTable.Id("layout", ((string)e.Attribute("layout")).Substring(8)), parent, true);
                    continue;
                }
                var view = Create(e);
                view.LayoutParameters = parent.ParamsFrom(new XmlAttributes(e));
                AddChildren(e, view as ViewGroup);
                parent.AddView(view);
            }
        }

        View Create(XElement e)
        {
            string tag = e.Name.LocalName == "view" ? (string)e.Attribute("class") : e.Name.LocalName;
            Type type;
            lock (types)
            {
                if (!types.TryGetValue(tag, out type))
                {
                    var mine = typeof(View).Assembly;
                    type = tag.Contains('.')
                        ? ResourceTable.App?.GetType(tag) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(tag)).FirstOrDefault(t => t != null)
                        : mine.GetType("Android.Widget." + tag) ?? mine.GetType("Android.Views." + tag);
                    types[tag] = type ?? throw new ArgumentException("Binary XML: error inflating class " + tag);
                }
            }
            try { return (View)Activator.CreateInstance(type, context, new XmlAttributes(e)); }
            catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }
    }
}

namespace Android.Views.Animations
{
    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

    public class Animation : Java.Lang.Object
    {
        int run;
        bool started;
        public long Duration { get; set; }
        public long StartOffset { get; set; }
        public bool FillAfter { get; set; }
        public bool HasEnded { get; private set; }
        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        internal virtual long Length => StartOffset + Duration;

        /// <summary>
        /// Unlike Android, nothing is moved or scaled: the animation only raises AnimationStart
        /// after StartOffset and AnimationEnd after the rest of Length, both on the looper.
        /// </summary>
        public void Start()
        {
            int me = ++run;
            started = HasEnded = false;
            Looper.Post(() =>
            {
                if (me != run) return;
                started = true;
                AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
                Looper.Post(() => { if (me == run) End(); }, Length - StartOffset);
            }, StartOffset);
        }

        public void Cancel()
        {
            run++;
            if (started && !HasEnded) End();
        }

        void End()
        {
            HasEnded = true;
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; }
        }
    }

    public class AnimationSet : Animation
    {
        readonly List<Animation> animations = new List<Animation>();
        public AnimationSet(bool shareInterpolator) { }
        public void AddAnimation(Animation a) => animations.Add(a);
        internal override long Length => Math.Max(base.Length, StartOffset + animations.Select(a => a.Length).DefaultIfEmpty(0).Max());
    }

    public class TranslateAnimation : Animation
    {
        /// <summary>
        /// The deltas and types are ignored in both constructors, as in ScaleAnimation below, so
        /// the view never moves.
        /// </summary>
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue) { }
    }

    public class ScaleAnimation : Animation
    {
        public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
    }

    public class AnimationUtils : Java.Lang.Object
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            var xml = ResourceTable.Xml(id, "anim");
            static long Ms(XElement e, string name) => long.TryParse((string)e.Attribute(name), out long v) ? v : 0;
            // A plain Animation is returned whatever the XML's type, lasting the longest duration
            // plus startOffset of any element: a set holding 300 ms after 200 and 400 ms after 0
            // lasts 500; an anim id with no embedded XML gives 0 where Android throws.
            long length = xml?.DescendantsAndSelf().Select(e => Ms(e, "duration") + Ms(e, "startOffset")).Max() ?? 0;
            return new Animation { Duration = length };
        }
    }
}
