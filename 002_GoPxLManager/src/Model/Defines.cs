/*
 * Shared constants for default web and control ports, a GDP offset and a port offset, listen
 * addresses with their display labels, and the default prefix for instance titles.
 */
namespace GoPxLManager.Model
{
    public class Defines
    {
        public const int DefaultWebPort = 8100;
        public const int BasePort = 3600;
        /// <summary>
        /// The default control port is the base port itself, 3600.
        /// </summary>
        public const int DefaultControlPort = BasePort;
        public const int GdpOffset = 1;
        public const int PortOffset = 20;

        public const string AnyHostAddress = "0.0.0.0";
        public const string LocalHostAddress = "127.0.0.1";
        public const string AnyHostDisplayName = "Any IP (0.0.0.0)";
        public const string LocalHostDisplayName = "Localhost (127.0.0.1)";

        public const string DefaultInstanceTitlePrefix = "GoPxL";
    }
}
