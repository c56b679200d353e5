// Stands in for Mono.Android: Android.Graphics, Android.Graphics.Drawables and Android.Text (nothing is drawn).
using System;
using System.IO;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public static Color Rgb(int red, int green, int blue) => new Color(unchecked((int)0xFF000000) | (red & 255) << 16 | (green & 255) << 8 | blue & 255);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(-1);
        public static Color Transparent => new Color(0);
        public static implicit operator int(Color c) => c.argb;
    }

    public class ColorFilter : Java.Lang.Object { }

    public sealed class Bitmap : Java.Lang.Object
    {
        public int Height { get; private set; }
        /// <summary>
        /// Only the height is kept. Width, pixels and the source bitmap are dropped, unlike
        /// Android, which returns a scaled copy of the image.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap { Height = dstHeight };
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeResource(Resources res, int id) => new Bitmap();
    }

    public class Canvas : Java.Lang.Object
    {
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }
        public void DrawRect(RectF rect, Paint paint) { }
        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
        // The texts drawn, each with its x, so the host can show what a view draws.
        internal readonly System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
        public void DrawText(string text, float x, float y, Paint paint) => texts.Add(text + "@" + (int)x);
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }
        public Align TextAlign { get; set; }
        public bool AntiAlias { get; set; }
        public float TextSize { get; set; } = 12;
        /// <summary>
        /// The width is a fixed estimate of half the text size per character; Android measures the
        /// real glyphs. For example, "abc" at size 12 gives 3 * 12 * 0.5 = 18.
        /// </summary>
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize * 0.5f;
        /// <summary>
        /// This reset restores only the text size and anti-aliasing, and keeps Color and TextAlign.
        /// Android's reset returns every setting to its default.
        /// </summary>
        public void Reset() { TextSize = 12; AntiAlias = false; }
        public void SetStyle(Style style) { }

        public sealed class Align : Java.Lang.Object { public static Align Center { get; } = new Align(); }
        public sealed class Style : Java.Lang.Object { public static Style Fill { get; } = new Style(); }
    }

    public sealed class Rect : Java.Lang.Object
    {
        internal int left, top, right, bottom;
        public int Width() => right - left;
    }

    public class RectF : Java.Lang.Object
    {
        public RectF(float left, float top, float right, float bottom) { }
    }

    public class Typeface : Java.Lang.Object
    {
        public bool IsBold => false;

        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            using var s = mgr.Open(path);
            return s != null ? new Typeface() : throw new FileNotFoundException("native typeface cannot be made: " + path);
        }
    }
}

namespace Android.Graphics.Drawables
{
    public interface IAnimatable : IJavaObject { }

    public abstract class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; set; } = new Rect();
        public int IntrinsicHeight => 0;
        public int IntrinsicWidth => 0;
        public abstract int Opacity { get; }
        public abstract void Draw(Canvas canvas);
        public abstract void SetAlpha(int alpha);
        public abstract void SetColorFilter(ColorFilter colorFilter);
        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect { left = left, top = top, right = right, bottom = bottom };
    }

    public class DrawableContainer : Drawable
    {
        public override int Opacity => 0;
        public override void Draw(Canvas canvas) { }
        public override void SetAlpha(int alpha) { }
        public override void SetColorFilter(ColorFilter colorFilter) { }
    }

    public class AnimationDrawable : DrawableContainer, IAnimatable
    {
        internal bool running;
        public void Start() => running = true;
        public void Stop() => running = false;
    }

    public class ColorDrawable : DrawableContainer
    {
        public ColorDrawable(Color color) { }
    }
}

namespace Android.Text
{
    public enum SpanTypes { ExclusiveExclusive = 33 }

    public interface IInputFilter : IJavaObject { }
    public interface ISpanned : Java.Lang.ICharSequence { }
    public interface ISpannable : ISpanned { }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        internal readonly int Max;
        public InputFilterLengthFilter(int max) { Max = max; }
    }

    public class SpannableString : Java.Lang.Object, ISpannable
    {
        readonly string source;
        public SpannableString(string source) { this.source = source; }
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }
        public override string ToString() => source;
    }

    public class TextUtils : Java.Lang.Object
    {
        public sealed class TruncateAt : Java.Lang.Object { public static TruncateAt End { get; } = new TruncateAt(); }
    }
}

namespace Android.Text.Method
{
    public interface IKeyListener : IJavaObject { }
}

namespace Android.Text.Style
{
    public class CharacterStyle : Java.Lang.Object { }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Android.Graphics.Color color) { }
    }
}
