using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Shared;
using Shared.Localization;
using Shared.NhcRoot;

namespace ValnoNex
{
	/// <summary>
	/// Popup screen activity.
	/// <b>File</b>: Action/PopupScreenActivity.cs<br />
	/// <b>Description</b>: Popup screen activity extends #RootActivity
	/// </summary>
	[Activity(Label = "ElementScreenActivity")]
	public class PopupScreenActivity : RootActivity
	{
		#region CONSTANTS
		/// <summary>The container layout horizontal margin.</summary>
		private const int CONTAINER_LANDSCAPE_HORIZONTAL_MARGIN	= 120;
		/// <summary>The container portrait horizontal margin.</summary>
		private const int CONTAINER_PORTRAIT_HORIZONTAL_MARGIN		= 30;
		/// <summary>The container vertical margin.</summary>
		private const int CONTAINER_VERTICAL_MARGIN				= 40;
		/// <summary>The container margin phone.</summary>
		private const int CONTAINER_MARGIN_PHONE					= 5;
		/// <summary>The container padding.</summary>
		private const int CONTAINER_PADDING						= 15;
		/// <summary>The container padding phone.</summary>
		private const int CONTAINER_PADDING_PHONE					= 10;
		/// <summary>The position.</summary>
		public const string POSITION 								= "position";
		/// <summary>The type of the input.</summary>
		public const string INPUT_TYPE								= "inputType";
		/// <summary>The input ouput condition.</summary>
		public const string INPUT_OUTPUT_CONDITION					= "input_ouput_condition";
		
		/// <summary>The size of the button text phone.</summary>
		private const int BUTTON_TEXT_SIZE_PHONE					= 18;
		#endregion
		#region PARAMETERS
		/// <summary>The back button.</summary>
		private Button _backButton;
		/// <summary>The button left.</summary>
		private Button _btnLeft;
		/// <summary>The button right.</summary>
		private Button _btnRight;
		/// <summary>The title label.</summary>
		private TextView _lblTitle;
		#endregion
		
		#region PROPERTIES
		/// <summary>
		/// The title.
		/// </summary>
		private string _title 				= "title";
		/// <summary>
		/// The name of the left button.
		/// </summary>
		private string _leftButtonName 	= Localizer.GetText("Cancel");
		/// <summary>
		/// The name of the right button.
		/// </summary>
		private string _rightButtonName 	= Localizer.GetText("Close");
		/// <summary>
		/// The width of the container.
		/// </summary>	
		protected int _containerWidth;
		/// <summary>
		/// The horizontal margin of the container.
		/// </summary>
		protected int _containerHorizontalMargin;
		/// <summary>
		/// The vertical margin of the container.
		/// </summary>
		protected int _containerVerticalMargin;
		/// <summary>
		/// The margin of the container phone.
		/// </summary>
		protected int _containerMarginPhone;
		/// <summary>
		/// The padding of the container.
		/// </summary>
		protected int _containerPadding;
		/// <summary>
		/// The content layout.
		/// </summary>
		private RelativeLayout _layoutContent;
		/// <summary>
		/// The group of the button lay out.
		/// </summary>
		private LinearLayout _layoutButtonGroup;
		
		/// <summary>
		/// When set <c>true</c> the _back button is enable.
		/// </summary>
		/// <value>
		/// <c>true</c> if back button enable; otherwise, <c>false</c>.
		/// </value>
		protected bool BackButtonEnable
		{
			// Only enabling is handled; setting false does nothing and leaves the button as it
			// was.
			set
			{
				//Check valid _backButton
				if(value && _backButton != null)
				{
					if(!GlobalInformation.IS_TABLET)
					{
						//Set _back button's size
						_backButton.LayoutParameters.Height = (int)(38 * GlobalInformation.DENSITY);
						_backButton.LayoutParameters.Width = (int)(87 * GlobalInformation.DENSITY);
					}
					//Enable _back button
					_backButton.Visibility 				= ViewStates.Visible;
					// Each true assignment adds another handler; the click handler removes one of
					// them before going back.
					_backButton.Click					+= BackButtonOnClick;
				}
			}
		}
		/// <summary>
		/// The text of the title.
		/// </summary>
		/// <value>
		/// The title.
		/// </value>
		protected string PopupTitle
		{
			get { return this._title; }
			set
			{
				this._title 		= value;
				// The label must exist, so this may only be set after OnCreate has run InitViews.
				this._lblTitle.Text = _title;
			}
		}
		/// <summary>
		/// The text of the left button.
		/// </summary>
		/// <value>
		/// The name of the left button.
		/// </value>
		protected string LeftButtonName
		{
			get { return this._leftButtonName; }
			set
			{
				this._leftButtonName 	= value;
				// Requires the button from InitViews, so only set after OnCreate.
				this._btnLeft.Text		= _leftButtonName;
			}
		}
		/// <summary>
		/// The text of the right button.
		/// </summary>
		/// <value>
		/// The name of the right button.
		/// </value>
		protected string RightButtonName
		{
			get { return this._rightButtonName; }
			set
			{
				this._rightButtonName 	= value;
				this._btnRight.Text		= _rightButtonName;	
			}
		}
		/// <summary>
		/// Gets the content layout.
		/// </summary>
		/// <value>
		/// The content layout.
		/// </value>
		protected RelativeLayout ContentLayout
		{
			get { return this._layoutContent; }
		}
		/// <summary>
		/// Gets the lay out button group.
		/// </summary>
		/// <value>
		/// The lay out button group.
		/// </value>
		protected LinearLayout LayOutButtonGroup
		{
			get { return this._layoutButtonGroup; }
		}
		#endregion
		
