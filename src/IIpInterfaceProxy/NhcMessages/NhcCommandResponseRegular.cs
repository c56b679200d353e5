/*
 * Base for replies whose payload is just an error code. Success is derived from that code.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public abstract class NhcCommandResponseRegular : NhcCommandResponse
    {
        protected NhcCommandResponseRegular()
        {
        }

        [DataMember(Name = "data", IsRequired = true, Order = 1)]
        public NhcCommandResponseErrorData Data { get; set; }

        /// <summary>
        /// True only when Error is 0. Reading Success while Data is null throws.
        /// </summary>
        public bool Success { get { return Data.Error == 0; } }
    }
}
