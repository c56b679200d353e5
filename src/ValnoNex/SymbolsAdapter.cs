/*
 * Feeds a grid with one square image per drawable ID and lets the user pick one. The static
 * CURRENT_ICON holds the picked ID and is shared by all instances. GetView builds a new view for
 * every position and highlights the one whose ID equals CURRENT_ICON. A click stores that ID and
 * calls NotifyDataSetChanged, so the grid redraws and the former selection loses its highlight.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace ValnoNex
{
    public class SymbolsAdapter : BaseAdapter
    {
        public static int CURRENT_ICON;

        private Activity _activity;

        private List<int> _locationIconIds;

        public SymbolsAdapter(Activity activity, List<int> locationIconIds)
        {
            _activity = activity;
            _locationIconIds = locationIconIds;
        }

        public override Object GetItem(int position)
        {
            return null;
        }

        /// <summary>
        /// The drawable resource ID doubles as the item id.
        /// </summary>
        public override long GetItemId(int position)
        {
            return _locationIconIds[position];
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            SquareImageView symbolIcon = new SquareImageView(_activity.BaseContext);
            symbolIcon.SetImageResource(_locationIconIds[position]);

            if (_locationIconIds[position] == CURRENT_ICON)
            {
                symbolIcon.SetBackgroundResource(Resource.Drawable.bediening_com_selected_icon);
            }
            else
            {
                symbolIcon.SetBackgroundResource(Resource.Drawable.bediening_end_popup_white_border);
            }

            symbolIcon.Click += delegate
            {
                CURRENT_ICON = _locationIconIds[position];
                symbolIcon.SetBackgroundResource(Resource.Drawable.bediening_com_selected_icon);
                NotifyDataSetChanged();
            };

            return symbolIcon;
        }

        public override int Count
        {
            get { return _locationIconIds.Count; }
        }

        /// <summary>
        /// Drops the references to the activity and the ID list once the adapter is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _activity = null;
            _locationIconIds = null;
        }
    }
}
