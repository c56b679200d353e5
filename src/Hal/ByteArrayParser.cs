using System;
using System.Linq;
using System.Text;

namespace Hal
{
	/// <summary>
	/// Reads forward from the current index; reads are not bounds-checked beyond what the array
	/// throws.
	/// </summary>
	public class ByteArrayParser
	{
		private readonly byte[] _bytes;
		private int _idx;
		public ByteOrder DefaultByteOrder = ByteOrder.BigEndian;

		/// <summary>
		/// The array is not copied, so later changes by the caller are seen by the parser.
		/// </summary>
		public ByteArrayParser(byte[] bytes, int initialIndex = 0)
		{
			_bytes = bytes;
			_idx = initialIndex;
		}

		/// <summary>
		///   Whether there is still data available in the byte array that is being parsed, call before
		///   performing a read operation on the instance.
		/// </summary>
		public bool HasData
		{
			get { return _idx < _bytes.Length; }
		}

		/// <summary>
		///   Set order in which bytes are read on the stream from which you are reading. This is the order used when calling one
		///   of the parameterless versions of TryGetType.
		/// </summary>
		public ByteArrayParser WithByteOrder(ByteOrder byteOrder)
		{
			DefaultByteOrder = byteOrder;
			return this;
		}

		/// <summary>
		///   Skip the next ``n`` bytes on the input stream.
		/// </summary>
		public void Skip(int n)
		{
			// A negative n moves back; skipping past the end shows up only as HasData being false.
			_idx += n;
		}

		/// <summary>
		///   Get next byte on the byte stream and return it's value in a <see cref="byte" />.
		/// </summary>
		public byte GetByte()
		{
			// Throws IndexOutOfRangeException at the end; the index is already advanced.
			return _bytes[_idx++];
		}

		/// <summary>
		///   Get next two bytes on the byte stream and return their combined value in a <see cref="short" />.
		///   The two bytes are combined according to the provided <paramref name="byteOrder" />.
		/// </summary>
		public short GetShort(ByteOrder byteOrder)
		{
			// Reads in stream order, then reorders to big-endian before combining; bytes 0x12 0x34
			// big-endian give 0x1234.
			var byteOrdered = byteOrder.ToBigEndian(new[] {_bytes[_idx++], _bytes[_idx++]}).ToArray();
			// Values from 0x8000 up become negative.
			return (short) ((byteOrdered[0] << 8) | byteOrdered[1]);
		}

		/// <summary>
		///   Get next two bytes on the byte stream and return their combined value in a <see cref="short" />.
		///   The two bytes are combined according to the <see cref="DefaultByteOrder" />.
		/// </summary>
		public short GetShort()
		{
			return GetShort(DefaultByteOrder);
		}

		/// <summary>
		///   Get next two bytes on the byte stream and return their combined value in a <see cref="ushort" />.
		///   The two bytes are combined according to the provided <paramref name="byteOrder" />.
		/// </summary>
		public ushort GetUshort(ByteOrder byteOrder)
		{
			var byteOrdered = byteOrder.ToBigEndian(new[] {_bytes[_idx++], _bytes[_idx++]}).ToArray();
			return (ushort) ((byteOrdered[0] << 8) | byteOrdered[1]);
		}

		/// <summary>
		///   Get next two bytes on the byte stream and return their combined value in a <see cref="ushort" />.
		///   The two bytes are combined according to the <see cref="DefaultByteOrder" />.
		/// </summary>
		public ushort GetUshort()
		{
			return GetUshort(DefaultByteOrder);
		}

		/// <summary>
		///   Get next four bytes on the byte stream and return their combined value in a <see cref="uint" />.
		///   The four bytes are combined according to the provided <paramref name="byteOrder" />.
		/// </summary>
		public uint GetUint(ByteOrder byteOrder)
		{
			var byteOrdered = byteOrder.ToBigEndian(new[] {_bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++]}).ToArray();
			// Each byte is cast before shifting so the top byte does not pass through a signed
			// int.
			return (uint) byteOrdered[0] << 24 | (uint) byteOrdered[1] << 16 | (uint) byteOrdered[2] << 8 | byteOrdered[3];
		}

		/// <summary>
		///   Get next four bytes on the byte stream and return their combined value in a <see cref="uint" />.
		///   The four bytes are combined according to the <see cref="DefaultByteOrder" />.
		/// </summary>
		public uint GetUint()
		{
			return GetUint(DefaultByteOrder);
		}

