/*
 * Draws a day timeline with two draggable thumbs, an on time and an off time in hours, and fills
 * the span between them, labelling each thumb with its time. The rule of RULE_WIDTH pixels is
 * divided into 96 quarter-hour steps and aligned to the right of the view. OnDraw turns the times
 * into thumb positions; touch moves turn positions back into quarter-hour values, clamp them
 * against each other and redraw. When IsNewLine is set, the span wraps past the end of the day. On
 * release or cancel the final values are reported through the two events, and several fields are
 * static, so every instance shares them.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using ValnoNex.Controls;

namespace ValnoNex
{
    public class HalfMoonSeekBar : ImageView
    {
        /// <summary>
        /// Pixel sizes fixed at creation from density: the duration bar lies between 7 and 36 dp
        /// from the top, and THUMB_HEIGHT is the baseline of the labels.
        /// </summary>
        private float TEXT_DISTANCES = 
                5 * GlobalInformation.DENSITY;
        private int BOTTOM_POSITION = 
                (int) (36 * GlobalInformation.DENSITY);
        private int TOP_POSITION = 
                (int) (7 * GlobalInformation.DENSITY);
        private int BITMAP_HEIGHT = 
                (int) (44 * GlobalInformation.DENSITY);
        private int BITMAP_WIDTH = 
                (int) (22 * GlobalInformation.DENSITY);
        private int THUMB_HEIGHT = 
                (int) (26 * GlobalInformation.DENSITY);
        private float TEXT_SIZE = 
                12 * GlobalInformation.DENSITY;
        private const int THUMB_Y = 0;
        /// <summary>
        /// Largest span in hours allowed between the on and off times when the span does not wrap.
        /// </summary>
        private const int ON_OFF_DISTANCES = 23;
        private const int SELECTED_ON_THUMB = 1;
        private const int SELECTED_OFF_THUMB = 2;
        /// <summary>
        /// Marker off time meaning no off thumb is placed; the bar then runs from the on thumb to
        /// the right edge.
        /// </summary>
        private const float UNACCEPTED_OFFTIME = -1;
        private const float MIN_MINUTE = 0.0f;
        /// <summary>
        /// Latest on time, one quarter hour before 24. An off time dragged past it stays within the
        /// day only while the on time is at most ON_MINUTES_BOUNDARY.
        /// </summary>
        private const float OFF_MINUTES_BOUNDARY = 23.75f;
        private const float ON_MINUTES_BOUNDARY = 0.75f;
        private const float CHANGED_TEXT_DISTANCES_TABLET = 3.25f;
        private const float CHANGED_TEXT_DISTANCES_PHONE = 7.5f;

        /// <summary>
        /// Must be set from outside before the first draw, because the step width and the left
        /// margin are derived from it once and then cached.
        /// </summary>
        public static float RULE_WIDTH;
        /// <summary>
        /// Last on and off times accepted during a drag; they are restored when a move would break
        /// the minimum gap between the thumbs.
        /// </summary>
        public static float LIMITED_OFFTIME;
        public static float LIMITED_ONTIME = 0;

        /// <summary>
        /// Shared by all instances: a cancel on one instance makes the next draws of every instance
        /// report their values. _tempOnTime and _tempOffTime keep the times from the last draw for
        /// AdjustThumbValues.
        /// </summary>
        private static bool IS_CANCEL_ACTION;
        private static int _mainWidth;
        private static int _landscapeWidth;
        private static float _tempOnTime;
        private static float _tempOffTime;

        /// <summary>
        /// Half of the 22 dp thumb bitmap width; thumb positions are offset by it.
        /// </summary>
        private int _halfWidthThumb = 
                (int) (11 * GlobalInformation.DENSITY);

        private int _onThumbValue;
        private int _offThumbValue;

        private int _selectedThumb;

        /// <summary>
        /// Positions where the last drag step was accepted; a new step is taken only once the
        /// finger has moved a full _jumpedStep from there.
        /// </summary>
        private float _lastestOnThumbX;
        private float _lastestOffThumbX;
        private float _jumpedStep;
        private float _onThumbX;
        private float _offThumbX;
        private float _marginLeftWidth;
        private float _startedTouchX;
        /// <summary>
        /// Skips AdjustThumbValues on the first draw, so the times given initially are drawn
        /// unchanged.
        /// </summary>
        private bool _isFirstCome = true;
        private bool _isFirstTouch = true;

        private Canvas _canvas;
        private Color _textColor;

        private Paint _paint;

        private Bitmap _onThumb;
        private Bitmap _offThumb;

        public delegate void ThumbMovedHandler(float value);

        public event ThumbMovedHandler MoveOnThumbHandler;
        public event ThumbMovedHandler MoveOffThumbHandler;
  
        public HalfMoonSeekBar(Context context, IAttributeSet attrs) : 
            base(context, attrs)
        {
            if (_paint == null)
            {
                _paint = new Paint();
            }

            _textColor = Color.Rgb(118, 125, 118);
        }

        #region Properties
        
        public bool IsNewLine { get; set; }
        public bool IsNewLineThumbShown { get; set; }
        public bool IsOnThumbShown { get; set; }
        public bool IsOffThumbShown { get; set; }
        public float OnTime { get; set; }
        public float OffTime { get; set; }
        #endregion

        #region Methods
        #region Override Methods
        protected override void OnMeasure(int widthMeasureSpec, 
                                          int heightMeasureSpec)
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

            // If the scaled 44 dp thumb is taller than the view, the layout height is raised to
            // the bitmap height so the thumbs are not clipped.
            if (_onThumb.Height > Height)
            {
                LayoutParameters.Height = _onThumb.Height;
            }

            Invalidate();
        }

        /// <summary>
        /// Decodes and scales each bitmap to 22 × 44 dp only once; OnDraw calls this too, in case
        /// it runs before OnMeasure has.
        /// </summary>
        private void InitializeBitmaps()
        {
            if (_onThumb == null)
            {
                _onThumb = 
                    Bitmap.CreateScaledBitmap(
                        BitmapFactory.DecodeResource(
                            Resources, ValnoNex.Resource.Drawable.
                                       calendar_time_headphones),
                                               BITMAP_WIDTH, BITMAP_HEIGHT, 
                                               true);
            }
            if (_offThumb == null)
            {
                _offThumb = 
                    Bitmap.CreateScaledBitmap(
                        BitmapFactory.DecodeResource(
                            Resources, 
                           ValnoNex.Resource.Drawable.
                           calendar_time_headphones_active),
                                               BITMAP_WIDTH, BITMAP_HEIGHT, 
                                               true);
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // After a cancelled touch, each draw reports the values through RedrawCalendar until
            // the next Down clears the flag.
            if (IS_CANCEL_ACTION)
            {
                RedrawCalendar();
            }

            _canvas = canvas;
            InitializeBitmaps();

            // Zero means the margin is not yet computed. The rule is aligned to the right: with a
            // 720 px view and a RULE_WIDTH of 672 the margin is 48 px.
            if (_marginLeftWidth == 0)
            {
                if (ResolutionHelper.IsPortraitMode())
                {
                    _mainWidth = Width;
                }
                else
                {
                    // In landscape, the larger of the current width and the first landscape width
                    // recorded is used.
                    if (_landscapeWidth > 0)
                    {
                        _mainWidth = Width < _landscapeWidth ? 
                                _landscapeWidth : Width;
                    }
                    else
                    {
                        _landscapeWidth = Width;
                        _mainWidth = _landscapeWidth;
                    }
                }
                
                _marginLeftWidth = _mainWidth - RULE_WIDTH;
            }
            
            if (_jumpedStep == 0)
            {
                _jumpedStep = RULE_WIDTH / 96;
            }

            // The times are clamped first, then turned into thumb positions, then the bar is drawn
            // before the thumbs and labels so it lies beneath them.
            if(!_isFirstCome)
            {
                AdjustThumbValues();
            }
            else _isFirstCome = false;

            CalculateThumbCoordinates();
            DrawDuration();
            DrawOnTimeValue();
            DrawOffTimeValue();
        }
        
        /// <summary>
        /// Reports the value of the thumb being dragged and clears the selection. Both events are
        /// invoked without a null check, so each needs a subscriber before the user can release a
        /// thumb.
        /// </summary>
        private void RedrawCalendar()
        {
            if (_selectedThumb == SELECTED_ON_THUMB && IsOnThumbShown)
            {
                MoveOnThumbHandler(OnTime);
            }

            if (_selectedThumb == SELECTED_OFF_THUMB)
            {
                if (IsNewLineThumbShown || IsOffThumbShown)
                {
                    // Without wrapping, the off time stays within 23 hours of the on time: on 0.5
                    // and off 23.75 gives off 23.5.
                    if (!IsNewLine && OffTime > OnTime + ON_OFF_DISTANCES)
                    {
                        OffTime = OnTime + ON_OFF_DISTANCES;
                    }

                    if (OnTime == OFF_MINUTES_BOUNDARY && OffTime < 0)
                    {
                        OffTime = 0;
                    }

                    // In wrap mode the off time is reported 24 higher, so 2.0 is reported as 26.0.
                    MoveOffThumbHandler(IsNewLine ? OffTime + 24 : OffTime);
                }
            }

            _selectedThumb = 0;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            _startedTouchX = e.GetX();
            switch (e.Action)
            {
                case MotionEventActions.Up:
                    AdjustThumbValues();
                    RedrawCalendar();
                    if (Parent != null)
                    {
                        Parent.RequestDisallowInterceptTouchEvent(false);
                    }
                    break;
                case MotionEventActions.Cancel:
                    IS_CANCEL_ACTION = true;
                    Invalidate();
                    break;
                case MotionEventActions.Down:
                    IS_CANCEL_ACTION = false;
                    // Each thumb has two hit zones: a wide one of four half-widths on each side
                    // (88 px at a 22 px half-width) and a narrow one the width of the thumb. A
                    // touch in the on thumb's wide zone selects it, unless it lands on the off
                    // thumb. It also goes to the off thumb when it falls in that thumb's wide zone
                    // while the span wraps; there the on thumb's narrow zone still wins.
                    if (_startedTouchX >= _onThumbX - 4 * _halfWidthThumb 
                        && _startedTouchX <= _onThumbX + 4 * _halfWidthThumb)
                    {
                        _selectedThumb = SELECTED_ON_THUMB;
                        if (_startedTouchX >= _offThumbX - _halfWidthThumb 
                            && _startedTouchX <= _offThumbX + _halfWidthThumb
                            && (IsNewLineThumbShown || IsOffThumbShown))
                        {
                            _selectedThumb = SELECTED_OFF_THUMB;
                        }
                        else
                        {
                            if (_startedTouchX >= _offThumbX - 4*_halfWidthThumb 
                                && _startedTouchX <= _offThumbX + 4 * _halfWidthThumb 
                                && (IsNewLineThumbShown || IsOffThumbShown) 
                                && OnTime > OffTime)
                            {
                                _selectedThumb = SELECTED_OFF_THUMB;
                            }
                            if (_startedTouchX >= _onThumbX - _halfWidthThumb 
                                && _startedTouchX <= _onThumbX + _halfWidthThumb)
                            {
                                _selectedThumb = SELECTED_ON_THUMB;
                            }
                        }
                    }
                    else if (_startedTouchX >= _offThumbX - 4 * _halfWidthThumb 
                            && _startedTouchX <= _offThumbX + 4 * _halfWidthThumb)
                    {
                        _selectedThumb = SELECTED_OFF_THUMB;

                        if (_startedTouchX >= _onThumbX - _halfWidthThumb 
                            && _startedTouchX <= _onThumbX + _halfWidthThumb)
                        {
                            _selectedThumb = SELECTED_ON_THUMB;
                        }
                    }
                    else if (OffTime >= 23.5 
                        || OffTime <= 0.5)
                    {
                        if (_startedTouchX >= _offThumbX - 4 * _halfWidthThumb 
                            && _startedTouchX <= _offThumbX + 4 * _halfWidthThumb)
                        {
                            _selectedThumb = SELECTED_OFF_THUMB;
                        }
                    }

                    _isFirstTouch = true;
                    // When a visible thumb is grabbed, the parent is told not to intercept the
                    // gesture, so an enclosing scroll container does not take over the drag; Up
                    // allows interception again.
                    if (Parent != null && _selectedThumb != 0)
                    {
                        if (_selectedThumb == SELECTED_ON_THUMB)
                        {
                            if (IsOnThumbShown && _isFirstTouch)
                            {
                                Parent.RequestDisallowInterceptTouchEvent(true);
                            }
                        }
                        else if (_selectedThumb == SELECTED_OFF_THUMB)
                        {
                            if ((IsNewLineThumbShown || IsOffThumbShown) 
                                && _isFirstTouch)
                            {
                                Parent.RequestDisallowInterceptTouchEvent(true);
                            }
                        }
                        _isFirstTouch = false;
                    }
                    break;
                case MotionEventActions.Move:
                    // Turns the screen x into an offset along the rule, which becomes the dragged
                    // thumb's new position.
                    var touchedX = _startedTouchX - _marginLeftWidth;
                    if (_selectedThumb == SELECTED_ON_THUMB)
                    {
                        _onThumbX = touchedX;
                    }
                    else if (_selectedThumb == SELECTED_OFF_THUMB)
                    {
                        _offThumbX = touchedX;
                    }

                    CalculateThumbValue();

                    if (_selectedThumb == SELECTED_ON_THUMB)
                    {
                        MoveOnThumb();
                    }
                    else if (_selectedThumb == SELECTED_OFF_THUMB)
                    {
                        MoveOffThumb();
                    }
                    break;
                default:
                    break;
            }
            
            return true;
        }

        /// <summary>
        /// Turns hours into pixels: hours × 60 / 15 gives quarter-hour steps, so OnTime 6.5 with a
        /// 5 px step is 26 × 5 = 130 px past the margin. The opposite half-width offsets put the on
        /// bitmap left of its time and the off bitmap right of its time, so the bar spans exactly
        /// from one time to the other.
        /// </summary>
        private void CalculateThumbCoordinates()
        {
            _onThumbX = OnTime * 60 / 15 * _jumpedStep + 
                    _marginLeftWidth - _halfWidthThumb;
            _offThumbX = OffTime * 60 / 15 * _jumpedStep + 
                    _marginLeftWidth + _halfWidthThumb;
        }

        /// <summary>
        /// In wrap mode the bar is split into two parts: from the on time to the right edge, and
        /// from the rule start to the off time. The second part is skipped when the off time is
        /// zero. With the −1 marker the bar runs from the on time to the right edge, and nothing is
        /// drawn while the on thumb is hidden.
        /// </summary>
        private void DrawDuration()
        {
            _paint.Color = Color.Rgb(194, 235, 194);
            _paint.SetStyle(Paint.Style.Fill);
            RectF rectF;
            if (IsNewLine)
            {
                rectF = new RectF(_onThumbX + _halfWidthThumb, TOP_POSITION, 
                                  _mainWidth, BOTTOM_POSITION);
                var rectF2 = new RectF(_marginLeftWidth, TOP_POSITION, 
                                       _offThumbX - _halfWidthThumb,
                                       BOTTOM_POSITION);

                if (IsNewLineThumbShown && OffTime != 0)
                {
                    _canvas.DrawRect(rectF2, _paint);
                }
            }
            else
            {
                rectF = new RectF(_onThumbX + _halfWidthThumb, TOP_POSITION, 
                                  _offThumbX - _halfWidthThumb, BOTTOM_POSITION);
            }

            if (IsOnThumbShown)
            {
                if (OffTime != UNACCEPTED_OFFTIME)
                {
                    _canvas.DrawRect(rectF, _paint);
                }
                else
                {
                    rectF = new RectF(_onThumbX + _halfWidthThumb, TOP_POSITION,
                                      _mainWidth, BOTTOM_POSITION);
                    _canvas.DrawRect(rectF, _paint);
                }
            }
        }

        private void DrawOffTimeValue()
        {
            if (IsNewLineThumbShown || IsOffThumbShown)
            {
                _paint.TextSize = TEXT_SIZE;
                _paint.Color = _textColor;
                var offTime = 
                        CalendarHelper.ConvertValueToDisplay(OffTime);

                _tempOffTime = OffTime;

                if (OffTime != UNACCEPTED_OFFTIME)
                {
                    _canvas.DrawBitmap(_offThumb, _offThumbX - _halfWidthThumb, 
                                       THUMB_Y, _paint);
                }
                if (IsNewLine)
                {
                    // Wrap mode with an off time near the start of the day: the label goes right
                    // of the thumb unless the on time is within 2 hours (tablet) or 4 hours
                    // (phone), then left. Later off times are always labelled on the left.
                    if (OffTime < 2)
                    {
                        if (OnTime - OffTime <=
                            (GlobalInformation.IS_TABLET ? 2 : 4))
                        {
                            _canvas.DrawText(offTime, _offThumbX -
                                                      _halfWidthThumb - TEXT_DISTANCES -
                                                      _paint.MeasureText(offTime), THUMB_HEIGHT, _paint);
                        }
                        else
                        {
                            _canvas.DrawText(offTime, _offThumbX +
                                     _halfWidthThumb + TEXT_DISTANCES, THUMB_HEIGHT, _paint);
                        }
                    }
                    else
                    {
                        _canvas.DrawText(offTime, _offThumbX - _halfWidthThumb - TEXT_DISTANCES 
                                            - _paint.MeasureText(offTime), THUMB_HEIGHT, _paint);
                    }
                }
                else
                {
                    // Without wrapping, when the span is at most 3.25 hours on a tablet or 7.5 on
                    // a phone, the off label moves to the outer right; the on label mirrors this
                    // to the left, so close thumbs do not get overlapping labels.
                    if (OffTime - OnTime <=
                        (GlobalInformation.IS_TABLET
                             ? CHANGED_TEXT_DISTANCES_TABLET
                             : CHANGED_TEXT_DISTANCES_PHONE))
                    {
                        _canvas.DrawText(offTime, _offThumbX + _halfWidthThumb + TEXT_DISTANCES,
                                             THUMB_HEIGHT, _paint);
                    }
                    else
                    {
                        _canvas.DrawText(offTime, _offThumbX - _halfWidthThumb - TEXT_DISTANCES 
                                            - _paint.MeasureText(offTime), THUMB_HEIGHT, _paint);
                    }
                }
            }
        }

        private void DrawOnTimeValue()
        {
            if (IsOnThumbShown)
            {
                // Reset clears the fill style and color left by DrawDuration before the text is
                // drawn.
                _paint.Reset();
                _paint.TextSize = TEXT_SIZE;
                _paint.Color = _textColor;
                var onTime = CalendarHelper.ConvertValueToDisplay(OnTime);

                _tempOnTime = OnTime;

                _canvas.DrawBitmap(_onThumb, _onThumbX - _halfWidthThumb, 
                                   THUMB_Y, _paint);

                if (IsNewLine)
                {
                    // Late on times in wrap mode put the label on the left of the thumb, keeping
                    // it away from the right edge.
                    if (OnTime > (GlobalInformation.IS_TABLET ? 22 : 20))
                    {
                        _canvas.DrawText(onTime, _onThumbX - _halfWidthThumb - TEXT_DISTANCES 
                                            - _paint.MeasureText(onTime), THUMB_HEIGHT, _paint);
                    }
                    else
                    {
                        _canvas.DrawText(onTime, _onThumbX + _halfWidthThumb 
                            + TEXT_DISTANCES, THUMB_HEIGHT, _paint);
                    }
                }
                else
                {
                    if (OffTime - OnTime <=
                        (GlobalInformation.IS_TABLET
                             ? CHANGED_TEXT_DISTANCES_TABLET
                             : CHANGED_TEXT_DISTANCES_PHONE))
                    {
                        if (OffTime != UNACCEPTED_OFFTIME)
                        {
                            _canvas.DrawText(onTime, _onThumbX - _halfWidthThumb - TEXT_DISTANCES 
                                                - _paint.MeasureText(onTime), THUMB_HEIGHT, _paint);
                        }
                        else
                        {
                            _canvas.DrawText(onTime,
                                             _onThumbX + _halfWidthThumb + TEXT_DISTANCES,
                                             THUMB_HEIGHT, _paint);
                        }
                    }
                    else
                    {
                        _canvas.DrawText(onTime, 
                                         _onThumbX + _halfWidthThumb + TEXT_DISTANCES,
                                         THUMB_HEIGHT, _paint);
                    }
                }
            }
        }

        /// <summary>
        /// Reverses CalculateThumbCoordinates: x × 96 / RULE_WIDTH, rounded to a quarter-hour
        /// index. x 130 with RULE_WIDTH 480 gives 26, which becomes 390 minutes after the
        /// multiplication by 15.
        /// </summary>
        private void CalculateThumbValue()
        {
            _onThumbValue = (int)Math.Round(
                    96 * _onThumbX / RULE_WIDTH, 0);
            _offThumbValue = (int)Math.Round(
                    96 * _offThumbX / RULE_WIDTH, 0);
        }

        /// <summary>
        /// The break makes the loop run at most once, and only after a full step of movement. The
        /// new on time is kept if it stays at least a quarter hour before the off time, or in wrap
        /// mode at least an hour after it. Otherwise the last accepted on time is restored.
        /// </summary>
        private void MoveOnThumb()
        {
            while (Math.Abs(_lastestOnThumbX - _startedTouchX) 
                    >= _jumpedStep)
            {
                OnTime =  
                        CalendarHelper.ConvertMinutesToHour(_onThumbValue 
                            * 15);

                _lastestOnThumbX = _onThumbX;

                if (IsNewLine)
                {
                    if (OnTime >= OffTime + 1)
                    {
                        LIMITED_ONTIME = OnTime;

                        Invalidate();
                    }
                    else
                    {
                        OnTime = LIMITED_ONTIME;
                    }
                }
                else
                {
                    if (OnTime <= OffTime - 0.25f)
                    {
                        LIMITED_ONTIME = OnTime;

                        Invalidate();
                    }
                    else
                    {
                        OnTime = LIMITED_ONTIME;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Mirrors MoveOnThumb for the off thumb: without wrapping the off time must stay a quarter
        /// hour after the on time, and in wrap mode an hour before it.
        /// </summary>
        private void MoveOffThumb()
        {
            while (Math.Abs(_lastestOffThumbX - _startedTouchX) 
                    >= _jumpedStep)
            {
                OffTime = 
                        CalendarHelper.ConvertMinutesToHour(
                                _offThumbValue * 15);
                CalculateThumbValue();
                _lastestOffThumbX = _offThumbX;

                if (IsNewLine)
                {
                    if (OffTime <= OnTime - 1)
                    {
                        LIMITED_OFFTIME = OffTime;

                        Invalidate();
                    }
                    else
                    {
                        OffTime = LIMITED_OFFTIME;
                    }
                }
                else
                {
                    if (OffTime >= OnTime + 0.25f)
                    {
                        LIMITED_OFFTIME = OffTime;

                        Invalidate();
                    }
                    else
                    {
                        OffTime = LIMITED_OFFTIME;
                    }
                }

                break;
            }
        }

        /// <summary>
        /// An off time below zero becomes the −1 marker and ends wrap mode, reporting the on time
        /// and 23.75. When the on time is already at 23.75, the off time is pinned to zero instead.
        /// </summary>
        private void AdjustThumbValues()
        {
            if (OnTime > OFF_MINUTES_BOUNDARY)
            {
                OnTime = OFF_MINUTES_BOUNDARY;
            }

            if (OffTime < 0)
            {
                if (OnTime != OFF_MINUTES_BOUNDARY)
                {
                    OffTime = UNACCEPTED_OFFTIME;
                    IsNewLine = false;

                    if (IsOnThumbShown)
                    {
                        MoveOnThumbHandler(OnTime);
                    }
                    if (IsNewLineThumbShown || IsOffThumbShown)
                    {
                        MoveOffThumbHandler(OFF_MINUTES_BOUNDARY);
                    }
                }
                else
                {
                    OffTime = MIN_MINUTE;
                }
            }

            AdjustSelectedThumbValue();

            if (OnTime < 0)
            {
                OnTime = MIN_MINUTE;
            }
            // Limits the span to 23 hours: OffTime 23.5 with OnTime 0.25 is a span of 23.25, so
            // OnTime becomes 0.5.
            if (OffTime - OnTime > ON_OFF_DISTANCES && OffTime 
                                                        > ON_OFF_DISTANCES)
            {
                OnTime = OffTime - ON_OFF_DISTANCES;
            }
            // In wrap mode a one-hour gap to the last drawn times is kept; while the off thumb is
            // dragged, the on time goes back to its last drawn value.
            if (IsNewLine && _tempOnTime - OffTime < 1)
            {
                OffTime = _tempOnTime - 1;
            }
            if (IsNewLine && OnTime - _tempOffTime < 1)
            {
                OnTime = _tempOffTime + 1;
            }

            if (_selectedThumb == SELECTED_OFF_THUMB)
            {
                OnTime = _tempOnTime;
            }
        }

        /// <summary>
        /// Clamps only the thumb being dragged. An off time past 23.75 starts wrap mode and reports
        /// 24, unless the on time is at most 0.75; then the off time stops at 23.75.
        /// </summary>
        private void AdjustSelectedThumbValue()
        {
            if (_selectedThumb == SELECTED_ON_THUMB)
            {
                if (!IsNewLine)
                {
                    if (OffTime - OnTime > ON_OFF_DISTANCES 
                            && OffTime > ON_OFF_DISTANCES)
                    {
                        OnTime = OffTime - ON_OFF_DISTANCES;
                    }
                    if (OnTime < 0)
                    {
                        OnTime = MIN_MINUTE;
                    }
                }
            }
            else if (_selectedThumb == SELECTED_OFF_THUMB)
            {
                if (OffTime > OFF_MINUTES_BOUNDARY)
                {
                    if (OnTime > ON_MINUTES_BOUNDARY)
                    {
                        OffTime = UNACCEPTED_OFFTIME;
                        IsNewLine = true;

                        if (IsNewLineThumbShown || IsOffThumbShown)
                        {
                            MoveOffThumbHandler(24);
                        }
                    }
                    else
                    {
                        IsNewLine = false;
                        OffTime = OFF_MINUTES_BOUNDARY;
                    }
                }

                if (!IsNewLine && OffTime - OnTime > ON_OFF_DISTANCES)
                {
                    OffTime = OnTime + ON_OFF_DISTANCES;
                }   
            }
        }
        #endregion

        #region Inherit Method

        /// <summary>
        /// Releases the bitmaps, canvas and paint; the static fields remain and stay shared with
        /// other instances.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _onThumb = null;
            _offThumb = null;
            _canvas = null;
            _paint = null;
        }

        #endregion
        #endregion
    }
}
