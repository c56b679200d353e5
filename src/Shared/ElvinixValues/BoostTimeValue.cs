/*
 * Keeps a boost time in seconds, allowed from 5 to 3600, and converts it to and from a two-byte
 * big-endian value and a slider position. The BoostTimeSec setter stores any value and calls
 * BeginWriteValueToProxy, whereas AssignFromDTO validates the range and writes only the field. The
 * slider runs from 5 to 119. Positions below 60 are seconds, and positions from 60 up are whole
 * minutes, so 60 means one minute and 119 means sixty.
 */
using System;
using IIpInterfaceProxy;
using Shared.Model;
using Shared.Model.Types;

namespace Shared.ElvinixValues
{
    internal class BoostTimeValue : ElvinixValue
    {
        #region Constants

        private const ushort BOOSTTIMESEC_MIN_VALUE = 5;
        private const ushort BOOSTTIMESEC_MAX_VALUE = 3600;

        #endregion

        #region Fields

        private ushort _boostTimeSec;

        #endregion

        #region Constructors

        public BoostTimeValue(Parameter p)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.BoostTime;
            ByteLength = 2;
            _boostTimeSec = BOOSTTIMESEC_MIN_VALUE;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        #endregion

        #region Methods

        public ushort BoostTimeSec
        {
            get { return _boostTimeSec; }

            set
            {
                _boostTimeSec = value;

                BeginWriteValueToProxy();
            }
        }

        #endregion

        #region Overrides

        protected override void AssignFromDTO(UserDataDTO dto)
        {
            // Decodes the two data bytes as a big-endian unsigned value.
            var boostTimeSec = ByteArrayHelper.ToUInt16(dto.DataBytes);
            //Validation
            if (boostTimeSec > BOOSTTIMESEC_MAX_VALUE || boostTimeSec < BOOSTTIMESEC_MIN_VALUE)
            {
                // Out-of-range values throw before _boostTimeSec is touched, so a rejected DTO
                // keeps the previous time.
                var message = string.Format("BoostTimeValue.BoostTimeSec should be in range[{0}, {1}]", BOOSTTIMESEC_MIN_VALUE, BOOSTTIMESEC_MAX_VALUE);
                throw new ArgumentOutOfRangeException("BoostTimeSec", boostTimeSec, message);
            }
            _boostTimeSec = boostTimeSec;
        }

        protected override UserDataDTO ToDTO()
        {
            // Written big-endian in two bytes to match ByteLength 2.
            byte[] dataBytes = ByteArrayHelper.FromUInt16(BoostTimeSec);
            UserDataDTO dataDTO = new UserDataDTO()
            {
                DataBytes = dataBytes,
                ParameterId = ElvinixId
            };

            return dataDTO;
        }

        #endregion

        #region Slider conversion

        private const ushort SLIDER_MIN = 5;
        private const ushort SLIDER_MAX = 119;
        private const ushort SLIDER_SECTION_SEC_MAX = 60;
        /// <summary>
        /// Seconds below 60 map one to one, with anything under 5 raised to 5. From 60 s up, the
        /// time is rounded to whole minutes using Math.Round's default round-half-to-even, then
        /// shifted so that one minute is position 60. For example, 150 s gives Math.Round(2.5) = 2
        /// and position 61, and 3600 s gives 60 and position 119, the cap.
        /// </summary>
        public double ConvertToSliderValue()
        {
            double result;
            if (_boostTimeSec < SLIDER_SECTION_SEC_MAX)
            {
                result = _boostTimeSec;
                return result < SLIDER_MIN ? SLIDER_MIN : result;
            }

            double roundResult = (Math.Round(_boostTimeSec / 60.0));
            result = SLIDER_SECTION_SEC_MAX + roundResult - 1;
            return result > SLIDER_MAX ? SLIDER_MAX : result;
        }

        /// <summary>
        /// Inverse of ConvertToSliderValue: positions below 60 are seconds with a floor of 5, and
        /// each position from 60 up adds a minute, so 61 gives (61 - 60 + 1) * 60 = 120 s. Results
        /// above 3600 are clamped to 3600.
        /// </summary>
        public ushort ConvertToBoostTimeSec(ushort sliderValue)
        {
            ushort result;
            if (sliderValue < SLIDER_SECTION_SEC_MAX)
            {
                result = sliderValue;
                return result < SLIDER_MIN ? SLIDER_MIN : result;
            }

            result = (ushort) ((sliderValue - SLIDER_SECTION_SEC_MAX + 1) * 60);
            return result > BOOSTTIMESEC_MAX_VALUE ? BOOSTTIMESEC_MAX_VALUE : result;
        }

        #endregion
    }
}
