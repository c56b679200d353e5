/*
 * Command that reads user data for an id. Both the id and the length are required members.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestReadUserData : NhcCommandRequest
    {
        public const string COMMAND_NAME = "readuserdata";
        
        public NhcCommandRequestReadUserData()
        {
            Command = COMMAND_NAME;
        }

        [DataMember(Name = "id", IsRequired = true, Order = 1)]
        public uint Id { get; set; }

        /// <summary>
        /// Length is sent as given. Nothing here checks it against any stored data.
        /// </summary>
        [DataMember(Name = "len", IsRequired = true, Order = 2)]        
        public uint Length { get; set; }
        
        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
