/*
 * Holds a delay in milliseconds and maps it to and from a four-byte big-endian value and a
 * three-section slider. Slider positions below 6000 are seconds at 100 per second. Positions up to
 * 11900 are minutes at 100 per minute, with 1 minute at 6000. Positions up to 17880 are hours at
 * 260 per hour, with 1 hour at 11900, in quarter-hour steps. The lower limit comes from the delay
 * type, and the upper limit is 86400000 ms unless the constructor is given another.
 */
using System;
using IIpInterfaceProxy;
using Shared.Model;
using Shared.Model.Types;

namespace Shared.ElvinixValues
{
    public class DelayValue : ElvinixValue
    {
        #region Constants

        private const ushort REGULAR_SLIDER_MIN_VALUE = 100;
        private const ushort TRIGGER_STOP_SLIDER_MIN_VALUE = 100;
        private const ushort TRIGGER_RESTART_SLIDER_MIN_VALUE = 100;
        /// <summary>
        /// Section ends on the slider: 60 s * 100 = 6000, then 6000 + 59 * 100 = 11900 for 60
        /// minutes, and 11900 + 23 * 260 = 17880 for 24 hours.
        /// </summary>
        private const uint SLIDER_SECTION_SEC_MAX = 6000;
        private const uint SLIDER_SECTION_MIN_MAX = 11900;
        private const uint SLIDER_SECTION_HOUR_MAX = 17880;

        private const uint SEC_STEP_SIZE = 100;
        private const uint MIN_STEP_SIZE = 50;
        /// <summary>
        /// A quarter of ONE_HOUR_TICKS: four quarter-hour steps of 65 make up the 260 units of one
        /// hour.
        /// </summary>
        private const uint HOUR_STEP_SIZE = 65;

        private const uint ONE_MIN_TICKS = 100;
        private const uint ONE_HOUR_TICKS = 260;

        private const uint REGULAR_DELAY_MSEC_MINVALUE = 1000;
        private const uint TRIGGER_STOP_DELAY_MSEC_MINVALUE = 1000;
        private const uint TRIGGER_RESTART_DELAY_MSEC_MINVALUE = 1000;

        private const uint SECONDS_FOR_HOUR = 3600;
        private const uint MILISECONDS_FOR_HOUR = 3600000;
        #endregion

        #region Fields

        /// <summary>
        /// Readonly but per instance, so the constructor can replace it with maxValueInMs. It
        /// bounds AssignFromDTO, ConvertToDelayMsec and SliderMaxValue.
        /// </summary>
        private readonly uint DELAY_MSEC_MAXVALUE = 86400000; // == 24 hour
        private readonly DelayType _delayType;
        private uint _delayMSec;


        #endregion

        #region Constructors

        public DelayValue(Parameter p, DelayType delayType, uint? maxValueInMs = null, ElvinixValueTypeEnum elvinixValueTypeEnum = ElvinixValueTypeEnum.Delay)
        {
            ElvinixId = p.Id;
            ElvinixValueType = elvinixValueTypeEnum;
            ByteLength = 4;

            // _delayType must be set before DelayMsecMinValue is read, since that property
            // switches on it.
            _delayType = delayType;
            _delayMSec = DelayMsecMinValue;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }

            // A null maxValueInMs keeps the 24 hour default.
            if (maxValueInMs != null)
            {
                this.DELAY_MSEC_MAXVALUE = maxValueInMs.Value;
            }

        }

        #endregion

        #region Methods

        ///<summary>Returns a slider minimum value based on delay type</summary>
        public ushort SliderMinValue
        {
            get
            {
                // All three constants are 100, so every delay type gets the same minimum position;
                // changing one constant changes only that type.
                switch (_delayType)
                {
                    case DelayType.TriggerStop:
                        return TRIGGER_STOP_SLIDER_MIN_VALUE;
                    case DelayType.TriggerRestart:
                        return TRIGGER_RESTART_SLIDER_MIN_VALUE;
                    default:
                        return REGULAR_SLIDER_MIN_VALUE;
                }
            }
        }

