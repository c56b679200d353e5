/*
 * Holds a thermostat mode as one byte and lets the user step forward and backward through the
 * modes in enum order, from byte 0 up to the mode before LastItem. Each step goes through the
 * Value setter, so it is written to the proxy right away. Values read from a DTO are range-checked
 * and stored without a write.
 */
using System;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Utilities;
using Shared.Model;
using Shared.ElvinixValues;
using IIpInterfaceProxy;

namespace Shared.ElvinixValues
{
    public class ThermostatValue : ElvinixValue
    {
        private ThermostatValueEnum _value;

        public ThermostatValue(Parameter p)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.ThermostatValue;
            ByteLength = 1;
            _value = ThermostatValueEnum.Day;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        public ThermostatValueEnum Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                BeginWriteValueToProxy();
            }
        }

        public bool CanGoPrevious
        {
            get { return (byte)Value > 0; }
        }

        public bool CanGoNext
        {
            // The highest selectable mode is LastItem - 1, so stepping forward stops there.
            get { return (byte)Value < (byte)ThermostatValueEnum.LastItem - 1; }
        }
        public int PreviousItem
        {
            // PreviousItem and NextItem only compute neighbouring indices and do no bounds checks;
            // on mode 0, PreviousItem is -1.
            get { return (byte)_value - 1; }
        }

        public int NextItem
        {
            get { return (byte)_value + 1; }
        }
        protected override void AssignFromDTO(UserDataDTO dto)
        {
            var thermostatValue = (ThermostatValueEnum)dto.DataBytes[0];
            // LastItem only marks the count of modes, so it is rejected like any value past it.
            if ((byte)thermostatValue >= (byte)ThermostatValueEnum.LastItem || (byte)thermostatValue < (byte)ThermostatValueEnum.Day)
            {
                throw new ArgumentOutOfRangeException(
                    "Thermostat",
                    thermostatValue,
                    string.Format(
                        "Thermostat.Value should be in range[{0}, {1}]",
                        ThermostatValueEnum.Day,
                        ThermostatValueEnum.LastItem));
            }

            _value = thermostatValue;
        }

        protected override UserDataDTO ToDTO()
        {
            var bytes = new byte[] { (byte)Value };

            var retVal = new UserDataDTO()
            {
                DataBytes = bytes,
                ParameterId = ElvinixId
            };
            return retVal;
        }

        public void GoNextItem()
        {
            // A step past either end is ignored silently, so calling this on the last mode sends
            // nothing.
            if (CanGoNext)
            {
                Switch(true);
            }
        }

        public void GoPreviousItem()
        {
            if (CanGoPrevious)
            {
                Switch(false);
            }
        }

        private void Switch(bool isSwitchToRight)
        {
            // The enum is stepped by its byte value, which relies on the modes being numbered
            // without gaps.
            int valueIndex = (byte)Value;
            if (isSwitchToRight)
            {
                valueIndex = valueIndex + 1;
            }
            else
            {
                valueIndex = valueIndex - 1;
            }

            // Assigning through Value rather than _value starts the write to the proxy.
            Value = (ThermostatValueEnum)valueIndex;
        }
    }
}
