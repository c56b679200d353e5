/*
 * Shows a shutter or blind position as a background image with the number centered on top. Nothing
 * is drawn until SetShutterBackground is called. That method rounds the value up to the next
 * multiple of 5 to pick the drawable "shutter_" or "blind_" plus the rounded number, while the
 * label shows the exact value.
 */
using Android.Content;
using Android.Widget;
using Android.Graphics;
using ValnoNex.Utilities.Logging;
using Android.Views;
using ValnoNex.Utilities;
using Android.Graphics.Drawables;


namespace ValnoNex
{
	public class ShutterActionStateControl : RelativeLayout
	{
		#region Private properties

		private const string SHUTTER_ICON = "shutter_";

		private const string BLIND_ICON = "blind_";

		/// <summary>
		/// Step between the available position images.
		/// </summary>
		private const int RANGE_VALUE = 5;

		private TextView _valueLabel;

		private bool _isShutter;

		private Context _context;

		#endregion

		#region Constructor

		public ShutterActionStateControl(Context context, uint value, bool isShutter) : base(context)
		{
			_context = context;
			_isShutter = isShutter;
		}
		#endregion

		public void SetShutterBackground(uint value)
		{
			// Clears the previous label, so repeated calls do not stack labels.
			RemoveAllViews();

			// Because we don't have images with 33, 34, 35, 38, 39, 41, 42, 43, 44, 46, 47
			// we need to round to the next value containing images
			uint roundValue = (value%RANGE_VALUE==0)
				? value
				: value+(RANGE_VALUE-(value % RANGE_VALUE));

			string drawableName = (_isShutter ? SHUTTER_ICON : BLIND_ICON) + roundValue;
			SetBackgroundDrawable(Resources.GetDrawable(ResourceHelper.GetResourceIdByName(drawableName)));

			_valueLabel = new TextView(_context);
			_valueLabel.Typeface = GlobalInformation.REGULAR_FONT;
			// Shows the unrounded value even when the image is rounded.
			_valueLabel.Text = value.ToString();
			_valueLabel.SetTextColor(Color.Rgb(104, 103, 100));
			_valueLabel.TextSize = (GlobalInformation.IS_TABLET) ? 22 : 19;

			var param = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
			param.AddRule(LayoutRules.CenterInParent);


			_valueLabel.LayoutParameters = param;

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
