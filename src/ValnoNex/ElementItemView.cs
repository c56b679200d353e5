/*
 * Builds one entry of a stacked list: a localized type label, a help area and a horizontally
 * scrolling gallery of items supplied by an ActionElementItemAdapter, with previous and next
 * arrows. The constructor inflates the layout, wires the click handlers, creates the adapter and
 * then sizes the gallery. ResetGallery repeats the sizing when the list width changes. Tapping the
 * help area opens a full-screen transparent dialog whose content box is placed beside the help
 * icon. If that box would run past the screen bottom, the hosting ActionScreenActivity is asked to
 * scroll. Phones get a vertical, smaller variant of the same layout.
 */
using System;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System.Collections.Generic;
using Shared.Localization;
using System.Collections;


namespace ValnoNex
{
	public class ElementItemView : LinearLayout, ViewTreeObserver.IOnGlobalLayoutListener
	{
		/// <summary>
		/// This and the margin constant are dp widths. DrawContentView scales them by DENSITY and
		/// subtracts them from the gallery width.
		/// </summary>
		private const int TOTAL_BUTTONS_WIDTH_SIZE = 60;
		private const int TOTAL_MARGIN_WIDTH_SIZE = 10;
		private const int TEXT_SIZE_LBTYPE_PHONE = 20;
		private const int SIZE_QUESTION_IMAGE_PHONE = 20;
		private const int NAVIGATION_HEIGHT_PHONE = 35;
		private const int NAVIGATION_WIDTH_PHONE = 30;
		private const int CONTAINER_TOP_MARGIN = 25;
		private const int LBTYPE_BOTTOM_MARGIN = -10;
		private const string TIP_LOCALIZER = "Tip";
		private const int HELP_ICON_CENTER_WIDTH = 5; 
		private const int HELP_ICON_LEFT_MARGIN = 190;
		private const int BREAD_CRUMB_BAR_HEIGHT = 50; 
		private const int HELP_POPUP_MAX_HEIGHT = 190; 
		/// <summary>
		/// Extra bottom margin in dp given to the last row on tablets with more than two rows. Both
		/// popup placement methods subtract it again from the row height.
		/// </summary>
		private const int BOTTOM_EXTENDED_HEIGHT = 520;
		private const float PORTRAIT_MODE_WIDTH_PERCEN = 0.7f; 
		private const float LANSCAPHE_MODE_WIDTH_PERCEN = 0.5f; 
		private const float HEIGHT_PADDING_POPUP = 90f;
		private const float HEIGHT_SUB_POPUP = 50f;
		/// <summary>
		/// Added before Math.Round so the line count in SetHelpPopupPosition rounds a fractional
		/// count upward, e.g. 1.2 + 0.5 = 1.7 becomes 2.
		/// </summary>
		private const float CONSTANT_ROUND = 0.5f; 
		/// <summary>
		/// Share of listWidth given to the gallery on tablets; phones use all of it.
		/// </summary>
		private const float GALLERY_WIDTH_PERCENT = 0.74f;
		private const float GALLERY_WIDTH_PERCENT_PHONE = 1f;

		private Context _context;
		private TextView _lbType;
		private ActionElementItemAdapter _actionElementItemAdapter;
		private ImageView _btnNextGallery;
		private ImageView _btnPreviousGallery;
		private ImageView _btnHelp;
		private CustomGallery _galleryView;
		private LinearLayout _containerLayout;
		private RelativeLayout _helpPartion;
		private RelativeLayout _controlPartition;
		private RelativeLayout _subHelpPartition;
		private View _elementView;
		private RelativeLayout _layoutWholePopup;
		private RelativeLayout _layoutPopupContent;
		private RelativeLayout _layoutQuestionMark;
		private Dialog _helpPopup;
		private int _spacing;
		private int _itemSize;
		private int _numberIcon;
		private int _listWidth;
		private int _galleryWidth;
		private int _totalButtonsWidthSize;
		private int _totalMarginWidthSize;
		private readonly int _elementPosition;
		private float _galleryWidthPercent;
		private object _passedObject;
		private string _typeName;
		/// <summary>
		/// Count of the passed list, fixed at construction. ClickNextButton compares the selection
		/// against it to decide when to hide the next arrow.
		/// </summary>
		private readonly int _numberOfItems;
		private readonly int _totalItems;
		private TextView _lblHelpTitle;
		private TextView _lblHelpTip;
		/// <summary>
		/// Label width recorded when the popup was last placed. RorateHelpPopup shifts the popup by
		/// the change in label width since then.
		/// </summary>
		private int _previousHelpLabelWidth;

