/*
 * Keeps a temperature setpoint as a ushort in tenths of a degree and moves it to and from a
 * two-byte user data record through ByteArrayHelper. Local writes through the Temperature setter
 * are clamped into range and pushed to the proxy. Values read from a DTO are range-checked and
 * rejected with an exception instead.
 */
using System;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Utilities;
using Shared.Model;
using Shared.ElvinixValues;
using IIpInterfaceProxy;

namespace Shared.ElvinixValues
{
    class TemperatureValue : ElvinixValue
    {
        /// <summary>
        /// The bounds are in tenths of a degree, so 60 to 300 means 6.0 to 30.0 degrees.
        /// </summary>
        private const ushort TEMPERATURE_MIN_VALUE = 60;
        private const ushort TEMPERATURE_MAX_VALUE = 300;
        private const ushort TEMPERATURE_DISPLAY_RATE = 10;
        private ushort _temperature;

        public TemperatureValue(Parameter p)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.Temperature;
            ByteLength = 2;
            _temperature = TEMPERATURE_MIN_VALUE;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        public ushort Temperature
        {
            get
            {
                return _temperature;
            }
            set
            {
                // Out-of-range input is clamped rather than rejected: 400 is stored as 300 and 20
                // as 60, and the write to the proxy starts in every case.
                if (value < TEMPERATURE_MIN_VALUE)
                {
                    _temperature = TEMPERATURE_MIN_VALUE;
                }
                else if (value > TEMPERATURE_MAX_VALUE)
                {
                    _temperature = TEMPERATURE_MAX_VALUE;
                }
                else
                {
                    _temperature = value;
                }

                BeginWriteValueToProxy();
            }
            }

        /// <summary>
        /// Gets or sets the temperature in whole degrees.
        /// temperature value between [60, 300] equals to temperature value between [6degree, 30 degree] 
        /// </summary>
        public int TemperatureTargetValue
        {
            get
            {
                // Integer division drops the tenths, so a stored 215 reads back as 21.
                return Temperature / TEMPERATURE_DISPLAY_RATE;
            }
            set
            {
                // Whole degrees are scaled up before the clamping setter runs, so 25 becomes 250,
                // and 40 becomes 400, which is then clamped to 300.
                Temperature = (ushort)(value * TEMPERATURE_DISPLAY_RATE);
            }
        }
        
        protected override void AssignFromDTO(UserDataDTO dto)
        {
            // The field is assigned directly, skipping the setter, so no write to the proxy is
            // started from here.
            var temperatureValue = ByteArrayHelper.ToUInt16(dto.DataBytes);
            if (temperatureValue > TEMPERATURE_MAX_VALUE || temperatureValue < TEMPERATURE_MIN_VALUE)
            {
                throw new ArgumentOutOfRangeException(
                    "Temperature",
                    temperatureValue,
                    string.Format("TemperatureValue.Temperature should be in range[{0}, {1}]", TEMPERATURE_MIN_VALUE, TEMPERATURE_MAX_VALUE));
            }
            _temperature = temperatureValue;
        }

        protected override UserDataDTO ToDTO()
        {
            var bytes = ByteArrayHelper.FromUInt16(Temperature);

            var retVal = new UserDataDTO()
            {
                DataBytes = bytes,
                ParameterId = ElvinixId
            };

            return retVal;
        }
    }
}
