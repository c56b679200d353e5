using System;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Utilities;
using Shared.Model;
using IIpInterfaceProxy;


namespace Shared.ElvinixValues
{
    /// <summary>
    /// Represents the speed class. A speed is used to define the "speed" at which an actuator must execute an
    /// action. It is used to define the dimming speed of a dimmer, the speed at which an awning goes up or down and
    /// so on.
    /// A speed is defined by its value and its unit. A special case is defined for the actuators using dimmers (def below):
    /// these actuators have a dimming level that can be used combined with a speed value.
    /// </summary>
    public class SpeedValue : ElvinixValue
    {
        private const byte SPEED_MINVALUE = 0;
        private const byte SPEED_MAXVALUE = 60;
        private const byte SPEEDUNIT_MINVALUE = 0;
        private const byte SPEEDUNIT_MAXVALUE = 1;
        private const byte DIMMER_MINVALUE = 0;
        private const byte DIMMER_MINVALUE_REGULAR = 10;
        private const byte DIMMER_MAXVALUE = 100;

        // a byte between 0 and 60 representing the speed
        private byte _speed;

        // the unit of the speed value, either seconds or minutes
        private SpeedValueSpeedUnitEnum _speedUnit;

        // this value is the dimming value. It is a value between 0 and 100 where 0 represents 
        // the light level off, further referred to as off, and 100 represents light level full on, 
        // or dimming at 100%. In den Elvinix implementation, values 1 to 9 are not allowed, they are
        // treated as off (= 0) values. This is why when p.FixedToOff is true, this value is forced 
        // to 0

        private byte _dimmerValue;

        /// <summary>
        /// Initializes a new instance of a <see cref="SpeedValue"/> type
        /// </summary>
        /// <param name="p">The parameter this value is based on</param>
        /// <param name="fixedToOff">
        /// Indicates if the speed value represents a dimmer type that is actually used as an on/off device.
        /// If true, the elvinixAnywhere specs say that the dimming value has to be set to 0, representing
        /// a light mode "off"
        /// </param>
        public SpeedValue(Parameter p, bool fixedToOff)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.Speedvalue;
            // The packed form is always three bytes: speed, unit, dimmer level, in that order;
            // ToDTO and AssignFromDTO rely on this length.
            ByteLength = 3;
            FixedToOff = fixedToOff;