        ///<summary>returns a Delay time minimum value based on delay type</summary>
        public uint DelayMsecMinValue
        {
            get
            {
                // All three constants are 1000 ms, so every delay type gets the same minimum
                // delay; changing one constant changes only that type.
                switch (_delayType)
                {
                    case DelayType.TriggerStop:
                        return TRIGGER_STOP_DELAY_MSEC_MINVALUE;
                    case DelayType.TriggerRestart:
                        return TRIGGER_RESTART_DELAY_MSEC_MINVALUE;
                    default:
                        return REGULAR_DELAY_MSEC_MINVALUE;
                }
            }
        }

        ///<summary>Delay time in miliseconds</summary>
        public uint DelayMsec
        {
            get { return _delayMSec; }

            set
            {
                _delayMSec = value;

                BeginWriteValueToProxy();
            }
        }

        ///<summary>Returns a slider maximum value based on the delay time</summary>
        public double SliderMaxValue
        {
            get
            {
                // TimeSpan splits the maximum into days, hours, minutes and seconds, and only the
                // Hours, Minutes and Seconds parts are used below.
                var timeSpan = TimeSpan.FromMilliseconds(DELAY_MSEC_MAXVALUE);
                // From 1 h on, each hour beyond the first gives four quarter-hour steps of 65
                // slider units each. Minutes that are not whole quarters round up to the next
                // quarter. TimeSpan.Hours drops whole days, so a full 24 h gives Hours 0 and falls
                // through to 17880. Example: 2 h 20 min gives (1 * 4 + 2) * 65 + 11900 = 12290.
                if (timeSpan.Hours >= 1)
                {
                    int totalHours = timeSpan.Hours;
                    int totalMins = timeSpan.Minutes;
                    int hourPart = (totalHours - 1) * 4;
                    if (totalMins == 15 || totalMins == 30 || totalMins == 45 || totalMins == 0)
                    {
                        hourPart += totalMins / 15;
                    }
                    else
                    {
                        int enterTheLast = (totalMins / 15) + 1;
                        hourPart += enterTheLast;
                    }
                    return SLIDER_SECTION_MIN_MAX + hourPart * HOUR_STEP_SIZE;
                }

                // Above one minute, the position is 6000 plus 100 per whole minute, so a 30 minute
                // maximum gives 6000 + 30 * 100 = 9000; leftover seconds are dropped.
                if (timeSpan.Minutes > 1 || (timeSpan.Minutes == 1 && timeSpan.Seconds > 0))
                {
                    return SLIDER_SECTION_SEC_MAX + (timeSpan.Minutes * SEC_STEP_SIZE);
                }

                // Up to one minute, the position is 100 per second, so 45 s gives 4500.
                if (timeSpan.Minutes <= 1 && timeSpan.Seconds > 0)
                {
                    return timeSpan.TotalSeconds * SEC_STEP_SIZE;
                }

                return SLIDER_SECTION_HOUR_MAX;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Out-of-range values are clamped rather than rejected. Values below the type's minimum or
        /// above the maximum go through the DelayMsec setter, which also calls
        /// BeginWriteValueToProxy, while in-range values are written to the field alone. ToUInt32
        /// needs four data bytes.
        /// </summary>
        protected override void AssignFromDTO(UserDataDTO dto)
        {
            var delayMSec = ByteArrayHelper.ToUInt32(dto.DataBytes);

            if (delayMSec < DelayMsecMinValue)
            {
                DelayMsec = DelayMsecMinValue;
            }
            else if (delayMSec > DELAY_MSEC_MAXVALUE)
            {
                DelayMsec = DELAY_MSEC_MAXVALUE;
            }
            else
            {
                _delayMSec = delayMSec;
            }
        }

        protected override UserDataDTO ToDTO()
        {
            // Four big-endian bytes, matching ByteLength 4.
            byte[] dataBytes = ByteArrayHelper.FromUInt32(DelayMsec);
            UserDataDTO dataDTO = new UserDataDTO()
            {
                DataBytes = dataBytes,
                ParameterId = ElvinixId
            };

            return dataDTO;
        }

        #endregion

        #region Slider conversion

        /// <summary>
        /// Each section rounds to its own grid using Math.Round's round-half-to-even: seconds to
        /// whole seconds, minutes to half minutes and hours to quarter hours.
        /// </summary>
        public double ConvertToSliderValue()
        {
            //second calculations
            var delayInSeconds = DelayMsec / 1000.0;
            double sliderValue;
            if (delayInSeconds < 60)
            {
                // 2500 ms gives 2.5 s and position 250; anything below the type's minimum position
                // is raised to it.
                sliderValue = Math.Round(delayInSeconds * SEC_STEP_SIZE);
                if (sliderValue < SliderMinValue)
                {
                    sliderValue = SliderMinValue;
                }
            }
            //minute calculations
            else if (delayInSeconds < SECONDS_FOR_HOUR)
            {
                // 150000 ms is 2.5 minutes, which stays 2.5 after rounding to the nearest half,
                // giving 6000 + 1.5 * 100 = 6150.
                var roundedMinutes = Math.Round((delayInSeconds / 60.0) * 2) / 2;
                sliderValue = SLIDER_SECTION_SEC_MAX + ((roundedMinutes - 1) * ONE_MIN_TICKS);
            }
            //hour calculations
            else
            {
                // 5400000 ms is 1.5 hours, giving 11900 + 0.5 * 260 = 12030; results beyond 17880
                // return 17880.
                var roundedHours = Math.Round((delayInSeconds / SECONDS_FOR_HOUR) * 4) / 4;
                sliderValue = SLIDER_SECTION_MIN_MAX + ((roundedHours - 1) * ONE_HOUR_TICKS);
                if (sliderValue > SLIDER_SECTION_HOUR_MAX)
                {
                    return SLIDER_SECTION_HOUR_MAX;
                }
            }

            return sliderValue;
        }

        /// <summary>
        /// Reverses ConvertToSliderValue section by section: it recovers the time from the position
        /// and rounds it to the same grid before converting to milliseconds.
        /// </summary>
        public uint ConvertToDelayMsec(double sliderValue)
        {
            uint delayMsec;
            //second calculations
            if (sliderValue < SLIDER_SECTION_SEC_MAX)
            {
                // Whole seconds only: position 250 gives Math.Round(2.5) = 2 because halves round
                // to even, so the result is 2000 ms. Results below the type's minimum are raised
                // to it.
                delayMsec = (uint)(Math.Round(sliderValue / SEC_STEP_SIZE) * 1000);
                if (delayMsec < DelayMsecMinValue)
                {
                    delayMsec = DelayMsecMinValue;
                }
            }
            //minute calculations
            else if (sliderValue < SLIDER_SECTION_MIN_MAX)
            {
                // Position 6150 gives 150 / 100 + 1 = 2.5 minutes, so 150000 ms. The upper limit
                // still applies, because the constructor may set it below an hour.
                var roundedMinutes = ((sliderValue - SLIDER_SECTION_SEC_MAX) / ONE_MIN_TICKS) + 1;
                delayMsec = (uint)((Math.Round((roundedMinutes) * 2) / 2) * 60 * 1000);
                if (delayMsec > DELAY_MSEC_MAXVALUE)
                {
                    delayMsec = DELAY_MSEC_MAXVALUE;
                }
            }
            //hour calculations
            else
            {
                // Position 12030 gives 130 / 260 + 1 = 1.5 hours, so 5400000 ms. Positions past
                // 17880 go beyond 24 h and are cut to DELAY_MSEC_MAXVALUE.
                var roundedHours = ((sliderValue - SLIDER_SECTION_MIN_MAX) / ONE_HOUR_TICKS) + 1;
                delayMsec = (uint)((Math.Round((roundedHours) * 4) / 4) * MILISECONDS_FOR_HOUR);
                if (delayMsec > DELAY_MSEC_MAXVALUE)
                {
                    delayMsec = DELAY_MSEC_MAXVALUE;
                }
            }

            return delayMsec;
        }

        #endregion
    }
}
