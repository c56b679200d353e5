using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

using Shared;
using Shared.Localization;
using Shared.NhcRoot;

namespace ValnoNex
{
	/// <summary>
	/// Swipe activity.<br />
	/// <b>File</b>: Screen/Action/SwipeActivity.cs<br />
	/// <b>Description</b>: Swipe activity, extends #RootActivity<br />
	/// </summary>
	[Activity(Label = "SwipeActivity", ConfigurationChanges=ConfigChanges.Orientation|ConfigChanges.ScreenSize|ConfigChanges.KeyboardHidden|ConfigChanges.Keyboard)]
	public class SwipeActivity : RootActivity, GestureDetector.IOnGestureListener, View.IOnTouchListener
	{
		/// <summary>
		/// The height breadcrumb phone.
		/// </summary>
		private const int HEIGHT_BREADCRUMB_PHONE 	= 50;
		/// <summary>
		/// The width of the BTH ome.
		/// </summary>
		private const int BTHOME_WIDTH				= 87;
		/// <summary>
		/// The height of the BTH ome.
		/// </summary>
		private const int BTHOME_HEIGHT				= 38;
		/// <summary>
		/// Title test size phone.
		/// </summary>
		private const int TITLE_TEXT_SIZE_PHONE		= 20;
		/// <summary>
		/// The width of the listview.
		/// </summary>
		private const int LISTVIEW_WIDTH			= 450;
		/// <summary>
		/// The width of the listview phone.
		/// </summary>
		private const int LISTVIEW_WIDTH_PHONE		= 300;
		/// <summary>
		/// The minimal distance to fling.
		/// </summary>
		private const int SWIPE_X_MIN_DISTANCE 		= 20;
		/// <summary>
		/// The tan function to evaluate swipe gesture.
		/// </summary>
		private const float TAN_ANGLE_SWIPE			= 1.0f;
		/// <summary>
		/// The current action list view.
		/// </summary>
		protected CustomListView _actionListView;
		/// <summary>
		/// The _text view that contain the current title.
		/// </summary>
		protected TextView _txtCurrentTitle;
		/// <summary>
		/// The _text view that contain Previous Page tag.
		/// </summary>
		protected TextView _previousPage; 
		/// <summary>
		/// The _text view that contain Next Page tag.
		/// </summary>
		protected TextView _nextPage; 
		/// <summary>
		/// The _text vien that show current view.
		/// </summary>
		protected TextView _simulationLayout;
		/// <summary>
		/// The _relative layout that contain Previous Page tag.
		/// </summary>
		protected RelativeLayout _previousLayout;
		/// <summary>
		/// The _relative layout that contain Next Page tag.
		/// </summary>
		protected RelativeLayout _nextLayout;
		/// <summary>
		/// The _relative layout that contain _actionListView.
		/// </summary>
		protected RelativeLayout _containerLayout;
		/// <summary>
		/// The _home button.
		/// </summary>
		private Button _btnHome;
		/// <summary>
		/// The _gesture detector.
		/// </summary>
		private GestureDetector _gestureDetector;
		/// <summary>
		/// The _breadcrumb layout.
		/// </summary>
		private RelativeLayout _breadcrumbLayout;
		/// <summary>
		/// The _header layout.
		/// </summary>
		private RelativeLayout _headerLayout;
		/// <summary>
		/// The move to margin animaion.
		/// </summary>
		private Animation moveToMargin;
		/// <summary>
		/// The move to center animation.
		/// </summary>
		private Animation moveToCenter;
		/// <summary>
		/// The size of the list.
		/// </summary>
		protected int _listSize;
		/// <summary>
		/// The state of list animation.
		/// </summary>
		private bool _isListAnimated;
		/// <summary>
		/// The state of the flinged action on list view.
		/// </summary>
		protected bool _onFlinged;
		/// <summary>
		/// Determines whether he flinged on _actionListView item.
		/// </summary>
		/// <value>
		/// true if the list view need to get swiped action; otherwise, false.
		/// </value>
		public bool OnFlinged
		{
			get 
			{
				return _onFlinged;
			}
		}
		
