using System;
using System.Net;

namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// The values an instance keeps in its app config: its title, id, address and ports.
    /// A new config gets a new id and listens on any address.
    /// </summary>
    public class AppConfig
    {
        public string Title { get; set; }

        public string ApplicationId { get; set; } = Guid.NewGuid().ToString();

        public string IpAddress { get; set; } = IPAddress.Any.ToString();

        public int WebPort { get; set; }
        public int ControlPort { get; set; }
    }
}
