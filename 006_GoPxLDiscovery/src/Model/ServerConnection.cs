using System;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Windows;
using System.Collections.Generic;

namespace GoPxLDiscovery.Model
{
    /// <summary>
    /// Server connection creator. Provides services to the settings. Not used currently.
    /// </summary>
    internal class ServerConnection : IServerConnection
    {
        /// <summary>
        /// For logging
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Lowercase property names are serialized as the JSON keys method and path, so they must
        /// not be renamed.
        /// </summary>
        public struct Request
        {
            public String method { get; set; }

            public String path { get; set; }
        }

        /// <summary>
        /// Written field by field in declaration order for a 10-byte header: Length 4, MessageType
        /// 2, DataLength 4, with no padding.
        /// </summary>
        public struct ControlProtocolHeader
        {
            /// <summary>
            /// Length of the entire message (including the header)
            /// <remarks>Type: <see cref="UInt32" /></remarks>
            /// </summary>
            public UInt32 Length;

            /// <summary>
            /// Message type (currently always <see cref="ControlProtocolMessageTypeJson"/>)
            /// <remarks>Type: <see cref="UInt16" /></remarks>
            /// </summary>
            public UInt16 MessageType;

            /// <summary>
            /// Length of the data section (total length - header length)
            /// <remarks>Type: <see cref="UInt32" /></remarks>
            /// </summary>
            public UInt32 DataLength;
        }

        private const UInt16 ControlProtocolMessageTypeJson = 0xB001;

        /// <summary>
        /// Creates and sends a restart request.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        public void RestartDevice(string address, int port)
        {
            Request request = new Request
            {
                method = "call",
                path = "/system/commands/restart"
            };

            string json = JsonSerializer.Serialize(request);
            List<byte> requestData = GetRequestData(json);
            SendData(requestData, address, port);
        }

        /// <summary>
        /// Creates and sends a request to settings the given address to factory settings.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        public void RestoreFactory(string address, int port)
        {
            Request request = new Request
            {
                method = "call",
                path = "/system/commands/factoryRestore"
            };

            string json = JsonSerializer.Serialize(request);
            List<byte> requestData = GetRequestData(json);
            SendData(requestData, address, port);
        }

        /// <summary>
        /// Gets the request data to be sent to the server over TCP.
        /// </summary>
        /// <param name="json"></param>
        private List<byte> GetRequestData(string json)
        {
            // Calculate the total message length
            Int32 headerLength = 10;
            // Example: a 50-character JSON body gives Length 60 and DataLength 50. Both count
            // characters, which match bytes only for ASCII JSON.
            ControlProtocolHeader requestHeader = new ControlProtocolHeader
            {
                Length = (UInt32)(headerLength + json.Length),
                MessageType = ControlProtocolMessageTypeJson,
                DataLength = (UInt32)(json.Length)
            };

            // Serialize the header
            List<byte> data = new List<byte>();
            data.AddRange(BitConverter.GetBytes(requestHeader.Length)); // 4 bytes
            data.AddRange(BitConverter.GetBytes(requestHeader.MessageType)); // 2 bytes, total 6 bytes
            data.AddRange(BitConverter.GetBytes(requestHeader.DataLength)); // 4 bytes, total 10 bytes
            data.AddRange(System.Text.Encoding.ASCII.GetBytes(json));

            return data;
        }

        /// <summary>
        /// Sends the given data over TCP. Logs the error in case of failure.
        /// </summary>
        /// <param name="requestData"></param>
        /// <param name="address"></param>
        /// <param name="port"></param>
        private void SendData(List<byte> requestData, String address, Int32 port)
        {
            using (TcpClient socket = new TcpClient())
            {
                try
                {
                    // Connect blocks the calling thread until it succeeds or fails; failures are
                    // only logged, never rethrown.
                    socket.Connect(address, port);

                    using (NetworkStream stream = socket.GetStream())
                        stream.Write(requestData.ToArray(), 0, requestData.Count);

                    // No response is read; the connection closes right after the write, so the
                    // camera's outcome is unknown here.
                    return;
                }
                catch (Exception exception)
                {
                    Logger.Error(exception, $"Failed to send TCP data to {address} at port {port}.");
                }
            }
        }
    }
}
