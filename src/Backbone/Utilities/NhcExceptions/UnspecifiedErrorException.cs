/*
 * General exception whose message is formatted once, in the constructor, and then stored as a
 * published parameter.
 */
namespace Backbone.Utilities.NhcExceptions
{
	public class UnspecifiedErrorException : NhcException
	{
		public UnspecifiedErrorException(string message, params object[] parameters) : base(NhcExceptionId.UnspecifiedError)
		{
			// Formatting happens here, so a bad format string throws FormatException from the
			// constructor itself.
			InnerMessage = string.Format(message, parameters);
		}

		[PublishAsParameter]
		public string InnerMessage { get; private set; }

		public override string ToString()
		{
			return string.Format("Unspecified error: {0}", InnerMessage);
		}
	}
}
