using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;

namespace GoPxLDiscovery.Model
{
    /// <summary>
    /// Searches for GoPxL cameras using UDP broadcasting. Provides a method to check for accessible cameras as well as setting the IP address 
    /// of a given camera with appropriate information.
    /// </summary>
    public class Discovery : IDiscovery
    {
        /// <summary>
        /// Port reserved for the SDK discovery protocol.
        /// </summary>
        public const Int32 GoPxLSdkReservedPortDiscoveryProtocol = 3320;

        /// <summary>
        /// Command type for GetInfo
        /// </summary>
        public const Int32 GoPxLDiscoveryCommandGetInfo = 1;

        /// <summary>
        /// Command type for SetIp
        /// </summary>
        public const Int32 GoPxLDiscoveryCommandSetIp = 3;

        /// <summary>
        /// Discovery reply type
        /// </summary>
        public const Int32 GoPxLDiscoveryMessageAnnounce = 4097;

        /// <summary>
        /// Signature of discovery messages
        /// </summary>
        public const Int64 GoPxLBroadcastSignature = 0x4C58504F47494D4C;

        /// <summary>
        /// Time after which listening for replies ends
        /// </summary>
        private const Int32 TimerInterval = 1000;

        public event OnStatusChanged? StatusChangedEvent;

        private List<Instance> _instances = new List<Instance>();
        private readonly object _instanceLock = new object();

        /// <summary>
        /// For logging
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// To report error only once
        /// </summary>
        private static bool _errorReported = false;

        /// <summary>
        /// Instance constructor
        /// </summary>
        public Discovery()
        {            
        }

        /// <summary>
        /// Discovers cameras over the network. Listens for replies for 1 second.
        /// </summary>
        public void StartDiscovery()
        {
            // Clearing before the new broadcast means GetInstances only reflects replies to this
            // round; replies still arriving from the previous round's listener can still be added
            // after the clear.
            lock (_instanceLock)
            {
                _instances.Clear();
            }

            // Returns as soon as the request is sent; replies arrive on background threads for
            // about one second and are signalled through StatusChangedEvent.
            Broadcast();
        }

        /// <summary>
        /// Stops discovery. Does nothing.
        /// </summary>
        public void StopDiscovery()
        {

        }

        /// <summary>
        /// Gets only the last instance data received recorded per camera.
        /// </summary>
        public List<Instance> GetInstances()
        {
            lock (_instanceLock)
            {
                // Parse threads add concurrently, so this runs under the same lock they use; the
                // null sweep keeps the grouping from seeing a null entry.
                _instances.RemoveAll(item => item == null);

                // Replies are appended in arrival order, so FirstOrDefault keeps the earliest
                // reply per AppId and SerialNumber pair. The deduplicated list replaces the field,
                // and the caller receives a copy of it.
                _instances = _instances?.GroupBy(instance => new
                {
                    instance?.AppId,
                    instance?.SerialNumber
                })
                .Select(instance => instance?.FirstOrDefault())
                .ToList();

                // Later replies are added to the field after the lock is released, so callers get
                // a copy that does not change while they read it.
                return _instances.ToList();
            }
        }

        /// <summary>
        /// Broadcasts to set IP of the instance to the given address.
        /// </summary>
        public void SetIp(Instance instance)
        {
            string json;
            IpMessage ipMessage = new IpMessage()
            {
                AppId = instance.AppId,
                Dhcp = instance.Dhcp,
                Address = instance.Address,
                Mask = instance.Mask,
                Gateway = instance.Gateway
            };
            // The header length below counts json characters, which equals the byte count only
            // while the JSON stays ASCII, since ASCII encoding is used for the payload.
            json = JsonSerializer.Serialize(ipMessage);

            // Create the header
            BroadcastHeader header = new BroadcastHeader
            {
                Length = (UInt64)Marshal.SizeOf(typeof(BroadcastHeader)) + (UInt64)json.Length,
                MessageId = GoPxLDiscoveryCommandSetIp,
                Signature = GoPxLBroadcastSignature
            };

            // Serialize the header
            List<byte> data = new List<byte>();
            // Fields are written in host byte order by BitConverter, so the wire layout is
            // little-endian on the usual x86 and x64 hosts. Example: Length for a 60-character
            // JSON body is 24 + 60 = 84.
            data.AddRange(BitConverter.GetBytes(header.Length)); // 8 bytes
            data.AddRange(BitConverter.GetBytes(header.MessageId)); // 8 bytes, total 16 bytes
            data.AddRange(BitConverter.GetBytes(header.Signature)); // 8 bytes, total 24 bytes
            data.AddRange(System.Text.Encoding.ASCII.GetBytes(json));

            // Actual broadcasting socket
            using UdpClient socket = new UdpClient
            {
                EnableBroadcast = true
            };

            try
            {
                IPEndPoint localEndPoint = null;
                IPEndPoint remoteEndPoint = null;

                // Prefers a directed broadcast out of the adapter whose subnet contains the
                // camera; if none matches, the message goes out on every adapter as a limited
                // broadcast.
                if (FindSocketEndPoints(instance.RemoteEndPoint.Address,
                        ref localEndPoint, ref remoteEndPoint))
                {
                    // Make the socket reusable, bind and send data
                    socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    // Binding to the chosen adapter address picks the outgoing interface for the
                    // subnet broadcast.
                    socket.Client.Bind(localEndPoint);

                    // Send to broadcasting address
                    socket.Send(data.ToArray(), data.Count, remoteEndPoint);
                }
                else
                {
                    Logger.Info($"The device {instance.RemoteEndPoint.Address} is out of reach. Sending Set IP message by broadcasting.");
                    // A fresh dynamic port is used here, with no listener behind it, so any reply
                    // to Set IP is not collected.
                    Broadcast(data, GetDynamicPort());
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception, "Failed to set IP for instance " + instance.AppName + ".");
            }
        }

