/*
 * Error-code-only reply under the "readusername" command.
 */
using System.Runtime.Serialization;

namespace IIpInterfaceProxy.NhcMessages
{
    [DataContract]
    public class NhcCommandResponseReadNameError : NhcCommandResponseRegular
    {
        public const string COMMAND_NAME = "readusername";

        public NhcCommandResponseReadNameError()
        {
            Command = COMMAND_NAME;
        }
    }
}
