/*
 * Holds a light threshold in lux and converts it to and from slider steps, using the entries of a
 * LuxRangeHelper that each pair a Step with a lux Value. On the wire the threshold is one byte
 * holding the step, so AssignFromDTO turns the step into lux and ToDTO turns the lux back into the
 * nearest step. Setting LightThresholdLux calls BeginWriteValueToProxy, while AssignFromDTO writes
 * only the field.
 */
using System;
using IIpInterfaceProxy;
using Shared.Model;
using Shared.Model.Types;
using System.Linq;

namespace Shared.ElvinixValues
{
    public class LightThresholdValue : ElvinixValue
    {
        #region Fields
        /// <summary>
        /// Field initializers run before the constructor body, so rangeHelper is ready when the
        /// constructor reads SliderMinValue.
        /// </summary>
        private LuxRangeHelper rangeHelper = new LuxRangeHelper();

        private double _lightThresholdLux;

        #endregion

        #region Constructors

        public LightThresholdValue(Parameter p)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.LightThreshold;
            ByteLength = 1;
            _lightThresholdLux = this.SliderMinValue;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        #endregion

        #region Methods

        public int SliderMinValue
        {
            // Lowest and highest Step among the ranges, found by sorting. Both need at least one
            // range, since First throws on an empty sequence.
            get { return rangeHelper.SliderRanges.OrderBy(x => x.Step).First().Step; }
        }

        public int SliderMaxValue
        {
            get { return rangeHelper.SliderRanges.OrderByDescending(x => x.Step).First().Step; }
        }

        public double LightThresholdLux
        {
            get { return _lightThresholdLux; }

            set
            {
                _lightThresholdLux = value;

                BeginWriteValueToProxy();
            }
        }

        #endregion

        #region Overrides

        protected override void AssignFromDTO(UserDataDTO dto)
        {
            var sliderValue = dto.DataBytes[0];
            _lightThresholdLux = ConvertToLux(sliderValue);
        }

        protected override UserDataDTO ToDTO()
        {
            // The step is cast to a byte to fit ByteLength 1.
            UserDataDTO dataDTO = new UserDataDTO()
            {
                DataBytes = new byte[1] { (byte)ConvertToSliderValue() },
                ParameterId = ElvinixId
            };

            return dataDTO;
        }

        /// <summary>
        /// Clamps the lux value between the lowest and highest Value in the ranges, then returns
        /// the Step whose Value is closest. On a tie the earlier entry in SliderRanges wins,
        /// because OrderBy is stable.
        /// </summary>
        public int ConvertToSliderValue()
        {
            var minBoundValue = this.rangeHelper.SliderRanges.OrderBy(x => x.Value).First().Value;
            var maxBoundValue = this.rangeHelper.SliderRanges.OrderBy(x => x.Value).Last().Value;
            var value = this.LightThresholdLux < minBoundValue ? minBoundValue : this.LightThresholdLux;
            value = value > maxBoundValue ? maxBoundValue : value;
            var step = this.rangeHelper.SliderRanges.OrderBy(x => Math.Abs((x.Value - value))).FirstOrDefault();
            if (step != null)
            {
                return step.Step;
            }

            return SliderMinValue;
        }

        public double ConvertToLux(double sliderValue)
        {
            // The slider position is clamped to the Step bounds and must then match a Step
            // exactly. A position with no exact match, such as a fractional one, falls back to the
            // lux Value of the minimum step.
            var value = sliderValue < SliderMinValue ? SliderMinValue : sliderValue;
            value = value > SliderMaxValue ? SliderMaxValue : value;
            var luxStep = rangeHelper.SliderRanges.FirstOrDefault(x => x.Step == value);
            if (luxStep != null)
            {
                return luxStep.Value;
            }

            //returns the original minimum value
            return this.rangeHelper.SliderRanges.FirstOrDefault(x => x.Step == SliderMinValue).Value;
        }

        #endregion
    }
}
