// Stands in for Mono.Android: Android.Widget.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum LayoutRules { RightOf = 1, Below = 3, CenterInParent = 13, CenterHorizontal = 14 }

    public class TextView : View
    {
        string text = "";
        int maxLength = int.MaxValue;
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Text { get => text; set { text = value ?? ""; if (text.Length > maxLength) text = text.Substring(0, maxLength); } }
        public Java.Lang.ICharSequence TextFormatted { get => new SpannableString(Text); set => Text = value?.ToString(); }
        public Typeface Typeface { get; set; }
        public float TextSize { get; set; } = 14;
        public Android.Text.Method.IKeyListener KeyListener { get; set; }
        public TextUtils.TruncateAt Ellipsize { get; set; }
        public GravityFlags Gravity { get; set; }
        /// <summary>
        /// In this stub the line height is a fixed 1.2 times the text size scaled by screen
        /// density, unlike Android, which takes it from the font metrics and line spacing.
        /// </summary>
        public int LineHeight => (int)(TextSize * Screen.Density * 1.2f);
        public void SetFilters(IInputFilter[] filters)
        {
            // Only length filters take effect in this stub, and the smallest Max among them wins
            // (filters of 20 and 10 give 10); any other filter is ignored, unlike Android, which
            // runs each filter on the text.
            maxLength = filters.OfType<InputFilterLengthFilter>().Select(f => f.Max).DefaultIfEmpty(int.MaxValue).Min();
        }
        /// <summary>
        /// Does nothing in this stub, unlike Android, which switches the view to single-line mode.
        /// </summary>
        public void SetSingleLine() { }
        /// <summary>
        /// The color is ignored in this stub, unlike Android, which sets the text color.
        /// </summary>
        public void SetTextColor(Color color) { }

        internal override void Apply(XmlAttributes a)
        {
            base.Apply(a);
            if (a["text"] != null) Text = ResourceTable.Text(a["text"]);
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// The defStyle argument is ignored in this stub, unlike Android, which applies that style.
        /// </summary>
        public ImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { }
        /// <summary>
        /// The resource is ignored in this stub, unlike Android, which loads and shows that image.
        /// </summary>
        public void SetImageResource(int resId) { }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ProgressBar : View
    {
        int max = 100, progress;
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Drawable ProgressDrawable { get; set; }
        public int Max { get => max; set { max = Math.Max(0, value); if (progress > max) SetProgress(max, false); } }
        public int Progress { get => progress; set => SetProgress(value, false); }
        public void IncrementProgressBy(int diff) => SetProgress(progress + diff, false);

        internal void SetProgress(int value, bool fromUser)
        {
            value = Math.Clamp(value, 0, max);
            if (value == progress) return;
            progress = value;
            OnProgress(fromUser);
        }

        internal virtual void OnProgress(bool fromUser) { }

        internal override void Apply(XmlAttributes a)
        {
            base.Apply(a);
            if (int.TryParse(a["max"], out int m)) max = m;
            if (int.TryParse(a["progress"], out int p)) progress = Math.Clamp(p, 0, max);
        }
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        public AbsSeekBar(Context context) : base(context) { }
        public AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// The thumb is ignored in this stub, unlike Android, which draws it on the seek bar.
        /// </summary>
        public void SetThumb(Drawable thumb) { }
    }

    public class SeekBar : AbsSeekBar
    {
        IOnSeekBarChangeListener listener;
        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;
        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) => listener = l;

        // Stand-in for a user's drag of the thumb to the given progress.
        public void Drag(int progress)
        {
            listener?.OnStartTrackingTouch(this);
            SetProgress(progress, true);
            listener?.OnStopTrackingTouch(this);
            StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
        }

        internal override void OnProgress(bool fromUser)
        {
            listener?.OnProgressChanged(this, Progress, fromUser);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }

        public interface IOnSeekBarChangeListener : IJavaObject
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch(SeekBar seekBar);
            void OnStopTrackingTouch(SeekBar seekBar);
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }

        public class StopTrackingTouchEventArgs : EventArgs
        {
            public StopTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }
            public SeekBar SeekBar { get; }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { }

        public Orientation Orientation { get; set; }
        public float WeightSum { get; set; }
        /// <summary>
        /// The gravity is ignored in this stub, unlike Android, which positions the children by it.
        /// </summary>
        public void SetGravity(GravityFlags gravity) { }

        internal override ViewGroup.LayoutParams NewParams(int width, int height) => new LayoutParams(width, height);
        internal override ViewGroup.LayoutParams DefaultParams() =>
            Orientation == Orientation.Vertical ? NewParams(LayoutParams.MatchParent, LayoutParams.WrapContent) : base.DefaultParams();

        internal override void Apply(XmlAttributes a)
        {
            base.Apply(a);
            if (a["orientation"] == "vertical") Orientation = Orientation.Vertical;
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public GravityFlags Gravity { get; set; }
            public float Weight { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal override ViewGroup.LayoutParams NewParams(int width, int height) => new LayoutParams(width, height);

        public new class LayoutParams : MarginLayoutParams
        {
            readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();
            public LayoutParams(int width, int height) : base(width, height) { }
            public void AddRule(LayoutRules verb) => rules[verb] = -1;
            public void AddRule(LayoutRules verb, int anchor) => rules[verb] = anchor;
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action Changed;
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    // Adapter views build one child per adapter item (no recycling), then their footers.
    public abstract class AdapterView : ViewGroup
    {
        internal IAdapter adapter;
        internal readonly List<View> footers = new List<View>();
        public AdapterView(Context context) : base(context) { }
        public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        /// <summary>
        /// Always 0 in this stub, unlike Android, which gives the adapter position of the first row
        /// on screen.
        /// </summary>
        public int FirstVisiblePosition => 0;
        public int SelectedItemPosition { get; internal set; } = -1;

        internal void SetAdapter(IAdapter value)
        {
            if (adapter is BaseAdapter old) old.Changed -= Refresh;
            adapter = value;
            if (adapter is BaseAdapter now) now.Changed += Refresh;
            Refresh();
        }

        internal virtual void Refresh()
        {
            RemoveAllViews();
            for (int i = 0; i < (adapter?.Count ?? 0); i++) AddView(adapter.GetView(i, null, this));
            foreach (var f in footers) AddView(f);
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return ItemClick != null;
        }

        // Stand-in for a user's long press on the item at position.
        public bool PerformItemLongClick(int position)
        {
            var e = new ItemLongClickEventArgs(true, this, GetChildAt(position), position, adapter?.GetItemId(position) ?? 0);
            ItemLongClick?.Invoke(this, e);
            return ItemLongClick != null && e.Handled;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : IAdapter
    {
        public AdapterView(Context context) : base(context) { }
        public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        public AbsListView(Context context) : base(context) { }
        public AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Does nothing in this stub, unlike Android, which scrolls the list by the given distance
        /// over the given duration.
        /// </summary>
        public void SmoothScrollBy(int distance, int duration) { }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public IListAdapter Adapter { get => (IListAdapter)adapter; set => SetAdapter(value); }
        public void AddFooterView(View v) { footers.Add(v); Refresh(); }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public IListAdapter Adapter { get => (IListAdapter)adapter; set => SetAdapter(value); }
        /// <summary>
        /// The column count is ignored in this stub, unlike Android, which lays the items out in
        /// that many columns.
        /// </summary>
        public void SetNumColumns(int numColumns) { }
    }

    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        public AbsSpinner(Context context) : base(context) { }
        public AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ISpinnerAdapter Adapter { get => (ISpinnerAdapter)adapter; set => SetAdapter(value); }
        public void SetSelection(int position) => SelectedItemPosition = position;

        internal override void Refresh()
        {
            base.Refresh();
            int count = adapter?.Count ?? 0;
            SelectedItemPosition = count == 0 ? -1 : Math.Clamp(SelectedItemPosition, 0, count - 1);
        }
    }

    public class Gallery : AbsSpinner
    {
        public Gallery(Context context) : base(context) { }
        public Gallery(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// The spacing is ignored in this stub, unlike Android, which puts that gap between items.
        /// </summary>
        public void SetSpacing(int spacing) { }
    }
}
