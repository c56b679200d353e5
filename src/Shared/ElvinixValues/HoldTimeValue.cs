/*
 * Stores a hold time in milliseconds, with a maximum and slider scale chosen by HoldTimeType.
 * Regular allows 1000 to 60000 ms on a slider of 1 to 60 with tick marks every 5. Any other type
 * allows up to 8000 ms on a slider of 1 to 8 with tick marks every 1. The slider counts whole
 * seconds. HoldTimeMSec's setter calls BeginWriteValueToProxy, AssignFromDTO validates and writes
 * only the field, and ToDTO sends two big-endian bytes.
 */
using System;
using IIpInterfaceProxy;
using Shared.Model;
using Shared.Model.Types;

namespace Shared.ElvinixValues
{
    internal class HoldTimeValue : ElvinixValue
    {
        #region Constants

        private const ushort HOLD_TIME_MSEC_MINVALUE = 1000;
        private const ushort HOLD_TIME_MSEC_MAXVALUE_REGULAR = 60000;
        private const ushort HOLD_TIME_MSEC_MAXVALUE_EASYWAVE = 8000;

        private const ushort HOLD_TIME_SLIDER_MINVALUE = 1;
        private const ushort HOLD_TIME_SLIDER_MAXVALUE_REGULAR = 60;
        private const ushort HOLD_TIME_SLIDER_MAXVALUE_EASYWAVE = 8;

        private const ushort HOLD_TIME_SLIDER_TICKMARKVALUE_REGULAR = 5;
        private const ushort HOLD_TIME_SLIDER_TICKMARKVALUE_EASYWAVE = 1;

        #endregion

        #region Fields

        private ushort _holdTimeMSec;

        #endregion

        #region Constructors

        public HoldTimeValue(Parameter p, HoldTimeType holdTimeType)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.Time;
            ByteLength = 2;
            this.HoldTimeType = holdTimeType;
            // Starts at the 1000 ms minimum for every hold time type.
            _holdTimeMSec = HOLD_TIME_MSEC_MINVALUE;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        #endregion

        #region Methods

        public HoldTimeType HoldTimeType { get; private set; }

        public ushort SliderMaxValue
        {
            get
            {
                return HoldTimeType == HoldTimeType.Regular ? HOLD_TIME_SLIDER_MAXVALUE_REGULAR : HOLD_TIME_SLIDER_MAXVALUE_EASYWAVE;
            }
        }

        private ushort MaxValue
        {
            get
            {
                // Private millisecond maximum used by validation and conversion; SliderMaxValue is
                // the same limit in seconds.
                return HoldTimeType == HoldTimeType.Regular ? HOLD_TIME_MSEC_MAXVALUE_REGULAR : HOLD_TIME_MSEC_MAXVALUE_EASYWAVE;
            }
        }


        public ushort TickMarkValue
        {
            get
            {
                return HoldTimeType == HoldTimeType.Regular ? HOLD_TIME_SLIDER_TICKMARKVALUE_REGULAR : HOLD_TIME_SLIDER_TICKMARKVALUE_EASYWAVE;
            }
        }

        public ushort HoldTimeMSec
        {
            get { return _holdTimeMSec; }

            set
            {
                _holdTimeMSec = value;

                BeginWriteValueToProxy();
            }
        }

        #endregion

        #region Overrides

        protected override void AssignFromDTO(UserDataDTO dto)
        {
            var holdTimeMSec = ByteArrayHelper.ToUInt16(dto.DataBytes);
            //Validation
            if (holdTimeMSec > MaxValue || holdTimeMSec < HOLD_TIME_MSEC_MINVALUE)
            {
                // Values outside [1000, MaxValue] throw before _holdTimeMSec changes, so the bound
                // depends on HoldTimeType: 9000 ms is accepted for Regular and rejected otherwise.
                var message = string.Format("HoldTimeValue.HoldTimeValue should be in range [{0}, {1}]", HOLD_TIME_MSEC_MINVALUE, MaxValue);
                throw new ArgumentOutOfRangeException("HoldTime", holdTimeMSec, message);
            }
            _holdTimeMSec = holdTimeMSec;
        }

        protected override UserDataDTO ToDTO()
        {
            byte[] dataBytes = ByteArrayHelper.FromUInt16(HoldTimeMSec);
            UserDataDTO dataDTO = new UserDataDTO()
            {
                DataBytes = dataBytes,
                ParameterId = ElvinixId
            };
            return dataDTO;
        }

        /// <summary>
        /// Out-of-range times clamp to the slider ends. Otherwise the milliseconds are rounded to
        /// whole seconds with round-half-to-even, so 2500 ms gives 2 and 3500 ms gives 4.
        /// </summary>
        public double ConvertToSliderValue()
        {
            if (HoldTimeMSec < HOLD_TIME_MSEC_MINVALUE)
            {
                return HOLD_TIME_SLIDER_MINVALUE;
            }
            if (HoldTimeMSec > MaxValue)
            {
                return SliderMaxValue;
            }
            return Math.Round(HoldTimeMSec / 1000.0);
        }

        /// <summary>
        /// Positions below 1 give 1000 ms, and positions above SliderMaxValue give MaxValue. Within
        /// range the product is at most 60 * 1000 = 60000, which fits a ushort.
        /// </summary>
        public ushort ConvertToHoldTimeMsec(ushort sliderValue)
        {
            if (sliderValue < HOLD_TIME_SLIDER_MINVALUE)
            {
                return HOLD_TIME_MSEC_MINVALUE;
            }
            if (sliderValue > SliderMaxValue)
            {
                return MaxValue;
            }
            return (ushort) (sliderValue*1000);
        }

        #endregion
    }
}
