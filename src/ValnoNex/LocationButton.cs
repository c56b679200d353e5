/*
 * Draws a tile with a location's name and icon, inflated from the LocationView layout and scaled
 * down on phones by screen density. A tap disables long-clicking and raises ClickedButton with the
 * position given at construction. A long tap on any location other than "DEFAULT" opens
 * ChangeLocationActivity. The owner must call TriggerLongClickEvent to make long taps work again
 * after a tap. The location's ModelUpdate event keeps the name current, and Dispose detaches all
 * handlers.
 */
using Android.Content;
using Android.Widget;
using Android.Graphics;
using ValnoNex.Utilities;
using Android.Views;

using Shared.Model;
using Shared.Utilities;
using Shared.Model.Types;

namespace ValnoNex
{
	public class LocationButton : RelativeLayout
	{
		private const int ICON_SIZE_PHONE = 90;

		private const int TITILE_TEXT_SIZE_PHONE = 12;

		/// <summary>
		/// Sizes are in dp and are multiplied by GlobalInformation.DENSITY before use; only the
		/// phone values are applied in this class.
		/// </summary>
		public const int BUTTON_WIDTH = 280;

		public const int BUTTON_HEIGHT = 220;

		public const int BUTTON_WIDTH_PHONE = 155;

		public const int BUTTON_HEIGHT_PHONE = 120;

		/// <summary>
		/// The handler receives the tile's position, not the location itself.
		/// </summary>
		public delegate void ButtonClickedHandler(int position);

		public event ButtonClickedHandler ClickedButton;

		/// <summary>
		/// Copied once in the constructor; UpdateContent and UpdateLocationIcon do not change it.
		/// </summary>
		public string UniqueId { get; private set; }

		private Location _location;

		private Context _context;

		private TextView _locationName;

		private ImageView _locationIcon;

		private RelativeLayout _itemView;

		private RelativeLayout _itemBackground;

		private int _position;

		public LocationButton(Context context, Location location, int position)
			: base(context)
		{
			_context = context;
			_location = location;
			_position = position;
			UniqueId = location.UniqueId;
			DrawButton();
		}

		public void UpdateContent(Location location)
		{
			_location = location;
			_locationName.Text = _location.Name;
			_locationIcon.SetImageResource(ResourceHelper.GetIconId(_location, true));
		}

		private void DrawButton()
		{
			//Inflater
			var inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
			// Passing this as root attaches the inflated views to the tile, which lets the
			// FindViewById calls below find them.
			inflater.Inflate(Resource.Layout.LocationView, this);
			// Find Item
			_itemView = FindViewById<RelativeLayout>(Resource.Id.location_item_view);
			_itemBackground = FindViewById<RelativeLayout>(Resource.Id.location_item_background);
			_locationName = FindViewById<TextView>(Resource.Id.txt_location_name);
			_locationName.Typeface = GlobalInformation.REGULAR_FONT;
			_locationIcon = FindViewById<ImageView>(Resource.Id.img_location_icon);
			//For Phone
			if (!GlobalInformation.IS_TABLET)
			{
				_itemBackground.LayoutParameters.Width = (int)(GlobalInformation.DENSITY * BUTTON_WIDTH_PHONE);
				_itemBackground.LayoutParameters.Height = (int)(GlobalInformation.DENSITY * BUTTON_HEIGHT_PHONE);
				_locationIcon.LayoutParameters.Width = (int)(GlobalInformation.DENSITY * ICON_SIZE_PHONE);
				_locationIcon.LayoutParameters.Height = (int)(GlobalInformation.DENSITY * ICON_SIZE_PHONE);
				_locationName.TextSize = TITILE_TEXT_SIZE_PHONE;
			}

			_locationName.Text = _location.Name;
			_locationIcon.SetImageResource(ResourceHelper.GetIconId(_location, true));

			SetEvent();
		}

		private void SetEvent()
		{
			// Update name location
			_location.ModelUpdate += UpdateLocationName;
			// A tap opens the location and a long tap renames it; OpenLocationScreen turns
			// long-click off, so the two do not both fire.
			_itemView.Click += OpenLocationScreen;

			_itemView.LongClick += JumpToChangeLocation;
		}

		public void UpdateLocationIcon(Location location)
		{
			_location = location;
			_locationIcon.SetImageResource(ResourceHelper.GetIconId(_location, true));
		}

		private void UpdateLocationName()
		{
			_locationName.Text = _location.Name;
		}

		private void JumpToChangeLocation(object sender, View.LongClickEventArgs e)
		{
			// The location with id "DEFAULT" cannot be changed, so a long tap on it does nothing.
			if (_location.UniqueId != "DEFAULT")
			{
				// The current icon id is handed to the next screen through a static field on
				// SymbolsAdapter rather than through the intent.
				SymbolsAdapter.CURRENT_ICON = ResourceHelper.GetIconId(_location, true);
				//Jump to symbol screen (change location screen with new name)
				var intent = new Intent(_context, typeof(ChangeLocationActivity));
				// ClearTop makes Android drop any activities above an existing
				// ChangeLocationActivity in the task instead of stacking a second one.
				intent.SetFlags(ActivityFlags.ClearTop);
				// The receiving screen must read the extra with this exact key.
				intent.PutExtra("Current location position", _position);
				_context.StartActivity(intent);
			}
		}

		private void OpenLocationScreen(object sender, System.EventArgs e)
		{
			// Stays off until the owner calls TriggerLongClickEvent.
			_itemView.LongClickable = false;
			ClickedButton(_position);
		}

		/// <summary>
		/// Set value for LongClickable again
		/// </summary>
		public void TriggerLongClickEvent()
		{
			_itemView.LongClickable = true;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (_location != null)
			{
				_location.ModelUpdate -= UpdateLocationName;
				_location = null;
			}
			if (_itemView != null)
			{
				_itemView.Click -= OpenLocationScreen;
				_itemView.LongClick -= JumpToChangeLocation;
				_itemView = null;
			}
			_context = null;
			_locationName = null;
			_locationIcon = null;
			_itemBackground = null;
		}
	}
}