        /// <summary>
        /// Broadcasts the discovery request of GoPxLDiscoveryCommandGetInfo to all IPv4 network adapters.
        /// </summary>
        private void Broadcast()
        {
            // Dynamic port
            Int32 dynamicPort = GetDynamicPort();

            // Listens on the reserved discovery port itself; ReuseAddress lets other processes
            // bound to 3320 coexist.
            UdpClient udpClient = new UdpClient();
            udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udpClient.Client.Bind(new IPEndPoint(IPAddress.Any, GoPxLSdkReservedPortDiscoveryProtocol));

            // Listen for replies
            UdpListener(udpClient, GoPxLDiscoveryMessageAnnounce,
                new IPEndPoint(IPAddress.Any, dynamicPort));

            // Create the header
            BroadcastHeader header = new BroadcastHeader
            {
                Length = (UInt64)Marshal.SizeOf(typeof(BroadcastHeader)),
                MessageId = GoPxLDiscoveryCommandGetInfo,
                Signature = GoPxLBroadcastSignature
            };

            // Serialize the header
            List<byte> data = new List<byte>();
            // Request has no body, so Length equals the 24-byte header size.
            data.AddRange(BitConverter.GetBytes(header.Length)); // 8 bytes
            data.AddRange(BitConverter.GetBytes(header.MessageId)); // 8 bytes, total 16 bytes
            data.AddRange(BitConverter.GetBytes(header.Signature)); // 8 bytes, total 24 bytes

            // Requests go out from the same dynamicPort passed to the listener, but the listener
            // socket is bound to 3320, so replies are collected only on that port.
            Broadcast(data, dynamicPort);
        }

