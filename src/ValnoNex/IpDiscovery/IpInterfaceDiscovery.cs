/*
 * Runs an IP device discovery for a fixed time and keeps answers whose Type is 14 or 59. It
 * reduces entries sharing a MAC address to the first one. It returns a result only when exactly
 * one such interface remains. With zero or several, it logs an error listing every answering
 * device and returns an empty list. Any exception is logged and also gives an empty list, so
 * callers only ever see a list of zero or one items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Backbone.CommunicationInterfaces;
using ValnoNex.Utilities.Logging;
using Backbone.Utilities;
using System.Net.NetworkInformation;
using System.Globalization;

namespace ValnoNex.IpDiscovery
{
    public class IpInterfaceDiscovery
    {
        /// <summary>
        /// How long the discovery collects answers, in milliseconds.
        /// </summary>
        public int DiscoveryTimeOut = 1500;

        private readonly ILog _logger;
        private readonly IIpDiscoveryHelper _ipDiscoveryHelper;

        public IpInterfaceDiscovery(ILog logger, IIpDiscoveryHelper ipDiscoveryHelper)
        {
            _logger = logger;
            _ipDiscoveryHelper = ipDiscoveryHelper;
        }

        public List<IpData> ExecuteDiscoveryForIpInterface()
        {
            try
            {
                _logger.Write(LogMsgType.Note, "Running IpDiscovery v" + AssemblyTools.AssemblyVersion.ToString(CultureInfo.InvariantCulture));
                var deviceFinder = new IPDeviceEnumerator(_ipDiscoveryHelper) { TimeOut = DiscoveryTimeOut };
                var devices = deviceFinder.ExecuteDiscovery();
                var ipInterfaces = devices.Where(d => (d.Type == 14) || (d.Type == 59)).ToList();
                // Collapses repeated answers with the same MAC address to the first one seen, so
                // one interface reported several times still counts once.
                ipInterfaces = ipInterfaces.GroupBy(d => d.MacAddress).Select(d => d.First()).ToList();
                
                // Both zero and several matches give an empty list. The error log distinguishes
                // them.
                if (ipInterfaces.Count != 1)
                {
                    GenerateErrorMessage(devices);
                    return new List<IpData>();
                }
                return ipInterfaces;
            }
            catch (Exception ex)
            {
                _logger.Write(ex);
                return new List<IpData>();
            }
        }

        void GenerateErrorMessage(IEnumerable<IpData> devices)
        {
            // Built from all answering devices, not only the filtered ones, so other device types
            // also appear with their Type in parentheses.
            string macAddresses = devices.Aggregate(
                string.Empty,
                (current, ipd) =>
                current + string.Format(" 0x{0}({1})", ipd.MacAddress, ipd.Type));


            // This count also covers all answering devices, so it can differ from the number of
            // interfaces that failed the exactly-one check.
            string error = "Could not find exactly 1 IP interface (found " + devices.Count();

            if (!devices.Any())
            {
                error += ").";
            }
            else
            {
                error += ", MAC addresses: " + macAddresses + ").";
            }
            _logger.Write(LogMsgType.Error, error);
        }
    }
}
