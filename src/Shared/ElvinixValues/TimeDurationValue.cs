using System;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Utilities;
using Shared.Model;
using IIpInterfaceProxy;

namespace Shared.ElvinixValues
{
    /// <summary>
    /// Represents the duration time class. It is used for a range between 1 sec ~ 24 hours
    /// </summary>
    public class TimeDurationValue : ElvinixValue
    {
        /// <summary>
        /// 86400 seconds, or 24 hours, fits in the three-byte packed form.
        /// </summary>
        private const uint DURATION_SEC_MAXVALUE = 24 * 60 * 60;
        private const uint DURATION_SEC_MINVALUE = 1;

        private uint _duration;

        /// <summary>
        /// Initializes a new instance of a <see cref="TimeDurationValue"/> type
        /// </summary>
        /// <param name="durationTimeParameter">The parameter this value is based on</param>
        public TimeDurationValue(Parameter durationTimeParameter)
        {
            ElvinixId = durationTimeParameter.Id;
            ElvinixValueType = ElvinixValueTypeEnum.Duration;
            ByteLength = 3;

            _duration = DURATION_SEC_MINVALUE;

            if (!string.IsNullOrWhiteSpace(durationTimeParameter.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(durationTimeParameter.DefaultValue);
            }
        }

        public uint Duration
        {
            get{
                return _duration;
            }
            // Unlike the other values, this setter does not write; callers use SaveTimeDuration
            // once editing is done.
            set{
                if (value < DURATION_SEC_MINVALUE)
                {
                    _duration = DURATION_SEC_MINVALUE;
                }
                else if (value > DURATION_SEC_MAXVALUE)
                {
                    _duration = DURATION_SEC_MAXVALUE;
                }
                else
                {
                    _duration = value;
                }
            }
        }

        protected override void AssignFromDTO(UserDataDTO dto)
        {
            //// Duration time value should be between [0H 0Min 1Sec, 24H 0Min 0sec], max is 86400 sec
            var duration = ByteArrayHelper.ToUInt32From3Bytes(dto.DataBytes);
            if (duration > DURATION_SEC_MAXVALUE || duration < DURATION_SEC_MINVALUE)
            {
                throw new ArgumentOutOfRangeException("Duration",
                    duration,
                    string.Format("TimeDurationValue.Duration should be in range[{0}, {1}]", DURATION_SEC_MINVALUE, DURATION_SEC_MAXVALUE));
            }
            _duration = duration;
        }

        protected override UserDataDTO ToDTO()
        {
            var bytes = ByteArrayHelper.FromUInt32To3Bytes(Duration);

            var retVal = new UserDataDTO()
            {
                DataBytes = bytes,
                ParameterId = ElvinixId
            };

            return retVal;
        }

        /// <summary>
        /// Convert the input hours to the corresponding duration in seconds, at most DURATION_SEC_MAXVALUE
        /// </summary>
        /// <param name="duration"> Hours from 0 to 24 </param>
        public void ConvertToDuration(double duration)
        {
            // The cast truncates toward zero, so 0.0001 hours gives 0 seconds; the setter then applies the
            // 1-second minimum.
            Duration = (uint)(duration * 3600);
        }

        public void SaveTimeDuration()
        {
            BeginWriteValueToProxy();
        }
    }
}
