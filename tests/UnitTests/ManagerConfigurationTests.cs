using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using GoPxLManager.Model;
using GoPxLManager.ViewModel;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// The rules the instance configuration dialog rests on: the proposed ports, the address list
    /// and the check of an entered address.
    /// </summary>
    public class ManagerConfigurationTests
    {
        private static ServiceInstance Instance(int controlPort, int webPort)
        {
            return new ServiceInstance("instance") { AppConfig = { ControlPort = controlPort, WebPort = webPort } };
        }

        [Fact]
        public void ProposedPortsSkipThoseOtherInstancesUse()
        {
            // 3620 is the GDP port of 3619, and the GDP port of 3640 is the control port 3641.
            var manager = new ManagerViewModel(null, null, new List<ServiceInstance>
            {
                Instance(Defines.BasePort, Defines.DefaultWebPort),
                Instance(3619, Defines.DefaultWebPort + 2),
                Instance(3641, 9000)
            }, null);

            Assert.Equal(3660, manager.GetNextControlPort());
            Assert.Equal(Defines.DefaultWebPort + 1, manager.GetNextWebPort());
        }

        [Fact]
        public void AddressListStartsWithAnyAddressAndLeavesOutLinkLocal()
        {
            var addresses = NetworkCommunication.GetNetworkAddresses();

            Assert.Equal(new KeyValuePair<string, string>(Defines.AnyHostAddress, ""), addresses[0]);
            Assert.DoesNotContain(addresses, address => address.Key.StartsWith("169.254."));
            Assert.Equal(addresses.Count, addresses.Select(address => address.Key).Distinct().Count());
        }

        [Theory]
        [InlineData("192.168.0.10", false)] // unchanged
        [InlineData("10.0.0.5", false)] // reserved
        [InlineData("127.0.0.2", false)] // loopback
        [InlineData("255.1.2.3", false)]
        [InlineData("10.1", false)] // incomplete, though IPAddress.Parse takes it
        [InlineData("10.0.0.", false)]
        [InlineData("192.168.0.20", true)]
        public void NewAddressCheckRefusesAllButANewUsableOne(string address, bool accepted)
        {
            // The constructor shows the window: the dialog is made without it.
            var dialog = (NewIpViewModel)RuntimeHelpers.GetUninitializedObject(typeof(NewIpViewModel));
            SetField(dialog, "_ipAddress", "192.168.0.10");
            SetField(dialog, "_originalAddress", "192.168.0.10");
            SetField(dialog, "_reservedAddresses", new List<string> { Defines.AnyHostAddress, "10.0.0.5" });

            dialog.IpAddress = address;

            Assert.Equal(accepted, dialog.CanClose);
        }

        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
