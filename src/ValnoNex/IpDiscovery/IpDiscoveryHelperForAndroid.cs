/*
 * Collects the device's usable IPv4 addresses on Android by walking Java.Net.NetworkInterface and
 * returning them as .NET UnicastIPAddressInformation objects. Interfaces that are down or loopback
 * are skipped; on each remaining interface, every address that parses and is four bytes long
 * becomes an AndroidUnicastIPAddressInformation, which turns the Java prefix length into an IPv4
 * mask. Only Address and IPv4Mask return values; the other members throw NotImplementedException,
 * so consumers of the list can read just those two.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using Android.Content;
using Android.Runtime;
using Java.Net;
using ValnoNex.Utilities.Logging;

namespace ValnoNex.IpDiscovery
{
    public class IpDiscoveryHelperForAndroid:IpDiscoveryHelper
    {
        public IpDiscoveryHelperForAndroid(ILog logger) : base(logger)
        {
        }

        /// <summary>
        /// Overrides the base helper's interface scan; the list is empty when no address passes the
        /// checks, and each skip is logged as a warning.
        /// </summary>
        protected override List<UnicastIPAddressInformation> FindAllAllowedIpInterfaces()
        {
            var allowedInterfaces = new List<UnicastIPAddressInformation>();
            var en = Java.Net.NetworkInterface.NetworkInterfaces;
            while (en.HasMoreElements)
            {
                // JavaCast converts the enumerated Java object into the NetworkInterface binding
                // before its properties are read.
                var netIf = en.NextElement().JavaCast<Java.Net.NetworkInterface>();
                if (!netIf.IsUp)
                {
                    _logger.Write(LogMsgType.Warning, "Skipping interface '{0}' because it is not 'up'.", netIf.Name);
                    continue;
                }
                if (netIf.IsLoopback)
                {
                    _logger.Write(LogMsgType.Warning, "Skipping interface '{0}' because it is a loopback interface.", netIf.Name);
                    continue;
                }
                foreach (var netifAddr in netIf.InterfaceAddresses)
                {
                    IPAddress address;
                    // A HostAddress string that IPAddress cannot parse skips only this address;
                    // the loop continues with the interface's next address.
                    if (!IPAddress.TryParse(netifAddr.Address.HostAddress, out address))
                    {
                        _logger.Write(LogMsgType.Warning, "Skipping interface '{0}' because it has no unicast address.", netIf.Name);
                        continue;
                    }

                    var bytes = address.GetAddressBytes();
                    // IPv4 addresses give 4 bytes and IPv6 ones 16, so only IPv4 entries are kept.
                    if (bytes.Length != 4) // Ignore IpV6 addresses
                    {
                        _logger.Write(LogMsgType.Warning, "Skipping interface '{0}' because its unicast address counts {1} bytes (expecting 4).", netIf.Name, address.GetAddressBytes().Length);
                        continue;
                    }

                    var prefixLength = netifAddr.NetworkPrefixLength;

                    allowedInterfaces.Add(new AndroidUnicastIPAddressInformation(address, prefixLength));
                }
            }
            return allowedInterfaces;
        }
    }

    public class AndroidUnicastIPAddressInformation : UnicastIPAddressInformation
    {
        private readonly IPAddress _address;
        private readonly IPAddress _mask;

        public AndroidUnicastIPAddressInformation(IPAddress address, short prefixLength)
        {
            _address = address;

            // For prefixLength 24, -1 << 8 gives 0xFFFFFF00, the mask in host order with the top
            // 24 bits set.
            var maskInt = (uint)(-1 << (32 - prefixLength) & -1);
            _mask = new IPAddress((uint)IPAddress.HostToNetworkOrder((int)maskInt));
        }

        public override IPAddress Address { get { return _address; } }
        public override IPAddress IPv4Mask { get { return _mask; } }

        public override bool IsDnsEligible { get { throw new NotImplementedException(); } }
        public override bool IsTransient { get { throw new NotImplementedException(); } }
        public override long AddressPreferredLifetime { get { throw new NotImplementedException(); } }
        public override long AddressValidLifetime { get { throw new NotImplementedException(); } }
        public override long DhcpLeaseLifetime { get { throw new NotImplementedException(); } }
        public override DuplicateAddressDetectionState DuplicateAddressDetectionState { get { throw new NotImplementedException(); } }
        public override PrefixOrigin PrefixOrigin { get { throw new NotImplementedException(); } }
        public override SuffixOrigin SuffixOrigin { get { throw new NotImplementedException(); } }
    }
}
