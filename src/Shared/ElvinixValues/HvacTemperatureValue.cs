/*
 * Keeps a temperature in scaled form, ten times the number exposed through TemperatureTargetValue,
 * limited to 60..300 raw and so to 6..30 in target units. The Temperature setter clamps into that
 * range and calls BeginWriteValueToProxy. AssignFromDTO rejects out-of-range data with an
 * exception and writes only the field. ToDTO sends the raw value as two big-endian bytes.
 */
using System;
using IIpInterfaceProxy;
using Shared.Model;
using Shared.Model.Types;

namespace Shared.ElvinixValues
{
    internal class HvacTemperatureValue : ElvinixValue
    {
        #region Constants

        private const ushort HVAC_TEMPERATURE_MIN_VALUE = 60;
        private const ushort HVAC_TEMPERATURE_MAX_VALUE = 300;
        private const ushort HVAC_TEMPERATURE_DISPLAY_RATE = 10;

        #endregion

        #region Fields

        private ushort _temperature;

        #endregion

        #region Constructors

        public HvacTemperatureValue(Parameter p)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.HvacTemperature;
            ByteLength = 2;
            _temperature = HVAC_TEMPERATURE_MIN_VALUE;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        #endregion

        #region Methods

        public ushort Temperature
        {
            get { return _temperature; }

            set
            {
                // Clamps instead of rejecting: 40 becomes 60 and 350 becomes 300.
                _temperature = value < HVAC_TEMPERATURE_MIN_VALUE ? HVAC_TEMPERATURE_MIN_VALUE :
                value > HVAC_TEMPERATURE_MAX_VALUE ? HVAC_TEMPERATURE_MAX_VALUE : value;

                BeginWriteValueToProxy();
            }
        }

        public int TemperatureTargetValue
        {
            get
            {
                // Integer division drops the last digit, so a raw 215 reads as 21.
                return this.Temperature / HVAC_TEMPERATURE_DISPLAY_RATE;
            }
            set
            {
                // Multiplies back by 10 and passes through the clamping setter, so 22 stores 220
                // and 40 stores 300.
                this.Temperature = (ushort)(value * HVAC_TEMPERATURE_DISPLAY_RATE);
            }
        }

        #endregion

        #region Overrides

        protected override void AssignFromDTO(UserDataDTO dto)
        {
            var temperature = ByteArrayHelper.ToUInt16(dto.DataBytes);
            //Validation
            if (temperature > HVAC_TEMPERATURE_MAX_VALUE || temperature < HVAC_TEMPERATURE_MIN_VALUE)
            {
                // Unlike the setter, out-of-range data throws ArgumentOutOfRangeException and
                // leaves _temperature unchanged.
                var message = string.Format("HvacTemperatureValue.Temperature should be in range[{0}, {1}]", HVAC_TEMPERATURE_MIN_VALUE, HVAC_TEMPERATURE_MAX_VALUE);
                throw new ArgumentOutOfRangeException("HvacTemperatureValue", temperature, message);
            }

            _temperature = temperature;
        }

        protected override UserDataDTO ToDTO()
        {
            byte[] dataBytes = ByteArrayHelper.FromUInt16(Temperature);
            UserDataDTO dataDTO = new UserDataDTO()
            {
                DataBytes = dataBytes,
                ParameterId = ElvinixId
            };
            return dataDTO;
        }

        #endregion
    }
}
