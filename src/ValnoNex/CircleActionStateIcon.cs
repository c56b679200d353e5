/*
 * Dimmer icon that puts a CircleActionStateControl inside the generic icon frame, filling the
 * inner view. The base constructor calls SetValue before this class's field is assigned, so the
 * override's null check skips that first call, and the constructor applies the value itself
 * afterwards.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace ValnoNex
{
    public class CircleActionStateIcon : GenericActionStateIcon
    {
        private CircleActionStateControl _circleActionStateControl;

        public CircleActionStateIcon(Context context, uint value, int iconSize) : 
        base(context, value, iconSize)
        {
            if (_circleActionStateControl == null)
            {
                _circleActionStateControl = new CircleActionStateControl(context, iconSize);
            }

            var layoutParams = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent); 
            _circleActionStateControl.LayoutParameters = layoutParams;
            _circleActionStateControl.SetCircleActionBackground(value);
            _iconView.AddView(_circleActionStateControl);
        }

        /// <summary>
        /// Removes the control, redraws it for the new value and adds it back into the inner view.
        /// </summary>
        public override void SetValue(uint value)
        {
            if (_circleActionStateControl != null)
            {
                _iconView.RemoveAllViews();
                _circleActionStateControl.SetCircleActionBackground(value);
                _iconView.AddView(_circleActionStateControl);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_circleActionStateControl != null)
            {
                _circleActionStateControl.Dispose();
                _circleActionStateControl = null;
            }
        }
    }
}
