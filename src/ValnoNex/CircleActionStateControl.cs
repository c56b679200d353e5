/*
 * Round dimmer indicator: a background image chosen by name, with the exact value shown as
 * centered text on top. Each call removes the previous label and builds a new one.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace ValnoNex
{
    public class CircleActionStateControl : RelativeLayout
    {
        private const string CIRCLE_ICON = "action_state_circle_";
        private const int RANGE_VALUE = 5;
        private TextView _valueLabel;
        private Context _context;
        private int _iconSize;

        public CircleActionStateControl(Context context, int iconSize)
                : base(context)
        {
            _context = context;
            _iconSize = iconSize;
        }

        public void SetCircleActionBackground(uint value)
        {
            RemoveAllViews();
            uint calcValue;
            // Rounds up to the next multiple of 5 to pick the image. For example, 42 gives 42 + (5
            // − 2) = 45 and loads "action_state_circle_45", while 40 and 0 stay unchanged. An
            // image must therefore exist for each resulting multiple.
            if (value % RANGE_VALUE == 0)
            {
                calcValue = value;
            }
            else
            {
                calcValue = value + (RANGE_VALUE - (value % RANGE_VALUE));
            }

            SetBackgroundDrawable(Resources.GetDrawable(ResourceHelper.GetResourceIdByName(CIRCLE_ICON + calcValue)));

            _valueLabel = new TextView(_context)
                              {
                                  Typeface = GlobalInformation.REGULAR_FONT,
                                  Text = value.ToString()
                              };
            _valueLabel.SetTextColor(Color.Rgb(104, 103, 100));
            _valueLabel.TextSize = GlobalInformation.IS_TABLET ? 22 : 19;

            var layoutParams = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            layoutParams.AddRule(LayoutRules.CenterInParent);
            _valueLabel.LayoutParameters = layoutParams;
            AddView(_valueLabel);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _valueLabel = null;
            _context = null;
        }
    }
}
