/*
 * Draws a diamond thumb with a time label over a horizontal rule of width RULE_WIDTH, placed
 * against the view's right edge, and maps CurrentTime (clamped to 0–24) onto 96 quarter-hour
 * steps. OnDraw clamps the time, derives the thumb x from it and draws both bitmap and label. A
 * touch Down near the thumb grabs it; Move turns the finger x back into a step and a time, then
 * invalidates. Up or Cancel releases the grab and raises MoveDiamondThumbHandler with the final
 * time. The left margin and step size are cached on the first draw where they come out nonzero.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Security;

namespace ValnoNex
{
	public class DiamondSeekBar : ImageView
	{
		/// <summary>
		/// Half of the 44dp thumb bitmap; it centres the drawn bitmap on _onThumbX and is also the
		/// touch hit radius on each side.
		/// </summary>
		private int _halfWidthThumb = (int)(22 * GlobalInformation.DENSITY);
		private const int SELECTED_THUMB = 1;
		/// <summary>
		/// These three are static, so every instance shares the measured widths and the cancel
		/// flag.
		/// </summary>
		private static int _mainWidth;
		private static int _landscapeWidth;
		private static bool IS_CANCEL_ACTION;

		private Bitmap _diamondThumb;
		private Canvas _canvas;
		private Paint _paint;
		private Color _textColor;

		private int _selectedThumb;
		private int _thumbValue;

		private float _jumpedStep;
		private float _onThumbX;
		private float _marginLeftWidth;
		private float _startedTouchX;

		private float TEXT_SIZE = 11 * GlobalInformation.DENSITY;
		private float TEXT_DISTANCES = 9 * GlobalInformation.DENSITY;
		private int BITMAP_SIZE = (int)(44 * GlobalInformation.DENSITY);
		private int MARGIN_RIGHT_WIDTH = (int)(22 * GlobalInformation.DENSITY);
		private int THUMB_HEIGHT = (int)(26 * GlobalInformation.DENSITY);

		public static float RULE_WIDTH = 0;

		public DiamondSeekBar(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
		{
			if (_paint == null)
			{
				_paint = new Paint();
				_paint.TextSize = TEXT_SIZE;
				_paint.TextAlign = Paint.Align.Center;
			}

			_textColor = Color.Rgb(116, 115, 92);
		}

		public float CurrentTime { get; set; }

		public delegate void ThumbMovedHandler(float value);

		public event ThumbMovedHandler MoveDiamondThumbHandler;

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			if (Height > 0)
			{
				InitializeView();
			}
		}

		private void InitializeView()
		{
			InitializeBitmaps();

			// If the scaled thumb is taller than the view, the layout height is raised to fit it
			// before the redraw.
			if (_diamondThumb.Height > Height)
			{
				this.LayoutParameters.Height = _diamondThumb.Height;
			}

			this.Invalidate();
		}

		private void InitializeBitmaps()
		{
			if (_diamondThumb == null)
			{
				_diamondThumb = Bitmap.CreateScaledBitmap(
					BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.Elvinix_White_Diamond),
					BITMAP_SIZE,
					BITMAP_SIZE,
					true);
			}
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);

			_canvas = canvas;

			InitializeBitmaps();

			if (_marginLeftWidth == 0)
			{
				if (ResolutionHelper.IsPortraitMode())
				{
					_mainWidth = Width;
				}
				else
				{
					// In landscape the first width seen is kept, and a later narrower width is
					// replaced by it, so the rule's position does not shrink.
					if (_landscapeWidth > 0)
					{
						_mainWidth = Width < _landscapeWidth ? _landscapeWidth : Width;
					}
					else
					{
						_landscapeWidth = Width;
						_mainWidth = _landscapeWidth;
					}
				}

				// Right-aligns the rule: the space left of it is the total width minus the right
				// margin and the rule itself.
				_marginLeftWidth = _mainWidth - MARGIN_RIGHT_WIDTH - DiamondSeekBar.RULE_WIDTH;
			}

			if (_jumpedStep == 0)
			{
				// One step per quarter hour: 24 hours × 4 = 96, matching the clamp in
				// AdjustThumbValues.
				_jumpedStep = DiamondSeekBar.RULE_WIDTH / 96;
			}

			AdjustThumbValues();
			CalculateThumbCoordinates();

			_canvas.DrawBitmap(_diamondThumb, _onThumbX - _halfWidthThumb, 0, _paint);
			var text = ValnoNex.Controls.CalendarHelper.ConvertValueToDisplay(CurrentTime);
			_canvas.DrawText(text, _onThumbX, THUMB_HEIGHT, _paint);
		}

		private void AdjustThumbValues()
		{
			if (CurrentTime > 24)
			{
				CurrentTime = 24;
			}

			if (CurrentTime < 0)
			{
				CurrentTime = 0;
			}
		}

		private void CalculateThumbCoordinates()
		{
			// Example: CurrentTime 6 with RULE_WIDTH 960 gives 6×60/15 = 24 steps × 10px = 240,
			// plus the margin and the half-thumb offset.
			_onThumbX = ((CurrentTime * 60) / 15) * _jumpedStep + _marginLeftWidth + _halfWidthThumb;
		}

		private void RedrawCalendar()
		{
			if (Parent != null)
			{
				Parent.RequestDisallowInterceptTouchEvent(false);
			}

			_selectedThumb = 0;
			MoveDiamondThumbHandler(CurrentTime);
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			_startedTouchX = e.GetX();

			switch (e.Action)
			{
				case MotionEventActions.Cancel:
					if (_selectedThumb == SELECTED_THUMB)
					{
						// The flag stays set until the next Down, so an Up that follows a Cancel
						// does not raise the event a second time.
						IS_CANCEL_ACTION = true;
						RedrawCalendar();
					}

					break;

				case MotionEventActions.Up:
					if (!IS_CANCEL_ACTION)
					{
						if (_selectedThumb == SELECTED_THUMB)
						{
							RedrawCalendar();
							IS_CANCEL_ACTION = false;
						}
					}

					break;

				case MotionEventActions.Down:
					IS_CANCEL_ACTION = false;
					if (_startedTouchX >= _onThumbX - _halfWidthThumb && _startedTouchX <= _onThumbX + _halfWidthThumb)
					{
						_selectedThumb = SELECTED_THUMB;
					}

					if (Parent != null && _selectedThumb == SELECTED_THUMB)
					{
						// Keeps the parent from intercepting the drag while the thumb is held.
						Parent.RequestDisallowInterceptTouchEvent(true);
					}

					break;

				case MotionEventActions.Move:
					float onSeekBarX = _startedTouchX - _marginLeftWidth - _halfWidthThumb;
					
					if (_selectedThumb == SELECTED_THUMB)
					{
						_onThumbX = onSeekBarX;
						CalculateThumbValue();
						// _onThumbX holds the raw finger offset only until the next OnDraw, which
						// recomputes it from the snapped CurrentTime.
						CurrentTime = ValnoNex.Controls.CalendarHelper.ConvertMinutesToHour(_thumbValue * 15);
						Invalidate();
					}

					break;
			}
			return true;
		}

		private void CalculateThumbValue()
		{
			// Math.Round rounds to even: an offset of 245 on a 960px rule gives 24.5, which
			// becomes 24.
			_thumbValue = (int)System.Math.Round(96 * _onThumbX / DiamondSeekBar.RULE_WIDTH, 0);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			_diamondThumb = null;
			_canvas = null;
			_paint = null;
		}
	}
}
