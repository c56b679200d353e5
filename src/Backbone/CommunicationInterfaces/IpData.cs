using System.Net;

namespace Backbone.CommunicationInterfaces
{
    /// <summary>
    /// One device that answered the IP discovery: its address, module type (see Hal.Enums.ModuleTypeEnum) and MAC address.
    /// </summary>
    public class IpData
    {
        public IPAddress IpAddress { get; set; }

        public int Type { get; set; }

        public string MacAddress { get; set; }
    }
}
