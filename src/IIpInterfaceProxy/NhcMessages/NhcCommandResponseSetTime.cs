/*
 * Reply to setting the time. It carries only the inherited error code.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseSetTime : NhcCommandResponseRegular
    {
        public const string COMMAND_NAME = "settime";

        public NhcCommandResponseSetTime()
        {
            Command = COMMAND_NAME;
        }
    }
}
