/*
 * Square icon frame: a RelativeLayout that centers an inner view of iconSize pixels, whose
 * background shows the action state. The constructor calls the virtual SetValue before adding the
 * inner view and before any subclass constructor has run, so overrides must cope with their own
 * fields still being unset.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace ValnoNex
{
    public class GenericActionStateIcon : RelativeLayout
    {
        protected RelativeLayout _iconView;
        private RelativeLayout.LayoutParams _layoutParams;
        private int _iconSize;

        public GenericActionStateIcon(Context context, uint value, int iconSize)
                : base(context)
        {
            _iconSize = iconSize;
            _iconView = new RelativeLayout(context);
            _layoutParams = new RelativeLayout.LayoutParams(_iconSize, _iconSize);
            _layoutParams.AddRule(LayoutRules.CenterInParent);
            _iconView.LayoutParameters = _layoutParams;
            SetValue(value);
            AddView(_iconView);
        }

        #region Methods

        /// <summary>
        /// Shows the on image only for exactly 100; any other value, such as 99 or 101, shows the
        /// off image.
        /// </summary>
        public virtual void SetValue(uint value)
        {
            if (value == 100)
            {
                _iconView.SetBackgroundDrawable(
                    Resources.GetDrawable(ValnoNex.Resource.Drawable.
                                          action_state_generic_on));
            }
            else
            {
                _iconView.SetBackgroundDrawable(
                    Resources.GetDrawable(ValnoNex.Resource.Drawable.
                                          action_state_generic_off));
            }
        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _iconView = null;
            _layoutParams = null;
        }

        #endregion
    }
}
