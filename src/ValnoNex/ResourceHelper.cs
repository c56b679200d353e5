/*
 * Turns model objects (locations, condition parts, automation part types, outputs and inputs) into
 * Android drawable resource IDs, and keeps string values in the app's shared preferences. Each
 * icon lookup builds a drawable name and passes it to GetResourceIdByName. That method reads the
 * matching static field of the generated Resource.Drawable class through reflection and yields 0
 * when the name is unknown. Most names follow "android_" + prefix + a type-specific suffix, so the
 * caller's prefix picks which family of drawables is used. GetConditionResourceId reuses the input
 * and output mappings, and SetCurrentMode and GetLastMode share one preferences file named after
 * the package.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Shared.Utilities;
using Shared.Model;
using Shared.Model.Types;

namespace ValnoNex
{
    public class ResourceHelper
    {
        private const string LOCATION_ICON_REGEX = "bediening_room_icon_[0-9]";
        /// <summary>
        /// Appended to room icon names to select the "_2x" variant of a drawable.
        /// </summary>
        private const string DOUBLE_IMAGE_SUFFIX = "_2x";

        public ResourceHelper()
        {
        }

        /// <summary>
        /// Collects the IDs of "bediening_room_icon_0_2x" through "bediening_room_icon_87_2x" in
        /// index order, so list position n holds icon n. Unlike GetResourceIdByName, nothing here
        /// catches errors. If any of these fields is absent, GetField returns null and the GetValue
        /// call throws out of this method.
        /// </summary>
        public static List<int> GetLocationIconIds()
        {
            List<int> iconIds = new List<int>();

            for (int i = 0; i < 88; i++)
            {
                // GetValue(null) works because generated resource IDs are static int fields; the
                // cast unboxes the returned object.
                iconIds.Add(
                  (int)
                      typeof (Resource.Drawable).GetField("bediening_room_icon_" + i + DOUBLE_IMAGE_SUFFIX).
                          GetValue(null));
            }

            return iconIds;
        }

        /// <summary>
        /// Resolves a location's room icon by appending the number from LocationIconManager to
        /// "bediening_room_icon_" and then adding the suffix; a number of 12 gives
        /// "bediening_room_icon_12_2x". An exception in either step is swallowed, so the caller
        /// gets 0 instead.
        /// </summary>
        public static int GetIconId(Location location, bool isSmallImage = false)
        {
            int resourceId = 0;
            isSmallImage = true;
            try
            {
                uint iconId = LocationIconManager.GetIconId(location);
                resourceId = GetResourceIdByName("bediening_room_icon_" + iconId + (isSmallImage ? DOUBLE_IMAGE_SUFFIX : string.Empty));
            }
            catch
            {
                // ignored
            }

            return resourceId;
        }

        /// <summary>
        /// Reflection lookup shared by every method in this class. For a name with no matching
        /// field, GetField returns null and the resulting NullReferenceException is caught. Its
        /// message goes to the console and 0 is returned, which Android never uses as a real
        /// resource ID, so callers must read 0 as not found.
        /// </summary>
        public static int GetResourceIdByName(string imageName)
        {
            int resourceId = 0;
            try
            {
                resourceId = (int)typeof(Resource.Drawable).GetField(imageName).GetValue(null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return resourceId;
        }

        /// <summary>
        /// Picks the icon for one part of a condition. Input and light-threshold conditions go
        /// through GetInputResourceId with touch and smartphone off and the default index 0, so
        /// multi-key inputs get their "_1" drawable. For example, a PushButtonx4 input gives
        /// "android_" + prefix + "4x_push_button_1". When the nullable InputType or OutputType is
        /// unset, 0 is returned. A ConditionType not listed throws ArgumentOutOfRangeException.
        /// </summary>
        public static int GetConditionResourceId(ConditionPart part, string prefix)
        {
            int resourceId = 0;
            switch (part.ConditionType)
            {
                case ConditionType.AnalogInputCondition:
                case ConditionType.InputCondition:
                    if (part.InputType != null)
                        resourceId = GetInputResourceId(part.InputType.Value, false, false, prefix);
                    break;
                case ConditionType.OutputCondition:
                    if (part.OutputType != null)
                        resourceId = GetOutputResourceId(part.OutputType.Value, prefix);
                    break;
                // Time conditions have a single drawable, whatever the part's other fields hold.
                case ConditionType.TimeCondition:
                    resourceId = GetResourceIdByName("android_" + prefix + "time_condition");
                    break;
                // Both thermostat condition kinds share one drawable, the same name
                // GetOutputResourceId uses for thermostat outputs.
                case ConditionType.ThermostatCondition:
                case ConditionType.HvacThermostatCondition:
                    resourceId = GetResourceIdByName("android_" + prefix + "thermostat");
                    break;
                case ConditionType.LightThresholdCondition:
                    if (part.InputType != null)
                        resourceId = GetInputResourceId(part.InputType.Value, false, false, prefix);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return resourceId;
        }

        /// <summary>
        /// Maps the three trigger kinds to fixed names that take no prefix, unlike the input and
        /// output icons. Any other AutomationPartType throws ArgumentOutOfRangeException rather
        /// than returning 0.
        /// </summary>
        public static int GetAutomationResourceId(AutomationPartType type)
        {
            int resource;
            switch (type)
            {
                case AutomationPartType.CalendarTrigger:
                    resource = GetResourceIdByName("android_calender");
                    break;
                case AutomationPartType.DurationTrigger:
                    resource = GetResourceIdByName("android_stop_timespan");
                    break;
                case AutomationPartType.RecurrenceTrigger:
                    resource = GetResourceIdByName("android_restart_timespan");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return resource;
        }

        public static int GetOutputResourceId(OutputType outputType, string prefix)
        {
            int resource;
            switch (outputType)
            {
                // All four dimmer and relay output types share the lamp drawable.
                case OutputType.Dimmer:
                case OutputType.Relay:
                case OutputType.AnalogDimmer010V:
                case OutputType.AnalogDimmer110V:
                    resource = GetResourceIdByName("android_" + prefix + "lamp");
                    break;
                case OutputType.Shutter:
                    resource = GetResourceIdByName("android_" + prefix + "roll_down_shutter");
                    break;
                case OutputType.Blinds:
                    resource = GetResourceIdByName("android_" + prefix + "venetian_blind");
                    break;
                case OutputType.SunScreen:
                    resource = GetResourceIdByName("android_" + prefix + "sun_blind");
                    break;
                case OutputType.Gate:
                    resource = GetResourceIdByName("android_" + prefix + "gate");
                    break;
                case OutputType.Ventilation:
                    resource = GetResourceIdByName("android_" + prefix + "central_ventilation");
                    break;
                case OutputType.ThermostatOutput:
                    resource = GetResourceIdByName("android_" + prefix + "thermostat");
                    break;
                case OutputType.SwitchedVentilation:
                    resource = GetResourceIdByName("android_" + prefix + "switched_ventilation");
                    break;
                case OutputType.SwitchedOutlet:
                    resource = GetResourceIdByName("android_" + prefix + "switched_socket_outlet");
                    break;
                case OutputType.SwitchedOther:
                    resource = GetResourceIdByName("android_" + prefix + "other_switched_device");
                    break;
                case OutputType.NikobusOutput:
                    resource = GetResourceIdByName("android_" + prefix + "nikobus_output");
                    break;
                case OutputType.VirtualOutput:
                    resource = GetResourceIdByName("android_" + prefix + "virtual_output");
                    break;
                // HVAC thermostat outputs reuse the plain thermostat drawable.
                case OutputType.HvacThermostatOutput:
                    resource = GetResourceIdByName("android_" + prefix + "thermostat");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return resource;
        }

        /// <summary>
        /// Chooses the drawable for an input device. The isTouch and isSmartPhone flags are checked
        /// first and, when set, replace the input type entirely; touch wins if both are true. For
        /// multi-key devices, index is zero-based while drawable names are one-based, so
        /// PushButtonx6 with index 3 gives "android_" + prefix + "6x_push_button_4". Because index
        /// is a uint, index + 1 wraps to 0 for uint.MaxValue. Types not listed throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static int GetInputResourceId(InputType type, bool isTouch, bool isSmartPhone, string prefix, uint index = 0U, uint moodButton = 0U)
        {
            string position = "_" + (index + 1);
            if (isTouch)
                return GetResourceIdByName("android_" + prefix + "touch_screen");
            if (isSmartPhone)
                return GetResourceIdByName("android_" + prefix + "smartphone");

            int resource;
            switch (type)
            {
                case InputType.PushButtonx1:
                case InputType.PushButtonx1Feedback:
                    resource = GetResourceIdByName("android_" + prefix + "1x_push_button");
                    break;
                case InputType.PushButtonx2:
                case InputType.PushButtonx2Feedback:
                    resource = GetResourceIdByName("android_" + prefix + "2x_push_button_" + (index + 1));
                    break;
                case InputType.PushButtonx4:
                case InputType.PushButtonx4Feedback:
                    resource = GetResourceIdByName("android_" + prefix + "4x_push_button_" + (index + 1));
                    break;
                case InputType.PushButtonx6:
                case InputType.PushButtonx6Feedback:
                    resource = GetResourceIdByName("android_" + prefix + "6x_push_button_" + (index + 1));
                    break;
                case InputType.MotorController:
                case InputType.MotorControllerFeedback:
                    resource = GetResourceIdByName("android_" + prefix + "1x_dimming_motor");
                    break;
                // Two-channel controllers have only two drawables: index 0 maps to "_1" and every
                // other index maps to "_2".
                case InputType.MotorControllerx2:
                case InputType.MotorControllerx2Feedback:
                    resource = GetResourceIdByName("android_" + prefix + "2x_dimming_control_" + (index == 0 ? 1 : 2));
                    break;
                case InputType.DimControllerx2:
                case InputType.DimControllerx2Feedback:
                    resource = GetResourceIdByName("android_" + prefix + "2x_dimming_control_" + (index == 0 ? 1 : 2));
                    break;
                case InputType.EasywavePushButtonx2:
                    resource = GetResourceIdByName("android_" + prefix + "2x_push_button_" + (index + 1));
                    break;
                case InputType.DimController:
                case InputType.DimControllerFeedback:
                    resource = GetResourceIdByName("android_" + prefix + "1x_dimming_motor");
                    break;
                case InputType.VentilationController:
                    resource = GetResourceIdByName("android_" + prefix + "4x_push_easywave_ventilation_button");
                    break;
                case InputType.PirIndoor:
                    resource = GetResourceIdByName("android_" + prefix + "indoor_motion_detector");
                    break;
                case InputType.PirOutdoor:
                    resource = GetResourceIdByName("android_" + prefix + "outdoor_motion_detector");
                    break;
                case InputType.EnergyDisplay:
                    resource = GetResourceIdByName("android_" + prefix + "eco_display_" + (index + 1));
                    break;
                // Mood buttons are numbered by the moodButton argument instead of index, so
                // moodButton 0 gives "mood_display_1".
                case InputType.MoodButton:
                    resource = GetResourceIdByName("android_" + prefix + "mood_display_" + (moodButton + 1));
                    break;
                case InputType.NikobusButton:
                    resource = GetResourceIdByName("android_" + prefix + "nikobus");
                    break;
                case InputType.EasywavePushButtonx4:
                    resource = GetResourceIdByName("android_" + prefix + "4x_push_button_" + (index + 1));
                    break;
                case InputType.EasywavePushButtonx8:
                    resource = GetResourceIdByName("android_" + prefix + "8x_push_button_" + (index));
                    break;
                case InputType.EasywaveRemotex1:
                    resource = GetResourceIdByName("android_" + prefix + "1x_easywave_remote");
                    break;
                case InputType.EasywaveRemotex4:
                    resource = GetResourceIdByName("android_" + prefix + "4x1_remote_control_" + (index + 1));
                    break;
                case InputType.EasywaveRemotex15:
                    resource = GetResourceIdByName("android_" + prefix + "3x5_remote_control_" + (index + 1));
                    break;
                case InputType.DigitalSensor:
                case InputType.DigitalOther:
                    resource = GetResourceIdByName("android_" + prefix + "digital_sensor");
                    break;
                case InputType.AnalogTemperatureSensor:
                    resource = GetResourceIdByName("android_" + prefix + "temperature_sensor");
                    break;
                case InputType.AnalogLightSensor:
                    resource = GetResourceIdByName("android_" + prefix + "light_sensor");
                    break;
                case InputType.AnalogWindSensor:
                    resource = GetResourceIdByName("android_" + prefix + "wind_sensor");
                    break;
                case InputType.AnalogRainSensor:
                    resource = GetResourceIdByName("android_" + prefix + "rain_sensor");
                    break;
                case InputType.AnalogHumiditySensor:
                    resource = GetResourceIdByName("android_" + prefix + "humidity_sensor");
                    break;
                case InputType.AnalogCO2Sensor:
                    resource = GetResourceIdByName("android_" + prefix + "CO2_sensor");
                    break;
                case InputType.MiniSensor:
                    resource = GetResourceIdByName("android_" + prefix + "mini_sensor");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return resource;
        }

        /// <summary>
        /// Fixed drawable names with no prefix; like every lookup here, these return 0 if the
        /// drawable is absent.
        /// </summary>
        public static int GetAlarmResourceId()
        {
           return GetResourceIdByName("android_generic_alarm_alert_icon");
        }

        public static int GetResetActionResourceId()
        {
            return GetResourceIdByName("android_reset_icon");
        }

        /// <summary>
        /// Stores mode under key in the private preferences file named after the package. Commit
        /// writes synchronously before returning, so a following GetLastMode sees the value.
        /// </summary>
        public static void SetCurrentMode(Context context, string key, string mode)
        {
            ISharedPreferences prefs = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);
            ISharedPreferencesEditor prefsEditor = prefs.Edit();
            prefsEditor.PutString(key, mode);
            prefsEditor.Commit();
        }

        /// <summary>
        /// Reads the same file as SetCurrentMode. Returns null when nothing has been stored under
        /// key.
        /// </summary>
        public static string GetLastMode(Context context, string key)
        {
            string lastMode = null;
            ISharedPreferences prefs = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);
            if (prefs != null)
                lastMode = prefs.GetString(key, null);
            return lastMode;
        }
    }
}