		/// <summary>
		/// passedObject must implement IList, because its Count is read here. The order matters:
		/// InitializeElement finds the gallery and buttons that SetEvent and the adapter assignment
		/// use, and DrawContentView reads the adapter's Count.
		/// </summary>
		public ElementItemView (Context context, string typeName, int listWidth, object passedObject, int currentLocationPosition, int currentActionPosition, int elementPosition, int totalItems) : base (context)
		{
			_context = context;
			_typeName = typeName;
			_passedObject = passedObject;
			_numberOfItems = ((IList)_passedObject).Count;
			_listWidth = listWidth;
			_elementPosition = elementPosition;
			_totalItems = totalItems;
			InitializeElement();
			SetEvent();

			_actionElementItemAdapter = new ActionElementItemAdapter(_context, _passedObject, _typeName, currentLocationPosition, currentActionPosition, elementPosition);
			_galleryView.Adapter = _actionElementItemAdapter;
			DrawContentView();
		}

		private void InitializeElement()
		{
			var inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
			// Inflated without a root, so the element has no parent until DrawContentView adds it
			// to this layout.
			_elementView = (View)inflater.Inflate(Resource.Layout.gallery_item, null);
			_galleryView = _elementView.FindViewById<CustomGallery>(Resource.Id.icontypeGallery);

			_btnPreviousGallery = _elementView.FindViewById<ImageView>(Resource.Id.btnPrevious);
			// The previous arrow starts hidden and the next arrow visible; the click handlers
			// toggle them as the selection moves.
			_btnPreviousGallery.Visibility = ViewStates.Invisible;
			_btnNextGallery = _elementView.FindViewById<ImageView>(Resource.Id.btnNext);
			_btnHelp = _elementView.FindViewById<ImageView>(Resource.Id.btn_help);
			_lbType = _elementView.FindViewById<TextView>(Resource.Id.lb_type);
			_helpPartion = _elementView.FindViewById<RelativeLayout>(Resource.Id.helpPartition);
			_subHelpPartition = _elementView.FindViewById<RelativeLayout>(Resource.Id.subHelpPartition);
			_controlPartition = _elementView.FindViewById<RelativeLayout> (Resource.Id.controlPartition);
			_containerLayout = _elementView.FindViewById<LinearLayout> (Resource.Id.containerLayout);

			_lbType.Typeface = GlobalInformation.REGULAR_FONT;
			_lbType.Text = Localizer.GetText(_typeName);
			((ViewGroup.MarginLayoutParams)_containerLayout.LayoutParameters).TopMargin = (int)(GlobalInformation.DENSITY * CONTAINER_TOP_MARGIN);


			// Phone adjustments run only after every view has been looked up, since
			// SetElementsForPhone rewrites their layout params.
			if(!GlobalInformation.IS_TABLET)
			{
				SetElementsForPhone();
			}
            
			_lbType.ViewTreeObserver.AddOnGlobalLayoutListener(this);
		}


		public void OnGlobalLayout ()
		{
		}


		private void SetEvent()
		{
			_btnPreviousGallery.Click += ClickPreviousButton;
			_btnNextGallery.Click += ClickNextButton;
			// The popup opens from the sub help partition; _btnHelp itself is only read for its
			// position when placing the popup.
			_subHelpPartition.Click += CreateHelpPopup;
		}



