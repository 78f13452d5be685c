using System;
using System.ComponentModel;
using System.Diagnostics;
using NLog;

namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// An instance of the instance program: its app config and the status rules the Manager
    /// shows and acts on. A pending request (RequestedStatus) is shown before the status; while
    /// Duplicate is set (another instance uses the same ports) an idle status reads PortConflict.
    /// </summary>
    public class Instance
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private ServiceStatus _status;
        private bool _duplicate;

        /// <summary>
        /// Title, id, address and ports, as kept in the instance's app config.
        /// </summary>
        public AppConfig AppConfig { get; set; } = new AppConfig();

        public Instance()
        {
        }

        public Instance(string title)
        {
            AppConfig.Title = title;
        }

        /// <summary>
        /// Copies another instance. Process is shared as the same object.
        /// </summary>
        public Instance(Instance other)
        {
            CopyFrom(other);
        }

        public ServiceStatus Status
        {
            get => _status;
            set
            {
                if (Duplicate)
                {
                    // An idle status shows the conflict; active states pass through.
                    if (value == ServiceStatus.Stopped || value == ServiceStatus.NotInstalled)
                    {
                        Logger.Debug($"PortConflict {AppConfig.ApplicationId}");
                        value = ServiceStatus.PortConflict;
                    }
                }
                else if (value == ServiceStatus.PortConflict)
                {
                    // Once the conflict is gone, the idle status of the instance's mode stands.
                    value = GetPortConflictStatus();
                }
                _status = value;

                // A pending start ends once the instance runs.
                if (RequestedStatus == ServiceStatus.StartPending && _status == ServiceStatus.Running)
                {
                    RequestedStatus = ServiceStatus.Unknow;
                }
            }
        }

        /// <summary>
        /// The status asked for (StartPending, StopPending...); Unknow or Blank when none is pending.
        /// </summary>
        public ServiceStatus RequestedStatus { get; set; }

        /// <summary>
        /// The text shown for the instance: a pending request takes precedence over the status.
        /// </summary>
        public string StatusDescription => GetDescription(
            RequestedStatus == ServiceStatus.Unknow || RequestedStatus == ServiceStatus.Blank ? Status : RequestedStatus);

        public ServiceRequest Request { get; set; }

        /// <summary>
        /// The instance program's process in process mode, when this Manager started it.
        /// </summary>
        public Process Process { get; set; }

        public bool VersionRead { get; set; }

        /// <summary>
        /// The process id the instance program last reported (0: none).
        /// </summary>
        public int UpdatedProcessId { get; set; }

        /// <summary>
        /// Setting it writes Status again, so the conflict mapping follows the new value.
        /// </summary>
        public bool Duplicate
        {
            get => _duplicate;
            set
            {
                _duplicate = value;
                Status = Status;
            }
        }

        public bool UpdateRunning { get; set; }

        /// <summary>
        /// True while the communication watches the instance (ListenService); its status
        /// requests are served only then.
        /// </summary>
        public bool Listening { get; set; }

        /// <summary>
        /// Stopped, or no status known: no request is made of the instance for its version.
        /// </summary>
        public bool IsStopped()
        {
            return Status == ServiceStatus.Unknow || Status == ServiceStatus.Blank || Status == ServiceStatus.NotInstalled ||
                   Status == ServiceStatus.Stopped || Status == ServiceStatus.PortConflict;
        }

        /// <summary>
        /// Copies another instance into this one and returns this.
        /// </summary>
        public Instance Clone(Instance other)
        {
            CopyFrom(other);
            return this;
        }

        public virtual void ResetStatus()
        {
            Status = ServiceStatus.Stopped;
            RequestedStatus = ServiceStatus.Unknow;
            Request = ServiceRequest.None;
            Duplicate = false;
            UpdateRunning = false;
            Listening = false;
        }

        /// <summary>
        /// The idle status that a port conflict falls back to once it is gone.
        /// </summary>
        public virtual ServiceStatus GetPortConflictStatus()
        {
            return ServiceStatus.Stopped;
        }

        /// <summary>
        /// A copy of the given instance, of this instance's own type.
        /// </summary>
        public virtual Instance CreateInstance(Instance other)
        {
            return new Instance(other);
        }

        /// <summary>
        /// Same app config values, status, requested status and conflict.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Instance other))
                return false;

            return AppConfig.Title == other.AppConfig.Title &&
                   AppConfig.ApplicationId == other.AppConfig.ApplicationId &&
                   AppConfig.IpAddress == other.AppConfig.IpAddress &&
                   AppConfig.WebPort == other.AppConfig.WebPort &&
                   AppConfig.ControlPort == other.AppConfig.ControlPort &&
                   Status == other.Status &&
                   RequestedStatus == other.RequestedStatus &&
                   Duplicate == other.Duplicate;
        }

        public override int GetHashCode()
        {
            return Status.GetHashCode() ^ Duplicate.GetHashCode();
        }

        protected virtual void SetDefaultValues()
        {
            Duplicate = false;
            Status = ServiceStatus.Unknow;
            RequestedStatus = ServiceStatus.Unknow;
            Request = ServiceRequest.None;
            VersionRead = false;
            UpdatedProcessId = 0;
            UpdateRunning = false;
            Listening = false;
        }

        private void CopyFrom(Instance other)
        {
            AppConfig = new AppConfig
            {
                Title = other.AppConfig.Title,
                ApplicationId = other.AppConfig.ApplicationId,
                IpAddress = other.AppConfig.IpAddress,
                WebPort = other.AppConfig.WebPort,
                ControlPort = other.AppConfig.ControlPort
            };
            // The flag first, so the status is copied as it stands.
            _duplicate = other.Duplicate;
            Status = other.Status;
            RequestedStatus = other.RequestedStatus;
            Request = other.Request;
            Process = other.Process;
            VersionRead = other.VersionRead;
            UpdatedProcessId = other.UpdatedProcessId;
            UpdateRunning = other.UpdateRunning;
            Listening = other.Listening;
        }

        private static string GetDescription(ServiceStatus value)
        {
            if (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
            {
                return attribute.Description;
            }
            return value.ToString();
        }
    }
}
