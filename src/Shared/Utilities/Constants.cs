/*
 * Collects shared values: time conversion factors, slider limits for light threshold, delay,
 * speed, motor and ventilation controls, resource names and paths for location and thermostat
 * images, unit strings, command-line switches and model attribute names. Most are compile-time
 * constants. The light-threshold slider values are properties computed on every read from a new
 * LuxRangeHelper. The background keep-alive timeout is also computed on every read, from a flag on
 * NhcRoot.Root.
 */
using System.IO;
using System.Linq;
using Shared.ElvinixValues;

namespace Shared.Utilities
{
    public static class Constants
    {
        #region Generic Constants
        public const uint MILISECONDS_PER_SECONDS = 1000;
        public const byte SECONDS_PER_MINUTE = 60;
        public const byte MINUTES_PER_HOUR = 60;
        /// <summary>
        /// Equals SECONDS_PER_MINUTE times MINUTES_PER_HOUR (60 × 60). It is an int, while those
        /// two are bytes, because 3600 does not fit in a byte.
        /// </summary>
        public const int SECONDS_PER_HOUR = 3600;
        public const byte HOURS_PER_DAY = 24;
        public const byte PERCENTAGE_MAX = 100;
        public const uint MONTHS_PER_YEAR = 12;
        public const uint DAYS_PER_WEEK = 7;
        public const uint MAX_WEEKS_PER_MONTH = 5;

        /// <summary>
        /// Returns the smallest Step among the lux slider ranges. First throws
        /// InvalidOperationException if SliderRanges is empty, and a new LuxRangeHelper is built on
        /// each read.
        /// </summary>
        public static double LIGHTTHRESHOLD_SLIDER_MINIMUM
        {
            get { return new LuxRangeHelper().SliderRanges.OrderBy(x => x.Step).First().Step; }
        }

        /// <summary>
        /// Returns the largest Step among the same ranges by sorting in descending order and taking
        /// the first.
        /// </summary>
        public static double LIGHTTHRESHOLD_SLIDER_MAXIMUM
        {
            get { return new LuxRangeHelper().SliderRanges.OrderByDescending(x => x.Step).First().Step; }
        }

        public static double LIGHTTHRESHOLD_TICK_MARK_FREQUENCY {
            // Count() returns an int, so the division truncates before the result becomes a
            // double: 10 ranges give 3, and 2 ranges give 0.
            get { return new LuxRangeHelper().SliderRanges.Count()/3; }
        }

        public static double LIGHTTHRESHOLD_TICK_FREQUENCY {
            get { return 1; }
        }
        
        public const double DELAY_SLIDER_MINIMUM = 100;       // ticks
        public const double DELAY_SLIDER_TICK_MARK_FREQUENCY = 5900;
        public const double DELAY_SLIDER_MAXIMUM = 17880;    // ticks
        public const double SPEEDVALUE_SLIDER_MAX_VALUE = 119;       // seconds
        public const double SPEEDVALUE_SLIDER_TICKMARK = 60;         // seconds
        public const double MOTOR_GENERAL_SLIDER_MAXVALUE = 255;
        public const double MOTOR_GENERAL_SLIDER_TICKMARK = 20;
        public const double MOTOR_PERCENTAGE_SLIDER_MAXVALUE = 100;
        public const double MOTOR_PERCENTAGE_SLIDER_SMALLCHANGE = 10;
        public const double MOTOR_PERCENTAGE_SLIDER_TICKMARK = 10;
        public const double VENTILATION_GENERAL_SLIDER_MAX_VALUE = 119;  // maxValue (seconds)
        public const double VENTILATION_GENERAL_SLIDER_TICKMARK = 60;    // step (seconds)
        public const double VENTILATION_GENERAL_SLIDER_MIN_VALUE = 5;    // minValue (seconds)
        public const double VENTILATION_SLIDER_MAX_VALUE = 3;            // maxValue (VentilationValueEnum)
        public const double VENTILATION_SLIDER_TICKMARK = 1;             // step (VentilationValueEnum)
        public const double VENTILATION_SLIDER_MIN_VALUE = 0;            // minValue (VentilationValueEnum)
        #endregion

        #region Location Images
        public const uint LOCATION_NAME_MAX_UTF16_CHARS = 54;
        #endregion

