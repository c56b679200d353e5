/*
 * Stores one device byte as a time in seconds from 1 to 255. The setter raises 0 to 1 and writes
 * at once. A byte of 0 read from the device is rejected with an exception.
 */
using System;
using IIpInterfaceProxy;
using Shared.Model;

namespace Shared.ElvinixValues
{
    internal class OpenTimeValue : ElvinixValue
    {
        private const byte OPENTIME_MIN_VALUE = 1;
        /// <summary>
        /// A byte can never exceed 255, so only the lower bound needs a check.
        /// </summary>
        private const byte OPENTIME_MAX_VALUE = 255;

        private byte _timeSec;

        public OpenTimeValue(Parameter p)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.OpenTime;
            ByteLength = 1;
            _timeSec = OPENTIME_MIN_VALUE;
            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                // A blank default leaves DefaultValue null, so a hardware reset of this value
                // reports failure.
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        public byte TimeSec
        {
            get { return _timeSec; }
            set
            {
                // 0 becomes 1. Every set sends a write request through BeginWriteValueToProxy.
                _timeSec = value < OPENTIME_MIN_VALUE ? OPENTIME_MIN_VALUE : value;
                BeginWriteValueToProxy();
            }
        }

        protected override void AssignFromDTO(UserDataDTO dto)
        {
            if (dto.DataBytes[0] < OPENTIME_MIN_VALUE)
            {
                throw new ArgumentOutOfRangeException("OpenTime", dto.DataBytes[0], string.Format("OpenTimeValue.TimeSec should be in range[{0}, {1}]", OPENTIME_MIN_VALUE, OPENTIME_MAX_VALUE));
            }
            _timeSec = dto.DataBytes[0];
        }

        protected override UserDataDTO ToDTO()
        {
            return new UserDataDTO() {DataBytes = new[] {TimeSec}, ParameterId = ElvinixId};
        }
    }
}
