/*
 * Represents a byte order as a pair of functions that map a sequence between this order and big or
 * little endian. The matching direction is the identity (a copy through ToList), and the other is
 * a reversal. A reversal is its own inverse, so From and To for the same endianness share one
 * function. For example, LittleEndian.ToBigEndian of [1, 2] gives [2, 1], while
 * LittleEndian.ToLittleEndian returns [1, 2].
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Hal
{
    public class ByteOrder
    {
        /// <summary>
        /// The constructor takes the big-endian function first, so here reversal maps to big endian
        /// and the identity maps to little endian.
        /// </summary>
        public static readonly ByteOrder LittleEndian =
            new ByteOrder(
                bytes => bytes.Reverse().ToList(),
                Enumerable.ToList<byte>);

        public static readonly ByteOrder BigEndian =
            new ByteOrder(
                Enumerable.ToList<byte>,
                bytes => bytes.Reverse().ToList());

        private readonly Func<IEnumerable<byte>, IEnumerable<byte>> _bigEndianConversion;
        private readonly Func<IEnumerable<byte>, IEnumerable<byte>> _littleEndianConversion;

        /// <summary>
        /// Private, so the two static instances are the only possible values.
        /// </summary>
        private ByteOrder(
            Func<IEnumerable<byte>, IEnumerable<byte>> bigEndianConversion,
            Func<IEnumerable<byte>, IEnumerable<byte>> littleEndianConversion)
        {
            _bigEndianConversion = bigEndianConversion;
            _littleEndianConversion = littleEndianConversion;
        }

        public IEnumerable<byte> FromLittleEndian(IEnumerable<byte> bytes)
        {
            return _littleEndianConversion(bytes);
        }

        public IEnumerable<byte> FromBigEndian(IEnumerable<byte> bytes)
        {
            return _bigEndianConversion(bytes);
        }

        public IEnumerable<byte> ToLittleEndian(IEnumerable<byte> bytes)
        {
            return _littleEndianConversion(bytes);
        }

        public IEnumerable<byte> ToBigEndian(IEnumerable<byte> bytes)
        {
            return _bigEndianConversion(bytes);
        }
    }
}
