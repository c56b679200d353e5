/*
 * Command that writes user data for an id. It carries a length and a value array, both required.
 */
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestUpdateUserData : NhcCommandRequest
    {
        public const string COMMAND_NAME = "updateuserdata";
        public NhcCommandRequestUpdateUserData()
        {
            Command = COMMAND_NAME;
        }

        [DataMember(Name = "id", IsRequired = true, Order = 1)]
        public uint Id { get; set; }

        /// <summary>
        /// Length is an independent member. Nothing here derives it from Value or checks that the
        /// two agree.
        /// </summary>
        [DataMember(Name = "len", IsRequired = true, Order = 2)]
        public uint Length { get; set; }

        [DataMember(Name = "value", IsRequired = true, Order = 3)]
        public uint[] Value { get; set; }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