		/// <summary>
		///   Get next eight bytes on the byte stream and return their combined value in a <see cref="long" />.
		///   The eight bytes are combined according to the provided <paramref name="byteOrder" />.
		/// </summary>
		public long GetLong(ByteOrder byteOrder)
		{
			var byteOrdered = byteOrder.ToBigEndian(new[]
				{_bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++]}
			                           ).ToArray();
			// Every byte is widened to long first; without it shifts over 31 bits would wrap.
			return (long) byteOrdered[0] << 56 | (long) byteOrdered[1] << 48 | (long) byteOrdered[2] << 40 | (long) byteOrdered[3] << 32 |
			       (long) byteOrdered[4] << 24 | (long) byteOrdered[5] << 16 | (long) byteOrdered[6] << 8 | byteOrdered[7];
		}

		/// <summary>
		///   Get next eight bytes on the byte stream and return their combined value in a <see cref="long" />.
		///   The eight bytes are combined according to the <see cref="DefaultByteOrder" />.
		/// </summary>
		public long GetLong()
		{
			return GetLong(DefaultByteOrder);
		}

		/// <summary>
		///   Get next eight bytes on the byte stream and return their combined value in a <see cref="ulong" />.
		///   The eight bytes are combined according to the provided <paramref name="byteOrder" />.
		/// </summary>
		public ulong GetUlong(ByteOrder byteOrder)
		{
			var byteOrdered = byteOrder.ToBigEndian(new[]
				{_bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++], _bytes[_idx++]}
			                           ).ToArray();
			return (ulong) byteOrdered[0] << 56 | (ulong) byteOrdered[1] << 48 | (ulong) byteOrdered[2] << 40 | (ulong) byteOrdered[3] << 32 |
			       (ulong) byteOrdered[4] << 24 | (ulong) byteOrdered[5] << 16 | (ulong) byteOrdered[6] << 8 | byteOrdered[7];
		}

		/// <summary>
		///   Get next eight bytes on the byte stream and return their combined value in a <see cref="ulong" />.
		///   The eight bytes are combined according to the <see cref="DefaultByteOrder" />.
		/// </summary>
		public ulong GetUlong()
		{
			return GetUlong(DefaultByteOrder);
		}

		/// <summary>
		///   Get next byte on the byte stream and return the result in a <see cref="bool" />.
		///   Returns true if the next byte is non zero, false otherwise.
		/// </summary>
		public bool GetBool()
		{
			return GetByte() != 0;
		}

		/// <summary>
		///   Get next byte on the byte stream for length information. Then extract that number of bytes and return them in a
		///   byte array.
		/// </summary>
		public byte[] GetTinyByteArray()
		{
			// A length of at most 255, read as a single byte.
			var count = GetByte();
			return GetByteArray(count);
		}

		/// <summary>
		///   Get next two bytes on the byte stream for length information. Then extract that number of bytes and return them in a
		///   byte array.
		/// </summary>
		public byte[] GetByteArray()
		{
			// The length prefix uses the default byte order.
			var count = GetUshort();
			return GetByteArray(count);
		}

		/// <summary>
		///   Get next byte on the byte stream for length information. Then extract that number of ushorts and return them in an
		///   ushort array.
		/// </summary>
		public ushort[] GetTinyUshortArray()
		{
			var count = GetByte();
			return GetUshortArray(count);
		}

		/// <summary>
		///   Get next two bytes on the byte stream for length information. Then extract that number of ushorts and return them in an
		///   ushort array.
		/// </summary>
		public ushort[] GetUshortArray()
		{
			// The length and each element use the default byte order.
			ushort count = GetUshort();
			return GetUshortArray(count);
		}

		/// <summary>
		///   Get next <paramref name="count" /> bytes on the byte stream and return them in a byte array.
		/// </summary>
		public byte[] GetByteArray(int count)
		{
			// A count of zero gives an empty array and reads nothing.
			var result = new byte[count];
			for (int i = 0; i < count; i++)
			{
				result[i] = GetByte();
			}

			return result;
		}

		/// <summary>
		///   Get next <paramref name="count" /> ushorts on the byte stream and return them in an ushort array.
		/// </summary>
		public ushort[] GetUshortArray(int count)
		{
			var result = new ushort[count];
			for (int i = 0; i < count; i++)
			{
				// Each element uses the default byte order, not a byte order given elsewhere.
				result[i] = GetUshort();
			}

			return result;
		}

		/// <summary>
		///   Return next consecutive null-terminated list of UTF8 character bytes and return the result as a <see cref="string" />.
		/// </summary>
		public string GetNullTerminatedUtf8String()
		{
			// Searches ahead first, so a missing terminator leaves the index unchanged.
			int end = _idx;
			while (end < _bytes.Length && _bytes[end] != 0)
			{
				end++;
			}

			if (end >= _bytes.Length)
			{
				throw new InvalidOperationException("Expected a null-terminated string, but found no terminator in buffer");
			}

			string result = Encoding.UTF8.GetString(_bytes, _idx, end - _idx);
			// Moves past the zero byte so the next read starts after it.
			_idx = end + 1;
			return result;
		}
	}
}
