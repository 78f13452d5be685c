// Stand-in for a device (a sensor) on the network, which cannot be had here. It serves what the
// Discovery program (003_GoPxLDiscovery) uses of a device:
// - discovery on UDP 3320 (Discovery.cs): GetInfo is answered by broadcast to port 3320, where the
//   program listens (on the program's own machine a broadcast is what reaches that listener);
//   SetIp for this device's AppId changes its network settings;
// - the control protocol of ServerConnection.cs on the control port: restart, factoryRestore,
//   read /controls/hmi, backup and restore;
// - a plain page on the web port.
// Its settings (network settings, saved jobs, the default job) are state that these commands change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace DeviceStandIn
{
    internal sealed class Device : IDisposable
    {
        public const int DiscoveryPort = 3320;
        private const ulong Signature = 0x4C58504F47494D4C;
        private const ulong GetInfoId = 1;
        private const ulong SetIpId = 3;
        private const ulong AnnounceId = 4097;
        private const ushort MessageTypeJson = 0xB001;
        private const uint StatusSuccess = 1;
        private const uint StatusError = 0;

        private readonly object _lock = new object();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private readonly DeviceOptions _options;
        private TcpListener _control;
        private TcpListener _web;
        private UdpClient _udp;
        private JsonObject _settings;
        private DateTime _hmiReadyAt;
        private int _boots;
        private bool _dhcp;
        private string _address;
        private string _mask = "255.255.255.0";
        private string _gateway = "0.0.0.0";

        public Device(DeviceOptions options)
        {
            _options = options;
            _address = options.Address;
            AppId = Guid.NewGuid().ToString();
            SerialNumber = options.Serial ?? Random.Shared.Next(100000, 999999).ToString();
            _settings = FactorySettings();
            foreach (var job in options.Jobs)
            {
                ((JsonArray)_settings["jobs"]).Add(job);
                _settings["defaultJob"] = job;
            }
        }

        public string AppId { get; }
        public string SerialNumber { get; }
        public int ControlPort { get; private set; }
        public int WebPort { get; private set; }

        /// <summary>
        /// Listens on the control and web ports and, with <paramref name="udp"/>, on UDP 3320.
        /// </summary>
        public void Start(bool udp)
        {
            var address = IPAddress.Parse(_options.Address);
            _control = new TcpListener(address, _options.ControlPort);
            _control.Start();
            ControlPort = ((IPEndPoint)_control.LocalEndpoint).Port;
            _web = new TcpListener(address, _options.WebPort);
            _web.Start();
            WebPort = ((IPEndPoint)_web.LocalEndpoint).Port;
            _hmiReadyAt = DateTime.UtcNow;
            _boots = 1;

            _ = AcceptLoop(_control, ServeControl);
            _ = AcceptLoop(_web, ServeWeb);
            if (udp)
            {
                _udp = new UdpClient { EnableBroadcast = true };
                _udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                _udp.Client.Bind(new IPEndPoint(IPAddress.Any, DiscoveryPort));
                _ = DiscoveryLoop();
            }
        }

        public void Dispose()
        {
            _stop.Cancel();
            _control?.Stop();
            _web?.Stop();
            _udp?.Dispose();
        }

        private static JsonObject FactorySettings()
        {
            return new JsonObject { ["defaultJob"] = "", ["jobs"] = new JsonArray() };
        }

        /// <summary>
        /// A restart: the HMI is down until the boot time has passed. Called under the lock.
        /// </summary>
        private void Boot()
        {
            _boots++;
            _hmiReadyAt = DateTime.UtcNow.AddMilliseconds(_options.BootMs);
            Console.WriteLine($"Restarting (boot {_boots}), default job \"{_settings["defaultJob"]}\".");
        }

        private async Task AcceptLoop(TcpListener listener, Action<NetworkStream> serve)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync(_stop.Token);
                }
                catch (Exception)
                {
                    return; // stopped
                }

                _ = Task.Run(() =>
                {
                    using (client)
                    {
                        try
                        {
                            serve(client.GetStream());
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine($"Connection dropped: {e.Message}");
                        }
                    }
                });
            }
        }

        private void ServeControl(NetworkStream stream)
        {
            // Request: UInt32 Length (10 + n), UInt16 0xB001, UInt32 DataLength n, n bytes of JSON.
            var header = new byte[10];
            stream.ReadExactly(header);
            var length = BitConverter.ToUInt32(header, 0);
            var dataLength = BitConverter.ToUInt32(header, 6);
            if (BitConverter.ToUInt16(header, 4) != MessageTypeJson || dataLength != length - 10)
            {
                Reply(stream, StatusError, new JsonObject { ["error"] = "malformed request" });
                return;
            }

            var data = new byte[dataLength];
            stream.ReadExactly(data);
            var request = JsonNode.Parse(Encoding.ASCII.GetString(data));
            var method = request?["method"]?.GetValue<string>();
            var path = request?["path"]?.GetValue<string>();
            Console.WriteLine($"Control: {method} {path}");

            uint status = StatusSuccess;
            JsonNode payload = new JsonObject();
            lock (_lock)
            {
                switch ($"{method} {path}")
                {
                    case "call /system/commands/restart":
                        Boot();
                        break;
                    case "call /system/commands/factoryRestore":
                        _settings = FactorySettings();
                        Boot();
                        break;
                    case "read /controls/hmi":
                        payload = new JsonObject { ["status"] = DateTime.UtcNow >= _hmiReadyAt ? 0 : 1 };
                        break;
                    case "call /system/commands/backup":
                        payload = _settings.DeepClone();
                        break;
                    case "call /system/commands/restore" when request["payload"] is JsonObject restored && restored["jobs"] is JsonArray:
                        _settings = (JsonObject)restored.DeepClone();
                        Boot();
                        break;
                    default:
                        status = StatusError;
                        payload = new JsonObject { ["error"] = $"cannot {method} {path}" };
                        break;
                }
            }

            Reply(stream, status, new JsonObject { ["payload"] = payload });
        }

        /// <summary>
        /// Reply: UInt32 Length, UInt16 0xB001, UInt32 Status, UInt32 DataLength (Length - 14), JSON.
        /// </summary>
        private static void Reply(NetworkStream stream, uint status, JsonNode body)
        {
            var json = Encoding.ASCII.GetBytes(body.ToJsonString());
            var reply = new List<byte>();
            reply.AddRange(BitConverter.GetBytes((uint)(14 + json.Length)));
            reply.AddRange(BitConverter.GetBytes(MessageTypeJson));
            reply.AddRange(BitConverter.GetBytes(status));
            reply.AddRange(BitConverter.GetBytes((uint)json.Length));
            reply.AddRange(json);
            stream.Write(reply.ToArray());
        }

        private async Task DiscoveryLoop()
        {
            while (true)
            {
                UdpReceiveResult received;
                try
                {
                    received = await _udp.ReceiveAsync(_stop.Token);
                }
                catch (Exception)
                {
                    return; // stopped
                }

                // Header: three UInt64, Length, MessageId, Signature; SetIp carries JSON after it.
                var bytes = received.Buffer;
                if (bytes.Length < 24 || BitConverter.ToUInt64(bytes, 16) != Signature)
                {
                    continue;
                }

                var messageId = BitConverter.ToUInt64(bytes, 8);
                if (messageId == GetInfoId)
                {
                    Announce();
                }
                else if (messageId == SetIpId)
                {
                    TakeIp(Encoding.ASCII.GetString(bytes, 24, bytes.Length - 24));
                }
            }
        }

        private void Announce()
        {
            string json;
            lock (_lock)
            {
                json = new JsonObject
                {
                    ["AppName"] = _options.Name,
                    ["AppId"] = AppId,
                    ["AppVersion"] = "1.0.0",
                    ["Address"] = _address,
                    ["WebPort"] = WebPort,
                    ["ControlPort"] = ControlPort,
                    ["GdpPort"] = _options.GdpPort,
                    ["SerialNumber"] = SerialNumber,
                    ["DeviceModel"] = _options.Model,
                    ["IsRemote"] = false,
                    ["Dhcp"] = _dhcp,
                    ["Mask"] = _mask,
                    ["Gateway"] = _gateway,
                    ["AddressConflict"] = false
                }.ToJsonString();
            }

            // Reply header: Length, MessageId 4097, Signature, Status 1, then the JSON.
            var body = Encoding.ASCII.GetBytes(json);
            var data = new List<byte>();
            data.AddRange(BitConverter.GetBytes((ulong)(32 + body.Length)));
            data.AddRange(BitConverter.GetBytes(AnnounceId));
            data.AddRange(BitConverter.GetBytes(Signature));
            data.AddRange(BitConverter.GetBytes((ulong)StatusSuccess));
            data.AddRange(body);
            try
            {
                _udp.Send(data.ToArray(), data.Count, new IPEndPoint(IPAddress.Broadcast, DiscoveryPort));
            }
            catch (SocketException e)
            {
                Console.WriteLine($"Discovery reply failed: {e.Message}");
            }
        }

        /// <summary>
        /// SetIp: only the device whose AppId the message names takes the settings, then restarts.
        /// It goes on listening where it was started.
        /// </summary>
        private void TakeIp(string json)
        {
            JsonNode message;
            try
            {
                message = JsonNode.Parse(json.TrimEnd('\0'));
            }
            catch (JsonException)
            {
                return;
            }

            if (message?["AppId"]?.GetValue<string>() != AppId)
            {
                return;
            }

            lock (_lock)
            {
                _dhcp = message["Dhcp"]?.GetValue<bool>() ?? _dhcp;
                _address = message["Address"]?.GetValue<string>() ?? _address;
                _mask = message["Mask"]?.GetValue<string>() ?? _mask;
                _gateway = message["Gateway"]?.GetValue<string>() ?? _gateway;
                Console.WriteLine($"SetIp: DHCP {_dhcp}, address {_address}, mask {_mask}, gateway {_gateway}.");
                Boot();
            }
        }

        private void ServeWeb(NetworkStream stream)
        {
            using var reader = new StreamReader(stream, Encoding.ASCII, false, 1024, true);
            var requestLine = reader.ReadLine() ?? "";
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
                // headers are not needed
            }

            var found = requestLine.Split(' ').ElementAtOrDefault(1) == "/";
            var body = Encoding.UTF8.GetBytes(found ? Page() : "Not found");
            var head = $"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Type: text/html; charset=utf-8\r\n" +
                       $"Content-Length: {body.Length}\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(body);
        }

        private string Page()
        {
            lock (_lock)
            {
                var rows = new List<(string, object)>
                {
                    ("Model", _options.Model), ("Serial number", SerialNumber), ("Application ID", AppId),
                    ("Address", _address), ("Mask", _mask), ("Gateway", _gateway), ("DHCP", _dhcp),
                    ("HMI", DateTime.UtcNow >= _hmiReadyAt ? "running" : "starting"), ("Boots", _boots),
                    ("Default job", _settings["defaultJob"]), ("Jobs", string.Join(", ", (JsonArray)_settings["jobs"]))
                };
                var name = WebUtility.HtmlEncode(_options.Name.Length > 0 ? _options.Name : SerialNumber);
                return $"<!DOCTYPE html><html><head><title>{name}</title></head><body><h1>{name}</h1><table>" +
                       string.Concat(rows.Select(row => $"<tr><td>{row.Item1}</td><td>{WebUtility.HtmlEncode(row.Item2?.ToString())}</td></tr>")) +
                       "</table></body></html>";
            }
        }
    }
}
