/*
 * Drives ServerConnection's RestartDevice, RestoreFactory, Backup and Restore against Device
 * objects on 127.0.0.1. Each test gets two fresh devices from the field initializers, and Dispose
 * stops them. Restart and factory restore are checked by polling with Eventually until HMI state
 * or the backup reflects the change. Backup returns the reply's payload object, or null when the
 * connection fails. The last test serves a hand-built reply frame split in two writes, so Backup
 * must read until the frame's length is reached.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using DeviceStandIn;
using GoPxLDiscovery.Model;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// Restart, factory restore and transfer (backup, restore) through ServerConnection against
    /// device stand-ins on 127.0.0.1, with ports chosen at run time and no UDP.
    /// </summary>
    public class DiscoveryServerConnectionTests : IDisposable
    {
        private const string Localhost = "127.0.0.1";
        private readonly ServerConnection _server = new ServerConnection();
        /// <summary>
        /// The sensor starts with two jobs, the count RestoreFactory_DropsTheSavedJobs checks
        /// before the restore.
        /// </summary>
        private readonly Device _sensor = StartDevice("Sensor", "Inspect", "Measure");
        private readonly Device _goMax = StartDevice("GoMax");

        private static Device StartDevice(string model, params string[] jobs)
        {
            // A long boot keeps the HMI down for the whole test once the device restarts.
            var device = new Device(new DeviceOptions { Model = model, Jobs = jobs.ToList(), BootMs = 60000 });
            device.Start(false);
            return device;
        }

        public void Dispose()
        {
            _sensor.Dispose();
            _goMax.Dispose();
        }

        /// <summary>
        /// Restart and restore send and read no reply, so their effect shows a moment later.
        /// </summary>
        private static bool Eventually(Func<bool> condition)
        {
            // Polls every 20 ms; gives up and returns false after 10 seconds.
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(10))
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        [Fact]
        public void RestartDevice_TakesTheHmiDown()
        {
            Assert.True(_server.IsHmiRunning(Localhost, _sensor.ControlPort));

            _server.RestartDevice(Localhost, _sensor.ControlPort);

            Assert.True(Eventually(() => !_server.IsHmiRunning(Localhost, _sensor.ControlPort)));
        }

        [Fact]
        public void RestoreFactory_DropsTheSavedJobs()
        {
            // The two jobs given to StartDevice for the sensor.
            Assert.Equal(2, _server.Backup(Localhost, _sensor.ControlPort)["jobs"].AsArray().Count);

            _server.RestoreFactory(Localhost, _sensor.ControlPort);

            Assert.True(Eventually(() => _server.Backup(Localhost, _sensor.ControlPort)["jobs"].AsArray().Count == 0));
        }

        [Fact]
        public void BackupAndRestore_PutTheSourceDataIntoTheTarget()
        {
            var data = _server.Backup(Localhost, _sensor.ControlPort);
            Assert.NotNull(data);
            // Ensures the two devices differ at first, so the equality after Restore shows the
            // data actually moved.
            Assert.False(JsonNode.DeepEquals(data, _server.Backup(Localhost, _goMax.ControlPort)));

            _server.Restore(Localhost, _goMax.ControlPort, data);

            Assert.True(Eventually(() => JsonNode.DeepEquals(data, _server.Backup(Localhost, _goMax.ControlPort))));
        }

        [Fact]
        public void Backup_IsNullWhenNothingAnswers()
        {
            // Binding to port 0 lets the OS pick a free port; stopping the listener leaves that
            // port with nothing listening, so the connection fails.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Assert.Null(_server.Backup(Localhost, closedPort));
        }

        /// <summary>
        /// A reply that arrives in pieces is read to its full Length.
        /// </summary>
        [Fact]
        public void Backup_ReadsAReplyThatArrivesInPieces()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var json = Encoding.ASCII.GetBytes("{\"payload\":{\"jobs\":[\"" + new string('j', 600) + "\"]}}");
            // The leading uint counts every byte of the frame: its own 4, the 2-byte code, two
            // 4-byte fields (the last being the JSON length) and the JSON, hence 14 + json.Length.
            var reply = BitConverter.GetBytes((uint)(14 + json.Length))
                .Concat(BitConverter.GetBytes((ushort)0xB001))
                .Concat(BitConverter.GetBytes(1u))
                .Concat(BitConverter.GetBytes((uint)json.Length))
                .Concat(json).ToArray();
            var server = new Thread(() =>
            {
                using var client = listener.AcceptTcpClient();
                var stream = client.GetStream();
                // Reads the whole request first: a 10-byte header whose uint at offset 6 is the
                // body length, then that many body bytes.
                var header = new byte[10];
                stream.ReadExactly(header);
                stream.ReadExactly(new byte[BitConverter.ToUInt32(header, 6)]);
                // The first 100 bytes, then a 300 ms pause, then the rest, so a single read cannot
                // return the full reply.
                stream.Write(reply, 0, 100);
                Thread.Sleep(300);
                stream.Write(reply, 100, reply.Length - 100);
            });
            server.Start();

            var data = _server.Backup(Localhost, port);

            server.Join();
            listener.Stop();
            // data is the payload object itself, so "jobs" is read at its top level; 600 is the
            // length of the string built above.
            Assert.Equal(600, data?["jobs"]?[0]?.GetValue<string>().Length);
        }
    }
}
