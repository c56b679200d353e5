/*
 * Ventilation icon that paints a level image on the icon view itself rather than on the inner
 * view. Values 0, 1 and 2 each pick their own image, and any larger value uses the last one.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;

namespace ValnoNex
{
    public class CentralVentilationIcon : GenericActionStateIcon
    {
        public CentralVentilationIcon(Context context, uint value, int iconSize) : 
            base(context, value, iconSize)
        { }

        public override void SetValue(uint value)
        {
            // During construction there are no children yet; on later calls this removes the inner
            // icon view, so only this background is shown.
            RemoveAllViews();
            Drawable backgroundDrawable;

            switch (value)
            {
                case 0:
                    backgroundDrawable = Resources.GetDrawable(Resource.Drawable.action_state_ventilation_1);
                    break;
                case 1:
                    backgroundDrawable = Resources.GetDrawable(Resource.Drawable.action_state_ventilation_2);
                    break;
                case 2:
                    backgroundDrawable = Resources.GetDrawable(Resource.Drawable.action_state_ventilation_3);
                    break;
                default:
                    backgroundDrawable = Resources.GetDrawable(Resource.Drawable.action_state_ventilation_6);
                    break;
            }

            SetBackgroundDrawable(backgroundDrawable);

        }
    }
}
