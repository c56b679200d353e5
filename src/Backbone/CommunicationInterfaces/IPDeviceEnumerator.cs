using System;
using System.Collections.Generic;

namespace Backbone.CommunicationInterfaces
{
    /// <summary>
    /// Finds the devices on the local networks that answer the IP discovery broadcast.
    /// </summary>
    public class IPDeviceEnumerator : IIpDeviceEnumerator
    {
        private readonly IIpDiscoveryHelper _ipDiscoveryHelper;

        public IPDeviceEnumerator(IIpDiscoveryHelper ipDiscoveryHelper)
        {
            _ipDiscoveryHelper = ipDiscoveryHelper;
        }

        public IEnumerable<IpData> ExecuteDiscovery()
        {
            throw new NotImplementedException("The discovery protocol is not written yet.");
        }
    }
}
