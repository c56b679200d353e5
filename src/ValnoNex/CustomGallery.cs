using Android.Content;
using Android.Util;
using Android.Widget;

namespace ValnoNex
{
	/// <summary>
	/// The gallery of tiles on the action screen, inflated from gallery_item.
	/// </summary>
	public class CustomGallery : Gallery
	{
		public CustomGallery(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}
	}
}
