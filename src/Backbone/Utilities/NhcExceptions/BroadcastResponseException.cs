using System;

namespace Backbone.Utilities.NhcExceptions
{
	/// <summary>
	/// An answer to a broadcast with the wrong length (BroadcastResponseIncorrectLength) or the wrong
	/// command bytes (BroadcastResponseIncorrectCommand).
	/// </summary>
	public class BroadcastResponseException : NhcException
	{
		public BroadcastResponseException(NhcExceptionId id, byte[] response) : base(id)
		{
			Response = BitConverter.ToString(response);
		}

		[PublishAsParameter]
		public string Response { get; private set; }

		public override string ToString()
		{
			return string.Format("Incorrect broadcast response: {0}.", Response);
		}
	}
}
