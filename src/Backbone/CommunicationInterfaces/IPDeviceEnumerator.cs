using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Backbone.Utilities;
using Backbone.Utilities.NhcExceptions;
using Hal;
using Hal.Enums;

namespace Backbone.CommunicationInterfaces
{
    /// <summary>
    /// Finds the devices on the local networks that answer the IP discovery broadcast. The request
    /// (Broadcast, IPDiscovery) goes to every broadcast address of the helper on the service port;
    /// an answer is BroadcastAnswer, IPDiscovery, the module type, a 6-byte MAC address and the
    /// IPv4 address, one byte each for the first three.
    /// </summary>
    public class IPDeviceEnumerator : IIpDeviceEnumerator
    {
        private const int ANSWER_LENGTH = 3 + 6 + 4;
        private readonly IIpDiscoveryHelper _ipDiscoveryHelper;

        public IPDeviceEnumerator(IIpDiscoveryHelper ipDiscoveryHelper)
        {
            _ipDiscoveryHelper = ipDiscoveryHelper;
            TimeOut = 1500;
        }

        /// <summary>
        /// How long answers are collected after the request is sent, in milliseconds.
        /// </summary>
        public int TimeOut { get; set; }

        /// <summary>
        /// Blocks for TimeOut. A bad answer is skipped, and so is a broadcast address the request
        /// cannot be sent to.
        /// </summary>
        public IEnumerable<IpData> ExecuteDiscovery()
        {
            var devices = new List<IpData>();
            using (var udpClient = new UdpClient(0) { EnableBroadcast = true })
            {
                var request = new ByteListBuilder().AddByte((byte)MessageTypeEnum.Broadcast).AddByte((byte)BroadcastTypeEnum.IPDiscovery).BuildAsArray();
                foreach (var broadcastAddress in _ipDiscoveryHelper.GetBroadcastRanges())
                {
                    try
                    {
                        udpClient.Send(request, request.Length, new IPEndPoint(broadcastAddress, NhcConstants.DEFAULT_SERVICE_PORT));
                    }
                    catch (SocketException)
                    {
                    }
                }

                var stopwatch = Stopwatch.StartNew();
                long left;
                while ((left = TimeOut - stopwatch.ElapsedMilliseconds) > 0 && udpClient.Client.Poll((int)left * 1000, SelectMode.SelectRead))
                {
                    var sender = new IPEndPoint(IPAddress.Any, 0);
                    try
                    {
                        devices.Add(ParseAnswer(udpClient.Receive(ref sender)));
                    }
                    catch (NhcException)
                    {
                    }
                }
            }
            return devices;
        }

        private static IpData ParseAnswer(byte[] answer)
        {
            if (answer.Length != ANSWER_LENGTH)
            {
                throw new BroadcastResponseException(NhcExceptionId.BroadcastResponseIncorrectLength, answer);
            }
            var parser = new ByteArrayParser(answer);
            if (parser.GetByte() != (byte)MessageTypeEnum.BroadcastAnswer || parser.GetByte() != (byte)BroadcastTypeEnum.IPDiscovery)
            {
                throw new BroadcastResponseException(NhcExceptionId.BroadcastResponseIncorrectCommand, answer);
            }
            return new IpData
            {
                Type = parser.GetByte(),
                MacAddress = BitConverter.ToString(parser.GetByteArray(6)).Replace("-", string.Empty),
                IpAddress = new IPAddress(parser.GetByteArray(4))
            };
        }
    }
}
