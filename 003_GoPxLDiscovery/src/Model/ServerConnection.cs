/*
 * Sends JSON commands to a device over TCP in a framed control protocol. Each public method
 * serializes a method/path request, GetRequestData prepends a 10-byte header, and then either
 * SendMessage writes it without waiting for a reply, or ReadMessage writes it, reads the reply up
 * to its declared length and has GetResponseJson check the 14-byte reply header before the JSON is
 * parsed. Every call opens and closes its own connection, and no state is kept between calls.
 * Connection and framing failures are logged and become null or false instead of exceptions.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Linq;

namespace GoPxLDiscovery.Model
{
    internal class ServerConnection : IServerConnection
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Message type written into every request header; replies must carry the same value.
        /// </summary>
        private const ushort ControlProtocolMessageTypeJson = 0xb001;
        private const string RestartPath = "/system/commands/restart";
        private const string FactoryRestorePath = "/system/commands/factoryRestore";
        private const string HmiPath = "/controls/hmi";
        private const string BackupPath = "/system/commands/backup";
        private const string RestorePath = "/system/commands/restore";

        /// <summary>
        /// Lowercase property names are serialized as they stand, so the JSON keys are "method" and
        /// "path".
        /// </summary>
        public struct Request
        {
            public string method { get; set; }
            public string path { get; set; }
        }

        /// <summary>
        /// A request that carries data, such as the payload of an earlier backup.
        /// </summary>
        public struct PayloadRequest
        {
            public string method { get; set; }
            public string path { get; set; }
            public JsonNode payload { get; set; }
        }

        /// <summary>
        /// Holds the request header fields in the order GetRequestData writes them: total length,
        /// type, body length.
        /// </summary>
        public struct ControlProtocolRequestHeader
        {
            public uint Length;
            public ushort MessageType;
            public uint DataLength;
        }

        /// <summary>
        /// Nothing is read back, so the caller gets no sign of whether the device accepted the
        /// restart.
        /// </summary>
        public void RestartDevice(string address, int port)
        {
            string requestData = JsonSerializer.Serialize(new Request { method = "call", path = RestartPath });

            List<byte> bytes = GetRequestData(requestData);
            SendMessage(bytes, address, port);
        }

        public void RestoreFactory(string address, int port)
        {
            string requestData = JsonSerializer.Serialize(new Request { method = "call", path = FactoryRestorePath });

            List<byte> bytes = GetRequestData(requestData);
            SendMessage(bytes, address, port);
        }

        /// <summary>
        /// The reply must carry payload.status equal to 0; a missing reply, payload or status, or
        /// any other value, is logged and gives false.
        /// </summary>
        public bool IsHmiRunning(string address, int port)
        {
            string requestData = JsonSerializer.Serialize(new Request { method = "read", path = HmiPath });

            List<byte> bytes = GetRequestData(requestData);
            JsonNode response = ReadMessage(bytes, address, port);

            if(response == null)
                return false;

            var payload = response["payload"];
            if(payload != null)
            {
                int? status = payload["status"]?.GetValue<int>();
                if(status == 0)
                    return true;
            }

            Logger.Info($"HMI is not running at {address}:{port}.");
            return false;
        }

        /// <summary>
        /// Returns the payload of the backup reply, or null when the connection fails, the reply
        /// frame is malformed or its status is not success.
        /// </summary>
        public JsonNode Backup(string address, int port)
        {
            string requestData = JsonSerializer.Serialize(new Request { method = "call", path = BackupPath });

            List<byte> bytes = GetRequestData(requestData);
            JsonNode response = ReadMessage(bytes, address, port);

            return response?["payload"];
        }

        /// <summary>
        /// Fire-and-forget like RestartDevice: sends the payload of an earlier Backup back.
        /// </summary>
        public void Restore(string address, int port, JsonNode data)
        {
            // A null data argument is still serialized, as "payload": null.
            string requestData = JsonSerializer.Serialize(new PayloadRequest { method = "call", path = RestorePath, payload = data });

            List<byte> bytes = GetRequestData(requestData);
            SendMessage(bytes, address, port);
        }

        /// <summary>
        /// Reply layout: 4-byte total length, 2-byte type, 4-byte status, 4-byte data length, then
        /// the JSON. For a 20-byte reply, the total length is 20, the data length is 6, and the
        /// JSON is bytes 14 to 19. Any check that fails returns an empty string, which ReadMessage
        /// turns into null.
        /// </summary>
        private string? GetResponseJson(byte[] byteArray)
        {
            const uint ControlProtocolReplyHeaderLength = 14;
            const ushort ControlProtocolMessageTypeJson = 0xb001;
            const uint ControlProtocolSuccessfulRequestStatus = 1;

            // Uses <= rather than <, so a reply with a header but no JSON body is rejected as
            // well.
            if(byteArray.Length <= ControlProtocolReplyHeaderLength)
            {
                Logger.Error("Malformed TCP message reply.");
                return string.Empty;
            }

            int byteIndex = 0;
            uint messageTotalLengthInBytes = BitConverter.ToUInt32(byteArray.Take(4).ToArray(), 0);
            // The bytes received must match the declared total exactly, so trailing extra bytes
            // are rejected too.
            if(byteArray.Length != messageTotalLengthInBytes)
            {
                Logger.Error("Wrong data length in TCP message reply.");
                return string.Empty;
            }
            byteIndex += sizeof(uint);

            var replyMessageType = BitConverter.ToUInt16(byteArray.Skip(byteIndex).Take(2).ToArray(), 0);
            if (replyMessageType != ControlProtocolMessageTypeJson)
            {
                Logger.Error("Wrong message type in TCP message reply.");
                return string.Empty;
            }
            byteIndex += sizeof(ushort);
            uint status = BitConverter.ToUInt32(byteArray.Skip(byteIndex).Take(4).ToArray(), 0);

            // A reply status of 1 means success here, unlike the HMI payload status, where 0 means
            // running.
            if (status != ControlProtocolSuccessfulRequestStatus)
            {
                Logger.Error("Status of TCP message reply not OK.");
                return string.Empty;
            }
            byteIndex += sizeof(uint);
            uint replyDataLength = BitConverter.ToUInt32(byteArray.Skip(byteIndex).Take(4).ToArray(), 0);

            if (replyDataLength != (messageTotalLengthInBytes - ControlProtocolReplyHeaderLength))
            {
                Logger.Error("Wrong JSON data length in TCP message reply.");
                return string.Empty;
            }
            byteIndex += sizeof(uint);

            // Encoding.ASCII turns any byte above 127 into '?'.
            var json = System.Text.Encoding.ASCII.GetString(byteArray.Skip(byteIndex).Take((int)replyDataLength).ToArray());
            return json;
        }

        /// <summary>
        /// Header is 4 + 2 + 4 = 10 bytes. For a 30-character JSON body, Length is 40 and
        /// DataLength is 30. BitConverter writes each field in the host's byte order.
        /// </summary>
        private List<byte> GetRequestData(string json)
        {
            uint headerLength = sizeof(uint) + sizeof(ushort) + sizeof(uint);
            // json.Length counts chars but stands in for the byte count. That holds because
            // System.Text.Json escapes non-ASCII characters by default and ASCII encoding then
            // gives one byte per char.
            ControlProtocolRequestHeader requestHeader = new ControlProtocolRequestHeader { Length = (uint)(headerLength + json.Length), MessageType = ControlProtocolMessageTypeJson, DataLength = (uint)json.Length };

            List<byte> requestData = new List<byte>();

            requestData.AddRange(BitConverter.GetBytes(requestHeader.Length));
            requestData.AddRange(BitConverter.GetBytes(requestHeader.MessageType));
            requestData.AddRange(BitConverter.GetBytes(requestHeader.DataLength));

            requestData.AddRange(System.Text.Encoding.ASCII.GetBytes(json));

            return requestData;
        }

        /// <summary>
        /// Exceptions are logged and not rethrown, so a failed connect or write is invisible to
        /// callers.
        /// </summary>
        private void SendMessage(List<byte> requestData, string address, int port)
        {
            using TcpClient client = new();
            try
            {
                client.Connect(address, port);
                using NetworkStream stream = client.GetStream();
                stream.Write(requestData.ToArray(), 0, requestData.Count);
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Failed to send TCP message to {address} at port {port}.");
            }
 
        }
        /// <summary>
        /// Both the write and the reads happen on the same connection. Any exception leaves json
        /// empty, which makes the method return null.
        /// </summary>
        private JsonNode? ReadMessage(List<byte> requestData, string address, int port)
        {
            string json = string.Empty;
            using (TcpClient client = new())
            {
                try
                {
                    client.Connect(address, port);
                    using(NetworkStream stream = client.GetStream())
                    {
                        stream.Write(requestData.ToArray(), 0, requestData.Count);
                        var memoryStream = new MemoryStream();
                        byte[] temporaryBuffer = new byte[256];

                        // Reading goes on until the Length in the reply's first four bytes has
                        // arrived or the server closes the connection, so a reply that arrives
                        // in several pieces is read whole.
                        int bytesRead;
                        do
                        {
                            bytesRead = stream.Read(temporaryBuffer, 0, temporaryBuffer.Length);
                            memoryStream.Write(temporaryBuffer, 0, bytesRead);
                            
                        } while (bytesRead > 0 && (memoryStream.Length < 4 || memoryStream.Length < BitConverter.ToUInt32(memoryStream.GetBuffer(), 0)));

                        var byteArray = memoryStream.ToArray();
                        json = GetResponseJson(byteArray);
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, $"Failed to read TCP message from {address} at port {port}.");
                }

            }
            // JsonNode.Parse runs outside the try block, so only framing and connection failures
            // are mapped to null here.
            return json != string.Empty ? JsonNode.Parse(json) : null;
        }
    }
}