		#region RootACtivity Override

		 #region onCreate()

		/// <summary>
		/// Sequence of this activity call back functions. <br />
		/// Called when the activity is starting. This is where most initialization should go: calling setContentView(int) to inflate the activity's UI, 
		/// using findViewById(int) to programmatically interact with widgets in the UI, calling managedQuery(android.net.Uri, 
		/// String[], String, String[], String) to retrieve cursors for data being displayed, etc.
		/// </summary>
		/// <param name='bundle'>
		/// Bundle.
		/// </param>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);			
			SetContentView(Resource.Layout.Popup_Screen_layout);
			InitViews();
	
		}
		/// <summary>
		/// Gets the views.
		/// </summary>
		private void GetViews()
		{
			this._backButton	 				= FindViewById<Button>(Resource.Id.back_button);
			_btnLeft 							= FindViewById<Button>(Resource.Id.popupscreen_button_left);
			_btnLeft.Typeface					= GlobalInformation.REGULAR_FONT;
			_btnRight 							= FindViewById<Button>(Resource.Id.popupscreen_button_right);
			_btnRight.Typeface					= GlobalInformation.REGULAR_FONT;
			_lblTitle 							= FindViewById<TextView>(Resource.Id.popupscreen_title);
			_lblTitle.Typeface					= GlobalInformation.REGULAR_FONT;
			_layoutButtonGroup 					= FindViewById<LinearLayout>(Resource.Id.popup_footer_group_button);
			_layoutContent 						= FindViewById<RelativeLayout>(Resource.Id.popup_screen_container);
			// Padding is scaled by density, e.g. 15 dp at density 2.0 gives 30 px on a tablet.
			_containerPadding 					= (int)(GlobalInformation.DENSITY * (GlobalInformation.IS_TABLET ? CONTAINER_PADDING : CONTAINER_PADDING_PHONE));
			
			if(!GlobalInformation.IS_TABLET)
			{
				_btnLeft.TextSize				= BUTTON_TEXT_SIZE_PHONE;
				_btnRight.TextSize				= BUTTON_TEXT_SIZE_PHONE;
				// Only phones get padding set from code; tablets keep the padding from the layout.
				_layoutContent.SetPadding(_containerPadding, _containerPadding, _containerPadding, _containerPadding);
				
				SetupElementForPhone();
			}
			else
			{
				SetupElementForTablet();
			}
			// Width left after both side margins and paddings, e.g. 1280 - (120 + 15) * 2 = 1010
			// px at density 1.0.
			this._containerWidth 					= ResolutionHelper.GetCurrentWidth() - (_containerHorizontalMargin + _containerPadding) * 2;
		}
		#endregion	
			
