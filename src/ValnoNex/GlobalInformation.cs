using System;
using System.Collections.Generic;
using Android.Views;
using Android.Graphics;
using Android.Util;
using global::Shared.Model;
using global::Shared.NhcRoot;

namespace ValnoNex
{
    public class GlobalInformation
    {
        public static List<Location> LOCATIONS;
        public static global::Shared.Model.Action CURRENT_ACTION;
        public static Android.Views.Display DISPLAY;
        public static float DENSITY;
		public static int NAVIGATION_HEIGHT;
        public static Android.Graphics.Typeface REGULAR_FONT;
        public static Android.Graphics.Typeface ITALIC_FONT;

		/// <summary>
		/// Raises an exception if the GlobalInformation has not been successfully initialized. Does the following checks:
		/// - verifies one of the few static variables (DISPLAY), to make sure the Activity was previously
		/// initialized and its state saved
		/// - verifies the regular font (REGULAR_FONT) has been loaded
		/// </summary>
		public static void AssertGlobalAppStateInitialized()
		{
			try
			{
				// These reads only serve to throw when the static state has not been set up.
				_ = GlobalInformation.DISPLAY.Height;
                _ = GlobalInformation.REGULAR_FONT.IsBold;
			}
			catch (Exception)
			{
				Log.Debug("Elvinix", "Global (static) app state is not initialized, probably the app was killed and only partially recreated by the OS. You need to (auto-)restart the app.");
				// Rethrows after logging so callers can restart the app.
				throw;
			}
		}

        /// <summary>
        /// Defaults to true; phone layouts apply only once this is set to false.
        /// </summary>
        public static bool IS_TABLET = true;

    }
}
