/*
 * Shows a shutter or motor state by putting a ShutterActionStateControl, sized to fill the inner
 * view, inside the generic icon frame. The base constructor calls SetValue before this class's
 * field is assigned, so the override's null check skips that call. The constructor then creates
 * the control with the isShutter flag and applies the value itself.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace ValnoNex
{
    public class ShutterActionStateIcon : GenericActionStateIcon
    {
        private ShutterActionStateControl _shutterActionStateControl;

        public ShutterActionStateIcon(Context context, uint value, int iconSize, bool isShutter)
            : base(context, value, iconSize)
        {
            if (_shutterActionStateControl == null)
            {
                _shutterActionStateControl = new ShutterActionStateControl(context, value, 
                    isShutter);
            }

            var layoutParams = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            _shutterActionStateControl.LayoutParameters = layoutParams;
            _shutterActionStateControl.SetShutterBackground(value);
            _iconView.AddView(_shutterActionStateControl);
        }

        /// <summary>
        /// Later updates take the control out, redraw it for the new value and add it back into the
        /// inner view.
        /// </summary>
        public override void SetValue(uint value)
        {
            if (_shutterActionStateControl != null)
            {
                _iconView.RemoveAllViews();
                _shutterActionStateControl.SetShutterBackground(value);
                _iconView.AddView(_shutterActionStateControl);
            }
        }

        /// <summary>
        /// The child control is disposed after the base view, then the reference is cleared.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_shutterActionStateControl != null)
            {
                _shutterActionStateControl.Dispose();
                _shutterActionStateControl = null;
            }
        }
    }
}