		/// <summary>
		/// Moves the selection one step left and, on any move, shows the next arrow. Reaching
		/// position 1 after the move hides the previous arrow.
		/// </summary>
		private void ClickPreviousButton(object sender, EventArgs e)
		{
			if(_galleryView.SelectedItemPosition > 0)
			{
				_galleryView.SetSelection(_galleryView.SelectedItemPosition - 1);
				_btnNextGallery.Visibility = ViewStates.Visible;
			}
			if(_galleryView.SelectedItemPosition == 1)
			{
				_btnPreviousGallery.Visibility = ViewStates.Invisible;	
			}
		}



		/// <summary>
		/// Moves one step right and shows the previous arrow. The next arrow is hidden once the
		/// selection equals _numberOfItems − _numberIcon + 1, e.g. 6 items on a tablet with 3 icons
		/// hide it at position 4.
		/// </summary>
		private void ClickNextButton(object sender, EventArgs e)
		{
			if(_galleryView.SelectedItemPosition < int.MaxValue)
			{
				_galleryView.SetSelection(_galleryView.SelectedItemPosition + 1);
				_btnPreviousGallery.Visibility = ViewStates.Visible;
			}
			if(_galleryView.SelectedItemPosition == _numberOfItems - _numberIcon + 1)
			{
				_btnNextGallery.Visibility = ViewStates.Invisible;	
			}

		}

		/// <summary>
		/// Recomputes sizes from _listWidth and replaces this view's child with the inflated
		/// element. It can run again because it clears existing children first.
		/// </summary>
		private void DrawContentView()
		{
			_lbType.Text = Localizer.GetText(_typeName);
			_itemSize = (int)(GlobalInformation.DENSITY * 115);
			_numberIcon = GlobalInformation.IS_TABLET ? 3 : 2;
			_galleryWidthPercent = GlobalInformation.IS_TABLET ? GALLERY_WIDTH_PERCENT : GALLERY_WIDTH_PERCENT_PHONE;

			_totalButtonsWidthSize = (int)(GlobalInformation.DENSITY * TOTAL_BUTTONS_WIDTH_SIZE);
			_totalMarginWidthSize = (int)(GlobalInformation.DENSITY * TOTAL_MARGIN_WIDTH_SIZE);

			// Tablet at density 2 with listWidth 1600: 1600 × 0.74 − 120 − 20 = 1044 px, and with
			// 230 px items the spacing is (1044 − 690) / 3 = 118. Phone at density 2 with
			// listWidth 720: 720 − 140 = 580, so spacing is (580 − 460) / 2 = 60. A narrow list
			// gives negative spacing.
			_galleryWidth = (int)(_listWidth * _galleryWidthPercent - _totalButtonsWidthSize - _totalMarginWidthSize);
			_spacing = (_galleryWidth - _numberIcon * _itemSize) / _numberIcon;
			_galleryView.SetSpacing(_spacing);

			// More items than fit: select the position the adapter reports as the second element.
			// On phones the gallery also shifts left by half an item plus spacing, e.g. (−230 −
			// 60) / 2 = −145 px.
			if(_actionElementItemAdapter.Count > _numberIcon)
			{
				_galleryView.SetSelection(_actionElementItemAdapter.GetSecondElementPosition());

				if(!GlobalInformation.IS_TABLET)
				{
					_galleryView.ScrollTo((-_itemSize - _spacing) / 2, 0);
				}
			}
			else
			{
				// Everything fits, so both arrows are hidden. An exact fit selects position 1.
				// Fewer items are shifted by one item plus spacing on tablets, or half that on
				// phones.
				_btnPreviousGallery.Visibility = ViewStates.Invisible;
				_btnNextGallery.Visibility = ViewStates.Invisible;
				if(_actionElementItemAdapter.Count == _numberIcon)
				{
					_galleryView.SetSelection(1);

					if(!GlobalInformation.IS_TABLET)
					{
						_galleryView.ScrollTo((-_itemSize - _spacing) / 2, 0);
					}
				}
				else
				{
					_galleryView.ScrollTo(GlobalInformation.IS_TABLET ? _spacing + _itemSize : (_spacing + _itemSize) / 2, 0);
				}
			}

			// The same condition is tested in both popup placement methods so they can subtract
			// this margin from Height.
			if(GlobalInformation.IS_TABLET && _totalItems > 2 && _elementPosition == _totalItems - 1)
			{
				var tempTabletLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
				tempTabletLayoutParams.BottomMargin = (int)(BOTTOM_EXTENDED_HEIGHT * GlobalInformation.DENSITY);
				this._elementView.LayoutParameters = tempTabletLayoutParams;
			}

			// Clearing children first keeps ResetGallery from adding _elementView a second time.
			this.RemoveAllViews();
			this.AddView(_elementView);
		}