		#region RootActivity Override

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
			// The layout must be inflated before InitializeElement, since every FindViewById there
			// would otherwise return null.
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.Swipe_Layout);
			InitializeElement();
			//Show current View.Simulation or Current location.
			if(Root.IsSimulationModeActive)
			{
				_simulationLayout.Visibility = ViewStates.Visible;
			}
			SetActionListener();
			AdjustLayout();
			if (!GlobalInformation.IS_TABLET)
			{
				// Phone list width is a fixed 300 dp scaled by density, e.g. 300 * 2.0 = 600 px;
				// tablets keep the width from the layout.
				_actionListView.LayoutParameters.Width = (int)(GlobalInformation.DENSITY * LISTVIEW_WIDTH_PHONE);
			}
		}
		/// <summary>
		/// Initializes the element.
		/// </summary>
		private void InitializeElement()
		{
			// The activity itself is the gesture listener, so OnFling below receives the swipes
			// fed in from OnTouch.
			_gestureDetector 	= new GestureDetector(this);
			//Container layout
			_containerLayout	= FindViewById<RelativeLayout>(Resource.Id.container_layout);
			//Next & Previous layout
			_previousLayout		= FindViewById<RelativeLayout>(Resource.Id.previous_layout);
			_nextLayout			= FindViewById<RelativeLayout>(Resource.Id.next_layout);
			_breadcrumbLayout	= FindViewById<RelativeLayout>(Resource.Id.breadcrumb_layout);
			_headerLayout		= FindViewById<RelativeLayout>(Resource.Id.header_layout);
			//Go to previous & next action list
			_actionListView		= FindViewById<CustomListView>(Resource.Id.action_list);
			//Previous & Next tags
			_previousPage		= FindViewById<TextView>(Resource.Id.previousPage);
			_nextPage			= FindViewById<TextView>(Resource.Id.nextPage);
			_txtCurrentTitle	= FindViewById<TextView>(Resource.Id.text_location);
			_simulationLayout	= FindViewById<TextView>(Resource.Id.simulation_layout);
			//Set font for texts
			_previousPage.Typeface		= GlobalInformation.REGULAR_FONT;
			_nextPage.Typeface			= GlobalInformation.REGULAR_FONT;
			_txtCurrentTitle.Typeface	= GlobalInformation.REGULAR_FONT;
			_simulationLayout.Typeface	= GlobalInformation.ITALIC_FONT;
			// HideButtonsInPortraitMode runs next and calls AdjustLayout, which reads _btnHome, so
			// this lookup must come first.
			_btnHome			= FindViewById<Button>(Resource.Id.add_button);
			//Hide Next & Previous action buttons
			HideButtonsInPortraitMode();
		}
		/// <summary>
		/// Adjusts the layout.
		/// </summary>
		protected void AdjustLayout()
		{
			if (!GlobalInformation.IS_TABLET)
			{
				// Phone sizes are given in dp and scaled by density, e.g. 50 dp at density 1.5
				// gives a 75 px header.
				_headerLayout.LayoutParameters.Height 	= (int)(HEIGHT_BREADCRUMB_PHONE * GlobalInformation.DENSITY);
				_simulationLayout.TextSize				= 22f;
				_btnHome.LayoutParameters.Height 		= (int)(BTHOME_HEIGHT * GlobalInformation.DENSITY);
				_btnHome.LayoutParameters.Width 		= (int)(BTHOME_WIDTH * GlobalInformation.DENSITY);
									
				_txtCurrentTitle.TextSize				= TITLE_TEXT_SIZE_PHONE;
			}
		}
		/// <summary>
		/// Sets the action listener.
		/// </summary>
		private void SetActionListener()
		{
			// Each handler added here is removed in OnDestroy; a new subscription needs a matching
			// removal there.
			_previousLayout.Click	+= BackToPreviousScreen;
			_nextLayout.Click		+= MoveToNextScreen;
			_btnHome.Click			+= BackToHome;
			_actionListView.ItemClick		+= ClickListItem;
			_actionListView.ItemLongClick	+= LongClickListItem;
		}
		/// <summary>
		/// Hides the buttons in portrait mode.
		/// </summary>
		protected void HideButtonsInPortraitMode()
		{
			if(ResolutionHelper.IsPortraitMode())
			{
				_previousLayout.Visibility = ViewStates.Gone;
				_nextLayout.Visibility = ViewStates.Gone;
			}
			else
			{
				_previousLayout.Visibility = ViewStates.Visible;
				_nextLayout.Visibility = ViewStates.Visible;
			}
			// AdjustLayout runs both at creation and after every rotation, so phone sizes are
			// reapplied on each configuration change.
			AdjustLayout();
		}
		/// <summary>
		/// Pass in to view action of previous action list.
		/// </summary>
		/// <param name='sender'>
		/// Object.
		/// </param>
		/// <param name='args'>
		/// Eventargs.
		/// </param>
		protected virtual void BackToPreviousScreen(object sender, EventArgs args)
		{
			// Only sets the flag that makes ShowActions animate; overrides are expected to change
			// the page and then call ShowActions.
			_isListAnimated = true;
		}
		/// <summary>
		/// Pass in to view action of next action list.
		/// </summary>
		/// <param name='sender'>
		/// Object.
		/// </param>
		/// <param name='args'>
		/// Eventargs.
		/// </param>
		protected virtual void MoveToNextScreen(object sender, EventArgs args)
		{
			_isListAnimated = true;
		}
		/// <summary>
		/// Go to Home activity.
		/// </summary>
		/// <param name='sender'>
		/// Object.
		/// </param>
		/// <param name='args'>
		/// Event args.
		/// </param>
		private void BackToHome(object sender, EventArgs args)
		{
			// Finishing returns to whatever activity started this one; the same animation is used
			// for enter and exit.
			this.Finish();
			this.OverridePendingTransition(Resource.Animation.animation_out, Resource.Animation.animation_out);
		}
		/// <summary>
		/// Click to an element of list view.
		/// </summary>
		/// <param name='sender'>
		/// Object.
		/// </param>
		/// <param name='e'>
		/// E.
		/// </param>
		protected virtual void ClickListItem(object sender, AdapterView.ItemClickEventArgs e)
		{
			
		}
		/// <summary>
		/// Long Click to an element of list view.
		/// </summary>
		/// <param name='sender'>
		/// Sender.
		/// </param>
		/// <param name='e'>
		/// E.
		/// </param>
		protected virtual void LongClickListItem(object sender, AdapterView.ItemLongClickEventArgs e)
		{

		}
		/// <summary>
		/// Show the actions.
		/// </summary>
		/// <param name='isNext'>
		/// If set to <c>true</c> is next.
		/// </param>
		protected virtual void ShowActions(bool isNext = true)
		{
			// The flag is cleared in OnResume, so the first list shown after resuming is set
			// without animation.
			if(_isListAnimated)
			{
				//Get animations for moving transition
				if(isNext)
				{
					//Move to left direction
					moveToMargin	= AnimationUtils.LoadAnimation(this, Resource.Animation.MoveToMarginToNext);
					moveToCenter 	= AnimationUtils.LoadAnimation(this, Resource.Animation.MoveToMarginToCenter);
				}
				else
				{
					//Move to right direction
					moveToMargin 	= AnimationUtils.LoadAnimation(this, Resource.Animation.MoveToMarginToPrevious);
					moveToCenter 	= AnimationUtils.LoadAnimation(this, Resource.Animation.MoveToMarginToCenterPrevious);
				}
				//Setting up animation
				_containerLayout.Animation = moveToMargin;
				// The new list is set when the slide-out ends, so the old content leaves and the
				// new content comes in from the centre animation.
				moveToMargin.AnimationEnd	+= MoveToMarginEvent;
				// Handlers are added on each call; OnDestroy removes only those on the container's
				// current animation.
				_containerLayout.Animation.AnimationStart	+= StartAnimationEvent;
				_containerLayout.Animation.AnimationEnd		+= EndAnimationEvent;
			}
			else
			{
				SetListAdapter();
			}
		}
		
		private void MoveToMarginEvent(object sender, Animation.AnimationEndEventArgs e)
		{
			SetListAdapter();
		}
		
		private void StartAnimationEvent(object sender, Animation.AnimationStartEventArgs e)
		{
			// Arrows are hidden only in landscape because in portrait they are already Gone.
			if(!ResolutionHelper.IsPortraitMode())
			{
				_nextLayout.Visibility 				= ViewStates.Invisible;
				_previousLayout.Visibility			= ViewStates.Invisible;
			}
		}
		
		private void EndAnimationEvent(object sender, Animation.AnimationEndEventArgs e)
		{
			// The slide-in animation replaces the slide-out on the container once the slide-out
			// has ended.
			_containerLayout.Animation	= moveToCenter;
			moveToCenter.AnimationEnd	+= FinishAnimatingItemToCenter;
		}
		/// <summary>
		/// Finish the animating process from the left to center.
		/// </summary>
		/// <param name='sender'>
		/// Object.
		/// </param>
		/// <param name='e'>
		/// E.
		/// </param>
		private void FinishAnimatingItemToCenter(object sender, Animation.AnimationEndEventArgs e)
		{
			if(!ResolutionHelper.IsPortraitMode())
			{
				_nextLayout.Visibility 				= ViewStates.Visible;
				_previousLayout.Visibility			= ViewStates.Visible;
			}
		}
		/// <summary>
		/// Sets the adapter for action list view.
		/// </summary>
		protected virtual void SetListAdapter()
		{
			//TO BE OVERRIDDEN
		}
		/// <summary>
		/// Changes the listener of configuration changed.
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
			// Orientation changes are handled here instead of recreating the activity, as declared
			// in the Activity attribute.
			HideButtonsInPortraitMode();
		}
		#endregion
		
		#region  Detect swipe right/left gesture
		/// <summary>
		/// Listen to fling event.
		/// </summary>
		/// <param name='e1'>
		/// E1.
		/// </param>
		/// <param name='e2'>
		/// E2.
		/// </param>
		/// <param name='velocityX'>
		/// Velocity x.
		/// </param>
		/// <param name='velocityY'>
		/// Velocity y.
		/// </param>
		public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
		{
			// Minimum horizontal travel in pixels, e.g. 20 dp at density 2.0 gives 40 px.
			int px =(int)(SWIPE_X_MIN_DISTANCE*GlobalInformation.DENSITY);
			if(e1!=null && e2!=null)
			{
				// Here dx holds the vertical change and dy the horizontal change, so the ratio
				// below is vertical over horizontal.
				float dx = e1.GetY()-e2.GetY();
				float dy = e1.GetX()-e2.GetX();
				// A zero horizontal change gives infinity or NaN, and either fails the test below,
				// so no swipe is detected.
				float tangenle = Math.Abs(dx/dy);
				
				// With a tangent limit of 1.0 only gestures closer to horizontal than 45 degrees
				// count as swipes.
				if(tangenle <TAN_ANGLE_SWIPE)
				{
					if (e1.GetX()>e2.GetX() && e1.GetX()-e2.GetX() > px)
					{
						//Swipe to Left
						_actionListView.BLOCK_TOUCH = true;
						MoveToNextScreen(this, null);
						this._onFlinged = true;
					}
					else if (e1.GetX()<e2.GetX() && e2.GetX()-e1.GetX()>px)
					{
						//Swipe to Right
						_actionListView.BLOCK_TOUCH = true;
						BackToPreviousScreen(this, null);
						this._onFlinged = true;
					}
					else
					{
						this._onFlinged = false;
					}
				}
			}
			// Always reports the fling as consumed, even when it was not a horizontal swipe.
			return true;
		}
		/// <summary>
		///  down event.
		/// </summary>
		/// <param name='e'>
		/// E.
		/// </param>
		public bool OnDown(MotionEvent e)
		{
			return false;
		}
		/// <summary>
		/// Listen to the long press event.
		/// </summary>
		/// <param name='e'>
		/// E.
		/// </param>
		public void OnLongPress(MotionEvent e)
		{
			
		}
		/// <summary>
		/// Listen to the scroll event.
		/// </summary>
		public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
		{
			return false;
		}
		/// <summary>
		/// Listen to on show press event.
		/// </summary>
		/// <param name='e'>
		/// E.
		/// </param>
		public void OnShowPress(MotionEvent e)
		{
			
		}
		/// <summary>
		/// Listen to on single tap up event.
		/// </summary>
		public bool OnSingleTapUp(MotionEvent e)
		{
			return false;
		}
		#endregion
		
		#region View.IOnTouchListener implementations
		/// <summary>
		/// Callback method to be invoked when a touch event is dispatched to this view.
		/// </summary>
		/// <param name="view">
		/// The view the touch event has been dispatched to.
		/// </param>
		/// <param name="mEvent">
		/// The MotionEvent object containing full information about the event.
		/// </param>
		/// <returns>
		/// Return True if the listerner has consumed the event, False otherwise
		/// </returns>
		public bool OnTouch(View view, MotionEvent mEvent)
		{
			//restore touch on SwipeView when gestureDetect fires Onfling action
			if (this.moveToMargin != null && (!this.moveToMargin.HasEnded)) {
				// A new touch cancels any running slide-out so the list responds again.
				this.moveToMargin.Cancel ();			
			}
			// Every touch resets the block and fling state before the detector decides again.
			_actionListView.BLOCK_TOUCH = false;
			_onFlinged = false;
			if(_gestureDetector == null)
			{
				// The detector is nulled in OnDestroy, so it is recreated if touches still arrive
				// afterwards.
				_gestureDetector = new GestureDetector(this);
			}
			//Catch screen touch event
			_gestureDetector.OnTouchEvent(mEvent);
			// Returning false lets the list view still receive the touch for scrolling and item
			// clicks.
			return false;
		}
		#endregion		
		
		protected override void OnResume()
		{
			base.OnResume();
			if(Root.IsSimulationModeActive)
			{
				_simulationLayout.Text = Localizer.GetText("Simulation");
			}
			_isListAnimated = false;
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();
			_txtCurrentTitle = null;
			_previousPage		= null;
			_nextPage			= null;
			_simulationLayout	= null;
			_gestureDetector	= null;
			_breadcrumbLayout 	= null;
			_headerLayout		= null;
			if(_btnHome != null)
			{
				_btnHome.Click	-= BackToHome;
				_btnHome = null;
			}
			//Leak out if remove this.
			//Try to clear all animation objects
			if(moveToCenter != null)
			{
				moveToCenter.AnimationEnd -= FinishAnimatingItemToCenter;
				moveToCenter = null;
			}
			if(moveToMargin != null)
			{
				moveToMargin.AnimationEnd -= MoveToMarginEvent;
				moveToMargin = null;
			}
			if(_containerLayout != null)
			{
				if(_containerLayout.Animation!=null)
				{
					// Only the handlers on the container's current animation can be removed here;
					// earlier animations keep theirs.
					_containerLayout.Animation.AnimationStart	-= StartAnimationEvent;
					_containerLayout.Animation.AnimationEnd 	-= EndAnimationEvent;
				}
				_containerLayout = null;
			}
			//Clear elements
			if(_previousLayout != null)
			{
				_previousLayout.Click 			-= BackToPreviousScreen;
				_previousLayout 				= null;
			}
			if(_nextLayout != null)
			{
				_nextLayout.Click 				-= MoveToNextScreen;
				_nextLayout 					= null;
			}
			if(_actionListView != null)
			{
				_actionListView.ItemClick 		-= ClickListItem;
				_actionListView.ItemLongClick	-= LongClickListItem;
				_actionListView = null;
			}
			// Forces a collection so released Java peers of the views can be freed.
			GC.Collect();
		}
	}
}
