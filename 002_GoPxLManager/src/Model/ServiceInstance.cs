using System;
using System.Xml.Serialization;
using NLog;
using GoPxLNETCommon.Model;

using static GoPxLNETCommon.Model.Instance;

namespace GoPxLManager.Model
{
    /// <summary>
    /// Contains all the data for a application service instance.
    /// </summary>
    public class ServiceInstance : GoPxLNETCommon.Model.Instance
    {
        /// <summary>
        /// The instance properties.
        /// <example>
        /// Examples:<br/>
        /// instance.Instance.InstanceVersion             // Get the instance version<br/>
        /// instance.Instance.AppVersion                  // Get the application version<br/>
        /// instance.Instance.Mode                        // Get the service mode<br/>
        /// instance.Instance.RestartOnError              // Determines if service will be auto-restart after errors
        /// </example>
        /// </summary>
        public InstanceInfo Instance = new InstanceInfo();

        /// <summary>
        /// ServiceInstance class constructor.
        /// </summary>
        public ServiceInstance()
        {
            // Parameterless construction starts with an empty title; the titled constructor passes
            // its title to the base instead.
            AppConfig.Title = "";
            SetDefaultValues();
        }

        /// <summary>
        /// ServiceInstance class constructor.
        /// </summary>
        /// <param name="title">Title</param>
        public ServiceInstance(string title) : base(title)
        {
            SetDefaultValues();
        }

        /// <summary>
        /// ServiceInstance class constructor.
        /// </summary>
        /// <param name="other">Another ServiceInstance instance</param>
        public ServiceInstance(ServiceInstance other) : base(other)
        {
            // Copies field by field into this object's own InstanceInfo, so the copy never shares
            // Instance with the source.
            Instance.InstanceVersion = other.Instance.InstanceVersion;
            Instance.AppVersion = other.Instance.AppVersion;
            Instance.Mode = other.Instance.Mode;
            Instance.RestartOnError = other.Instance.RestartOnError;
            AdminFiles = other.AdminFiles;
        }

        /// <summary>
        /// If 'AdminFiles' is setted instead of 'AdminUser'.
        /// </summary>
        [XmlIgnore]
        internal bool AdminFiles { get; set; }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // A plain base Instance never equals a ServiceInstance, even with the same data.
            if (!(obj is ServiceInstance other))
                return false;

            // Keep this field list in step with the copy constructor and Clone so copies compare
            // equal.
            if (
                // Instance
                Instance.InstanceVersion != other.Instance.InstanceVersion ||
                Instance.AppVersion != other.Instance.AppVersion ||
                Instance.Mode != other.Instance.Mode ||
                Instance.RestartOnError != other.Instance.RestartOnError ||

                // Instance properties
                AdminFiles != other.AdminFiles
               )
                return false;

            // Inherited state is compared by the base class.
            return base.Equals(other);
        }

        /// <summary>
        /// Returns a hash code for the current object.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // The hash depends only on Status and Duplicate, and ResetStatus rewrites both.
            return Status.GetHashCode() ^ Duplicate.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified ServiceInstance instances are considered equal.
        /// </summary>
        /// <param name="instance1">The first ServiceInstance instance.</param>
        /// <param name="instance2">The second ServiceInstance instance.</param>
        /// <returns>True if the specified ServiceInstance instances are considered equal; otherwise, false.</returns>
        public static bool operator ==(ServiceInstance instance1, ServiceInstance instance2)
        {
            // Two nulls compare equal and one null never does; "is null" keeps this check from
            // calling the operator again.
            if (instance1 is null || instance2 is null)
                return instance1 is null && instance2 is null;

            return instance1.Equals(instance2);
        }

        /// <summary>
        /// Determines whether the specified ServiceInstance instances are not equal.
        /// </summary>
        /// <param name="instance1">The first ServiceInstance instance.</param>
        /// <param name="instance2">The second ServiceInstance instance.</param>
        /// <returns>True if the specified ServiceInstance instances are not considered equal; otherwise, false.</returns>
        public static bool operator !=(ServiceInstance instance1, ServiceInstance instance2)
        {
            // Defined through == so the two operators always agree.
            return !(instance1 == instance2);
        }

        /// <summary>
        /// Clone another ServiceInstance into this one.
        /// </summary>
        /// <param name="other">ServiceInstance to clone</param>
        public ServiceInstance Clone(ServiceInstance other)
        {
            // The base copy runs first, then the fields this class adds; returning this allows
            // chaining.
            base.Clone(other);

            Instance.InstanceVersion = other.Instance.InstanceVersion;
            Instance.AppVersion = other.Instance.AppVersion;
            Instance.Mode = other.Instance.Mode;
            Instance.RestartOnError = other.Instance.RestartOnError;

            AdminFiles = other.AdminFiles;

            return this;
        }

        /// <summary>
        /// Updates the service instance fields from the values in the app configuration.
        /// </summary>
        /// <param name="service">Reference to the service instance to update.</param>
        public void UpdateInstanceFields(ref ServiceInstance service)
        {
            // Acts on the passed service, not on this instance.
            service.Instance.Title = service.AppConfig.Title;
            service.Instance.ApplicationId = service.AppConfig.ApplicationId;
        }

        /// <summary>
        /// Resets the status of the service instance.
        /// </summary>
        public sealed override void ResetStatus()
        {
            // Stopped or Stopping
            Status = Instance.Mode == ServiceMode.WindowsService ? GoPxLNETCommon.Model.ServiceStatus.Stopping : GoPxLNETCommon.Model.ServiceStatus.Stopped;
            // Besides the mode-dependent Status, clears any pending request and the duplicate,
            // update and listening flags.
            RequestedStatus = GoPxLNETCommon.Model.ServiceStatus.Unknow;
            Request = GoPxLNETCommon.Model.ServiceRequest.None;
            Duplicate = false;
            UpdateRunning = false;
            Listening = false;
        }

        /// <summary>
        /// Gets the status for port conflict.
        /// </summary>
        public sealed override GoPxLNETCommon.Model.ServiceStatus GetPortConflictStatus()
        {
            // Uses the same mode-to-status mapping as ResetStatus.
            return (Instance.Mode == ServiceMode.WindowsService) ? GoPxLNETCommon.Model.ServiceStatus.Stopping : GoPxLNETCommon.Model.ServiceStatus.Stopped;
        }

        static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set default values to configurations.
        /// </summary>
        protected sealed override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // AdminFiles is not serialized, so instances read from XML start with it false.
            AdminFiles = false;
        }

        /// <summary>
        /// Creates a new Model.ServiceInstance with the provided instance.
        /// </summary>
        /// <param name="other">The instance to create the new ServiceInstance with.</param>
        public override GoPxLNETCommon.Model.Instance CreateInstance(GoPxLNETCommon.Model.Instance other)
        {
            // Throws InvalidCastException when other is not a ServiceInstance.
            return new ServiceInstance((ServiceInstance)other);
        }
    }
}
