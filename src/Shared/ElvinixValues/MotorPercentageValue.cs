/*
 * Stores one device byte as a motor percentage from 0 to 100, along with a kind given at
 * construction. Setting Percentage caps the value at 100 and writes it to the device at once.
 * Bytes read from the device above 100 are rejected with an exception instead of being capped.
 */
using System;
using Shared.Model;

namespace Shared.ElvinixValues
{
    internal class MotorPercentageValue : ElvinixValue
    {
        private const byte MOTOR_PERCENTAGE_MIN_VALUE = 0;
        private const byte MOTOR_PERCENTAGE_MAX_VALUE = 100;

        private byte _percentage;

        public MotorPercentageValue(Parameter p, MotorPercentageValueType type)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.MotorPercentageValue;
            ByteLength = 1;
            Type = type;
            _percentage = MOTOR_PERCENTAGE_MIN_VALUE;
            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                // A blank default leaves DefaultValue null, so a hardware reset of this value
                // reports failure.
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        public byte Percentage
        {
            get { return _percentage; }
            set
            {
                // Values above 100 are capped, so 150 becomes 100. Every set, even one with an
                // unchanged value, sends a write request.
                _percentage = value > MOTOR_PERCENTAGE_MAX_VALUE ? MOTOR_PERCENTAGE_MAX_VALUE : value;
                BeginWriteValueToProxy();
            }
        }

        internal MotorPercentageValueType Type { get; set; } 

        protected override void AssignFromDTO(IIpInterfaceProxy.UserDataDTO dto)
        {
            // Throws rather than caps, so an out-of-range device byte never reaches _percentage.
            if (dto.DataBytes[0] > MOTOR_PERCENTAGE_MAX_VALUE)
            {
                throw new ArgumentOutOfRangeException("MotorPercentage", dto.DataBytes[0], string.Format("MotorPercentage.Percentage should be in range[{0}, {1}]", MOTOR_PERCENTAGE_MIN_VALUE, MOTOR_PERCENTAGE_MAX_VALUE));
            }
            _percentage = dto.DataBytes[0];
        }

        protected override IIpInterfaceProxy.UserDataDTO ToDTO()
        {
            IIpInterfaceProxy.UserDataDTO dto = new IIpInterfaceProxy.UserDataDTO()
                                                {DataBytes = new[] {Percentage}, ParameterId = ElvinixId};
            return dto;
        }
    }
}
