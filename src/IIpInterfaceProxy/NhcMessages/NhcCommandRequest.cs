/*
 * Abstract base of every outgoing command. Each subclass's constructor sets Command, which is
 * serialized as the required first member "cmd". AcceptVisitor gives double dispatch to
 * INhcCommandRequestVisitor.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public abstract class NhcCommandRequest : NhcMessage
    {
        protected NhcCommandRequest()
        {
        }

        [DataMember(Name = "cmd", IsRequired = true, Order = 0)]
        public string Command { get; protected set; }

        /// <summary>
        /// Each override calls visitor.Visit(this), so the overload for the concrete type is
        /// chosen.
        /// </summary>
        public abstract void AcceptVisitor(INhcCommandRequestVisitor visitor);
    }
}
