/*
 * Inflates a layout into this LinearLayout and, if its message TextView is found, fills it in
 * italics with the localized start or stop "no behaviour defined" text chosen by isStartPanel.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Shared.Localization;

namespace ValnoNex
{
    public class NoBehaviourDefinedControl : LinearLayout
    {
        public NoBehaviourDefinedControl(Context context, bool isStartPanel) : base(context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout._01_Components_LayoutNoBehavourDefined, this);

            var nobehaviourText = FindViewById<TextView>(Resource.Id._01_Components_LayoutNoBehavourDefinedMessageTextView);
            // A missing TextView leaves the inflated layout without text rather than throwing.
            if (nobehaviourText != null)
            {
                nobehaviourText.Text = Localizer.GetText(isStartPanel ? "NoStartBehaviourDefined" : "NoStopBehaviourDefined");
                nobehaviourText.Typeface = GlobalInformation.ITALIC_FONT;
            }
        }
    }
}
