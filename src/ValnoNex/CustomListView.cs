using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace ValnoNex
{
	/// <summary>
	/// The action list of the swipe screens: after a fling (BLOCK_TOUCH set) it lets the touch go
	/// until the next touch clears the flag.
	/// </summary>
	public class CustomListView : ListView
	{
		public bool BLOCK_TOUCH;

		public CustomListView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			if (BLOCK_TOUCH)
				return false;
			return base.OnTouchEvent(e);
		}
	}
}
