/*
 * Parses hex text, so "1F" gives 31; a "0x" prefix is rejected.
 */
using System.Globalization;

namespace Backbone.Utilities
{
	public class StringConverter
	{
		public static int ToIntAsHex(string str)
		{
			return int.Parse(str, NumberStyles.AllowHexSpecifier);
		}
	}
}
