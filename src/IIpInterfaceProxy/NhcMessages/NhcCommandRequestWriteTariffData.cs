/*
 * Message that writes tariff strings under "data". The default constructor starts with an empty
 * list, so a message built without data serializes an empty list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandRequestWriteTariffData : NhcCommandRequest
    {
        private const string COMMAND_NAME = "writetariffdata";

        public NhcCommandRequestWriteTariffData()
        {
            Command = COMMAND_NAME;
            Data = new List<string>();
        }

        /// <summary>
        /// Unlike the energy write, no length member is sent beside the data.
        /// </summary>
        [DataMember(Name = "data")]
        public IEnumerable<string> Data { get; set; }

        public override void AcceptVisitor(INhcCommandRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