            _speed = SPEED_MINVALUE;
            _speedUnit = SpeedValueSpeedUnitEnum.Seconds;
            // A fixed-to-off dimmer starts at 0; any other starts at 10, the lowest level that is
            // not treated as off.
            _dimmerValue = FixedToOff ? DIMMER_MINVALUE : DIMMER_MINVALUE_REGULAR;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                DefaultValue = Convert.FromBase64String(p.DefaultValue);
            }
        }

        /// <summary> 
        /// Gets a value indicating whether the speed value represents a dimmer type that is actually used
        /// as an on/off device. (fixed to off). This info is crucial in the case of dimmers, setting the 
        /// dimming value of such a dimmer has no actual effect in the installation.
        /// </summary>
        /// <remarks>If true, the elvinixAnywhere specs say that the dimming value has to be set to 0,
        /// representing a light mode "off"</remarks>
        public bool FixedToOff { get; private set; }

        /// <summary>Gets or sets the speed</summary>
        /// <remarks>Valid values range between [0, 60]</remarks>
        public byte Speed
        {
            get
            {
                return _speed;
            }

            // The setter does not check the range [0, 60]; any byte is stored and sent to the
            // controller as it is.
            set
            {
                _speed = value;
                BeginWriteValueToProxy();
            }
        }

        /// <summary>Gets or sets the speed's unit</summary>
        /// <remarks>Valid values range between [0, 1], representing seconds or minutes</remarks>
        public SpeedValueSpeedUnitEnum SpeedUnit
        {
            get
            {
                return _speedUnit;
            }

            set
            {
                _speedUnit = value;
                BeginWriteValueToProxy();
            }
        }

        /// <summary>Gets or sets the dimmer value</summary>
        /// <remarks>Valid values range between [0, 100], representing off or full on values.</remarks>
        public byte DimmerValue
        {
            get
            {
                return _dimmerValue;
            }

            set
            {
                _dimmerValue = value;
                BeginWriteValueToProxy();
            }
        }

        /// <summary>
        /// Each byte is checked before it is stored, so a failing check leaves the earlier fields
        /// already assigned and the later ones unchanged.
        /// </summary>
        protected override void AssignFromDTO(UserDataDTO dto)
        {
            if (dto.DataBytes[0] > SPEED_MAXVALUE)
            {
                throw new ArgumentOutOfRangeException("Speed", dto.DataBytes[0], string.Format("SpeedValue.Speed should be in range [{0}, {1}]", SPEED_MINVALUE, SPEED_MAXVALUE));
            }

            _speed = dto.DataBytes[0];

            if (dto.DataBytes[1] > SPEEDUNIT_MAXVALUE)
            {
                throw new ArgumentOutOfRangeException("SpeedUnit", dto.DataBytes[1], string.Format("SpeedValue.SpeedUnit should be in range [{0}, {1}]", SPEEDUNIT_MINVALUE, SPEEDUNIT_MAXVALUE));
            }

            // Only 0 and 1 pass the check above, so 0 maps to seconds and 1 to minutes.
            _speedUnit = (dto.DataBytes[1] == 0) ? SpeedValueSpeedUnitEnum.Seconds : SpeedValueSpeedUnitEnum.Minutes;

            if (dto.DataBytes[2] > DIMMER_MAXVALUE)
            {
                throw new ArgumentOutOfRangeException("DimmerValue", dto.DataBytes[2], string.Format("SpeedValue.DimmerValue (reading) should be in range [{0}, {1}]", DIMMER_MINVALUE, DIMMER_MAXVALUE));
            }

            _dimmerValue = dto.DataBytes[2];
        }

        /// <summary>
        /// Reads the public properties, so the bytes match what the getters return.
        /// </summary>
        protected override UserDataDTO ToDTO()
        {
            var bytes = new byte[3];
            bytes[0] = Speed;
            bytes[1] = (SpeedUnit == SpeedValueSpeedUnitEnum.Seconds) ? (byte)0 : (byte)1;
            bytes[2] = DimmerValue;

            var retVal = new UserDataDTO()
            {
                DataBytes = bytes,
                ParameterId = ElvinixId,
            };

            return retVal;
        }

        /// <summary>
        /// Slider with values from 0 to 119. In elvinix anywhere user interface, 
        /// the first m 60 values are 0:00 to 00:59, the rest from 1:00 to 59:00
        /// The idea is that the steps are smaller in time when rotating faster in time,
        /// so if you have to roll the action (awning, blanket) down, you can scroll to 
        /// roll down fast, but to stop it when the target blank is almost reached, you have 
        /// a minimal amount of time to roll down at slower speed
        /// </summary>
        public int ConvertSpeedToSliderValue()
        {
            // Seconds map onto slider positions 0 to 59 unchanged, since Speed is below 120
            // whenever it is in range.
            if (SpeedUnit == SpeedValueSpeedUnitEnum.Seconds)
            {
                return (Speed > 119) ? 119 : Speed;
            }
            else
            {
                // Minutes map onto positions 59 and up: 1 minute gives 60, 60 minutes gives 119,
                // and 0 minutes gives 59.
                return (Speed + 60 > 119) ? 119 : (Speed + 60 - 1);
            }
        }

        /// <summary>
        /// Converting the slider with values from 0 to 119, which represents 120 speed values
        /// In elvinix anywhere user interface,  the first m 60 values are 0:00 to 00:59, 
        /// the rest from 1:000 to 59:00. The idea is that the steps are smaller in time 
        /// when rotating faster in time, so if you have to roll the action 
        /// (awning, blanket) down, you can scroll to roll down fast, 
        /// but to stop it when the target blank is almost reached, 
        /// you have a minimal amount of time to roll down at slower speed
        /// </summary>
        public void ConvertToSpeedvalue(uint sliderValue)
        {
            // Each property setter below starts its own write, so one slider move sends two
            // requests, and the first carries the old unit.
            if (sliderValue < 60)
            {
                Speed = Convert.ToByte(sliderValue);
                SpeedUnit = SpeedValueSpeedUnitEnum.Seconds;
            }
            else
            {
                // Positions 60 to 119 become 1 to 60 minutes; a slider value above 314 makes
                // Convert.ToByte throw OverflowException.
                var value = Convert.ToByte(sliderValue - 59);
                Speed = value > SPEED_MAXVALUE ? SPEED_MAXVALUE : value;
                SpeedUnit = SpeedValueSpeedUnitEnum.Minutes;
            }
        }
    }
}
