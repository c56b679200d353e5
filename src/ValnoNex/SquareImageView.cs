/*
 * An ImageView that always measures as a square: after the normal measurement, the height is
 * replaced by the measured width.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Newtonsoft.Json;

namespace ValnoNex
{
	public class SquareImageView : ImageView {
		/// <summary>
		/// Used by the Android runtime when it wraps an existing Java-side instance.
		/// </summary>
		public SquareImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public SquareImageView (Context context)
			: base(context)
		{
		}

		public SquareImageView (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public SquareImageView (Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{
		}

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			// The height spec is ignored, so the view's height follows whatever width the parent
			// allows.
			SetMeasuredDimension(MeasuredWidth, MeasuredWidth);
		}
	}
}
