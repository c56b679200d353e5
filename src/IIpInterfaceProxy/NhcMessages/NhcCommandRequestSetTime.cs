/*
 * Command that sets the time. Time is a required string, sent as given and not validated here.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
	[DataContract]
	public class NhcCommandRequestSetTime : NhcCommandRequest
	{
        public const string COMMAND_NAME = "settime";

		public NhcCommandRequestSetTime()
		{
            Command = COMMAND_NAME;
		}

	    [DataMember(Name = "time", IsRequired = true, Order = 1)]
	    public string Time { get; set; }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
	}
}
