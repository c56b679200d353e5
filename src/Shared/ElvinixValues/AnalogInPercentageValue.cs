/*
 * Holds an analog input setting as a percentage byte from 0 to 100 and maps it linearly onto a
 * caller-supplied Min..Max range. Setting Percentage, either directly or through AnalogValue,
 * stores the byte and then calls BeginWriteValueToProxy. AssignFromDTO fills the field from the
 * first data byte without that call. ToDTO sends the same single byte with the parameter Id, and
 * GetStep picks a step size from the input type and the range span.
 */
using System;
using IIpInterfaceProxy;
using Shared.Model;
using Shared.Model.Types;

namespace Shared.ElvinixValues
{
    internal class AnalogInPercentageValue : ElvinixValue
    {
        #region Constants

        private const byte ANALOG_IN_PERCENTAGE_MIN_VALUE = 0;
        private const byte ANALOG_CO2_SENSOR_STEP = 100;
        private const byte NUMBER_OF_SPLIT_PART = 100;

        #endregion

        #region Fields

        private byte _percentage;

        #endregion

        #region Constructors

        public AnalogInPercentageValue(Parameter p, int min, int max)
        {
            Min = min;
            Max = max;

            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.AnalogInputPercentage;
            ByteLength = 1;
            // Percentage starts at 0 until a DTO or a setter supplies a value; a non-blank
            // parameter default is kept as Base64-decoded bytes in DefaultValue.
            _percentage = ANALOG_IN_PERCENTAGE_MIN_VALUE;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        #endregion

        #region Methods

        public byte Percentage
        {
            get { return _percentage; }

            set
            {
                _percentage = value;

                BeginWriteValueToProxy();
            }
        }

        public int AnalogValue
        {
            get
            {
                // Integer arithmetic: with Min 0, Max 2000 and Percentage 25 this gives 25 * 2000
                // / 100 + 0 = 500, and any fraction is dropped before Min is added.
                return Percentage * (Max - Min) / 100 + Min;
            }
            set
            {
                // Inverse of the getter, computed in double and rounded by Convert.ToByte: with
                // Min 0, Max 2000 and value 500 it gives 100 * 500 / 2000 = 25. Convert.ToByte
                // throws OverflowException for results outside 0..255, including the infinity or
                // NaN produced when Max equals Min.
                this.Percentage = Convert.ToByte((Convert.ToDouble(100 * (value - this.Min))) / (Max - Min));
            }
        }

        public int Min { get; private set; }

        public int Max { get; private set; }

        public int GetStep(InputType analogInputType)
        {
            // Wind, temperature and humidity inputs move in steps of 1, a rain input in a single
            // step covering the whole Max - Min span, and a CO2 input in steps of 100.
            switch (analogInputType)
            {
                case InputType.AnalogWindSensor:
                case InputType.AnalogTemperatureSensor:
                case InputType.AnalogHumiditySensor:
                    return 1;
                case InputType.AnalogRainSensor:
                    return Max - Min;
                case InputType.AnalogCO2Sensor:
                    return ANALOG_CO2_SENSOR_STEP;
                default:
                    // Splits wide ranges into about 100 parts: a span of 1000 gives a step of 10,
                    // while any span of 100 or less gives 1.
                    return Max - Min > NUMBER_OF_SPLIT_PART ? (Max - Min) / NUMBER_OF_SPLIT_PART : 1;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Reads only DataBytes[0]. Values above 100 throw ArgumentOutOfRangeException before
        /// _percentage changes, and the lower bound of 0 cannot fail for a byte.
        /// </summary>
        protected override void AssignFromDTO(UserDataDTO dto)
        {
            //Validation
            if (dto.DataBytes[0] > NUMBER_OF_SPLIT_PART)
            {
                var message = string.Format("AnalogInPercentage.Percentage should be in range[{0}, {1}]", ANALOG_IN_PERCENTAGE_MIN_VALUE, NUMBER_OF_SPLIT_PART);
                throw new ArgumentOutOfRangeException("AnalogInPercentage", dto.DataBytes[0], message);
            }

            // Assigned to the field rather than to Percentage, so loading from a DTO does not call
            // BeginWriteValueToProxy.
            _percentage = dto.DataBytes[0];
        }

        protected override UserDataDTO ToDTO()
        {
            // Encodes the percentage as a single byte, matching ByteLength 1.
            UserDataDTO dataDTO = new UserDataDTO()
            {
                DataBytes = new byte[1] { _percentage },
                ParameterId = ElvinixId
            };
            return dataDTO;
        }

        #endregion
    }
}
