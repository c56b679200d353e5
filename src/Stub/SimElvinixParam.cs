/*
 * Models simulated device parameters with three types. A base type carries the id and type name,
 * which Json.NET serializes as id and type. A byte-valued subclass converts its bytes to and from
 * 32-bit integer chunks, and a text subclass caps its value by UTF-8 byte length. Both subclasses
 * raise a change notification for Value from their update methods.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using ValnoNex.UnitTests.Shared.Model.SimParameters;

namespace Stub
{
    public abstract class SimElvinixParam : NotifyPropertyChanged
    {
        protected SimElvinixParam(uint id, string name)
        {
            ElvinixId = id;
            Name = name;
        }

        [JsonProperty("id")]
        public uint ElvinixId { get; private set; }

        [JsonProperty("type")]
        public string Name { get; private set; }
    }

    public class SimElvinixValue : SimElvinixParam
    {
        public SimElvinixValue(uint id, string name, uint length, byte[] value)
            : base(id, name)
        {
            Length = length;
            Value = value;
        }

        public byte[] Value { get; private set; }

        public uint Length { get; private set; }

        /// <summary>
        /// Returns an empty array when the requested length differs from Length. Otherwise Value is
        /// cut into 4-byte chunks, each converted by ByteArrayHelper.ToUInt32.
        /// </summary>
        public uint[] ToIntArray(uint length)
        {
            if (Length != length)
            {
                return new uint[] {};
            }

            // Length 6 gives ((6 - 1) / 4) + 1 = 2 chunks.
            var result = new uint[((Length - 1)/4) + 1];
            for (var j = 0; j < result.Length; j++)
            {
                var byteTransformation = new byte[4];
                // The last chunk may be short. For Length 6, chunk 1 holds only bytes 4 and 5,
                // which are copied to the end of a zeroed 4-byte buffer, so the leading bytes stay
                // zero.
                var actualLength = (uint) Math.Min(Length - 4*j, 4);
                Array.Copy(Value, 4*j, byteTransformation, 4 - actualLength, actualLength);
                result[j] = Shared.ElvinixValues.ByteArrayHelper.ToUInt32(byteTransformation);
            }
            return result;
        }

        /// <summary>
        /// Returns false when the requested length differs from Length. Otherwise each integer
        /// becomes 4 bytes in sequence.
        /// </summary>
        public bool FromIntArray(uint[] data, uint length)
        {
            if (Length != length)
            {
                return false;
            }

            var tempByteArray = new byte[data.Length*4];
            for (var j = 0; j < data.Length; j++)
            {
                var intTransformation = Shared.ElvinixValues.ByteArrayHelper.FromUInt32(data[j]);
                Array.Copy(intTransformation, 0, tempByteArray, j*4, 4);
            }

            // Only the last Length bytes of the buffer are kept. Two integers give 8 bytes, and
            // with Length 6, buffer bytes 2 to 7 are written into Value[0] to Value[5] in place.
            Array.Copy(tempByteArray, tempByteArray.Length - Length, Value, 0, Length);
            
            // The notification is raised explicitly because the Value array reference itself does
            // not change.
            NotifyPropertyChanged("Value");

            return true;
        }

        /// <summary>
        /// Bytes {1, 255} print as "1 255 ", with a trailing space.
        /// </summary>
        public override string ToString()
        {
            var result = string.Empty;
            foreach (var b in Value)
            {
                result = result + b + " ";
            }
            return result;
        }
    }

    public class SimElvinixName : SimElvinixParam
    {
        private const int MAX_BYTES_PER_USER_PARAM = 109;    // minus 0x00-terminator = 108 bytes usable

        public SimElvinixName(uint id, string name, string value)
            : base(id, name)
        {
            Value = value;
        }

        public string Value { get; private set; }

        /// <summary>
        /// Rejects null, and any string whose UTF-8 encoding plus the terminator exceeds 109 bytes,
        /// by logging an error and returning false. The limit is in bytes, so 108 ASCII characters
        /// fit but only 54 two-byte characters do. The constructor applies no such check.
        /// </summary>
        public bool UpdateName(string value)
        {
            if (value == null)
            {
                ValnoNex.Utilities.Logging.Log.WriteLog(ValnoNex.Utilities.Logging.LogMsgType.Error, "Cannot update name to null-string.");
                return false;
            }

            var utf8 = new UTF8Encoding();
            var valueInBytes = utf8.GetBytes(value);

            // + one byte for 0 at end
            if (valueInBytes.Length + 1 > MAX_BYTES_PER_USER_PARAM)
            {
                ValnoNex.Utilities.Logging.Log.WriteLog(ValnoNex.Utilities.Logging.LogMsgType.Error, "Cannot update user name. Size is {0} (max {1}).", valueInBytes.Length, MAX_BYTES_PER_USER_PARAM);
                return false;
            }

            Value = value;
            NotifyPropertyChanged("Value");
            return true;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
