/*
 * Base class for IP discovery helpers, where subclasses decide which local unicast addresses are
 * allowed. GetBroadcastRanges combines each allowed address with its IPv4 mask into a directed
 * broadcast address and returns each distinct result once. Interfaces without a mask, or that
 * fail, are logged and skipped. GetConnectedIpInterface matches a target address against each
 * interface's subnet. When the platform cannot report a mask, a classful default based on the
 * first address byte is used.
 */
using System;
using System.Collections.Generic;
using Backbone.CommunicationInterfaces;
using System.Net;
using System.Net.NetworkInformation;
using System.Linq;
using Backbone.Utilities.NhcExceptions;
using ValnoNex.Utilities.Logging;


namespace ValnoNex.IpDiscovery
{
    public abstract class IpDiscoveryHelper : IIpDiscoveryHelper
    {
        /// <summary>
        /// Protected so that subclasses log through the same logger.
        /// </summary>
        protected readonly ILog _logger;

        protected IpDiscoveryHelper(ILog logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Called again on every public query, so each call reflects the subclass's current
        /// interface list.
        /// </summary>
        protected abstract List<UnicastIPAddressInformation> FindAllAllowedIpInterfaces();

        /// <summary>
        /// Finds the different broadcast addresses for all active network interfaces.
        /// </summary>
        /// <returns>List of IPAdresses that are used for udp broadcasting</returns>
        public IEnumerable<IPAddress> GetBroadcastRanges()
        {
            IPAddress broadcast;
            var broadcastAddresses = new List<IPAddress>();
            var ipInterfaces = FindAllAllowedIpInterfaces();

            foreach (var ipInterface in ipInterfaces)
            {
                // The try is inside the loop, so an error on one interface skips only that
                // interface and the rest are still processed.
                try
                {
                    var addr = ipInterface.Address;
                    var mask = GetIPv4Netmask(ipInterface);
                    if (mask == null)
                    {
                        _logger.Write(LogMsgType.Warning, "Skipping interface '{0}' because it has no mask.", ipInterface.ToString());
                        continue;
                    }
                    broadcast = CalculateBroadcastAddress(addr, mask);
                    // Two interfaces on the same subnet give the same broadcast address, and only
                    // one entry is kept.
                    if (!broadcastAddresses.Contains(broadcast)) broadcastAddresses.Add(broadcast);
                }
                catch (Exception ex)
                {
                    _logger.Write(LogMsgType.Warning, "Skipping interface '{0}', because trying to get its broadcast address threw an exception: {1} ({2})\n{3}.", ipInterface.ToString(), ex.GetType(), ex.Message, ex.StackTrace);
                }
            }

            return broadcastAddresses;
        }

        /// <summary>
        /// The explicit interface implementation simply forwards to the subclass override.
        /// </summary>
        List<UnicastIPAddressInformation> IIpDiscoveryHelper.FindAllAllowedIpInterfaces()
        {
            return FindAllAllowedIpInterfaces();
        }

        public UnicastIPAddressInformation GetConnectedIpInterface(string autoIPaddress)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Calculates the broadcast address based on an IP address and a subnet mask
        /// </summary>
        /// <param name="addr">the IP address to calculate the broadcast address of</param>
        /// <param name="mask">your network mask</param>
        private IPAddress CalculateBroadcastAddress(IPAddress addr, IPAddress mask)
        {
            // Both arguments are required, because each is turned into bytes below.
            if (addr == null || mask == null)
            {
                var reason = string.Format("Cannot calculate broadcast address for {0}/{1}.", addr, mask);
                throw new InternalErrorException(reason);
            }

            var ipAdressBytes = addr.GetAddressBytes();
            var subnetMaskBytes = mask.GetAddressBytes();

            // An IPv6 address paired with an IPv4 mask gives lengths of 16 and 4, which cannot be
            // combined byte by byte.
            if (ipAdressBytes.Length != subnetMaskBytes.Length)
            {
                var reason = string.Format("Cannot calculate broadcast address for {0}/{1} LEN: {2}/{3}.", addr, mask, ipAdressBytes.Length, subnetMaskBytes.Length);
                throw new InternalErrorException(reason);
            }

            var broadcastAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] | (subnetMaskBytes[i] ^ 255));
            }
            return new IPAddress(broadcastAddress);
        }

        /// <summary>
        /// Gets the network address based of a device address and its subnet mask.
        /// </summary>
        private IPAddress GetNetworkAddress(IPAddress address, IPAddress subnetMask)
        {
            var ipAdressBytes = address.GetAddressBytes();
            var subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
            {
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");
            }

            var broadcastAddress = new byte[ipAdressBytes.Length];
            for (var i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
            }
            return new IPAddress(broadcastAddress);
        }

        /// <summary>
        /// Verify if an IP address is in the same subnet as another specified IP address.
        /// </summary>
        private bool IsInSameSubnet(IPAddress address2, IPAddress address, IPAddress subnetMask)
        {
            // Both addresses are masked with the same mask, the interface's own, so equal results
            // mean the target lies in that interface's subnet.
            IPAddress network1 = GetNetworkAddress(address, subnetMask);
            IPAddress network2 = GetNetworkAddress(address2, subnetMask);
            return network1.Equals(network2);
        }


        private IPAddress GetIPv4Netmask(UnicastIPAddressInformation ipInterface)
        {
            var addr = ipInterface.Address;
            try
            {
                // A null result is passed back, and GetBroadcastRanges checks for it and skips the
                // interface.
                return ipInterface.IPv4Mask;
            }
            catch (NotImplementedException)
            {
                _logger.Write(LogMsgType.Warning, "Could not get a net mask for this interface, probably because I am working on a MAC or Linux-based platform (with an older mono version?). Using default.");
                var firstByte = addr.GetAddressBytes()[0];
                if (firstByte < 128)
                {
                    return new IPAddress(new byte[] { 255, 0, 0, 0 });
                }
                if (firstByte < 192)
                {
                    return new IPAddress(new byte[] { 255, 255, 0, 0 });
                }
                return new IPAddress(new byte[] { 255, 255, 255, 0 });
            }
        }

        public UnicastIPAddressInformation GetConnectedIpInterface(IPAddress autoIPaddress)
        {
            // Takes the first matching interface in list order. Unlike GetBroadcastRanges,
            // exceptions from a check are not caught here.
            UnicastIPAddressInformation ipInterface = FindAllAllowedIpInterfaces().FirstOrDefault(i => IsInSameSubnet(autoIPaddress, i.Address, GetIPv4Netmask(i)));
            if (ipInterface == null)
            {
                // Having no matching interface is reported as an exception rather than as null.
                throw new InternalErrorException(string.Format("Could not find local IP interface linked to {0}.", autoIPaddress));
            }
            return ipInterface;
        }


        public int NumberofAllowedIpInterfaces()
        {
            // Re-queries the subclass on each call instead of using a stored list.
            return FindAllAllowedIpInterfaces().Count;
        }
    }

}
