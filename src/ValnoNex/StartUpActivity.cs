/*
 * Loading screen with three buttons whose AnimationDrawable backgrounds are animated, and a
 * localized connecting text. The activity posts itself as the runnable to each button, so Run
 * starts the animations once the views are attached. Its declared configuration changes keep it
 * from being recreated on rotation or keyboard changes. Back sends the user to the home screen
 * instead of closing it.
 */
namespace ValnoNex
{
	using System;

	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.Graphics.Drawables;
	using Android.OS;
	using Android.Views;
	using Android.Widget;

	using Shared;
	using global::Shared.Localization;
	using global::Shared.NhcRoot;


	/// <summary>
	/// This class represents the user control activity. It shows three wave button
	/// animations while on the background it is executing initialisation.
	/// </summary>
	[Activity(Label = "StartUpActivity", ConfigurationChanges = (ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize))]
	public class StartUpActivity : RootActivity, Java.Lang.IRunnable
	{
		#region Constants

		private const int CONNECTING_TEXT_SIZE = 28;
		private const int BOX_SIZE_PHONE = 20;
		private const int BOX_MARGIN_PHONE = 8;

		#endregion

		#region Private members

		private Button _leftButton;
		private Button _centerButton;
		private Button _rightButton;

		private AnimationDrawable _firstDrawable;
		private AnimationDrawable _secondDrawable;
		private AnimationDrawable _thirdDrawable;

		#endregion

		#region Lifecycle

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.loading);

			InitializeData();
			RunAnimation();
		}

		private void InitializeData()
		{
			TextView flavour = FindViewById<TextView>(Resource.Id.lbl_garvetra_flavour);
			_leftButton = FindViewById<Button>(Resource.Id.btn_left_wave);
			_centerButton = FindViewById<Button>(Resource.Id.btn_center_wave);
			_rightButton = FindViewById<Button>(Resource.Id.btn_right_wave);

			flavour.Typeface = GlobalInformation.REGULAR_FONT;

			if(!GlobalInformation.IS_TABLET)
			{
				// Phone sizes are 28 sp text and 20 dp boxes with 8 dp top and left margins; at
				// density 3 that is 60 px boxes and 24 px margins. The margin casts below require
				// the buttons' parent to use MarginLayoutParams.
				flavour.TextSize = CONNECTING_TEXT_SIZE;

				int boxSize = (int)(GlobalInformation.DENSITY * BOX_SIZE_PHONE);
				_leftButton.LayoutParameters.Height = boxSize;
				_leftButton.LayoutParameters.Width = boxSize;
				_centerButton.LayoutParameters.Height = boxSize;
				_centerButton.LayoutParameters.Width = boxSize;
				_rightButton.LayoutParameters.Height = boxSize;
				_rightButton.LayoutParameters.Width = boxSize;

				((ViewGroup.MarginLayoutParams)_leftButton.LayoutParameters).TopMargin = (int)(GlobalInformation.DENSITY * BOX_MARGIN_PHONE);
				((ViewGroup.MarginLayoutParams)_centerButton.LayoutParameters).TopMargin = (int)(GlobalInformation.DENSITY * BOX_MARGIN_PHONE);
				((ViewGroup.MarginLayoutParams)_rightButton.LayoutParameters).TopMargin = (int)(GlobalInformation.DENSITY * BOX_MARGIN_PHONE);
				((ViewGroup.MarginLayoutParams)_leftButton.LayoutParameters).LeftMargin = (int)(GlobalInformation.DENSITY * BOX_MARGIN_PHONE);
				((ViewGroup.MarginLayoutParams)_centerButton.LayoutParameters).LeftMargin = (int)(GlobalInformation.DENSITY * BOX_MARGIN_PHONE);
				((ViewGroup.MarginLayoutParams)_rightButton.LayoutParameters).LeftMargin = (int)(GlobalInformation.DENSITY * BOX_MARGIN_PHONE);
			}
		}

		protected override void OnResume()
		{
			base.OnResume();
			TextView flavour = FindViewById<TextView>(Resource.Id.lbl_garvetra_flavour);
			// Set on every resume rather than in OnCreate, so the text follows the current
			// simulation mode.
			flavour.Text = Localizer.GetText(Root.IsSimulationModeActive ? "ConnectingSim" : "Connecting");
		}

		#endregion

		#region Animation

		private void RunAnimation()
		{
			// Each button background must be an AnimationDrawable, or these casts throw
			// InvalidCastException.
			_firstDrawable = (AnimationDrawable)_leftButton.Background;
			_secondDrawable = (AnimationDrawable)_centerButton.Background;
			_thirdDrawable = (AnimationDrawable)_rightButton.Background;

			// Posting defers Start until the buttons are attached to a window, since an
			// AnimationDrawable started directly in OnCreate may not animate. Run executes once
			// per post, three times in all.
			_leftButton.Post(this);
			_centerButton.Post(this);
			_rightButton.Post(this);
		}

		public void Run()
		{
			_firstDrawable.Start();
			_secondDrawable.Start();
			_thirdDrawable.Start();
		}

		public override void OnBackPressed()
		{
			// base.OnBackPressed is not called, so the activity is not finished; launching the
			// home screen just puts the task in the background.
			Intent intent = new Intent(Intent.ActionMain);
			intent.AddCategory(Intent.CategoryHome);
			intent.SetFlags(ActivityFlags.NewTask);
			StartActivity(intent);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			_leftButton = null;
			_centerButton = null;
			_rightButton = null;

			// Each animation is stopped before its reference is dropped.
			if (_firstDrawable != null)
			{
				_firstDrawable.Stop();
				_firstDrawable = null;
			}

			if (_secondDrawable != null)
			{
				_secondDrawable.Stop();
				_secondDrawable = null;
			}

			if (_thirdDrawable != null)
			{
				_thirdDrawable.Stop();
				_thirdDrawable = null;
			}

			System.GC.Collect();
		}
        #endregion
	}
}