		/// <summary>
		/// Updates context, width and type name, then redraws. The adapter and its data from
		/// construction are kept, so a new typename only changes the label.
		/// </summary>
		public void ResetGallery(Context context, int listWidth, string typename)
		{
			_context = context;
			_listWidth = listWidth;
			_typeName = typename;
			DrawContentView();
		}


		/// <summary>
		/// Builds a new dialog on each tap and reassigns the popup fields. The full-screen
		/// transparent window catches taps outside the content box, which lets HidePopup close it.
		/// </summary>
		private void CreateHelpPopup(object sender, EventArgs e)
		{
			RelativeLayout clickedHelpButton = sender as RelativeLayout;
			_helpPopup = new Dialog (_context);
			_helpPopup.RequestWindowFeature (1);
			_helpPopup.SetContentView(GlobalInformation.IS_TABLET ? Resource.Layout.help_popup : Resource.Layout.help_popup_phone);

			_layoutQuestionMark = _helpPopup.FindViewById<RelativeLayout>(Resource.Id.questionMarkContainer);
			_layoutWholePopup = _helpPopup.FindViewById<RelativeLayout>(Resource.Id.popupContainer);
			_layoutPopupContent = _helpPopup.FindViewById<RelativeLayout>(Resource.Id.helpContent);
			_lblHelpTitle = _helpPopup.FindViewById<TextView>(Resource.Id.lbl_title);
			_lblHelpTip = _helpPopup.FindViewById<TextView>(Resource.Id.lbl_tip);

			_lblHelpTitle.Typeface = GlobalInformation.REGULAR_FONT;
			_lblHelpTip.Typeface = GlobalInformation.REGULAR_FONT;

			// Raises the question mark container above its siblings in drawing order.
			_layoutQuestionMark.BringToFront();

			WindowManagerLayoutParams wmlp = new WindowManagerLayoutParams();
			wmlp.Width = ViewGroup.LayoutParams.MatchParent;
			wmlp.Height = ViewGroup.LayoutParams.MatchParent;
			_helpPopup.Window.Attributes = wmlp;
			_helpPopup.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
			_helpPopup.Window.SetFlags(WindowManagerFlags.LayoutInScreen, WindowManagerFlags.LayoutInScreen);

			_lblHelpTitle.Text = Localizer.GetText(_typeName);
			// The tip text is looked up under the type name with "Tip" appended.
			_lblHelpTip.Text = Localizer.GetText(_typeName + TIP_LOCALIZER);

			// Placement reads this view's Height and _btnHelp.Left, so it depends on the row
			// already being laid out.
			SetHelpPopupPosition();
			
			_layoutWholePopup.Click += HidePopup;
			// Giving the content box its own click handler makes it consume taps, so taps on it
			// never reach HidePopup on the outer container.
			_layoutPopupContent.Click += DisableContentClick;
			
			_helpPopup.Show();
			// RorateHelpPopup only repositions while this stays Visible; HidePopup sets it back to
			// Invisible.
			_layoutPopupContent.Visibility = ViewStates.Visible;
		}

