/*
 * Turns encoded string bytes into a framed sequence, either by appending a zero byte or by
 * prefixing the byte count in 1 or 2 bytes. The prefix is always big endian, whatever default
 * order a builder uses. For example, two encoded bytes with Prepend2Bytes get the count 2 written
 * in two big-endian bytes in front of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Backbone.Utilities.Elinq;

namespace Hal
{
    public class StringLengthEncoding
    {
        /// <summary>
        /// Public delegate field that ByteListBuilder calls directly on the encoded bytes.
        /// </summary>
        public readonly Func<IEnumerable<byte>, IEnumerable<byte>> AddBytes;

        private StringLengthEncoding(Func<IEnumerable<byte>, IEnumerable<byte>> addBytes)
        {
            AddBytes = addBytes;
        }

        public static readonly StringLengthEncoding NullTerminated = new StringLengthEncoding(AppendNullByte);

        public static readonly StringLengthEncoding Prepend1Byte = new StringLengthEncoding(bytes => PrependCount(bytes, 1, ByteOrder.BigEndian));
        public static readonly StringLengthEncoding Prepend2Bytes = new StringLengthEncoding(bytes => PrependCount(bytes, 2, ByteOrder.BigEndian));

        private static IEnumerable<byte> AppendNullByte(IEnumerable<byte> source)
        {
            return source.Append<byte>(0);
        }

        private static IEnumerable<byte> PrependCount(IEnumerable<byte> source, 
            int numberOfBytesToUseForCount, 
            ByteOrder byteOrderToUseForCount)
        {
            // Materialised so that the count and the emitted bytes come from the same enumeration.
            var byteList = source.ToList();
            var prefixBytes = ByteConvertor.ConvertToNBytes(byteList.Count, numberOfBytesToUseForCount, byteOrderToUseForCount);
            return prefixBytes.Concat(byteList);
        }
    }
}
