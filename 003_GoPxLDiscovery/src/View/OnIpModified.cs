/*
 * Declares a handler signature for notice that an IP address was edited.
 */
using System;

namespace GoPxLDiscovery.View
{
    public delegate void OnIpModified(object sender, EventArgs e);
}