		/// <summary>
		/// Repositions an open tablet popup, using 70% of the screen width in portrait and 50% in
		/// landscape. The left margin adds the label width stored at the last placement minus the
		/// current one, then stores the current width for the next call.
		/// </summary>
		public void RorateHelpPopup()
		{
			if (this._layoutPopupContent != null && GlobalInformation.IS_TABLET && this._layoutPopupContent.Visibility == ViewStates.Visible)
			{
				
				RelativeLayout.LayoutParams newHelpPopupLayoutParams;

				if (ResolutionHelper.IsPortraitMode())
				{
					newHelpPopupLayoutParams = new RelativeLayout.LayoutParams((int)(ResolutionHelper.GetCurrentWidth() * PORTRAIT_MODE_WIDTH_PERCEN), ViewGroup.LayoutParams.WrapContent);
					newHelpPopupLayoutParams.LeftMargin = (int)(this._btnHelp.Left - HELP_ICON_CENTER_WIDTH * GlobalInformation.DENSITY) + this._previousHelpLabelWidth - this._lbType.Width;
				}
				else
				{
					newHelpPopupLayoutParams = new RelativeLayout.LayoutParams((int)(ResolutionHelper.GetCurrentWidth() * LANSCAPHE_MODE_WIDTH_PERCEN), ViewGroup.LayoutParams.WrapContent);
					newHelpPopupLayoutParams.LeftMargin = (int)(HELP_ICON_LEFT_MARGIN * GlobalInformation.DENSITY + this._btnHelp.Left - HELP_ICON_CENTER_WIDTH * GlobalInformation.DENSITY) + this._previousHelpLabelWidth - this._lbType.Width;
				}

				float tempHeight = this.Height;

				if(GlobalInformation.IS_TABLET && _totalItems > 2 && _elementPosition == _totalItems - 1)
				{
					tempHeight -= BOTTOM_EXTENDED_HEIGHT * GlobalInformation.DENSITY;
				}
			
				// The row's top is approximated as position × row height, plus half a row and 50
				// dp, plus the activity's scroll offset. E.g. density 2, position 2, height 300
				// and no scroll give 600 + 150 + 100 = 850.
				newHelpPopupLayoutParams.TopMargin = (int)(this._elementPosition * tempHeight 
				                                               + (tempHeight / 2) + HEIGHT_SUB_POPUP * GlobalInformation.DENSITY) + ((ActionScreenActivity)this._context).ScrollY;

				// A positive value means the popup would start inside the last 190 dp of the
				// screen. It is then pinned there and the activity scrolls by the overflow, e.g.
				// screen height 1000: 850 − (1000 − 380) = 230 px.
				float tempRemainingSpace = newHelpPopupLayoutParams.TopMargin - (ResolutionHelper.GetCurrentHeight() - HELP_POPUP_MAX_HEIGHT * GlobalInformation.DENSITY);

				if(tempRemainingSpace > 0)
				{
					newHelpPopupLayoutParams.TopMargin = ResolutionHelper.GetCurrentHeight() - (int)(HELP_POPUP_MAX_HEIGHT * GlobalInformation.DENSITY) ;
					((ActionScreenActivity)this._context).UpdateScrollPositionWhenRorate((int)tempRemainingSpace);
				}

				this._layoutPopupContent.LayoutParameters = newHelpPopupLayoutParams;
				this._previousHelpLabelWidth = this._lbType.Width;
			}
		}



