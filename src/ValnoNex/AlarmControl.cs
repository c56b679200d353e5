/*
 * Shows an alarm's text in an editable field and keeps the field and the model in step. The
 * model's ValueChanged event pushes its text into the field, and SaveValue writes the field back.
 * The layout is inflated only when the alarm has a TextValue. Otherwise the control stays empty,
 * and OnValueChanged and SaveValue do nothing because the field is null.
 */
using Android.Content;
using Android.Graphics;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using global::Shared.Model;
using global::Shared.ElvinixValues;
using global::Shared.Utilities;

namespace ValnoNex
{
    public class AlarmControl : LinearLayout
    {
        private Context _context;
        private TextValue _textValue;

        private Alarm _alarm;

        private TextView _alarmNameTextView;
        private ImageView _alarmImageView;
        private EditText _alarmEditText;

        private LinearLayout _container;

        private LayoutInflater _inflater;

        public AlarmControl(Context context, Alarm alarm) : base(context)
        {
            _context = context;

            _alarm = alarm;
            
            if (_alarm != null && _alarm.TextValue != null)
            {
                _textValue = _alarm.TextValue;
                // Subscribing before Initialize lets later model changes reach the field; Dispose
                // removes the subscription.
                _textValue.ValueChanged += OnValueChanged;
                Initialize();
            }
        }

        void Initialize()
        {
            _inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            _inflater.Inflate(Resource.Layout.alarm_control, this);

            // On phones the container is set to vertical orientation; tablets keep the layout's
            // own orientation.
            if (!GlobalInformation.IS_TABLET)
            {
                _container = FindViewById<LinearLayout>(Resource.Id.control_container);
                _container.Orientation = Android.Widget.Orientation.Vertical;
            }

            _alarmNameTextView = FindViewById<TextView>(Resource.Id.AlarmNameTextView);
            _alarmEditText = FindViewById<EditText>(Resource.Id.AlarmEditText);
            _alarmImageView = FindViewById<ImageView>(Resource.Id.AlarmImageView);

            _alarmNameTextView.Typeface = GlobalInformation.REGULAR_FONT;
            _alarmEditText.Typeface = GlobalInformation.REGULAR_FONT;

            // Only Alarm severity is labelled and iconed as an alarm; every other severity is
            // shown as a notification.
            if (_alarm.Severity == global::Shared.Model.Types.AlarmSeverity.Alarm)
            {
                _alarmNameTextView.Text = global::Shared.Localization.Localizer.GetText("AlarmLabel");
                _alarmImageView.SetImageResource(ResourceHelper.GetResourceIdByName("android_alarm_icon"));   
            }
            else
            {
                _alarmNameTextView.Text = global::Shared.Localization.Localizer.GetText("NotificationLabel");
                _alarmImageView.SetImageResource(ResourceHelper.GetResourceIdByName("android_alert_icon"));    
            }

            // The initial text comes from the model; after this only OnValueChanged and SaveValue
            // move text between the two.
            _alarmEditText.Text = _textValue.Text;
        }

        private void OnValueChanged(ElvinixValue sender)
        {

            if (_alarmEditText != null)
            {
                _alarmEditText.Text = _textValue.Text;
            }
        }

        public void SaveValue()
        {
            if (_alarmEditText != null && _textValue != null)
            {
                // The model is assigned only when the text differs, so saving an unchanged field
                // leaves the TextValue untouched.
                if (!_textValue.Text.Equals(_alarmEditText.Text))
                {
                    _textValue.Text = _alarmEditText.Text;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Unsubscribing stops the model's event from calling back into this disposed view.
            if (_textValue != null)
            {
                _textValue.ValueChanged -= OnValueChanged;
                _textValue = null;
            }
            _context = null;
            _alarmNameTextView = null;
            _container = null;
            _inflater = null;
        }

    }
}
