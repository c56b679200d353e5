/*
 * Declares discovery as one call that returns the endpoints it found as a sequence of IpData.
 */
using System.Collections.Generic;

namespace Backbone.CommunicationInterfaces
{
    public interface IIpDeviceEnumerator
    {
        IEnumerable<IpData> ExecuteDiscovery();
    }
}