        #region Locale Resources
        public const string LOCATIONIMAGES_RESOURCE_LOCATION = "Shared.Resources.LocationImages";
        public const string THERMOSTATIMAGES_RESOURCE_LOCATION = "Shared.Resources.ThermostatImages";
        /// <summary>
        /// Path.Combine inserts the platform's directory separator, giving
        /// Shared/Resources/LocationImages on Unix-style systems and
        /// Shared\Resources\LocationImages on Windows. These are static fields set once at type
        /// initialization, and the Mac path below has the same value.
        /// </summary>
        public static string LOCATIONIMAGES_RESOURCE_PATH_IOS = Path.Combine("Shared", "Resources", "LocationImages");
        public static string LOCATIONIMAGES_RESOURCE_PATH_MAC = Path.Combine("Shared", "Resources", "LocationImages");
        // generated resources don't seem to follow the namespace naming convention, so use this hack to get to them
        public const string IOS_LOCATIONIMAGES_RESOURCE_PATH = "ValnoNex.Shared.Resources.LocationImages";
        public const string GENERATED_RESOURCE_FILE_POSTFIX = ".g.resources";
        /// <summary>
        /// Concatenating the empty string, the degree character and C yields the two-character
        /// string °C.
        /// </summary>
        public static string CELSIUS = "" + '°' + "C";
        public static string LUX = "lux";
        #endregion

        #region Background

        /// <summary>
        /// Icon file names are this prefix, a numeric id and then an extension, for example
        /// bediening_room_icon_12.png. ImageLoader assembles the names this way.
        /// </summary>
        public const string LOCATION_ICON_PREFIX = "bediening_room_icon_";
        public const string LOCATION_ICON_EXTENSION = ".png";

        /// <summary>
        /// BackgroundKeepAliveTimeout returns 600 normally and the 20 below when the development
        /// flag is on.
        /// </summary>
        private const int BACKGROUND_KEEPALIVE_TIMEOUT = 600;
        private const int BACKGROUND_KEEPALIVE_TIMEOUT_DEV = 20;

        public static int BackgroundKeepAliveTimeout
        {
            get
            {
                // The flag is read on every access, so a change takes effect at the next read.
                if (NhcRoot.Root.DevelopmentKeepAliveTimeoutEnabled)
                {
                    return BACKGROUND_KEEPALIVE_TIMEOUT_DEV;
                }
                else
                {
                    return BACKGROUND_KEEPALIVE_TIMEOUT;
                }
            }
        }
        #endregion

        #region Command line arguments
        /// <summary>
        /// CommandLineArgumentHelper matches /s only against a whole argument. It treats /x as a
        /// prefix with the file path attached directly, as in /xconfig.xml.
        /// </summary>
        public const string CMD_ARG_SIMULATION = "/s";
        public const string CMD_ARG_CUSTOM_XML_FILE = "/x";
        public const string CMD_ARG_UNIT_TEST = "/t";
        public const string CMD_ARG_IPADDRESS = "/ip";
        public const string CMD_ARG_DEBUGTOOLWINDOW = "/d";
        public const string CMD_ARG_MEGATESTMODE = "/m";
        public const string CMD_ARG_SIMULATIONWINDOW_BADWEATHERMODE = "/w";
        #endregion

        #region ElvinixValues

        #region ModelParameterAttributes
        /// <summary>
        /// These strings are used as model parameter attribute names. AUTOMATIONS holds the
        /// singular text Automation.
        /// </summary>
        public const string CONTROLS = "Controls";
        public const string CONDITIONS = "Conditions";
        public const string AUTOMATIONS = "Automation";
        public const string LIGHTS = "Lights";
        public const string MOTORS = "Motors";
        public const string OTHERS = "Others";
        public const string ALARM = "Alarm";
        #endregion

        public const string RESET_ACTION = "ResetAction";

        #region Window Scaling
        public const double SCALING_FACTOR = 0.95;

        public const double BASE_HEIGHT = 768;
        #endregion

        #region Units

        public const string SecondUnit = "s";

        public const string MinuteUnit = "m";
        public const string HourUnit = "h";

        #endregion

        #region Unknown Alias

        public const string NO_CONFIG_ICON_PREFIX = "grey_";

        #endregion

        #endregion        

    }
}
