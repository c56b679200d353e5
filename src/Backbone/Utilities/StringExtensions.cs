using System.Text.RegularExpressions;

namespace Backbone.Utilities
{
	public static class StringExtensions
	{
		/// <summary>
		/// Anchored, so the whole string must be an optional sign followed by digits.
		/// </summary>
		private static readonly Regex _isIntRegex = new Regex("^[+\\-]?[0-9]+\\z", RegexOptions.Compiled);

		public static bool IsInt(this string s)
		{
			return _isIntRegex.IsMatch(s);
		}

		public static string DoubleCurlyBraces(this string source)
		{
			// Makes text safe to pass as a format string, so "{x}" prints literally.
			return source.Replace("{", "{{").Replace("}", "}}");
		}
	}
}
