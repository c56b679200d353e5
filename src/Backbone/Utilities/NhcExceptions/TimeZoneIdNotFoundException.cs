/*
 * Exception that holds the time zone ID that was asked for but not found. The ID is a published
 * parameter and is quoted in the ToString message.
 */
namespace Backbone.Utilities.NhcExceptions
{
	public class TimeZoneIdNotFoundException : NhcException
	{
		public TimeZoneIdNotFoundException(string requestedId) : base(NhcExceptionId.TimeZoneIdNotFound)
		{
			RequestedId = requestedId;
		}

		[PublishAsParameter]
		public string RequestedId { get; private set; }

		public override string ToString()
		{
			return string.Format("There is no NhcTimeZone with ID '{0}'", RequestedId);
		}
	}
}
