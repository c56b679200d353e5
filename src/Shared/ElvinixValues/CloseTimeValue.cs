/*
 * Stores a close time in seconds as one byte in the range 1 to 255. The TimeSec setter raises 0 to
 * 1 and calls BeginWriteValueToProxy. AssignFromDTO rejects 0 with an exception and writes only
 * the field, and ToDTO sends the byte with the parameter Id.
 */
using System;
using IIpInterfaceProxy;
using Shared.Model;
using Shared.Model.Types;

namespace Shared.ElvinixValues
{
    internal class CloseTimeValue : ElvinixValue
    {
        #region Constants

        private const byte CLOSETIME_MIN_VALUE = 1;
        private const byte CLOSETIME_MAX_VALUE = 255;

        #endregion

        #region Fields

        private byte _timeSec;

        #endregion

        #region Constructors

        public CloseTimeValue(Parameter p)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.CloseTime;
            ByteLength = 1;
            _timeSec = CLOSETIME_MIN_VALUE;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        #endregion

        #region Methods

        public byte TimeSec
        {
            get { return _timeSec; }

            set
            {
                // Only the lower bound needs handling, because a byte cannot exceed the maximum of
                // 255.
                _timeSec = value >= CLOSETIME_MIN_VALUE ? value : CLOSETIME_MIN_VALUE;

                BeginWriteValueToProxy();
            }
        }

        #endregion

        #region Overrides

        protected override void AssignFromDTO(UserDataDTO dto)
        {
            //Validation
            if (dto.DataBytes[0] < CLOSETIME_MIN_VALUE)
            {
                // A zero byte throws before _timeSec changes; as in the setter, a byte cannot
                // exceed the upper bound.
                var message = string.Format("CloseTimeValue.TimeSec should be in range[{0}, {1}]", CLOSETIME_MIN_VALUE, CLOSETIME_MAX_VALUE);
                throw new ArgumentOutOfRangeException("CloseTime", dto.DataBytes[0], message);
            }

            _timeSec = dto.DataBytes[0];
        }

        protected override UserDataDTO ToDTO()
        {
            UserDataDTO dataDTO = new UserDataDTO()
            {
                DataBytes = new byte[1] { TimeSec },
                ParameterId = ElvinixId
            };
            return dataDTO;
        }

        #endregion
    }
}
