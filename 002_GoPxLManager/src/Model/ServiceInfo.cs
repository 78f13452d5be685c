/*
 * Models one managed application instance. Service bundles a persisted Instance record and
 * AppConfig network settings with runtime state that XML serialization skips. The Status setter
 * normalises every status change. A duplicate service that is stopped reports PortConflict, and a
 * non-duplicate one never keeps PortConflict. Error turns on global stack-trace logging, and
 * reaching Running or Error clears a pending Starting request. GetStatus and StatusDescription
 * report a pending requested status ahead of the actual one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using GoPxLNETCommon.Model;

namespace GoPxLManager.Model
{
    public enum ServiceRequest
    {
        None,
        GetStatus,
        GetVersion,
        Stop,
        GetProcessId,
    }

    /// <summary>
    /// NotRunning is 0 and so the enum default. None and PortConflict sit at negative values,
    /// outside the 0 to 5 range of the ordinary states.
    /// </summary>
    public enum ServiceStatus
    {
        [System.ComponentModel.DescriptionAttribute("Not running")]
        NotRunning,
        Installed,
        Starting,
        Running,
        Stopping,
        Error,

        None = -1,
        [System.ComponentModel.DescriptionAttribute("Port conflict")]
        PortConflict = -2,
    }

    public class Instance
    {
        /// <summary>
        /// InstanceVersion defaults to this constant, 4, for every new Instance.
        /// </summary>
        public const int ServiceInstanceVersion = 4;
        public ServiceMode Mode { get; set; } = ServiceMode.Process;

        public string AppVersion { get; set; }

        public int InstanceVersion { get; set; } = ServiceInstanceVersion;

        public bool RestartOnError { get; set; }

        public string Title { get; set; }

        public Guid ApplicationId { get; set; }
    }

    public class AppConfig
    {
        public string Title { get; set; }

        public int WebPort { get; set; }
        public int ControlPort { get; set; }
        /// <summary>
        /// Each new AppConfig gets a fresh GUID. Constructors and copies overwrite it when they
        /// take over another service's id.
        /// </summary>
        public Guid ApplicationId { get; set; } = Guid.NewGuid();

        public string IpAddress { get; set; } = IPAddress.Any.ToString();
    }

    public class Service
    {
        public Instance Instance= new Instance();

        public AppConfig AppConfig = new AppConfig();
    
        public Service()
        {
            AppConfig.Title = "";
            SetDefaultValues();
        }

        public Service(string title)
        {
            AppConfig.Title = title;
            SetDefaultValues();
        }


        /// <summary>
        /// Status is copied while Duplicate is still false, and Duplicate is copied afterwards. Its
        /// setter then re-runs the Status mapping. Example: a source that is a duplicate with
        /// PortConflict in Service mode first becomes Installed, then PortConflict again once
        /// Duplicate is set to true.
        /// </summary>
        public Service(Service other)
        {
            AppConfig.Title = other.AppConfig.Title;

            Instance.InstanceVersion = other.Instance.InstanceVersion;
            AppConfig.ApplicationId = other.AppConfig.ApplicationId;
            Instance.AppVersion = other.Instance.AppVersion;

            Instance.Mode = other.Instance.Mode;
            Instance.RestartOnError = other.Instance.RestartOnError;

            AppConfig.IpAddress = other.AppConfig.IpAddress;
            AppConfig.WebPort = other.AppConfig.WebPort;
            AppConfig.ControlPort = other.AppConfig.ControlPort;

            Status = other.Status;
            RequestedStatus = other.RequestedStatus;
            Request = other.Request;
            // Process is a reference type, so both services end up pointing at the same Process
            // object.
            Process = other.Process;
            VersionRead = other.VersionRead;
            Duplicate = other.Duplicate;
            AdminFiles = other.AdminFiles;
            ProcessId = other.ProcessId;
            UpdateRunning = other.UpdateRunning;
        }

        /// <summary>
        /// Copies into this instance from other, the same members as the copy constructor, and
        /// returns this. Instance.Title and Instance.ApplicationId are not copied.
        /// </summary>
        public Service CloneTo(Service other)
        {
            AppConfig.Title = other.AppConfig.Title;

            Instance.InstanceVersion = other.Instance.InstanceVersion;
            AppConfig.ApplicationId = other.AppConfig.ApplicationId;
            Instance.AppVersion = other.Instance.AppVersion;

            Instance.Mode = other.Instance.Mode;
            Instance.RestartOnError = other.Instance.RestartOnError;

            AppConfig.IpAddress = other.AppConfig.IpAddress;
            AppConfig.WebPort = other.AppConfig.WebPort;
            AppConfig.ControlPort = other.AppConfig.ControlPort;


            Status = other.Status;

            RequestedStatus = other.RequestedStatus;
            Request = other.Request;
            Process = other.Process;
            VersionRead = other.VersionRead;
            Duplicate = other.Duplicate;
            AdminFiles = other.AdminFiles;
            ProcessId = other.ProcessId;
            UpdateRunning = other.UpdateRunning;
            return this;
        }

        private ServiceStatus _status;
        [System.Xml.Serialization.XmlIgnore]
        public ServiceStatus Status
        {
            get => _status;
            set
            {
                if(Globals.UseStackTrace)
                {
                    var stack = new System.Diagnostics.StackTrace();
                    Logger.Trace($"New status {value} stack trace {stack}");
                }

                // A duplicate service can be running. Only its stopped states are turned into
                // PortConflict; Starting, Running, Stopping and Error pass through.
                if (Duplicate)
                {
                    if (value == ServiceStatus.NotRunning || value == ServiceStatus.Installed)
                    {
                        Logger.Debug($"PortConflict {AppConfig.ApplicationId}");

                        _status = ServiceStatus.PortConflict; 
                        
                    }
                    else
                    {
                        
                        _status = value;
                        if (Globals.UseStackTrace)
                        {
                            Logger.Trace($"Setting Duplicate status {value}");
                        }
                    }
                }
                else
                {
                    if (value == ServiceStatus.PortConflict)
                    {
                        // Once the conflict is gone, PortConflict falls back to a stopped state.
                        // That is Installed in Service mode and NotRunning otherwise.
                        _status = Instance.Mode == ServiceMode.Service
                                ? ServiceStatus.Installed
                                : ServiceStatus.NotRunning;
                    }
                    else if (value == ServiceStatus.Error)
                    {
                        // turn on full stack errors for more error detail
                        // but only when an errors occure
                        _status = value;
                        Globals.UseStackTrace = true;
                    }
                    else
                    {
                        _status = value;
                        if (Globals.UseStackTrace)
                        {
                            Logger.Trace($"Setting status {value}");
                        }
                    }
                }

                // When the service should start  set the status correctly
                if (RequestedStatus == ServiceStatus.Starting)
                {
                    // Example: with RequestedStatus Starting, setting Running clears the request
                    // to None, so GetStatus reports Running. Setting Stopping keeps it, so
                    // GetStatus still reports Starting.
                    if(_status == ServiceStatus.Running || _status == ServiceStatus.Error)
                    {
                        RequestedStatus = ServiceStatus.None;
                    }
                    
                }
            }
        }

        /// <summary>
        /// When this is not None, GetStatus returns it instead of the actual Status.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ServiceStatus RequestedStatus { get; set; }

        /// <summary>
        /// Built from GetStatus, so it shows a pending request. For example, NotRunning is shown as
        /// "Not running" and Running as "Running".
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string StatusDescription => GetDescription(GetStatus());

        [System.Xml.Serialization.XmlIgnore]
        public ServiceRequest Request { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public System.Diagnostics.Process Process { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        internal bool VersionRead { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        internal bool Duplicate {
            get => _duplicate;
            set
            {
                _duplicate = value;
                // Re-assigns the current status so the setter's mapping runs with the new flag.
                // For example, Installed becomes PortConflict when the flag turns true.
                // PortConflict becomes Installed or NotRunning, depending on Mode, when it turns
                // false.
                Status = Status;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        internal bool AdminFiles { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        internal int ProcessId { get; set; } = 0;

        [System.Xml.Serialization.XmlIgnore]
        internal bool UpdateRunning { get; set; }

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private bool _duplicate;

        /// <summary>
        /// Status is set before Duplicate is cleared. A duplicate service therefore passes through
        /// PortConflict first. Clearing Duplicate then maps it to Installed in Service mode, or
        /// NotRunning otherwise.
        /// </summary>
        public void ResetStatus()
        {
            Status = ServiceStatus.NotRunning;
            RequestedStatus = ServiceStatus.None;
            Request = ServiceRequest.None;
            Duplicate = false;
            UpdateRunning = false;
        }

        /// <summary>
        /// Works on the passed service, not on this one. It copies the AppConfig title and id into
        /// the Instance record.
        /// </summary>
        public void UpdateInstanceFields(ref Service service)
        {
            service.Instance.Title = service.AppConfig.Title;
            service.Instance.ApplicationId = service.AppConfig.ApplicationId;
            return;
        }

        public bool IsActive()
        {
            return Status == ServiceStatus.Starting ||
                   Status == ServiceStatus.Running;
        }

        /// <summary>
        /// Stopping counts as neither stopped nor active. Error and PortConflict count as stopped.
        /// </summary>
        public bool IsStopped()
        {
            return Status == ServiceStatus.NotRunning ||
                   Status == ServiceStatus.Installed ||
                   Status == ServiceStatus.Error ||
                   Status == ServiceStatus.PortConflict;
        }

        public ServiceStatus GetStatus()
        {
            if (RequestedStatus != ServiceStatus.None) return RequestedStatus;

            return Status;
        }

        public static string GetDescription(ServiceStatus value)
        {
            // Looks up the enum member's DescriptionAttribute by reflection. Members without one
            // fall back to their name.
            if(System.Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(System.ComponentModel.DescriptionAttribute)) is System.ComponentModel.DescriptionAttribute attribute)
            {
                return attribute.Description;
            }

            return value.ToString();
        }

        /// <summary>
        /// Runs after the constructors set the title. Setting Duplicate to false also re-runs the
        /// Status setter on NotRunning, which leaves it unchanged.
        /// </summary>
        private void SetDefaultValues()
        {
            Status = ServiceStatus.NotRunning;
            RequestedStatus = ServiceStatus.None;
            Request = ServiceRequest.None;
            VersionRead = false;
            Duplicate = false;
            AdminFiles = false;
            ProcessId = 0;
            UpdateRunning = false;
        }
        }
}
