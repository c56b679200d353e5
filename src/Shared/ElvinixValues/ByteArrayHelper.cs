/*
 * Converts between unsigned integers and big-endian byte arrays, between a 32-bit value and its
 * lowest three bytes, and between boolean lists and packed bit bytes. The integer conversions use
 * BitConverter and reverse the bytes on little-endian machines, so the arrays are big-endian on
 * any host. Boolean packing follows BitArray, where list index 0 is the least significant bit of
 * the first byte.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Shared.ElvinixValues
{
    public static class ByteArrayHelper
    {
        #region Constants

        private const int BYTES_PER_UINT32 = 4;
        private const int BYTES_PER_UINT16 = 2;
        private const int BYTES_PER_DURATION = 3;
        private const byte BIT_PER_BYTE = 8;
        private const int MAX_VALUE_UINT24 = 16777215;

        #endregion

        #region Uint32

        /// <summary>
        /// Needs at least four bytes, otherwise BitConverter throws an ArgumentException. On
        /// little-endian machines the caller's array is reversed in place, so its contents differ
        /// after the call.
        /// </summary>
        public static UInt32 ToUInt32(byte[] bytes)
        {
            //save conversion to little endian or big endian
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return BitConverter.ToUInt32(bytes, 0);
        }

        #endregion

        #region Uint16

        /// <summary>
        /// Works like ToUInt32 for two bytes: the input array is reversed in place on little-endian
        /// machines, and fewer than two bytes throw an ArgumentException.
        /// </summary>
        public static UInt16 ToUInt16(byte[] bytes)
        {
            //save conversion to little endian or big endian
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return BitConverter.ToUInt16(bytes, 0);
        }

        #endregion

        #region UInt32 => byte[]

        /// <summary>
        /// Always returns four bytes, most significant first: 0x01020304 gives [01, 02, 03, 04].
        /// </summary>
        public static byte[] FromUInt32(UInt32 value)
        {
            var bytes = BitConverter.GetBytes(value);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return bytes;
        }
        #endregion
        #region UInt16 => byte[]

        public static byte[] FromUInt16(UInt16 value)
        {
            var bytes = BitConverter.GetBytes(value);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            return bytes;
        }

        #endregion

        #region UInt32 => 3 Bytes

        /// <summary>
        /// After the big-endian ordering the first byte is the most significant, so removing it
        /// keeps the low 24 bits: 0x00123456 gives [12, 34, 56]. Values above 16777215 lose their
        /// top byte, so 16777216 gives [00, 00, 00].
        /// </summary>
        public static byte[] FromUInt32To3Bytes(UInt32 value)
        {
            var bytes = BitConverter.GetBytes(value);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }

            var list = new List<byte>(bytes);
            list.RemoveAt(0);

            return list.ToArray();
        }

        /// <summary>
        /// Prepends a zero byte to the first three input bytes and reads them big-endian, so [12,
        /// 34, 56] gives 0x00123456. Fewer than three bytes make Array.Copy throw, and bytes beyond
        /// the third are ignored.
        /// </summary>
        public static uint ToUInt32From3Bytes(byte[] bytes)
        {
            var valueAt4Bytes = new byte[BYTES_PER_UINT32];
            valueAt4Bytes[0] = 0x00;
            Array.Copy(bytes, 0, valueAt4Bytes, 1, BYTES_PER_DURATION);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(valueAt4Bytes);
            }

            return BitConverter.ToUInt32(valueAt4Bytes, 0);
        }

        #endregion

        #region BooleanList => byte

        /// <summary>
        /// Packs bits with list index 0 in the least significant bit of byte 0 and rounds the byte
        /// count up: [true, false, true] gives one byte of value 5. An empty list gives an empty
        /// array.
        /// </summary>
        public static byte[] FromBooleanList(List<bool> booleanList)
        {
            var bitCount = new BitArray(booleanList.ToArray());
            int byteCount = (int)Math.Ceiling(bitCount.Length / 8.0);
            byte[] buffer = new byte[byteCount];
            bitCount.CopyTo(buffer, 0);
            return buffer;
        }

        public static List<bool> ToBooleanList(byte[] bytes, uint outputLengthBits)
        {
            var booleanList = new List<bool>();

            var bitCount = new BitArray(bytes);
            // Stops at outputLengthBits or at the number of bits in bytes, whichever is smaller.
            // So [5] with a length of 3 gives true, false, true, and asking for more bits than
            // were supplied returns a shorter list.
            for (int i = 0; i < bitCount.Count && i < outputLengthBits; i++)
            {
                var bit = bitCount[i];
                booleanList.Add(bit);
            }

            return booleanList;
        }

        #endregion
    }
}
