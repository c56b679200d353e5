// Stand-in for the controller device (see Program.cs): not product code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Backbone.Utilities;
using Hal;
using Hal.Enums;
using IIpInterfaceProxy.NhcMessages;
using Stub;

namespace Controller
{
    /// <summary>
    /// One controller: answers the discovery broadcast as an IpModule with its own address and MAC,
    /// and serves the line protocol on TCP 8081 (one JSON object per line, CR LF). Names and user
    /// data go through the simulator's model (src/Stub), so what it is sent is what it answers for
    /// the rest of its run; the energy channels and tariffs are kept here.
    /// </summary>
    public class ControllerDevice : IDisposable
    {
        private const int TCP_PORT = 8081;
        private const string DEFAULT_CONFIG = "ValnoNex.Shared.Stub.simulator_config.xml";
        private const uint NOK = 1;
        private static readonly string[] EnergyCommands = { "listenergy", "getenergydata", "readtariffdata", "clearenergychanneldata", "writeenergychanneldata", "writetariffdata", "resetwritetariff", "committariffdata" };

        private readonly IPAddress _address = IPAddress.Parse("10.77.0.1");
        private readonly byte[] _mac = { 0x02, 0x00, 0x00, 0x00, 0x00, 0x01 };
        private readonly string _apiVersion = "1.19";
        private readonly bool _refuseTcp;
        private readonly uint _energyError;
        private readonly ResponseGenerator _responseGenerator;
        private readonly NhcMessageFactory _messageFactory = new NhcMessageFactory();
        private readonly UdpClient _udpClient = new UdpClient();
        private readonly TcpListener _listener;
        private readonly List<TcpClient> _clients = new List<TcpClient>();

        private readonly NhcCommandResponseListEnergyChannelsDataElement[] _channels =
        {
            new NhcCommandResponseListEnergyChannelsDataElement { Channel = 0, Name = "Electricity", Type = (int)EnergyTypeEnum.Electricity, Energy = 0, Live = 1, StartDate = "", EndDate = "" },
            new NhcCommandResponseListEnergyChannelsDataElement { Channel = 1, Name = "Gas", Type = (int)EnergyTypeEnum.Gas, Energy = 0, Live = 0, StartDate = "", EndDate = "" },
        };
        /// <summary>
        /// Per channel: value by time (yyyyMMddHHmm).
        /// </summary>
        private readonly Dictionary<int, SortedDictionary<string, int>> _energyData = new Dictionary<int, SortedDictionary<string, int>>
        {
            { 0, new SortedDictionary<string, int>() }, { 1, new SortedDictionary<string, int>() }
        };
        /// <summary>
        /// Action states listed by listactions: value1 by the action's id as a number (its config id is hexadecimal).
        /// </summary>
        private readonly Dictionary<uint, uint> _actionStates = new Dictionary<uint, uint>();
        private string[] _tariffs = new string[0];
        private readonly List<string> _writtenTariffs = new List<string>();

        /// <summary>
        /// Arguments as on the command line: [CONFIG.xml] [--address A] [--mac M] [--api-version X]
        /// [--refuse-tcp] [--energy-error N] [--action-state ID=VALUE]... (ID as in CONFIG). Without CONFIG the app's
        /// shipped simulator configuration is used.
        /// </summary>
        private ControllerDevice(string[] args)
        {
            string configPath = null;
            for (var i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--address": _address = IPAddress.Parse(args[++i]); break;
                    case "--mac": _mac = Convert.FromHexString(args[++i].Replace(":", string.Empty)); break;
                    case "--api-version": _apiVersion = args[++i]; break;
                    case "--refuse-tcp": _refuseTcp = true; break;
                    case "--energy-error": _energyError = uint.Parse(args[++i]); break;
                    case "--action-state":
                        var state = args[++i].Split('=');
                        _actionStates[Convert.ToUInt32(state[0], 16)] = uint.Parse(state[1]);
                        break;
                    default:
                        if (args[i].StartsWith("-")) throw new ArgumentException("Unknown option " + args[i]);
                        configPath = args[i];
                        break;
                }
            }
            if (_mac.Length != 6) throw new ArgumentException("A MAC address has 6 bytes.");

            using (var stream = configPath == null ? typeof(SimModelFactory).Assembly.GetManifestResourceStream(DEFAULT_CONFIG) : File.OpenRead(configPath))
            {
                _responseGenerator = new ResponseGenerator(new SimModelFactory(new StubXmlParser(stream)));
            }

            _udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _udpClient.Client.Bind(new IPEndPoint(IPAddress.Any, NhcConstants.DEFAULT_SERVICE_PORT));
            if (!_refuseTcp)
            {
                _listener = new TcpListener(_address, TCP_PORT);
                _listener.Start();
            }
        }

        /// <summary>
        /// Starts answering on background threads; Dispose stops.
        /// </summary>
        public static ControllerDevice Start(params string[] args)
        {
            var device = new ControllerDevice(args);
            new Thread(device.AnswerDiscovery) { IsBackground = true }.Start();
            if (device._listener != null)
            {
                new Thread(device.AcceptClients) { IsBackground = true }.Start();
            }
            Console.WriteLine("Controller {0} (MAC {1}, API {2}): discovery on UDP {3}, {4}", device._address, BitConverter.ToString(device._mac),
                device._apiVersion, NhcConstants.DEFAULT_SERVICE_PORT, device._refuseTcp ? "TCP refused" : "TCP " + TCP_PORT);
            return device;
        }

