using System;


namespace GoPxLDiscovery.Model
{
    /// <summary>
    /// Ip message to be serialized into Json object
    /// </summary>
    public struct IpMessage
    {
        /// <summary>
        /// Property names become the JSON keys the camera reads, so renaming them changes the wire
        /// format.
        /// </summary>
        public String AppId { get; set; }

        public bool Dhcp { get; set; }

        public String Address { get; set; }

        public String Mask { get; set; }

        public String Gateway { get; set; }
    }
}
