/*
 * Builds the no-configurable-parameters popup: a padded LinearLayout with a message background
 * that wraps an inflated message_with_imageview layout showing the localized text. On phones the
 * text is smaller and the image is 60 by 60 dp.
 */
namespace ValnoNex
{
	using Android.App;
	using Android.Content;
	using Android.Graphics;
	using Android.Views;
	using Android.Widget;

	using global::Shared.Localization;

	
	public class LayoutHelper
	{
		private const int NO_PARAMETERS_TEXT_SIZE = 18;
		private const int EXCLAMATION_HEIGHT = 60;
		private const int EXCLAMATION_WIDTH = 60;
		private const int NOCONFIG_POPUP_PADDING = 10;

		public static LinearLayout GetNoConfigurationPopup(Context context)
		{
			LinearLayout parentLayout = new LinearLayout(context);
			// These are RelativeLayout parameters, so the CenterHorizontal rule only takes effect
			// when the caller adds the popup to a RelativeLayout.
			RelativeLayout.LayoutParams parentLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			parentLayoutParams.AddRule(LayoutRules.CenterHorizontal);
			parentLayout.LayoutParameters = parentLayoutParams;
			parentLayout.SetGravity(GravityFlags.CenterVertical);
			parentLayout.SetBackgroundResource(Resource.Drawable.slideup_message);

			// Padding is 10 dp converted to pixels; at density 1.5 that is 15 px per side.
			int padding = (int)(GlobalInformation.DENSITY * NOCONFIG_POPUP_PADDING);
			parentLayout.SetPadding(padding, padding, padding, padding);

			LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			// Inflated with a null root, so the layout parameters declared on the inflated root
			// are dropped and AddView supplies defaults.
			View child = inflater.Inflate(Resource.Layout.message_with_imageview, null);

			TextView test = child.FindViewById<TextView>(Resource.Id.lbl_message_with_imageview);
			test.Text = Localizer.GetText("No_Configurable_Parameters");

			test.Typeface = GlobalInformation.REGULAR_FONT;

			if(!GlobalInformation.IS_TABLET)
			{
				ImageView exclamationMark = child.FindViewById<ImageView>(Resource.Id.img_exclamation_pic);

				test.TextSize = NO_PARAMETERS_TEXT_SIZE;
				exclamationMark.LayoutParameters.Height = (int)(GlobalInformation.DENSITY * EXCLAMATION_HEIGHT);
				exclamationMark.LayoutParameters.Width = (int)(GlobalInformation.DENSITY * EXCLAMATION_WIDTH);
			}

			parentLayout.AddView(child);
			return parentLayout;
		}

	}
}
