using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using NLog;

namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// Runs instances in process mode: starts the instance program with the coded arguments
    /// (through StartAdminProcess when this program runs as admin), stops it, and remembers the
    /// stopped ones so that a late status reply does not bring them back. Windows services and
    /// the binary's place are left to the subclass, which also creates _communication.
    /// </summary>
    public abstract class InstanceControl : IInstanceControl
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private const int StopWait = 5000; // (ms)

        protected string _serviceType;
        protected InstanceCommunication _communication;
        protected readonly object _stoppedServiceLock = new object();
        /// <summary>
        /// ApplicationIds of the process-mode instances stopped here and not started since.
        /// </summary>
        protected readonly HashSet<string> _stoppedServices = new HashSet<string>();
        protected readonly bool _isConsole;
        private readonly bool _isAdmin;
        private readonly bool _isDebug;

        /// <param name="storageLocation">The folder FileManager keeps the instances under.</param>
        /// <param name="isConsole">Show the instance program's console window.</param>
        /// <param name="isAdmin">This program runs as admin.</param>
        /// <param name="isDebug">Start instances with --debug.</param>
        protected InstanceControl(string storageLocation, bool isConsole, bool isAdmin, bool isDebug)
        {
            FileManager.StorageLocation = storageLocation;
            _isConsole = isConsole;
            _isAdmin = isAdmin;
            _isDebug = isDebug;
        }

        public abstract string GetWindowsServiceName(string title);
        public abstract ServiceStatus CheckWindowsServiceStatus(Instance service);
        public abstract void Install(Instance service);
        public abstract void Uninstall(Instance service);
        public abstract void Uninstall(string serviceTitle);
        public abstract void Start(Instance service);
        public abstract void Stop(Instance service);
        public abstract void InformServiceStopped(Instance service);
        public abstract SortedSet<string> FindInstalledServices();
        public abstract void CheckVersion(ref Instance service);
        public abstract InstanceCommunication GetCommunication();
        public abstract string GetInstanceBinaryPath();

        public void AddServiceInfoRequest(List<Instance> services)
        {
            foreach (var service in services)
            {
                if (!service.Listening || service.Request == ServiceRequest.UpdateThread) continue;
                _communication.QueueRequest(service, ServiceRequest.GetStatus);
                if (!service.VersionRead && !service.IsStopped())
                {
                    _communication.QueueRequest(service, ServiceRequest.GetVersion);
                }
            }
        }

        public void ReadServiceInfo(ref Instance service)
        {
            bool stopped;
            lock (_stoppedServiceLock)
            {
                stopped = _stoppedServices.Contains(service.AppConfig.ApplicationId);
            }
            _communication.ReadServiceInfo(ref service, stopped);
        }

        public void Shutdown(bool waitStopped)
        {
            _communication?.Shutdown(waitStopped);
        }

        /// <summary>
        /// Starts the instance program for the instance; false if it did not start.
        /// </summary>
        protected bool StartProcess(Instance service)
        {
            string file = GetInstanceBinaryPath();
            string arguments = GetCodedInstanceAppArguments(service, _isDebug);
            lock (_stoppedServiceLock)
            {
                _stoppedServices.Remove(service.AppConfig.ApplicationId);
            }
            try
            {
                Logger.Info($"Starting instance process {file} with arguments {arguments}.");
                if (_isAdmin)
                {
                    StartAdminProcess(ref service, file, arguments);
                }
                else
                {
                    service.Process = Process.Start(new ProcessStartInfo(file, arguments) { CreateNoWindow = !_isConsole });
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Failed to start instance process {file} with arguments {arguments}.");
                service.Process = null;
            }
            if (service.Process == null)
            {
                service.RequestedStatus = ServiceStatus.Unknow;
                return false;
            }
            service.UpdatedProcessId = service.Process.Id;
            service.Status = ServiceStatus.Starting;
            return true;
        }

        /// <summary>
        /// Ends the instance's process (the one started here, or the one it last reported) and
        /// resets its status.
        /// </summary>
        protected void StopProcess(Instance service)
        {
            var process = service.Process ?? FindInstanceProcess(service.UpdatedProcessId);
            try
            {
                if (process != null && !process.HasExited)
                {
                    Logger.Info($"Stopping instance process {process.Id} of {service.AppConfig.Title} {service.AppConfig.ApplicationId}.");
                    process.Kill(true);
                    process.WaitForExit(StopWait);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Failed to stop the process of instance {service.AppConfig.Title} {service.AppConfig.ApplicationId}.");
            }
            service.Process = null;
            service.UpdatedProcessId = 0;
            InformServiceStopped(service);
            service.ResetStatus();
        }

        /// <summary>
        /// The instance program's arguments: its id, its folder, its address and ports, and
        /// --debug when asked.
        /// </summary>
        protected string GetCodedInstanceAppArguments(Instance service, bool isDebug)
        {
            var config = service.AppConfig;
            var arguments = $"--appid=\"{config.ApplicationId}\" --root=\"{FileManager.InstanceFolder(service)}\" --ip={config.IpAddress}" +
                            $" --webport={config.WebPort} --controlport={config.ControlPort}";
            return isDebug ? arguments + " --debug" : arguments;
        }

        protected abstract void StartAdminProcess(ref Instance service, string filename, string arguments);

        /// <summary>
        /// The process with that id if it is the instance program (ids are reused).
        /// </summary>
        private Process FindInstanceProcess(int processId)
        {
            if (processId <= 0) return null;
            try
            {
                var process = Process.GetProcessById(processId);
                if (process.ProcessName == Path.GetFileNameWithoutExtension(GetInstanceBinaryPath())) return process;
            }
            catch (ArgumentException)
            {
                // It has exited.
            }
            return null;
        }
    }
}
