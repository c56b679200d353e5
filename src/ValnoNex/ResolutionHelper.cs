using System;
using Android.Widget;

namespace ValnoNex
{
    public class ResolutionHelper
    {
		public ResolutionHelper()
		{
		}		

        /// <summary>
        /// Used to get current screen width and height
        /// </summary>
        public static int GetCurrentWidth()
        {
            // Reads the display stored at startup; if it has not been set this throws a
            // NullReferenceException.
            return GlobalInformation.DISPLAY.Width;
        }

        public static int GetCurrentHeight()
        {
            return GlobalInformation.DISPLAY.Height;
        }

        /// <summary>
        /// Used to check the current orientation is portrait or landscape
        /// </summary>
        /// <returns><c>true</c>, if is portrait was ised, <c>false</c> otherwise.</returns>
        public static bool IsPortraitMode()
        {
            // A square display counts as landscape.
            return GetCurrentWidth() < GetCurrentHeight();
        }

        /// <summary>
        /// Adjust LayoutParams for the content areas
        /// We will base on real devce screen size for this calculation
        /// </summary>
        /// <param name="isOutput">If set to <c>true</c> is output page.</param>
        /// <param name="_isTimeCondition">If set to <c>true</c> [_is time condition].</param>
        /// <returns>LayoutParams.</returns>
        public static RelativeLayout.LayoutParams AdjustContentWidth(bool isOutput = false, bool _isTimeCondition = false)
        {
            RelativeLayout.LayoutParams contentParam;
            int _popupWidth;

            float _contentWidthPercents = 0.8f;

            if (IsPortraitMode())
            {
                // Time-condition content is kept slightly narrower in portrait than other content.
                _contentWidthPercents = _isTimeCondition ? 0.92f : 0.98f;
            }
            else
            {
                _contentWidthPercents = 0.80f;
            }
            _popupWidth = (int)(GetCurrentWidth() * _contentWidthPercents);
            // Output pages ignore the percentage and use the portrait popup width, keeping their
            // receivers square.
            if (isOutput)
            {
                // Let's calculate by base on smallest receiver's height so the receiver is the square :)
                _popupWidth = GetPopupPortraitWidth();
            }
            // Only tablets get a fixed width; phones always fill the parent.
            contentParam = new RelativeLayout.LayoutParams(GlobalInformation.IS_TABLET ? _popupWidth : RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
            contentParam.AddRule(LayoutRules.CenterInParent);

            return contentParam;
        }

        public static int GetPopupPortraitWidth() {
            // Let's calculate by base on smallest receiver's height so the receiver is the square :)
            int fullHeight = Math.Min(GetCurrentWidth(), GetCurrentHeight());
            // Example: 1280x800 landscape with a 48 px navigation height gives (800 + 48) * 0.98 =
            // 831 px.
            if(!IsPortraitMode()) {
                    // When landscape, portrait popup width becomes equal screen height no more equal screen width,
                    // This is how the popup adjusts to fit the screen, adjust width accordingly
                    fullHeight += GlobalInformation.NAVIGATION_HEIGHT;
            }
            return (int)(fullHeight * 0.98);
        }
    }
}
