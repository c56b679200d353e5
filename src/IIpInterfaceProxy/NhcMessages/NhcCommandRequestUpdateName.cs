/*
 * Command that writes a name for an id. Both are required and serialized in the order cmd, id,
 * name.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestUpdateName : NhcCommandRequest
    {
        private const string COMMAND_NAME = "updateusername";

        public NhcCommandRequestUpdateName()
        {
            Command = COMMAND_NAME;
        }

        [DataMember(Name = "id", IsRequired = true, Order = 1)]
        public uint Id { get; set; }        

        [DataMember(Name = "name", IsRequired = true, Order = 2)]        
        public string Name { get; set; }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