        public void Dispose()
        {
            _udpClient.Close();
            _listener?.Stop();
            lock (_clients)
            {
                _clients.ForEach(c => c.Close());
            }
        }

        private void AnswerDiscovery()
        {
            var answer = new ByteListBuilder().AddByte((byte)MessageTypeEnum.BroadcastAnswer).AddByte((byte)BroadcastTypeEnum.IPDiscovery)
                .AddByte((byte)ModuleTypeEnum.IpModule).AddBytes(_mac).AddBytes(_address.GetAddressBytes()).BuildAsArray();
            try
            {
                while (true)
                {
                    var sender = new IPEndPoint(IPAddress.Any, 0);
                    var request = _udpClient.Receive(ref sender);
                    if (request.Length == 2 && request[0] == (byte)MessageTypeEnum.Broadcast && request[1] == (byte)BroadcastTypeEnum.IPDiscovery)
                    {
                        Console.WriteLine("Discovery from {0}", sender);
                        _udpClient.Send(answer, answer.Length, sender);
                    }
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
            }
        }

        private void AcceptClients()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    lock (_clients)
                    {
                        _clients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, new UTF8Encoding(false));
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        Console.WriteLine("< {0}", line);
                        var request = _messageFactory.ParseRequest(line) as NhcCommandRequest;
                        foreach (var reply in request == null ? new List<NhcMessage>() : Answer(request))
                        {
                            var json = reply.ToJSON();
                            Console.WriteLine("> {0}", json);
                            var bytes = Encoding.UTF8.GetBytes(json + "\r\n");
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
            }
        }

        private List<NhcMessage> Answer(NhcCommandRequest request)
        {
            lock (_responseGenerator)
            {
                if (_energyError != 0 && EnergyCommands.Contains(request.Command))
                {
                    return Reply(request, _energyError);
                }
                switch (request)
                {
                    case NhcCommandRequestSystemInfo _:
                        var replies = _responseGenerator.GenerateResponses(request);
                        replies.OfType<NhcCommandResponseSystemInfo>().First().Data.API = _apiVersion;
                        return replies;
                    case NhcCommandRequestListActions _:
                        return new List<NhcMessage> { new NhcCommandResponseListActions { Data = _actionStates.Select(a => new NhcCommandResponseListActionsData { Id = a.Key, Name = string.Empty, Value1 = a.Value }).ToArray() } };
                    case NhcCommandRequestListEnergyChannels _:
                        return new List<NhcMessage> { new NhcCommandResponseListEnergyChannels { Data = _channels } };
                    case NhcCommandRequestGetEnergyData r:
                        if (!_energyData.ContainsKey(r.Channel)) return Reply(request, NOK);
                        var values = _energyData[r.Channel].Where(v => string.CompareOrdinal(v.Key, r.Start) >= 0 && string.CompareOrdinal(v.Key, r.End) <= 0);
                        return new List<NhcMessage> { new NhcCommandResponseGetEnergyData { Data = values.Select(v => v.Value).ToArray() } };
                    case NhcCommandRequestWriteEnergyChannelData r:
                        if (!_energyData.ContainsKey(r.Channel)) return Reply(request, NOK);
                        foreach (var element in r.Data) _energyData[r.Channel][element.Time] = element.Value;
                        return Reply(request, 0);
                    case NhcCommandRequestClearEnergyChannelData r:
                        if (!_energyData.ContainsKey(r.Channel)) return Reply(request, NOK);
                        _energyData[r.Channel].Clear();
                        return Reply(request, 0);
                    case NhcCommandRequestGetEnergyTariffData _:
                        return new List<NhcMessage> { new NhcCommandResponseGetEnergyTariffData { Data = _tariffs } };
                    case NhcCommandRequestWriteTariffData r:
                        _writtenTariffs.AddRange(r.Data);
                        return Reply(request, 0);
                    case NhcCommandRequestResetTariffData _:
                        _writtenTariffs.Clear();
                        return Reply(request, 0);
                    case NhcCommandRequestCommitTariffData _:
                        if (_writtenTariffs.Count == 0) return Reply(request, NOK);
                        _tariffs = _writtenTariffs.ToArray();
                        _writtenTariffs.Clear();
                        return Reply(request, 0);
                    default:
                        return _responseGenerator.GenerateResponses(request);
                }
            }
        }

        /// <summary>
        /// {"cmd":&lt;the request's command&gt;,"data":{"error":&lt;error&gt;}}, zero meaning success.
        /// </summary>
        private static List<NhcMessage> Reply(NhcCommandRequest request, uint error)
        {
            return new List<NhcMessage> { new ErrorReply { Command = request.Command, Data = new NhcCommandResponseErrorData { Error = error } } };
        }

        [DataContract]
        private class ErrorReply : NhcCommandResponseRegular
        {
        }
    }
}