		/// <summary>
		/// Initializes the views.
		/// </summary>
		private void InitViews()
		{
			GetViews();		
			// Fields start with defaults so the views show something until a subclass sets its own
			// values.
			_lblTitle.Text						= this._title;
			_btnLeft.Text						= this._leftButtonName;
			_btnRight.Text						= this._rightButtonName;
			
			_btnLeft.Click						+= Clicked_LeftButton;
			_btnRight.Click						+= Clicked_RightButton;
		}
		/// <summary>
		/// Setups the element for phone.
		/// </summary>
		private void SetupElementForPhone()
		{
			_containerMarginPhone				= (int)(GlobalInformation.DENSITY * CONTAINER_MARGIN_PHONE);
			
			_containerHorizontalMargin 			= this._containerMarginPhone;
			((ViewGroup.MarginLayoutParams)_layoutContent.LayoutParameters).SetMargins(_containerMarginPhone, _containerMarginPhone, _containerMarginPhone, _containerMarginPhone);
		}
		/// <summary>
		/// Setups the element for tablet.
		/// </summary>
		private void SetupElementForTablet()
		{
			// Tablets use a smaller side margin in portrait, where the screen is narrower.
			_containerHorizontalMargin 			= (int)(GlobalInformation.DENSITY * (ResolutionHelper.IsPortraitMode()? CONTAINER_PORTRAIT_HORIZONTAL_MARGIN : CONTAINER_LANDSCAPE_HORIZONTAL_MARGIN));		
			_containerVerticalMargin	 		= (int)(GlobalInformation.DENSITY * CONTAINER_VERTICAL_MARGIN);
			((ViewGroup.MarginLayoutParams)_layoutContent.LayoutParameters).SetMargins(_containerHorizontalMargin, _containerVerticalMargin, _containerHorizontalMargin, _containerVerticalMargin);
		}
		/// <summary>
		/// Called by the system when the device configuration changes while your activity is running.
		/// </summary>
		/// <param name="newConfig">
		/// The configuration.
		/// </param>
		/// <remarks>
		/// This function will be called when the device was rotated.
		/// </remarks>
		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
			if(!GlobalInformation.IS_TABLET)
			{
				SetupElementForPhone();
			}
			else
			{
				SetupElementForTablet();
			}
			
			// Recomputed after rotation, since the screen width and tablet margin both change.
			this._containerWidth				= ResolutionHelper.GetCurrentWidth() - (_containerHorizontalMargin + _containerPadding) * 2;
		}

		#endregion
		
		/// <summary>
		/// _back button on click.
		/// </summary>
		/// <param name='sender'>
		/// Sender.
		/// </param>
		/// <param name='eventArgs'>
		/// Event arguments.
		/// </param>
		private void BackButtonOnClick(object sender, EventArgs eventArgs)
		{
			//Stop event _back button is being clicked
			_backButton.Click					-= BackButtonOnClick;	
			OnBackPressed();
		}
		/// <summary>
		/// Clicked _right button.
		/// </summary>
		/// <param name='sender'>
		/// Sender.
		/// </param>
		/// <param name='args'>
		/// Event arguments.
		/// </param>
		public virtual void Clicked_RightButton(object sender, EventArgs args)
		{
			this.Finish();
		}
		/// <summary>
		/// Clicked _left button.
		/// </summary>
		/// <param name='sender'>
		/// Sender.
		/// </param>
		/// <param name='args'>
		/// Event arguments.
		/// </param>
		public virtual void Clicked_LeftButton(object sender, EventArgs args)
		{
			this.Finish();
		}
		/// <summary>
		/// Keeps the width of the content layout as poirtrait.
		/// </summary>
		protected void KeepContentLayoutWidthAsPoirtrait()
		{
			if(GlobalInformation.IS_TABLET)
			{
				// The shorter screen side is the width the content would have in portrait.
				int minSize = ResolutionHelper.GetCurrentWidth()<ResolutionHelper.GetCurrentHeight()?ResolutionHelper.GetCurrentWidth():ResolutionHelper.GetCurrentHeight();
				//Calculate new margin
				if(!ResolutionHelper.IsPortraitMode())
				{
					// In landscape the navigation bar height is added back to the shorter side so
					// it matches the portrait width.
					minSize = minSize + GlobalInformation.NAVIGATION_HEIGHT;
				}
				// Centers content of portrait width, e.g. width 1280, minSize 800, density 1.0:
				// (1280 - (800 - 60)) / 2 = 270 px per side.
				_containerHorizontalMargin = (ResolutionHelper.GetCurrentWidth() - (minSize - (int)(GlobalInformation.DENSITY*2*CONTAINER_PORTRAIT_HORIZONTAL_MARGIN)))/2;
				//Set new margin
				((ViewGroup.MarginLayoutParams)_layoutContent.LayoutParameters).SetMargins(_containerHorizontalMargin, _containerVerticalMargin, _containerHorizontalMargin, _containerVerticalMargin);
			}
		}
		/// <summary>
		/// Reset all variables to default for GC collecting automatically.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			if(_btnLeft != null)
			{
				_btnLeft.Click			-= Clicked_LeftButton;
				_btnLeft				= null;
			}
			if(_btnRight != null)
			{
				_btnRight.Click			-= Clicked_RightButton;
				_btnRight				= null;
			}
			_lblTitle					= null;
			GC.Collect();
		}
	}
}
