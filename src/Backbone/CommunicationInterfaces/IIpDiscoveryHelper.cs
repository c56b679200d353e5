/*
 * Declares the network queries a discovery step uses: the broadcast addresses to send to, the
 * local interfaces allowed for use, and the interface that matches a given address string.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;

namespace Backbone.CommunicationInterfaces
{
    public interface IIpDiscoveryHelper
    {
        IEnumerable<IPAddress> GetBroadcastRanges();
        List<UnicastIPAddressInformation> FindAllAllowedIpInterfaces();
        UnicastIPAddressInformation GetConnectedIpInterface(string autoIPaddress);
    }
}
