using System.Collections.Generic;
using System.Net;
using System.Reflection;
using GoPxLDiscovery.Model;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// The rules Set IP and the list rest on, with nothing sent: the adapter chosen for a camera's
    /// address and the replies handed to the list.
    /// </summary>
    public class DiscoveryTests
    {
        private readonly Discovery _discovery = new Discovery();

        /// <summary>
        /// FindSocketEndPoints for the address: null when no adapter's subnet holds it, else the
        /// local and the directed broadcast end points.
        /// </summary>
        private IPEndPoint[] FindSocketEndPoints(string address)
        {
            var args = new object[] { IPAddress.Parse(address), null, null };
            var found = (bool)typeof(Discovery).GetMethod("FindSocketEndPoints", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_discovery, args);
            return found ? new[] { (IPEndPoint)args[1], (IPEndPoint)args[2] } : null;
        }

        [Fact]
        public void SetIpBroadcastsOnTheAdapterWhoseSubnetHoldsTheCamera()
        {
            // The loopback adapter, 127.0.0.1/8.
            var endPoints = FindSocketEndPoints("127.1.2.3");
            Assert.Equal(IPAddress.Loopback, endPoints[0].Address);
            Assert.Equal(new IPEndPoint(IPAddress.Parse("127.255.255.255"), Discovery.GoPxLSdkReservedPortDiscoveryProtocol), endPoints[1]);

            // It holds the bits of 127 but lies on another subnet.
            Assert.Null(FindSocketEndPoints("255.1.2.3"));
        }

        [Fact]
        public void RepliesArrivingLaterDoNotChangeAListAlreadyHandedOut()
        {
            var instances = _discovery.GetInstances();
            // As a reply's parse thread adds it.
            var replies = (List<Instance>)typeof(Discovery).GetField("_instances", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_discovery);
            replies.Add(new Instance { AppId = "late" });

            Assert.Empty(instances);
            Assert.Single(_discovery.GetInstances());
        }
    }
}
