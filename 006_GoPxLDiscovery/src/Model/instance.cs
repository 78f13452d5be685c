using System;
using System.Linq;
using System.Net;

namespace GoPxLDiscovery.Model
{
    using System;
    using System.Net;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Models an instance of an application.
    /// </summary>
    public class Instance
    {
        public string AppName { get; set; }
        public string AppId { get; set; }
        public string AppVersion { get; set; }
        public string Address { get; set; }
        public int WebPort { get; set; }
        public int ControlPort { get; set; }
        public int GdpPort { get; set; }
        public string SerialNumber { get; set; }
        public string DeviceModel { get; set; }
        public bool IsRemote { get; set; }
        public bool Dhcp { get; set; }
        public string Mask { get; set; }
        public string Gateway { get; set; }
        public bool AddressConflict { get; set; }

        /// <summary>
        /// Response message status.
        /// </summary>
        [JsonIgnore]
        public int MsgStatus { get; set; }

        /// <summary>
        /// Local endpoint of this instance.
        /// </summary>
        [JsonIgnore]
        public IPEndPoint LocalEndPoint { get; set; }

        /// <summary>
        /// Remote endpoint of this instance.
        /// </summary>
        [JsonIgnore]
        public IPEndPoint RemoteEndPoint { get; set; }

        /// <summary>
        /// Error description returned from this instance.
        /// </summary>
        [JsonIgnore]
        public string ErrorDescription { get; set; }

        /// <summary>
        /// Original instance properties.
        /// </summary>
        [JsonIgnore]
        public Instance OriginalInstance { get; set; }

        /// <summary>
        /// Get the IP address with friendly formatting for grid.
        /// </summary>
        [JsonIgnore]
        public string DisplayAddress => this.Address == LocalEndPoint.Address.ToString() || this.Address == IPAddress.Loopback.ToString() ? "localhost" : this.Address;

        /// <summary>
        /// Get the control port with friendly formatting for grid.
        /// </summary>
        public string DisplayControlPort => this.ControlPort <= 0 ? "" : this.ControlPort.ToString();

        /// <summary>
        /// Get the web port with friendly formatting for grid.
        /// </summary>
        public string DisplayWebPort => this.WebPort <= 0 ? "" : this.WebPort.ToString();

        /// <summary>
        /// Get the gdp port with friendly formatting for grid.
        /// </summary>
        public string DisplayGdpPort => this.GdpPort <= 0 ? "" : this.GdpPort.ToString();

        /// <summary>
        /// Service or device status line.
        /// </summary>
        private string Status => ((InstanceStatus)this.MsgStatus).ToString();

        /// <summary>
        /// Get the application name, if present, otherwise the serial number.
        /// </summary>
        public string DisplayName => (this.AppName.Length == 0 ? this.SerialNumber : this.AppName);

        /// <summary>
        /// Get the application id with friendly formatting for grid.
        /// </summary>
        public string ShortAppId => GetShortAppId();

        /// <summary>
        /// Get the message status with error detail, if present with friendly formatting for grid.
        /// </summary>
        public string DisplayStatus => GetDisplayStatus();

        public Instance()
        {
            this.AppName = "";
            // 1 is the status GetDisplayStatus shows without an "Error" prefix.
            this.MsgStatus = 1;
        }

        public Instance(Instance other)
        {
            this.Copy(other);
        }

        /// <summary>
        /// Only the serialized fields plus MsgStatus are copied. LocalEndPoint, RemoteEndPoint,
        /// ErrorDescription and OriginalInstance are left as they were.
        /// </summary>
        public void Copy(Instance other)
        {
            this.AppName = other.AppName;
            this.AppId = other.AppId;
            this.AppVersion = other.AppVersion;
            this.Address = other.Address;
            this.WebPort = other.WebPort;
            this.ControlPort = other.ControlPort;
            this.GdpPort = other.GdpPort;
            this.SerialNumber = other.SerialNumber;
            this.DeviceModel = other.DeviceModel;
            this.MsgStatus = other.MsgStatus;
            this.IsRemote = other.IsRemote;
            this.Dhcp = other.Dhcp;
            this.Mask = other.Mask;
            this.Gateway = other.Gateway;
            this.AddressConflict = other.AddressConflict;
        }

        /// <summary>
        /// Get a shorted version of the app id for projecting in the grid.
        /// appid: 0474f542-73d0-446d-adc7-4c936c4fc0bc
        /// Short: 0474f5...4fc0bc
        /// </summary>
        /// <returns></returns>
        public string GetShortAppId()
        {
            string id = this.AppId ?? "";

            if(string.IsNullOrEmpty(id))
            {
                return "";
            }

            // From 13 characters up, the 6-character head and tail never overlap. Shorter ids are
            // returned whole.
            if (id.Length >= 13)
            {
                return id.Substring(0, 6) + "..." + id.Substring(id.Length - 6, 6);
            }
            else
            {
                return id;
            }
        }

        /// <summary>
        /// Build a friendly message status detail string for display in the grid details property.
        /// Handles remote discovered devices and errors.
        /// </summary>
        /// <returns></returns>
        public string GetDisplayStatus()
        {
            string statusMessage;

            // The order sets precedence: remote first, then address conflict, then the plain
            // status, then an error.
            if (this.IsRemote)
            {
                statusMessage = "Device is remotely connected.";
            }
            else if (this.AddressConflict)
            {
                statusMessage = "Error: This IP address may have been automatically assigned" + Environment.NewLine + "due to an address conflict." + Environment.NewLine;
                statusMessage += "Reset the device to restore the original address.";
            }
            else if (this.MsgStatus == 1)
            {
                statusMessage = this.Status;
            }
            else
            {
                // Example: MsgStatus 3 with ErrorDescription "x" gives "Error 3 (<enum name>): x".
                statusMessage = String.Format("Error {0} ({1})", this.MsgStatus, this.Status);

                if (this.ErrorDescription?.Length > 0)
                {
                    statusMessage += ": " + this.ErrorDescription;
                }
            }

            return statusMessage;
        }

        /// <summary>
        /// True if this instance has one or more errors to report.
        /// </summary>
        /// <returns></returns>
        public bool HasError()
        {
            // A non-remote instance differs from the plain Status only in the conflict or error
            // branches. So this is true for an address conflict, or when MsgStatus is not 1 and
            // the instance is not remote.
            return this.AddressConflict || (this.GetDisplayStatus() != this.Status && this.IsRemote == false);
        }
    }
}
