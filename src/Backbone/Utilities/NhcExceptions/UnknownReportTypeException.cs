/*
 * Exception that holds a report type name that was not recognised. The name is a published
 * parameter and appears in ToString's message.
 */
namespace Backbone.Utilities.NhcExceptions
{
	public class UnknownReportTypeException : NhcException
	{
		public UnknownReportTypeException(string requestedReportType) : base(NhcExceptionId.UnknownReportType)
		{
			RequestedReportType = requestedReportType;
		}

		[PublishAsParameter]
		public string RequestedReportType { get; private set; }

		public override string ToString()
		{
			return string.Format("Unknown report type: {0}", RequestedReportType);
		}
	}
}
