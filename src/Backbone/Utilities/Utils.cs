/*
 * Static helpers: ceiling division, element-by-element equality for arrays and lists, conversion
 * between UTF-8 strings and bytes, and rendering numbers as uppercase hexadecimal ASCII bytes,
 * most significant digit first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Backbone.Utilities
{
	public static class Utils
	{
		public static int E_ERROR = 1;
		public static int E_UNEXPECTED_ERROR = 2;

		// for communicating (de)compression progress to GUI
		public delegate void ProgressUpdateDelegate(int percentage);

		// communicate messages to GUI
		public delegate void WriteLineDelegate(string message, params object[] parameters);

		public static int CeilingOfDiv(int a, int b)
		{
			// Adds one whenever there is a remainder: 7/2 gives 3+1 = 4, and 6/2 gives 3. When b
			// is zero it throws DivideByZeroException.
			return (a/b) + (a%b == 0 ? 0 : 1);
		}

		public static bool ArraysAreEqual(Array array1, Array array2)
		{
			// The same reference, including two nulls, counts as equal; if only one side is null
			// they are not equal.
			if (ReferenceEquals(array1, array2)) return true;
			if (array1 == null || array2 == null) return false;
			if (array1.Length != array2.Length) return false;

			IList l1 = array1;
			IList l2 = array2;

			for (int i = 0; i < array1.Length; i++)
			{
				// Elements are compared with object.Equals, so nested arrays are compared by
				// reference, not by their contents.
				if (!Equals(l1[i], l2[i]))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Maps one nibble to its hex digit: 0..9 become '0'..'9' and 10..15 become 'A'..'F', so 11
		/// gives 'B'.
		/// </summary>
		private static byte ToAscii(uint x)
		{
			if (x < 10)
			{
				return (byte) (x + '0');
			}

			if (x < 16)
			{
				return (byte) (x + 'A' - 10);
			}

			throw new ApplicationException(
				string.Format("Cannot convert {0} to ASCII, only values 0..15 are valid.", x));
		}

		public static byte[] StrToByteArray(string str)
		{
			var encoding = new UTF8Encoding();
			return encoding.GetBytes(str);
		}

		public static string ByteArrayToStr(byte[] arr)
		{
			var encoding = new UTF8Encoding();
			return encoding.GetString(arr);
		}

		public static byte[] ToReadableBytes(byte nr)
		{
			byte[] res = new byte[2];
			// The high nibble comes first, so 0x3C gives the ASCII bytes of "3C".
			res[0] = ToAscii((uint) ((nr >> 4) & 0xF));
			res[1] = ToAscii(nr & 0xFu);
			return res;
		}

		public static byte[] ToReadableBytes(ushort nr)
		{
			byte[] res = new byte[4];
			// Shifts by 12, 8, 4 and 0 take the nibbles from the top down, so 0x12AB gives "12AB".
			res[0] = ToAscii((uint) ((nr >> 12) & 0xF));
			res[1] = ToAscii((uint) ((nr >> 8) & 0xF));
			res[2] = ToAscii((uint) ((nr >> 4) & 0xF));
			res[3] = ToAscii(nr & 0xFu);
			return res;
		}

		public static byte[] ToReadableBytes(uint nr)
		{
			byte[] res = new byte[8];
			res[0] = ToAscii((nr >> 28) & 0xF);
			res[1] = ToAscii((nr >> 24) & 0xF);
			res[2] = ToAscii((nr >> 20) & 0xF);
			res[3] = ToAscii((nr >> 16) & 0xF);
			res[4] = ToAscii((nr >> 12) & 0xF);
			res[5] = ToAscii((nr >> 8) & 0xF);
			res[6] = ToAscii((nr >> 4) & 0xF);
			res[7] = ToAscii(nr & 0xFu);
			return res;
		}

		public static byte[] ToReadableBytes(byte[] data)
		{
			// Each byte becomes two hex characters, so the output is twice the input length; an
			// empty array gives an empty result.
			byte[] res = new byte[2*data.Length];

			uint idx = 0;
			foreach (byte b in data)
			{
				res[idx++] = ToAscii((uint) ((b >> 4) & 0xF));
				res[idx++] = ToAscii(b & 0xFu);
			}

			return res;
		}

		/// <summary>
		/// Weak implementation because generic interface implementation (IList) causes duplicate method errors on Android
		/// </summary>
		internal static bool ListsAreEqual<T>(List<T> l1, List<T> l2)
		{
			// Same rules as ArraysAreEqual, applied to lists.
			if (ReferenceEquals(l1, l2)) return true;
			if (l1 == null || l2 == null) return false;
			if (l1.Count != l2.Count) return false;

			for (int i = 0; i < l1.Count; i++)
			{
				if (!Equals(l1[i], l2[i]))
				{
					return false;
				}
			}

			return true;
		}
	}
}
