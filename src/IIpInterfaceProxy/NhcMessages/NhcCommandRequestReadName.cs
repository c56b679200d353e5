/*
 * Command that reads the name stored for one id. Replies include NhcCommandResponseReadNameError
 * under the same command name.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestReadName : NhcCommandRequest
    {
        private const string COMMAND_NAME = "readusername";
        
        public NhcCommandRequestReadName()
        {
            Command = COMMAND_NAME;
        }

        /// <summary>
        /// Order 1 places "id" right after "cmd", which has Order 0.
        /// </summary>
        [DataMember(Name = "id", IsRequired = true, Order = 1)]
        public uint Id { get; set; }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
