/*
 * Shows a special value as a single text line. On construction it inflates its layout, looks up
 * the display text for the value's SpecialValueType and sets the label to the localized "To "
 * prefix plus that text. It then passes the label and text to StringColorHelper.FormatText.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using global::Shared.ElvinixValues;
using global::Shared.Localization;

namespace ValnoNex
{
    public class SpecialValueControl : LinearLayout
    {
        #region Member

        private Context _context;
        private SpecialValue _specialValue;
        private TextView _lblSpecialValue;
        /// <summary>
        /// Field initializers run before the base constructor, so the localized prefix is fetched
        /// once per instance, at creation.
        /// </summary>
        private string TO_TEXT = Localizer.GetText("To") + " ";

        #endregion

        #region Constructor

        public SpecialValueControl(Context context, ElvinixValue elvinixValue)
            : base(context)
        {
            _context = context;
            _specialValue = elvinixValue as SpecialValue;
            Initialize();
        }

        #endregion

        #region Method

        private void Initialize()
        {
            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.special_value_control, this);

            _lblSpecialValue = FindViewById<TextView>(Resource.Id.lblSpecialValue);
            _lblSpecialValue.Typeface = GlobalInformation.REGULAR_FONT;

            string currentValue = global::Shared.Utilities.SpecialValueHelper.GetValue(_specialValue.SpecialValueType);
            _lblSpecialValue.Text = TO_TEXT + currentValue;

            StringColorHelper.FormatText(_lblSpecialValue, currentValue);
        }

        #endregion 
    }
}
