/*
 * Reply to starting events. It carries only the inherited error code.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseStartEvents : NhcCommandResponseRegular
    {
        public const string COMMAND_NAME = "startevents";

        public NhcCommandResponseStartEvents()
        {
            Command = COMMAND_NAME;
        }
    }
}