        /// <summary>
        /// Broadcasts the discovery request message to all IPv4 network adapters.
        /// </summary>
        /// <param name="requestData"></param>
        /// <param name="dynamicPort"></param>
        private void Broadcast(List<byte> requestData, Int32 dynamicPort)
        {
            foreach (NetworkInterface nif in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Adapters that are down or lack IPv4 would fail to bind or send, so they are
                // skipped.
                if (!nif.Supports(NetworkInterfaceComponent.IPv4) ||
                    nif.OperationalStatus != OperationalStatus.Up)
                    continue;

                foreach (var ip in nif.GetIPProperties().UnicastAddresses)
                {
                    // Process only IPv4
                    if (ip.Address.AddressFamily != AddressFamily.InterNetwork)
                        continue;

                    try
                    {
                        // Each IPv4 address of each adapter gets its own socket bound to that
                        // address, so the limited broadcast leaves through every network.
                        IPEndPoint localEndPoint = new IPEndPoint(ip.Address, dynamicPort);
                        IPEndPoint endPoint = new IPEndPoint(IPAddress.Broadcast, GoPxLSdkReservedPortDiscoveryProtocol);

                        // Socket
                        using UdpClient socket = new UdpClient
                        {
                            EnableBroadcast = true
                        };

                        // Bind
                        socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                        // ReuseAddress is what lets several sockets bind the same dynamicPort on
                        // different addresses within this loop.
                        socket.Client.Bind(localEndPoint);                        

                        Logger.Debug($"Broadcast message sent to {localEndPoint}.");

                        // Send to broadcasting address
                        socket.Send(requestData.ToArray(), requestData.Count, endPoint);
                    }
                    catch (SocketException exception)
                    {
                        // Happens with the broadcast route as more than 1 network interface is present
                        Logger.Error(exception, "Failure in broadcasting. The network interface does not have any server responding.");
                        // One failing adapter must not stop broadcasting on the rest.
                        continue;
                    }
                    catch (Exception exception)
                    {
                        Logger.Error(exception, "Failure in broadcasting.");
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Find the interface that is in the same mask network as the specified address and 
        /// determines the local/remote end points to be used by the socket.
        /// </summary>
        /// <param name="remoteAddress"></param>
        /// <param name="localEndPoint"></param>
        /// <param name="remoteEndPoint"></param>
        private bool FindSocketEndPoints(IPAddress remoteAddress, ref IPEndPoint localEndPoint, ref IPEndPoint remoteEndPoint)
        {
            // One port is chosen up front and shared by whichever adapter matches.
            Int32 dynamicPort = GetDynamicPort();

            foreach (NetworkInterface nif in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (var ip in nif.GetIPProperties().UnicastAddresses)
                {
                    // Get the intersection to determine whether the camera and the socket is in the same network
                    UInt32 intermediate = BitConverter.ToUInt32(ip.Address.GetAddressBytes(), 0);
                    // Address bytes are read in host order on both sides, so the AND and compare
                    // work consistently without converting to network order.
                    UInt32 mask = BitConverter.ToUInt32(ip.IPv4Mask.GetAddressBytes(), 0);
                    intermediate = intermediate & mask;

                    // When the network part is 0 or the mask is all ones, it's not in the same network
                    if (intermediate == 0 || ~mask == 0)
                        continue;

                    // IPv4Mask has no meaning for IPv6 entries, so only InterNetwork addresses may
                    // match.
                    if (ip.Address.AddressFamily != AddressFamily.InterNetwork)
                        continue;

                    // Create a end point to use with binding
                    UInt32 addressIntermediate = mask & BitConverter.ToUInt32(remoteAddress.GetAddressBytes(), 0);

                    // Compare
                    if (intermediate == addressIntermediate)
                    {
                        // The first matching adapter wins; later adapters on an overlapping subnet
                        // are ignored.
                        localEndPoint = new IPEndPoint(ip.Address, dynamicPort);

                        // Extract broadcasting ip and create end point to use with sending
                        UInt32 broadcastIntermediate = BitConverter.ToUInt32(remoteAddress.GetAddressBytes(), 0);
                        broadcastIntermediate = broadcastIntermediate | (~mask);

                        // Create end point
                        remoteEndPoint = new IPEndPoint(new IPAddress(broadcastIntermediate), GoPxLSdkReservedPortDiscoveryProtocol);

                        return true;
                    }

                }
            }
            // No IPv4 adapter shares a subnet with the address, or the address is on a link-local
            // or all-ones-mask network skipped above.
            return false;
        }

        /// <summary>
        /// Sent field by field rather than marshalled, so the field order here must match the write
        /// order: Length, MessageId, Signature, 24 bytes in all.
        /// </summary>
        public struct BroadcastHeader
        {
            /// <summary>
            /// Length of the entire packet
            /// </summary>
            public UInt64 Length;

            /// <summary>
            /// <see cref="GoPxLDiscoveryCommandGetInfo"/> to access the list of cameras, <see cref="GoPxLDiscoveryCommandSetIp"/> to set IP address
            /// </summary>
            public UInt64 MessageId;

            public UInt64 Signature;
        }

        /// <summary>
        /// Reply form of the header with an extra Status field, 32 bytes before the JSON body.
        /// </summary>
        public struct BroadcastReplyHeader
        {
            /// <summary>
            /// Length of the entire packet
            /// </summary>
            public UInt64 Length;

            /// <summary>
            /// <see cref="GoPxLDiscoveryCommandGetInfo"/> to access the list of cameras, <see cref="GoPxLDiscoveryCommandSetIp"/> to set IP address
            /// </summary>
            public UInt64 MessageId;

            public UInt64 Signature;

            public UInt64 Status;
        }

        /// <summary>
        /// Looks for a server reply. Discards any other message. Filters reply messages according to the given type.
        /// Calls the callback for valid messages. Times out after 1 second.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="type"></param>
        /// <param name="localEndPoint"></param>
        private void UdpListener(UdpClient client, Int32 type, IPEndPoint localEndPoint)
        {
            // The timer closes the client after TimerInterval, which is the only thing that ends
            // the receive loop.
            System.Timers.Timer timer = new System.Timers.Timer()
            {
                Interval = TimerInterval
            };
            // The lambda captures timer and client so the handler can stop and close exactly this
            // listening session.
            timer.Elapsed += (sender, e) => OnTimerElapsed(sender, e, timer, client);
            timer.Start();
                        
            //will raise an exception when the client is closed by the timer
            Task.Run(async () =>
            {
                // Ends only when ReceiveAsync throws after the client is closed; that exception is
                // left unobserved on the task.
                while (true)
                {
                    // Each datagram is parsed on its own thread so receiving continues without
                    // waiting for JSON parsing.
                    UdpReceiveResult receivedResult = await client.ReceiveAsync();

                    Logger.Debug($"Broadcast reply from {receivedResult.RemoteEndPoint}.");

                    //parse and call user callback
                    new Thread(() => ParseReply(receivedResult.Buffer, type, localEndPoint, receivedResult.RemoteEndPoint)).Start();
                }
            }
            );
        }

        /// <summary>
        /// Gets the instance information from a discovery service response.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="type"></param>
        /// <param name="localEndPoint"></param>
        /// <param name="remoteEndPoint"></param>
        private void ParseReply(Byte[] bytes, Int32 type, IPEndPoint localEndPoint, IPEndPoint remoteEndPoint)
        {
            // Do not handle bytes if not contains complete message
            if (bytes.Length < 34)
            {
                // Replies shorter than 34 bytes are dropped: 32 bytes of header plus at least two
                // bytes of body.
                return;
            }

            // Header
            Int32 offset = 0;
            BroadcastReplyHeader header = new BroadcastReplyHeader();
            header.Length = BitConverter.ToUInt64(bytes, offset);
            offset += 8;
            header.MessageId = BitConverter.ToUInt64(bytes, offset);
            offset += 8;
            header.Signature = BitConverter.ToUInt64(bytes, offset);

            // Do not handle bytes if invalid signature
            if (header.Signature != GoPxLBroadcastSignature)
            {
                // Foreign datagrams on the shared port are discarded by signature before any
                // further parsing.
                return;
            }

            offset += 8; //24
            header.Status = BitConverter.ToUInt64(bytes, offset);
            offset += 8; //32

            // The body is read up to the first zero byte or the end of the buffer, so a missing
            // terminator is tolerated.
            string str = BytesToString(bytes, offset);
            if (type == GoPxLDiscoveryMessageAnnounce)
            {
                try
                {
                    Instance? instance = JsonSerializer.Deserialize<Instance>(str);

                    if (instance == null)
                        return;

                    instance.LocalEndPoint = localEndPoint;

                    instance.RemoteEndPoint = remoteEndPoint;
                    // The 64-bit status is narrowed to int; values above Int32 range wrap.
                    instance.MsgStatus = (int)header.Status;

                    if(instance.HasError())
                        Logger.Warn($"Instance {instance.AppName} status is {instance.GetDisplayStatus()}.");

                    lock (_instanceLock)
                    {
                        _instances.Add(instance); // Add to ObservableCollection causes invalid exception
                    }

                    // Raised on the parsing thread, not the UI thread; handlers must marshal
                    // before touching WPF objects.
                    StatusChangedEvent?.Invoke(this, null);
                }
                catch (Exception exception)
                {
                    // The flag is static and never reset, so only the first parse failure in the
                    // process is shown; later ones are silently dropped.
                    if (!_errorReported)
                    {
                        Logger.Error(exception, "Discovery reply parsing failed.");
                        MessageBox.Show("Discovery reply parsing failed:" + Environment.NewLine + exception.Message, "Error");
                        _errorReported = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called on timeout. Ends discovery by stopping the timer and releasing communication resources.
        /// </summary>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e, System.Timers.Timer timer, UdpClient client)
        {
            // if client is not closed ReceiveAsync hangs forever
            client.Close();
            // Stopping after Close keeps the timer from firing again and closing the client a
            // second time.
            timer.Stop();
        }

        /// <summary>
        /// Converts a byte sequence into a string u ntil a null terminator is found.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="start"></param>
        private unsafe static string BytesToString(Byte[] bytes, Int32 start)
        {
            int i = start;
            // Scans for the terminator; when none is found, i stops at bytes.Length and the rest
            // of the buffer is taken.
            for (; i < bytes.Length && bytes[i] != 0; i++) ;

            fixed (byte* bytePointer = bytes)
            {
                // The sbyte pointer constructor decodes with the system ANSI code page, so
                // non-ASCII bytes depend on the machine locale.
                string result = new string((sbyte*)bytePointer, start, i - start);
                return result;
            }
        }

        /// <summary>
        /// Gets the next free port number.
        /// </summary>
        private static Int32 GetDynamicPort()
        {
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // Binding to port 0 lets the OS choose a free port. The socket is released on
                // return, so the port is not reserved and may be taken before reuse.
                socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                return ((IPEndPoint)socket.LocalEndPoint).Port;
            }
        }
    }
}
