/*
 * Base dialog that fills the screen with a transparent, untitled window and loads a tablet or
 * phone layout. It exposes the layout's title, separator, message and button row to subclasses.
 * Subclasses call AddDialogButton only after OnCreate, since ButtonListView is found there.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Speech;
using Android.Provider;
using Android.Views;
using Android.Widget;
using Java.IO;
using System;

namespace ValnoNex
{
	public class CustomDialog : Dialog
	{
        public const int DIALOG_BUTON_TEXT_SIZE = 20;
        public const int DIALOG_BUTON_TEXT_SIZE_PHONE = 18;
        public const int DIALOG_BUTTON_HEIGHT = 70;
        public const int DIALOG_BUTTON_HEIGHT_PHONE = 60;
		
		protected Activity Parent;
		protected TextView TitleView;
		protected View ContentLine;
		protected TextView MessageView;
		protected LinearLayout ButtonListView;

		public CustomDialog(Context context) : base(context)
		{
			// The context must be an Activity, because any other context makes this cast throw.
			Parent = (Activity)context;
		}

		protected override void OnCreate(Bundle bundle) 
		{
            base.OnCreate(bundle);
            // The window feature is requested before SetContentView, which Android requires.
            RequestWindowFeature((int)WindowFeatures.NoTitle);
			
			Window.Attributes = new WindowManagerLayoutParams {
				Width = ViewGroup.LayoutParams.FillParent, 
				Height = ViewGroup.LayoutParams.FillParent};
			Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
			Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
			SetContentView(GlobalInformation.IS_TABLET ? Resource.Layout.custom_dialog : Resource.Layout.custom_dialog_phone);
			
			TitleView = FindViewById<TextView>(Resource.Id.dialog_title);
			TitleView.Typeface = GlobalInformation.REGULAR_FONT;
			ContentLine = FindViewById<View>(Resource.Id.dialog_separator);
			MessageView = FindViewById<TextView>(Resource.Id.dialog_message);
			MessageView.Typeface = GlobalInformation.REGULAR_FONT;
			ButtonListView = FindViewById<LinearLayout>(Resource.Id.dialog_buttonList);
		}

		protected TextView AddDialogButton(string text, EventHandler handler)
        {
            TextView button = new TextView(Parent);
            button.Text = text;
            button.TextSize = GlobalInformation.IS_TABLET ? DIALOG_BUTON_TEXT_SIZE : DIALOG_BUTON_TEXT_SIZE_PHONE;
			button.SetTextColor(Color.White);
			button.Gravity = GravityFlags.Center;
			button.Typeface = GlobalInformation.REGULAR_FONT;
			
			// The first button in the row gets the plain background and every later one gets the
			// right-hand variant, so the order of AddDialogButton calls decides which button looks
			// which way.
			if (ButtonListView.ChildCount <= 0)
			{
                button.SetBackgroundDrawable(Parent.Resources.GetDrawable(GlobalInformation.IS_TABLET ? Resource.Drawable.popup_normal : Resource.Drawable.popup_bgnormal));
			}
			else
			{
				button.SetBackgroundDrawable(Parent.Resources.GetDrawable(GlobalInformation.IS_TABLET ? Resource.Drawable.popup_right : Resource.Drawable.popup_bgright));
			}
            // Height is given in dp and scaled by density; for example, 70 on a tablet at density
            // 2 gives 140 pixels. Width 0 with weight 1 lets the weights divide the row.
            LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(0, (int)(GlobalInformation.DENSITY * (GlobalInformation.IS_TABLET ? DIALOG_BUTTON_HEIGHT : DIALOG_BUTTON_HEIGHT_PHONE)), 1);
            
            button.LayoutParameters = lp;
            ButtonListView.AddView(button);
            // WeightSum equals the button count, so each button gets an equal share; with two
            // buttons, each takes half the row.
            ButtonListView.WeightSum = ButtonListView.ChildCount;
			if (handler != null) 
			{
				button.Click += handler;
			}
            return button;
            
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Parent = null;
            ButtonListView = null;
            MessageView = null;
        }
	}
}
