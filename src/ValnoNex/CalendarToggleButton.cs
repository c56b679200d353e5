/*
 * A toggle button that swaps between a selected and an unselected background drawable, picking the
 * piece from the button's place in a group. The constructor loads every drawable up front.
 * SetAttributes sets the text, font and layout size. One of SetMonthButtonPositon,
 * SeIntervalButtonPositon or CurrentPosition fixes which piece applies. Setting IsSelected makes
 * the swap through SetButtonBackground, which also changes the text colour.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace ValnoNex
{
	public class CalendarToggleButton: Button
	{
		/// <summary>
		/// Text size for the label; the two heights are multiplied by GlobalInformation.DENSITY in
		/// SetAttributes before use.
		/// </summary>
		const int TEXT_SIZE = 16;
		const int BUTTON_HEIGHT = 50;
		const int BUTTON_HEIGHT_PHONE = 40;

		/// <summary>
		/// Selected-state pieces: CurrentPosition picks First, Center and Last, and the month or
		/// interval position in IsSelected picks the other eight.
		/// </summary>
		private Drawable _selectedButtonFirst;
		private Drawable _selectedButtonCenter;
		private Drawable _selectedButtonLast;
		private Drawable _selectedButtonTopLeft;
		private Drawable _selectedButtonTopCenter;
		private Drawable _selectedButtonTopRight;
		private Drawable _selectedButtonLeftCenter;
		private Drawable _selectedButtonRightCenter;
		private Drawable _selectedButtonBottomLeft;
		private Drawable _selectedButtonBottomCenter;
		private Drawable _selectedButtonBottomRight;
		
		/// <summary>
		/// Unselected counterparts, paired one to one with the selected pieces above.
		/// </summary>
		private Drawable _unselectedButtonFirst;
		private Drawable _unselectedButtonCenter;
		private Drawable _unselectedButtonLast;
		private Drawable _unselectedButtonTopLeft;
		private Drawable _unselectedButtonTopCenter;
		private Drawable _unselectedButtonTopRight;
		private Drawable _unselectedButtonLeftCenter;
		private Drawable _unselectedButtonRightCenter;
		private Drawable _unselectedButtonBottomLeft;
		private Drawable _unselectedButtonBottomCenter;
		private Drawable _unselectedButtonBottomRight;
	
		/// <summary>
		/// The position setters set these to true and nothing resets them, so once
		/// SetMonthButtonPositon has run, a month position wins over an interval one in IsSelected.
		/// </summary>
		private bool _isMonthButton;
		private bool _isIntervalButton;
		private int _monthButtonPosition;
		private int _intervalButtonPosition;
		private LinearLayout.LayoutParams _layoutParams;
		private bool _isSelected;

		/// <summary>
		/// Loads all 22 drawables here, so IsSelected only swaps drawables that are already loaded.
		/// First, Center and Last switch between tablet and phone resources on
		/// GlobalInformation.IS_TABLET, while the eight grid pieces always come from the phone set.
		/// No background is applied yet, so the button keeps its default look until IsSelected is
		/// first set.
		/// </summary>
		public CalendarToggleButton (Context context) : base (context)
		{
			_selectedButtonFirst = this.Resources.GetDrawable (GlobalInformation.IS_TABLET ? Resource.Drawable.hexagon_middle_selected_1 : Resource.Drawable.recurrence_and_date_scheme_item_selected_1_phone);
			_selectedButtonCenter = this.Resources.GetDrawable (GlobalInformation.IS_TABLET ? Resource.Drawable.hexagon_active : Resource.Drawable.recurrence_and_date_scheme_item_selected_2_phone);
			_selectedButtonLast = this.Resources.GetDrawable (GlobalInformation.IS_TABLET ? Resource.Drawable.hexagon_middle_selected_7 : Resource.Drawable.recurrence_and_date_scheme_item_selected_7_phone);
			_selectedButtonTopLeft = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_selected_4_phone);
			_selectedButtonTopCenter = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_selected_5_phone);
			_selectedButtonTopRight = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_selected_6_phone);
			_selectedButtonLeftCenter = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_selected_9_phone);
			_selectedButtonRightCenter = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_selected_10_phone);
			_selectedButtonBottomLeft = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_selected_12_phone);
			_selectedButtonBottomCenter = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_selected_13_phone);
			_selectedButtonBottomRight = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_selected_14_phone);

			_unselectedButtonFirst = this.Resources.GetDrawable (GlobalInformation.IS_TABLET ? Resource.Drawable.hexagon_middle_normal_1 : Resource.Drawable.recurrence_and_date_scheme_item_normal_1_phone);
			_unselectedButtonCenter = this.Resources.GetDrawable (GlobalInformation.IS_TABLET ? Resource.Drawable.hexagon_nomal : Resource.Drawable.recurrence_and_date_scheme_item_normal_2_phone);
			_unselectedButtonLast = this.Resources.GetDrawable (GlobalInformation.IS_TABLET ? Resource.Drawable.hexagon_middle_normal_7 : Resource.Drawable.recurrence_and_date_scheme_item_normal_7_phone);
			_unselectedButtonTopLeft = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_normal_4_phone);
			_unselectedButtonTopCenter = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_normal_5_phone);
			_unselectedButtonTopRight = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_normal_6_phone);
			_unselectedButtonLeftCenter = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_normal_9_phone);
			_unselectedButtonRightCenter = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_normal_10_phone);
			_unselectedButtonBottomLeft = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_normal_12_phone);
			_unselectedButtonBottomCenter = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_normal_13_phone);
			_unselectedButtonBottomRight = this.Resources.GetDrawable (Resource.Drawable.recurrence_and_date_scheme_item_normal_14_phone);
		}
		
		/// <summary>
		/// Builds layout params for a LinearLayout parent. Heights are scaled by
		/// GlobalInformation.DENSITY and truncated by the int cast: a phone button with
		/// isBiggerHeight and DENSITY 1.5 gets 56 * 1.5 = 84 pixels, and 40 * 1.33 = 53.2 becomes
		/// 53.
		/// </summary>
		public void SetAttributes (string content, int index, float layoutWeight, bool isBiggerHeight = false)
		{
			Index = index;
	
			base.Text = content;
			this.TextSize = TEXT_SIZE ;
			// Same gray that SetButtonBackground uses for the unselected state, so a fresh button
			// reads as unselected.
			SetTextColor (Color.Rgb (102, 102, 102));
			Typeface = GlobalInformation.REGULAR_FONT;
		
			if (GlobalInformation.IS_TABLET) {
				SetSingleLine ();
				// A width of 0 with a weight lets the parent split its width by layoutWeight;
				// seven buttons of weight 1 each get a seventh.
				_layoutParams = new LinearLayout.LayoutParams (0, (int)(BUTTON_HEIGHT * GlobalInformation.DENSITY), layoutWeight);
			} else {
				int height = isBiggerHeight ? 56 : BUTTON_HEIGHT_PHONE;

				_layoutParams = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, (int)(height * GlobalInformation.DENSITY), layoutWeight);
			}
			LayoutParameters = _layoutParams;	
		}
		
		/// <summary>
		/// The position is read only when the IsSelected setter runs, so call this before setting
		/// IsSelected.
		/// </summary>
		public void SetMonthButtonPositon (int position)
		{
			_isMonthButton = true;
			_monthButtonPosition = position;
		}
		
		/// <summary>
		/// Ignored by IsSelected if SetMonthButtonPositon was also called on this button.
		/// </summary>
		public void SeIntervalButtonPositon (int position)
		{
			_isIntervalButton = true;
			_intervalButtonPosition = position;
		}
			
		// "First position, "Last position", else if no their parameterss
		public string CurrentPosition { get; set; }
		
		/// <summary>
		/// The setter stores the flag, then looks at the month position first, the interval
		/// position second and CurrentPosition last. Month positions 0 to 11 map to corner, edge
		/// and center pieces: 4 and 7 use the top-center pair, and 3 and 6 use the left-center
		/// pair. Interval positions 0 to 3 map to the four corners. A position outside those lists
		/// stores the flag but leaves the background and text colour as they were.
		/// </summary>
		public bool IsSelected {
			get { return _isSelected; }
			set { 
				_isSelected = value;
				if (_isMonthButton) {
					switch (_monthButtonPosition) {
						case 0:
							SetButtonBackground (value, _selectedButtonTopLeft, _unselectedButtonTopLeft);
							break;
						case 2:
							SetButtonBackground (value, _selectedButtonTopRight, _unselectedButtonTopRight);
							break;
						case 1:
						case 4:
						case 7:
							SetButtonBackground (value, _selectedButtonTopCenter, _unselectedButtonTopCenter);
							break;
						case 3:
						case 6:
							SetButtonBackground (value, _selectedButtonLeftCenter, _unselectedButtonLeftCenter);
							break;
						case 5:
						case 8:
							SetButtonBackground (value, _selectedButtonRightCenter, _unselectedButtonRightCenter);
							break;
						case 9:
							SetButtonBackground (value, _selectedButtonBottomLeft, _unselectedButtonBottomLeft);
							break;
						case 10:
							SetButtonBackground (value, _selectedButtonBottomCenter, _unselectedButtonBottomCenter);
							break;
						case 11:
							SetButtonBackground (value, _selectedButtonBottomRight, _unselectedButtonBottomRight);
							break;
					}
				} else if (_isIntervalButton) {
					switch (_intervalButtonPosition) {
						case 0:
							SetButtonBackground (value, _selectedButtonTopLeft, _unselectedButtonTopLeft);
							break;
						case 1:
							SetButtonBackground (value, _selectedButtonTopRight, _unselectedButtonTopRight);
							break;
						case 2:
							SetButtonBackground (value, _selectedButtonBottomLeft, _unselectedButtonBottomLeft);
							break;
						case 3:
							SetButtonBackground (value, _selectedButtonBottomRight, _unselectedButtonBottomRight);
							break;
					} 
				} else if ("First position" == CurrentPosition) {
					SetButtonBackground (value, _selectedButtonFirst, _unselectedButtonFirst);
				} else if ("Last position" == CurrentPosition) {
					SetButtonBackground (value, _selectedButtonLast, _unselectedButtonLast);
				} else {
					// Any other CurrentPosition, null included, gets the center pair; the two
					// string comparisons above are exact and case-sensitive.
					SetButtonBackground (value, _selectedButtonCenter, _unselectedButtonCenter);
				}
			}
		}
		
		public int Index { get; set; }
		
		/// <summary>
		/// Shows the selected drawable with black text, or the unselected one with the gray from
		/// SetAttributes.
		/// </summary>
		private void SetButtonBackground (bool isSelect, Drawable selectedButton, Drawable unselectedButton)
		{
			if (isSelect) {
				SetBackgroundDrawable (selectedButton);
				SetTextColor (Color.Black);	
			} else {
				SetBackgroundDrawable (unselectedButton);
				SetTextColor (Color.Rgb (102, 102, 102));	
			}
		}	
		
		/// <summary>
		/// Disposes the base view first, then clears all 22 drawable references; the drawables
		/// themselves are not disposed here.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			
			_selectedButtonFirst = null;
			_selectedButtonCenter = null;
			_selectedButtonLast = null;
			_selectedButtonTopLeft = null;
			_selectedButtonTopCenter = null;
			_selectedButtonTopRight = null;
			_selectedButtonLeftCenter = null;
			_selectedButtonRightCenter = null;
			_selectedButtonBottomLeft = null;
			_selectedButtonBottomCenter = null;
			_selectedButtonBottomRight = null;
			
			_unselectedButtonFirst = null;
			_unselectedButtonCenter = null;
			_unselectedButtonLast = null;
			_unselectedButtonTopLeft = null;
			_unselectedButtonTopCenter = null;
			_unselectedButtonTopRight = null;
			_unselectedButtonLeftCenter = null;
			_unselectedButtonRightCenter = null;
			_unselectedButtonBottomLeft = null;
			_unselectedButtonBottomCenter = null;
			_unselectedButtonBottomRight = null;
		}
	}
}
