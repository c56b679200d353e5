/*
 * Exception for a code path marked as unreachable. It keeps a format string and its arguments, and
 * ToString combines them.
 */
namespace Backbone.Utilities.NhcExceptions
{
	public class ShouldNotBeReachedException : NhcException
	{
		private readonly object[] _parameters;
		private readonly string _text;

		public ShouldNotBeReachedException(string txt, params object[] parameters)
			: base(NhcExceptionId.ShouldNotBeReached)
		{
			_text = txt;
			_parameters = parameters;
		}

		public override string ToString()
		{
			// Formatting waits until ToString, so a bad format string or too few parameters throws
			// FormatException here, not when the exception is built.
			return string.Format(_text, _parameters);
		}
	}
}
