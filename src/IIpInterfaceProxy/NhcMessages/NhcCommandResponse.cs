using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public abstract class NhcCommandResponse : NhcMessage
    {
        protected NhcCommandResponse()
        {
        }

        /// <summary>
        /// The setter is public so deserialization can fill in the command name.
        /// </summary>
        [DataMember(Name = "cmd", IsRequired = true, Order = 0)]
        public string Command { get; set; }

        /// <summary>
        /// The error of an error reply to a command whose data is normally something else, such as a
        /// list; set by NhcMessageFactory, null otherwise.
        /// </summary>
        public NhcCommandResponseErrorData ErrorData { get; set; }
    }
}
