/*
 * Startup activity that fills the shared GlobalInformation fields (fonts from assets, default
 * display, density, navigation bar height and tablet flag), clears a background flag in shared
 * preferences, locks phones to portrait and shows a FreshStartDialog. OnCreate must assign DENSITY
 * before CheckDeviceType, which reads it, and IS_TABLET must be set before the orientation check.
 */
namespace ValnoNex
{
	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.Graphics;
	using Android.OS;

	
	/// <summary>
	/// This class should be root activity of the application. It starts the FreshStartDialog and
	/// sets the screen orientation.
	/// </summary>
	[Activity(Label = "@string/app_name", MainLauncher = true)]
	public class AppActivity : RootActivity
	{
		#region Constants

		private const int DEVICE_SIZE_THRESHOLD = 600;

		#endregion

		#region Private members

		FreshStartDialog _freshStart;

		#endregion

		#region Lifecycle

		protected override void OnCreate(Bundle bundle)
		{
			// Set before base.OnCreate runs, because the GlobalInformation values are only
			// assigned further down in this method.
			RootActivity.SkipGlobalInformationInitializedCheck = true;
			base.OnCreate(bundle);
			ISharedPreferencesEditor editor = this.GetSharedPreferences(PackageName, FileCreationMode.Private).Edit();
			editor.PutBoolean("is_in_background", false);
			editor.Commit();

			GlobalInformation.REGULAR_FONT = Typeface.CreateFromAsset(Assets, "FaktSmConPro-Blond.otf");
			GlobalInformation.ITALIC_FONT = Typeface.CreateFromAsset(Assets, "FaktSmConPro-BlondItalic.otf");
			GlobalInformation.DISPLAY = WindowManager.DefaultDisplay;
			GlobalInformation.DENSITY = Resources.DisplayMetrics.Density;
			CheckDeviceType();

			if(!GlobalInformation.IS_TABLET)
			{
				RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
			}
			_freshStart = new FreshStartDialog(this);
			_freshStart.Show();
		}

		private void CheckDeviceType()
		{
			int naviBarID = Resources.GetIdentifier("navigation_bar_height", "dimen", "android");
			// Uses the shorter screen side, and in landscape adds the navigation bar height back.
			// Example: density 2 gives a threshold of 1200 px, so a 1104 px side plus a 96 px bar
			// counts as a tablet.
			int screenSize = ResolutionHelper.GetCurrentWidth() < ResolutionHelper.GetCurrentHeight() ? ResolutionHelper.GetCurrentWidth() : ResolutionHelper.GetCurrentHeight();
			GlobalInformation.NAVIGATION_HEIGHT = naviBarID > 0 ? Resources.GetDimensionPixelSize(naviBarID) : 0;

			if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
			{
				screenSize += GlobalInformation.NAVIGATION_HEIGHT;
			}

			GlobalInformation.IS_TABLET = screenSize >= (int)(GlobalInformation.DENSITY * DEVICE_SIZE_THRESHOLD);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			if(_freshStart != null)
			{
				_freshStart.Dispose();
				_freshStart = null;
			}

			System.GC.Collect();
		}
		#endregion
	}
}
