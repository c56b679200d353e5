/*
 * Holds a ventilation level as a single byte from 0 to 3, starting at Low, and moves it to and
 * from a one-byte user data record. The Value setter writes to the proxy, while a DTO read only
 * checks the range and stores the level.
 */
using System;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Utilities;
using Shared.Model;
using IIpInterfaceProxy;
using JetBrains.Annotations;

namespace Shared.ElvinixValues
{
    public class VentilationValue : ElvinixValue
    {
        private const byte VENTILATION_MINVALUE = 0;
        private const byte VENTILATION_MAXVALUE = 3;
        private VentilationValueEnum _value;

        public VentilationValue(Parameter p)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.VentilationValue;
            ByteLength = 1;
            _value = VentilationValueEnum.Low;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        public VentilationValueEnum Value
        {
            get
            {
                return _value;
            }
            set
            {
                // The setter does no range check, so only AssignFromDTO enforces the 0 to 3 limit.
                _value = value;
                BeginWriteValueToProxy();
            }
        }

        protected override void AssignFromDTO(UserDataDTO dto)
        {
            if (dto.DataBytes[0] > VENTILATION_MAXVALUE)
            {
                throw new ArgumentOutOfRangeException("Value", dto.DataBytes[0], string.Format("VentilationValue.vALUE should be in range [{0}, {1}]", VENTILATION_MINVALUE, VENTILATION_MAXVALUE));
            }

            // The checked byte is cast directly, so wire value n becomes the enum member whose
            // number is n.
            _value = (VentilationValueEnum)dto.DataBytes[0];
        }

        protected override UserDataDTO ToDTO()
        {
            var bytes = new byte[1];
            bytes[0] = (byte) Value;

            var retVal = new UserDataDTO()
            {
                DataBytes = bytes,
                ParameterId = ElvinixId
            };

            return retVal;
        }
    }
}
