using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace GoPxLDiscovery.Model
{
    /// <summary>
    /// For <see cref="Discovery"/>
    /// </summary>
    public delegate void OnStatusChanged(object sender, EventArgs e);
}
