/*
 * Builds a slider view from an inflated layout: a SeekBar flanked by decrease and increase areas,
 * where each click steps the progress by one and then raises OnDecrease or OnIncrease. The
 * SeekBar's progress track is replaced by a nested drawable that paints a rounded grey bar and,
 * when IsShowTickMark is set, white tick lines that split the bar into TickMarkNumber segments.
 * IsBright swaps the thumb between two preloaded drawables. UpdateColorArrow greys out whichever
 * arrow sits at an end of the range. Every constructor runs Initialize, and the property setters
 * depend on the seek bar and drawable it creates.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace ValnoNex
{
	public class CustomSlider : LinearLayout
	{
		#region Member

		private Drawable _onSlider;
		private Drawable _offSlider;
		private Drawable _increaseEnableDrawable;
		private Drawable _increaseDisableDrawable;
		private Drawable _decreaseEnableDrawable;
		private Drawable _decreaseDisableDrawable;
		private Context _context;
		private CustomSliderDrawable _customDrawable;
		private ImageView _btnDecrease;
		private ImageView _btnIncrease;
		private RelativeLayout _layoutDecrease;
		private RelativeLayout _layoutIncrease;
		private LayoutInflater _inflater;
		private bool _isShowTickMark;
		private SeekBar _seekBar;
		/// <summary>
		/// Number of segments the tick marks divide the bar into. DrawTickMarks rounds it to an int
		/// and draws one line fewer than that, so the default of 1 draws none.
		/// </summary>
		private double _tickMarkNumber = 1;
		private bool _isBright = true;

		#endregion

		#region Constructor

		public CustomSlider(Context context)
            : base(context)
        {
            _context = context;
            Initialize();
        }

        public CustomSlider(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _context = context;
            Initialize();
        }

        public CustomSlider(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            _context = context;
            Initialize();
        }

		#endregion

		#region Event

		public delegate void DecreaseCallBack();
		public event DecreaseCallBack OnDecrease;

		private void RaiseOnDecreaseEvent()
		{
			if (OnDecrease != null)
			{
				OnDecrease();
			}
		}

		public delegate void IncreaseCallBack();
		public event IncreaseCallBack OnIncrease;

		private void RaiseOnIncreaseEvent()
		{
			if (OnIncrease != null)
			{
				OnIncrease();
			}
		}

		#endregion

		#region Property

		public double TickMarkNumber 
		{
			get { return _tickMarkNumber; }
			set 
			{
				_tickMarkNumber = value;
				_customDrawable.Draw(new Canvas());
			}
		}

		public bool IsBright
		{
			get { return _isBright; }
			set 
			{
				_isBright = value;

				if (!_isBright)
				{
					_offSlider.SetBounds(0, 0, _offSlider.IntrinsicWidth, _offSlider.IntrinsicHeight);
					_seekBar.SetThumb(_offSlider);
				}
				else
				{
					_onSlider.SetBounds(0, 0, _onSlider.IntrinsicWidth, _onSlider.IntrinsicHeight);
					_seekBar.SetThumb(_onSlider);
				}
			}
		}

		public bool IsShowTickMark
		{
			get { return _isShowTickMark; }
			set 
			{
				_isShowTickMark = value;
				_customDrawable.Draw(new Canvas());
			}
		}

		public SeekBar SeekBar 
		{
			get { return _seekBar; }
		}

		#endregion

		#region Private mothods

		private void Initialize()
		{
			_onSlider = _context.Resources.GetDrawable(Resource.Drawable.slider_thumb);
            _offSlider = _context.Resources.GetDrawable(Resource.Drawable.slider_thumb_dim);

			_increaseEnableDrawable = _context.Resources.GetDrawable(Resource.Drawable.slider_action_right);
			_increaseDisableDrawable = _context.Resources.GetDrawable(Resource.Drawable.slider_action_right_disable);

			_decreaseEnableDrawable = _context.Resources.GetDrawable(Resource.Drawable.slider_action_left);
			_decreaseDisableDrawable = _context.Resources.GetDrawable(Resource.Drawable.slider_action_left_disable);

			_inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
			// attachToRoot is true, so the layout's children are added directly to this
			// LinearLayout. The FindViewById calls below search those children and would find
			// nothing before this step.
			_inflater.Inflate(Resource.Layout.custom_slider, this, true);

			_seekBar = FindViewById<SeekBar>(Resource.Id.slider_body);
			_seekBar.SetThumb(_onSlider);

			// Created after _seekBar exists and given this slider, so Draw can read its Height,
			// IsShowTickMark and TickMarkNumber at paint time.
			_customDrawable = new CustomSliderDrawable(this, _context as Activity);
			_seekBar.ProgressDrawable = _customDrawable;

			_btnDecrease = FindViewById<ImageView>(Resource.Id.slider_left_image);
			_btnIncrease = FindViewById<ImageView>(Resource.Id.slider_right_image);
			_layoutDecrease = FindViewById<RelativeLayout>(Resource.Id.decrease_slider_value);
			_layoutIncrease = FindViewById<RelativeLayout>(Resource.Id.increase_slider_value);

			_layoutDecrease.Click += DecreaseSeekBar;
			_layoutIncrease.Click += IncreaseSeekBar;
		}

		private void IncreaseSeekBar(object sender, EventArgs e)
		{
			// SeekBar keeps progress within 0..Max, so at an end the value does not move, yet
			// OnIncrease below is still raised.
			_seekBar.IncrementProgressBy(1);

			if (OnIncrease != null)
			{
				OnIncrease();
			}
		}

		private void DecreaseSeekBar(object sender, EventArgs e)
		{
			_seekBar.IncrementProgressBy(-1);

			if (OnDecrease != null)
			{
				OnDecrease();
			}
		}

		/// <summary>
		/// Chooses arrow backgrounds from the current progress: at minimum the decrease arrow is
		/// greyed, at Max the increase arrow, and anywhere else both are enabled. With minimum 0
		/// and Max 3, progress 0 and 3 each disable one side while 1 or 2 enable both. The minimum
		/// test runs first, so if minimum equals Max only the decrease arrow is greyed.
		/// </summary>
		public void UpdateColorArrow(int minimum)
		{
			if (SeekBar.Progress == minimum)
			{
				_btnDecrease.SetBackgroundDrawable(_decreaseDisableDrawable);
				_btnIncrease.SetBackgroundDrawable(_increaseEnableDrawable);
			}
			else if (SeekBar.Progress == SeekBar.Max)
			{
				_btnDecrease.SetBackgroundDrawable(_decreaseEnableDrawable);
				_btnIncrease.SetBackgroundDrawable(_increaseDisableDrawable);
			}
			else
			{
				_btnDecrease.SetBackgroundDrawable(_decreaseEnableDrawable);
				_btnIncrease.SetBackgroundDrawable(_increaseEnableDrawable);
			}
		}

		public void HideActionButtons()
		{
			_btnDecrease.Visibility = ViewStates.Gone;
			_btnIncrease.Visibility = ViewStates.Gone;
		}

		#endregion

		#region Override methods

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (_layoutDecrease != null)
			{
				_layoutDecrease.Click -= DecreaseSeekBar;
				_layoutDecrease = null;
			}

			if (_layoutIncrease != null)
			{
				_layoutIncrease.Click -= IncreaseSeekBar;
				_layoutIncrease = null;
			}

			_btnDecrease = null;
			_btnIncrease = null;
			_onSlider = null;
			_offSlider = null;
			_context = null;
			_customDrawable = null;
			_inflater = null;
		}

		#endregion

		#region Private classes

		/// <summary>
		/// Progress drawable installed on the SeekBar. It ignores the progress level and paints the
		/// same bar on every Draw, sizing it from the parent slider's height and its own Bounds
		/// width.
		/// </summary>
		private class CustomSliderDrawable : Drawable
		{
			#region	Member

			private const int BAR_HEIGHT = 6;
			private const int TICK_HEIGHT = 4;
			private const int CORNER_RADIUS = 5;
			private int _barHeight;
			private int _tickHeight;
			private int _cornerRadius;
			private Paint _paint;
			private CustomSlider _parent;
			private Activity _activity;

			#endregion

			#region Constructor

			public CustomSliderDrawable(CustomSlider parent, Activity context)
			{
				_paint = new Paint();
				_paint.AntiAlias = true;
				_parent = parent;
				_activity = context;
			}

			#endregion

			#region Property

			public override int Opacity 
			{ 
				get { return 255; } 
			}

			#endregion

			#region Method overrides

			public override void Draw(Canvas canvas)
			{
				// Recomputed on every Draw, so pixel sizes follow the current density. With
				// density 2 and a parent 40 px high, the bar is 12 px tall, runs from y 14 to y 26
				// and has 10 px corners.
				_barHeight = (int)(GlobalInformation.DENSITY * BAR_HEIGHT);
				_tickHeight = (int)(GlobalInformation.DENSITY * TICK_HEIGHT);
				_cornerRadius = (int)(GlobalInformation.DENSITY * CORNER_RADIUS);

				RectF bar = new RectF(
					0, (_parent.Height - _barHeight) / 2,
					Bounds.Width(), (_parent.Height + _barHeight) / 2);

                _paint.SetStyle(Paint.Style.Fill);
                // The Paint is shared with DrawTickMarks, which leaves it white, so the grey must
                // be set again on each Draw.
                _paint.Color = Color.Rgb(204, 204, 204);

				canvas.DrawRoundRect(bar, _cornerRadius, _cornerRadius, _paint);

				if (_parent.IsShowTickMark)
				{
					// Tick marks are painted only when the parent asks for them, through
					// Activity.RunOnUiThread on the same canvas.
					_activity.RunOnUiThread(() => DrawTickMarks(canvas));
				}
			}

			public override void SetAlpha(int alpha)
			{

			}

			public override void SetColorFilter(ColorFilter colorFilter)
			{

			}

			#endregion

			#region Private methods

			private void DrawTickMarks(Canvas canvas)
			{
				_paint.Color = Color.White;
				int n = Convert.ToInt32(_parent.TickMarkNumber);
				// Splits the width into n equal segments and draws a line at each inner boundary,
				// floored to whole pixels. With width 300 and n 3, segmentWidth is 100 and lines
				// go at x 100 and 200, each tickHeight long and centred on the parent's height.
				float segmentWidth = (float)Bounds.Width() / (float)n;

				for (int i = 1; i < n; i++)
				{
					canvas.DrawLine(
						Convert.ToInt32(Math.Floor((double)(i * segmentWidth))), (_parent.Height - _tickHeight) / 2,
						Convert.ToInt32(Math.Floor((double)(i * segmentWidth))), (_parent.Height + _tickHeight) / 2,
						_paint);
				}
			}

			#endregion
		}

		#endregion

	}
}
