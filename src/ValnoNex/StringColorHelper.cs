namespace ValnoNex
{
	using System;

	using Android.Graphics;
	using Android.Text;
	using Android.Text.Style;
	using Android.Widget;


	public class StringColorHelper
	{
		/// <summary>
		/// Changes the color of the text.
		/// </summary>
		/// <returns>The text color.</returns>
		/// <param name="content">Content.</param>
		/// <param name="color">Color.</param>
		public static SpannableString ChangeTextColor(string content, Color color, int startPosition, int endPosition)
		{
			// Returns null for null or whitespace content, an empty or reversed range, or any
			// bound outside the text. The end position is exclusive.
			SpannableString text = null;

			try
			{
				if(!String.IsNullOrWhiteSpace(content))
				{
					if(startPosition >= endPosition || startPosition < 0 || endPosition < 0 || startPosition > content.Length || endPosition > content.Length)
					{
						return text;
					}

					text = new SpannableString(content);
					text.SetSpan(new ForegroundColorSpan(color), startPosition, endPosition, SpanTypes.ExclusiveExclusive);
				}
			}
			catch
			{
				// ignored
			}

			return text;
		}

		/// <summary>
		/// Formats the text.
		/// </summary>
		/// <param name="label">Label.</param>
		/// <param name="formatText">Text to color.</param>
		public static void FormatText(TextView label, string formatText)
		{
			// Only the first occurrence of formatText is colored. If it is not found, the label is
			// left untouched.
			int minuteSecondsIndex = label.Text.IndexOf(formatText);

			if(minuteSecondsIndex != -1)
			{
				label.TextFormatted = ChangeTextColor(label.Text, Color.Black, minuteSecondsIndex, minuteSecondsIndex + formatText.Length);
			}
		}
	}
}
