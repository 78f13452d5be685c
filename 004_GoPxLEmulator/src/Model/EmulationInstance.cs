/*
 * Models one emulator instance: its title and ports, which XML serialization keeps, plus runtime
 * state that the serializer skips, such as the process, the reported status and a pending
 * requested status. The Status setter holds the central rules. It remaps values according to the
 * Duplicate flag, turns on shared stack-trace logging after an error, and clears a pending start
 * request once the status settles. Setting Duplicate re-runs that setter on the current value, so
 * the order in which Status and Duplicate are assigned decides the final status.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using NLog;
using Process = System.Diagnostics.Process;


namespace GoPxLEmulator.Model
{
    public static class Globals
    {
        /// <summary>
        /// Shared by every instance; the Status setter turns it on when an Error status arrives and
        /// never turns it off, after which each status change is logged with a stack trace.
        /// </summary>
        public static bool UseStackTrace;
    }

    public enum ServiceRequest
    {
        None = 0,
        GetStatus = 1,
        GetVersion = 2,
        Stop = 3,
        GetProcessId = 4
    }

    public enum ServiceStatus
    {
        [Description("Not running")] NotRunning = 0,
        Installed = 1,
        Starting = 2,
        Running = 3,
        Stopping = 4,
        Error = 5,
        None = -1,
        /// <summary>
        /// The Description texts are what GetDescription returns in place of the member name.
        /// </summary>
        [Description("Port conflict")] PortConflict = -2
    }

    public class EmulationInstance
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private ServiceStatus _status;
        private bool _duplicate;

        public string Title { get; set; }

        public int WebPort { get; set; }
        public int BasePort { get; set; }
        
        [XmlIgnore]
        public ServiceStatus Status
        {
            get => _status;
            set
            {
                if (Globals.UseStackTrace)
                {
                    var st = new StackTrace();
                    Logger.Trace($@"New status {value} stack trace {st}");
                }

                // A duplicate instance cannot be idle: NotRunning or Installed becomes
                // PortConflict, while states such as Starting or Running are stored unchanged.
                if (Duplicate)
                {
                    if (value == ServiceStatus.NotRunning || value == ServiceStatus.Installed)
                    {
                        Logger.Debug("PortConflict");
                        _status = ServiceStatus.PortConflict;
                    }
                    else
                    {
                        _status = value;
                        if (Globals.UseStackTrace)
                            Logger.Trace($@"Setting Duplicate status {value}");
                    }
                }
                else
                {
                    // Without the duplicate flag a port conflict no longer applies, so
                    // PortConflict falls back to NotRunning.
                    if (value == ServiceStatus.PortConflict)
                    {
                        _status = ServiceStatus.NotRunning;
                    }
                    else
                    {
                        if (value == ServiceStatus.Error)
                        {
                            _status = value;
                            Globals.UseStackTrace = true;
                        }
                        else
                        {
                            _status = value;
                            if (Globals.UseStackTrace)
                                Logger.Trace($@"Setting status {value}");
                        }
                    }
                }

                // A pending start request is finished once the instance reaches Running or Error;
                // clearing it lets GetStatus report the actual status again.
                if (RequestedStatus == ServiceStatus.Starting &&
                    (_status == ServiceStatus.Running || _status == ServiceStatus.Error))
                {
                    RequestedStatus = ServiceStatus.None;
                }
            }
        }

        [XmlIgnore]
        public ServiceStatus RequestedStatus { get; set; }

        [XmlIgnore]
        public string StatusDescription => GetDescription(GetStatus());

        [XmlIgnore]
        public ServiceRequest Request { get; set; }
        [XmlIgnore]
        public Process Process { get; set; }
        [XmlIgnore]
        internal bool VersionRead { get; set; }
        [XmlIgnore]
        internal bool Duplicate
        {
            get => _duplicate;
            set
            {
                _duplicate = value;
                // Reassigning the current value re-runs the Status setter under the new flag, e.g.
                // Duplicate = true turns NotRunning into PortConflict, and Duplicate = false turns
                // PortConflict back into NotRunning.
                Status = Status;
            }
        }
        [XmlIgnore]
        internal bool AdminFiles { get; set; }
        [XmlIgnore]
        internal int ProcessId { get; set; }
        [XmlIgnore]
        internal bool UpdateRunning { get; set; }

        public EmulationInstance()
        {
            SetDefaultValues();
        }

        public EmulationInstance(EmulationInstance other)
        {
            // Status is copied before Duplicate, so a copied PortConflict first becomes NotRunning
            // while the flag is still false, then turns back into PortConflict when Duplicate =
            // true re-runs the setter.
            Status = other.Status;
            RequestedStatus = other.RequestedStatus;
            Request = other.Request;
            Process = other.Process;
            VersionRead = other.VersionRead;
            Duplicate = other.Duplicate;
            AdminFiles = other.AdminFiles;
            ProcessId = other.ProcessId;
            UpdateRunning = other.UpdateRunning;
        }

        public EmulationInstance CloneTo(EmulationInstance other)
        {
            // Copies the runtime state from other into this instance, in the same order as the
            // copy constructor, and returns this.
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

        public void ResetStatus()
        {
            Status = ServiceStatus.NotRunning;
            RequestedStatus = ServiceStatus.None;
            Request = ServiceRequest.None;
            Duplicate = false;
            UpdateRunning = false;
        }

        public bool IsActive()
        {
            return Status == ServiceStatus.Starting || Status == ServiceStatus.Running;
        }

        /// <summary>
        /// None and Stopping appear in neither IsActive nor IsStopped, so both can return false at
        /// once.
        /// </summary>
        public bool IsStopped()
        {
            return Status == ServiceStatus.NotRunning || Status == ServiceStatus.Installed ||
                   Status == ServiceStatus.Error || Status == ServiceStatus.PortConflict;
        }

        public ServiceStatus GetStatus()
        {
            // A pending request overrides the actual status: with RequestedStatus Starting and
            // Status NotRunning this returns Starting until the Status setter clears the request.
            if (RequestedStatus != ServiceStatus.None)
            {
                return RequestedStatus;
            }

            return Status;
        }

        public static string GetDescription(ServiceStatus value)
        {
            // Reads the DescriptionAttribute on the enum field of that name: NotRunning yields
            // "Not running", while Running has no attribute and yields "Running".
            var attribute = Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()),
                typeof(DescriptionAttribute)) as DescriptionAttribute;
            if (attribute != null)
            {
                return attribute.Description;
            }

            return value.ToString();
        }
        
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