		/// <summary>
		/// Sizes and places the content box. Tablets reserve a fixed 190 dp height budget; phones
		/// estimate the box height from the measured label widths.
		/// </summary>
		private void SetHelpPopupPosition()
		{
			if (this._layoutPopupContent != null)
			{
				RelativeLayout.LayoutParams newHelpPopupLayoutParams;

				if (GlobalInformation.IS_TABLET)
				{
					if (ResolutionHelper.IsPortraitMode())
					{
						newHelpPopupLayoutParams = new RelativeLayout.LayoutParams((int)(ResolutionHelper.GetCurrentWidth() * PORTRAIT_MODE_WIDTH_PERCEN), ViewGroup.LayoutParams.WrapContent);
						newHelpPopupLayoutParams.LeftMargin = (int)(this._btnHelp.Left - HELP_ICON_CENTER_WIDTH * GlobalInformation.DENSITY);
					}
					else
					{
						newHelpPopupLayoutParams = new RelativeLayout.LayoutParams((int)(ResolutionHelper.GetCurrentWidth() * LANSCAPHE_MODE_WIDTH_PERCEN), ViewGroup.LayoutParams.WrapContent);
						newHelpPopupLayoutParams.LeftMargin = (int)(HELP_ICON_LEFT_MARGIN * GlobalInformation.DENSITY + this._btnHelp.Left);
					}

					float tempHeight = this.Height;

					if(GlobalInformation.IS_TABLET && _totalItems > 2 && _elementPosition == _totalItems - 1)
					{
						tempHeight -= BOTTOM_EXTENDED_HEIGHT * GlobalInformation.DENSITY;
					}
					
					newHelpPopupLayoutParams.TopMargin = (int)(this._elementPosition * tempHeight 
					                                           + (tempHeight / 2) + HEIGHT_SUB_POPUP * GlobalInformation.DENSITY) + ((ActionScreenActivity)this._context).ScrollY;

					this._previousHelpLabelWidth = ((View)(this._lbType)).Width;

				}
				else
				{
					// On phones the box spans from 5 dp left of the help icon to the right screen
					// edge, and its top sits one icon height below the row's top.
					newHelpPopupLayoutParams = new RelativeLayout.LayoutParams((int)(ResolutionHelper.GetCurrentWidth() - this._btnHelp.Left + HELP_ICON_CENTER_WIDTH * GlobalInformation.DENSITY), ViewGroup.LayoutParams.WrapContent);
					newHelpPopupLayoutParams.LeftMargin = (int)(this._btnHelp.Left - HELP_ICON_CENTER_WIDTH * GlobalInformation.DENSITY);
					newHelpPopupLayoutParams.TopMargin = (int)(this._elementPosition * this.Height 
						+ this._btnHelp.Height
						+ HEIGHT_SUB_POPUP * GlobalInformation.DENSITY + ((ActionScreenActivity)this._context).ScrollY);
				}


				int lineHeight = 0;
				int tempRemainingSpace = 0;

				if (GlobalInformation.IS_TABLET)
				{
					lineHeight = (int)(HELP_POPUP_MAX_HEIGHT * GlobalInformation.DENSITY);
				
				}
				else
				{
					// Unspecified measure specs yield each label's unconstrained width, used below
					// to estimate how many lines it wraps to.
					this._layoutPopupContent.Measure(View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
					this._lblHelpTitle.Measure(View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
					this._lblHelpTip.Measure(View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
					float tempWidth = ResolutionHelper.GetCurrentWidth() - this._btnHelp.Left - HEIGHT_SUB_POPUP * GlobalInformation.DENSITY;
					// Each label's line count is its width divided by the available width, plus
					// 0.5, then rounded. E.g. tip 900 px and title 300 px in 400 px give
					// round(2.75) + round(1.25) = 3 + 1 = 4 lines.
					int lineNumber = (int)(Math.Round(((float)this._lblHelpTip.MeasuredWidth / tempWidth + CONSTANT_ROUND)) + Math.Round(((float)this._lblHelpTitle.MeasuredWidth / tempWidth + CONSTANT_ROUND)));

					// Lines times the tip's line height plus 90 dp of padding, e.g. 4 lines of 40
					// px at density 2 give 160 + 180 = 340 px.
					lineHeight = (int)(lineNumber * this._lblHelpTip.LineHeight + HEIGHT_PADDING_POPUP * GlobalInformation.DENSITY);
				}

				

				// Overflow past the screen bottom. A positive value pins the box to end at the
				// bottom and asks the activity to scroll by that amount.
				tempRemainingSpace = newHelpPopupLayoutParams.TopMargin - (ResolutionHelper.GetCurrentHeight() - lineHeight);

				if(tempRemainingSpace > 0)
				{
					newHelpPopupLayoutParams.TopMargin = ResolutionHelper.GetCurrentHeight() - lineHeight;
					((ActionScreenActivity)this._context).UpdateScrollPosition(tempRemainingSpace);
				}

				this._layoutPopupContent.LayoutParameters = newHelpPopupLayoutParams;
			}
		}

		private void HidePopup(object sender, EventArgs e)
		{
			// Hidden before dismissing so RorateHelpPopup stops repositioning a closed popup.
			this._layoutPopupContent.Visibility = ViewStates.Invisible;
			this._helpPopup.Dismiss();
		}

		private void DisableContentClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Switches the container to vertical orientation and shrinks the label, help icon and
		/// arrows to phone sizes. The −10 dp bottom margin on the help partition pulls the
		/// following view upward.
		/// </summary>
		private void SetElementsForPhone()
		{
			this._containerLayout.Orientation = Orientation.Vertical;
	
			((ViewGroup.MarginLayoutParams)this._helpPartion.LayoutParameters).BottomMargin = (int)(GlobalInformation.DENSITY * LBTYPE_BOTTOM_MARGIN);
			this._helpPartion.LayoutParameters.Width = ViewGroup.LayoutParams.WrapContent;
			this._controlPartition.LayoutParameters.Width = ViewGroup.LayoutParams.WrapContent;
	
			// TextSize takes a plain number here, which Android reads as scaled pixels, so no
			// DENSITY factor is applied.
			this._lbType.TextSize = TEXT_SIZE_LBTYPE_PHONE;
			int newSize = (int)(GlobalInformation.DENSITY * SIZE_QUESTION_IMAGE_PHONE);
			this._btnHelp.LayoutParameters.Width = newSize;
			this._btnHelp.LayoutParameters.Height = newSize;
	
	
			this._btnPreviousGallery.LayoutParameters.Height = (int)(GlobalInformation.DENSITY * NAVIGATION_HEIGHT_PHONE);
			this._btnPreviousGallery.LayoutParameters.Width = (int)(GlobalInformation.DENSITY * NAVIGATION_WIDTH_PHONE);
			this._btnNextGallery.LayoutParameters.Height = (int)(GlobalInformation.DENSITY * NAVIGATION_HEIGHT_PHONE);
			this._btnNextGallery.LayoutParameters.Width = (int)(GlobalInformation.DENSITY * NAVIGATION_WIDTH_PHONE);
		}

		/// <summary>
		/// Detaches every click handler this class added and drops its view references. The adapter
		/// is disposed here because this view created it.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);

			if (_btnPreviousGallery != null) {
				_btnPreviousGallery.Click -= ClickPreviousButton;
				this._btnPreviousGallery = null;
			}
			if (this._btnNextGallery != null) {
				this._btnNextGallery.Click -= ClickNextButton;
				this._btnNextGallery = null;
			}
			if (this._subHelpPartition != null) {
				this._subHelpPartition.Click -= CreateHelpPopup;
				this._subHelpPartition = null;
			}
			if (this._layoutWholePopup != null) {
				this._layoutWholePopup.Click -= HidePopup;
				this._layoutWholePopup = null;
			}
			if (this._layoutPopupContent != null) {
				this._layoutPopupContent.Click -= DisableContentClick;
				this._layoutPopupContent = null;
			}
			if (this._actionElementItemAdapter != null) {
				this._actionElementItemAdapter.Dispose ();
				this._actionElementItemAdapter = null;
			}
			
			this._helpPartion = null;
			this._lblHelpTip = null;
			this._lblHelpTitle = null;
			this._context = null;
			this._lbType = null;
			this._btnHelp = null;
			this._galleryView = null;
			this._containerLayout = null;
			this._controlPartition = null;
			this._elementView = null;
			this._layoutQuestionMark = null;
			this._helpPopup = null;
		}
	}
}
