// Stand-in for a device (a sensor) on the network, since none can be had here. It answers what
// the Discovery program (003_GoPxLDiscovery) sends to a device: GetInfo and SetIp on UDP 3320,
// the control protocol of GoPxLDiscovery.Model.ServerConnection on its control port, and a plain
// page on its web port. See Device.cs.
using System;
using System.Collections.Generic;
using System.Threading;

namespace DeviceStandIn
{
    internal static class Program
    {
        private const string Usage =
            "DeviceStandIn [--address A] [--control-port N] [--web-port N] [--gdp-port N] [--model M] [--name N]\n" +
            "              [--serial S] [--job NAME]... [--boot-ms N] [--no-udp]\n" +
            "Defaults: address 127.0.0.1, ports chosen at start, model Sensor, boot 3000 ms, discovery on UDP 3320.";

        private static int Main(string[] args)
        {
            var options = new DeviceOptions();
            var udp = true;
            try
            {
                for (var i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--address": options.Address = args[++i]; break;
                        case "--control-port": options.ControlPort = int.Parse(args[++i]); break;
                        case "--web-port": options.WebPort = int.Parse(args[++i]); break;
                        case "--gdp-port": options.GdpPort = int.Parse(args[++i]); break;
                        case "--model": options.Model = args[++i]; break;
                        case "--name": options.Name = args[++i]; break;
                        case "--serial": options.Serial = args[++i]; break;
                        case "--job": options.Jobs.Add(args[++i]); break;
                        case "--boot-ms": options.BootMs = int.Parse(args[++i]); break;
                        case "--no-udp": udp = false; break;
                        default: throw new ArgumentException($"Unknown argument {args[i]}.");
                    }
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            using var device = new Device(options);
            device.Start(udp);
            Console.WriteLine($"Device {device.AppId} (model \"{options.Model}\", serial {device.SerialNumber}): " +
                              $"control {options.Address}:{device.ControlPort}, web http://{options.Address}:{device.WebPort}/, " +
                              $"discovery {(udp ? "on UDP " + Device.DiscoveryPort : "off")}. Ctrl+C ends it.");

            using var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.Wait();
            return 0;
        }
    }

    /// <summary>
    /// What the command line sets; ports 0 are chosen at start.
    /// </summary>
    internal class DeviceOptions
    {
        public string Address { get; set; } = "127.0.0.1";
        public int ControlPort { get; set; }
        public int WebPort { get; set; }
        public int GdpPort { get; set; }
        public string Model { get; set; } = "Sensor";
        public string Name { get; set; } = "";
        public string Serial { get; set; }
        public List<string> Jobs { get; set; } = new List<string>();
        public int BootMs { get; set; } = 3000;
    }
}
