/*
 * Converts integers and dates to fixed-width byte sequences and back. Each encoder first writes
 * the bytes most significant first, then passes them through ByteOrder.FromBigEndian for the
 * requested order. ConvertToLong goes the other way through ToBigEndian. The converters that take
 * separate byte arguments always treat b1 as the most significant byte. UTF-8 string helpers round
 * the file out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Backbone.Utilities.Elinq;

namespace Hal
{
	public static class ByteConvertor
	{
		public static IEnumerable<byte> ConvertTo8Bytes(ulong number)
		{
			return ConvertTo8Bytes(number, ByteOrder.BigEndian);
		}

		public static IEnumerable<byte> ConvertTo8Bytes(ulong number, ByteOrder byteOrder)
		{
			return ConvertToNBytes(number, 8, byteOrder);
		}

		public static IEnumerable<byte> ConvertTo8Bytes(long number)
		{
			return ConvertTo8Bytes(number, ByteOrder.BigEndian);
		}

		public static IEnumerable<byte> ConvertTo8Bytes(long number, ByteOrder byteOrder)
		{
			return ConvertToNBytes(number, 8, byteOrder);
		}

		public static IEnumerable<byte> ConvertTo4Bytes(long number)
		{
			return ConvertTo4Bytes(number, ByteOrder.BigEndian);
		}

		public static IEnumerable<byte> ConvertTo4Bytes(long number, ByteOrder byteOrder)
		{
			return ConvertToNBytes(number, 4, byteOrder);
		}

		public static IEnumerable<byte> ConvertTo2Bytes(long number)
		{
			return ConvertTo2Bytes(number, ByteOrder.BigEndian);
		}

		public static IEnumerable<byte> ConvertTo2Bytes(long number, ByteOrder byteOrder)
		{
			return ConvertToNBytes(number, 2, byteOrder);
		}

		public static IEnumerable<byte> ConvertTo1Byte(long number)
		{
			return ConvertToNBytes(number, 1, ByteOrder.BigEndian);
		}

		public static IEnumerable<byte> ConvertToNBytes(long number, int numberOfBytes, ByteOrder byteOrder)
		{
			// Largest value for the width: 2 bytes gives (1<<16)-1 = 65535. At 8 bytes the bound
			// is long.MaxValue, because 1L<<64 wraps its shift count to 0 and would give a bound
			// of 0. Negative numbers pass this check and keep their two's-complement low bytes, so
			// -1 in 2 bytes gives FF FF.
			long maximum = numberOfBytes >= 8 ? long.MaxValue : (1L << 8*numberOfBytes) - 1;
			if (number > maximum)
			{
				throw new IllegalValueLengthException(number, numberOfBytes);
			}

			var bytes = new byte[numberOfBytes];
			for (int i = 0; i < numberOfBytes; i++)
			{
				// Byte i takes bits from the top down: with 4 bytes, i=0 shifts by 24 and i=3 by
				// 0.
				int shiftSize = (numberOfBytes - 1 - i)*8;
				bytes[i] = (byte) ((number >> shiftSize) & 0xFF);
			}

			return byteOrder.FromBigEndian(bytes);
		}

		public static IEnumerable<byte> ConvertToNBytes(ulong number, int numberOfBytes, ByteOrder byteOrder)
		{
			// This unsigned overload has no range check; bits above the width are dropped, so
			// 0x1FF in 1 byte gives FF.
			var bytes = new byte[numberOfBytes];
			for (int i = 0; i < numberOfBytes; i++)
			{
				int shiftSize = (numberOfBytes - 1 - i)*8;
				bytes[i] = (byte) ((number >> shiftSize) & 0xFF);
			}

			return byteOrder.FromBigEndian(bytes);
		}

		public static long ConvertToLong(byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8)
		{
			return ((long) (b1) << 56) | ((long) (b2) << 48) | ((long) (b3) << 40) | ((long) (b4) << 32) | ((long) (b5) << 24) |
			       ((long) (b6) << 16) | ((long) (b7) << 8) | (long) (b8);
		}

		public static long ConvertToLong(IEnumerable<byte> bytes, ByteOrder byteOrder)
		{
			// Inputs longer than 8 bytes are rejected. Shorter ones act as if padded with leading
			// zeros, so big-endian {01, 00} gives 256.
			if (bytes.CountIsGreaterThan(8))
			{
				throw new IllegalByteArrayLengthException(bytes.Count(), 8);
			}

			IEnumerable<byte> bigEndianBytes = byteOrder.ToBigEndian(bytes);

			long result = 0;
			foreach (byte b in bigEndianBytes)
			{
				// Each byte shifts the running total left by one byte; 8 bytes whose top bit is
				// set give a negative long.
				result = ((result << 8) | b);
			}
			return result;
		}

		public static int ConvertToInt(byte b1, byte b2, byte b3, byte b4)
		{
			// b1 << 24 can set the sign bit, so the result may be negative; ConvertToUInt reads
			// the same bits as unsigned.
			return ((b1) << 24) | ((b2) << 16) | ((b3) << 8) | (b4);
		}

		public static uint ConvertToUInt(byte b1, byte b2, byte b3, byte b4)
		{
			return (uint) ConvertToInt(b1, b2, b3, b4);
		}

		public static short ConvertToShort(byte b1, byte b2)
		{
			// The bytes are promoted to int before shifting and the cast keeps the low 16 bits, so
			// 0xFF, 0xFF gives -1.
			return (short) ((b1 << 8) | b2);
		}

		public static byte[] StringToByteArray(string inputString)
		{
			// Null gives an empty array instead of throwing.
			if (inputString == null) return new byte[0];

			var encoding = new UTF8Encoding();
			return encoding.GetBytes(inputString);
		}

		public static IEnumerable<byte> ConvertTo8Bytes(DateTime date)
		{
			// The subtraction ignores DateTimeKind. The cast truncates toward zero, and dates
			// before the epoch give a negative count, stored in two's complement.
			TimeSpan diff = date - new DateTime(2000, 1, 1);
			long milliSecondsSince2000 = (long) diff.TotalMilliseconds;
			return ConvertTo8Bytes(milliSecondsSince2000);
		}

		public static string ConvertToString(IEnumerable<byte> bytes)
		{
			var encoding = new UTF8Encoding();
			return encoding.GetString(bytes.ToArray());
		}
	}
}
