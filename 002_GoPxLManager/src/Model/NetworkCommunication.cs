/*
 * Lists the machine's IPv4 addresses an instance can bind to, and checks whether a named network
 * adapter is up. GetNetworkAddresses pairs each address with its adapter's name and uses
 * IsLinkLocal to drop self-assigned addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace GoPxLManager.Model
{
    public class NetworkCommunication
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public static List<KeyValuePair<string, string>> GetNetworkAddresses()
        {
            // The any-host entry comes first with an empty adapter name, so the list is never
            // empty, even with no usable adapter.
            List<KeyValuePair<string, string>> addresses = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>(Defines.AnyHostAddress, "") };
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (var netInterface in interfaces)
            {
                if (netInterface.Supports(NetworkInterfaceComponent.IPv4))
                {
                    var addr = netInterface.GetIPProperties().UnicastAddresses;

                    foreach (var info in addr)
                    {
                        var ipAddress = info.Address;
                        if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                        {
                            if (!IsLinkLocal(ipAddress.GetAddressBytes()))
                            {
                                // Duplicates are matched by address text, so an address seen on
                                // two adapters keeps the first adapter's name.
                                if (addresses.All(a => a.Key != ipAddress.ToString()))
                                {
                                    addresses.Add(new KeyValuePair<string, string>(ipAddress.ToString(), netInterface.Name));
                                }
                            }
                        }
                    }
                }
            }

            return addresses;
        }

        public static bool IsAdapterAvailable(string name)
        {
            // An empty or null name means no adapter was chosen, which counts as available.
            if (string.IsNullOrEmpty(name)) return true;

            foreach(var adapter  in NetworkInterface.GetAllNetworkInterfaces())
            {
                // The first adapter with this name decides the result. A name that matches no
                // adapter returns false without logging.
                if (adapter.Name == name)
                {
                    if (adapter.OperationalStatus == OperationalStatus.Up)
                    {
                        return true;
                    }
                    else
                    {
                        Logger.Error($"Trying to use adapter {name} with status {adapter.OperationalStatus}");
                        return false;
                    }
                }
            }

            return false;
        }

        private static bool IsLinkLocal(byte[] ip)
        {
            return ip[0] == 169 && ip[1] == 254;
        }
    }
}
