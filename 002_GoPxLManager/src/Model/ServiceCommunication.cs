/*
 * Adapts the shared InstanceCommunication pipe logic to service instances, which run either as
 * Windows services or as plain processes. The constructor names the server and client pipes. The
 * overrides read the application version, merge a fresh status into the shared update table and
 * the pending request queue, and choose a status or outcome when a pipe call fails. The failure
 * handlers depend on ServiceMode: Windows-service instances fall back to the status
 * _serviceControl reports, while process instances are treated as stopped or only logged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GoPxLNETCommon.Model;
using NLog;

namespace GoPxLManager.Model
{
    public class ServiceCommunication : InstanceCommunication
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public ServiceCommunication(IInstanceControl serviceControl) : base(serviceControl)
        {
            _serverPipe = "GoPxLServicePipe";
            _clientPipe = "GoPxLClientPipe";
        }

        public sealed override void CheckVersion(ref Instance service)
        {
            // A version is requested only while none is known, and only when the instance is not
            // stopped, not busy and not already in an UpdateThread request, so a running update is
            // not replaced by GetVersion.
            if (!service.VersionRead || string.IsNullOrEmpty(((ServiceInstance)service).Instance.AppVersion))
            {
                if (!service.IsStopped() && service.Status != ServiceStatus.Busy && service.Request != ServiceRequest.UpdateThread)
                {
                    service.Request = ServiceRequest.GetVersion;
                    Logger.Debug($"ReadServer GetVersion {service.AppConfig.ApplicationId}.");
                    ReadServer(service);
                }
            }
        }

        protected sealed override void ReadVersion(ref Instance service, ref Instance updatedService)
        {
            // A null or empty version in the update is ignored, so an update that lacks one never
            // clears a known version.
            if (((ServiceInstance)updatedService).Instance.AppVersion?.Length > 0)
            {
                ((ServiceInstance)service).Instance.AppVersion = ((ServiceInstance)updatedService).Instance.AppVersion;
                Logger.Trace($"Updating instance {service.AppConfig.ApplicationId} version {((ServiceInstance)service).Instance.AppVersion}.");
                service.VersionRead = true;
            }
        }

        protected sealed override void SetVersion(ref Instance service, string line)
        {
            ((ServiceInstance)service).Instance.AppVersion = ParseReply(line, "Version");
            // VersionRead is set only for a non-empty parsed value; an empty parse still
            // overwrites AppVersion and leaves VersionRead as it was.
            if (!string.IsNullOrEmpty(((ServiceInstance)service).Instance.AppVersion))
            {
                Logger.Debug($"Instance {service.AppConfig.ApplicationId} version {((ServiceInstance)service).Instance.AppVersion}.");
                service.VersionRead = true;
            }
        }

        protected sealed override void UpdateServices(Instance service)
        {
            lock (_serviceReadLock)
            {
                // The newest state for each ApplicationId replaces any earlier one.
                _updatedServices[service.AppConfig.ApplicationId] = service;
            }
            lock (_queueLock)
            {
                // Example: with the queue (A, GetVersion), (A, Start), (B, GetVersion) and an
                // update for A carrying version 2.1, A joins removeList and the queue becomes (A,
                // Start), (B, GetVersion); an update with no version removes nothing.
                HashSet<string> removeList = new();
                // The queue holds Instance references, so these assignments change the same
                // objects that any other holder of them sees.
                foreach ((string AppId, ServiceRequest Request, Instance Service) item in _serviceQueue)
                {
                    if (item.Service.AppConfig.ApplicationId == service.AppConfig.ApplicationId)
                    {
                        item.Service.Status = service.Status;
                        if (!string.IsNullOrEmpty(((ServiceInstance)service).Instance.AppVersion))
                        {
                            ((ServiceInstance)item.Service).Instance.AppVersion = ((ServiceInstance)service).Instance.AppVersion;
                            item.Service.VersionRead = service.VersionRead;
                            if (item.Request == ServiceRequest.GetVersion)
                            {
                                removeList.Add(item.AppId);
                            }
                        }
                        item.Service.UpdatedProcessId = service.UpdatedProcessId;
                    }
                }
                // ConcurrentQueue has no remove, so it is rebuilt. Once a version is known, the
                // queued GetVersion entries of that AppId are dropped; its other requests stay.
                _serviceQueue = new ConcurrentQueue<(string AppId, ServiceRequest Request, Instance Service)>(_serviceQueue.Where(item => !(removeList.Contains(item.AppId) && item.Request == ServiceRequest.GetVersion)));
            }
        }

        protected sealed override void HandleUnresponsiveStopping(ref Instance service)
        {
            // A Windows-service instance takes the status the service control reports; a process
            // instance is taken as stopped.
            service.Status = ((ServiceInstance)service).Instance.Mode == ServiceMode.WindowsService ? _serviceControl.CheckWindowsServiceStatus(service) : ServiceStatus.Stopped;
        }

        protected sealed override bool HandlePipeConnectError(ref Instance service, IOException ioe)
        {
            // Connect errors for non-process instances return true without logging; process
            // instances log at trace level and return false.
            if (((ServiceInstance)service).Instance.Mode != ServiceMode.Process)
            {
                return true;
            }

            Logger.Trace(ioe, $"Named pipe connect error. Instance {service.AppConfig.Title} {service.AppConfig.ApplicationId} status {service.Status} requested status {service.RequestedStatus}.");
            return false;
        }

        protected sealed override bool HandleUnauthorizedAccessException(ref Instance service, ref bool error, UnauthorizedAccessException uae)
        {
            Logger.Debug("Communication to Windows services failed because the program does not have admin rights.");
            // Sometimes the service is running but server named pipe has stopped. In that case we may be able to restart using process communication.
            if (((ServiceInstance)service).Instance.Mode == ServiceMode.WindowsService && !Program.IsAdmin)
            {
                service.Status = _serviceControl.CheckWindowsServiceStatus(service);
                service.Request = ServiceRequest.None;
                UpdateServices(service);
                return false;
            }
            // Every other case is logged as an error and sets error before returning true.
            Logger.Error(uae, $"UnauthorizedAccessException in named pipe request for instance {service.AppConfig.Title} {service.AppConfig.ApplicationId}.");
            error = true;
            return true;
        }

        /// <summary>
        /// Process instances always yield Stopped. A Windows service reported as Starting is
        /// returned as ReadyNT, and any other service status is passed through.
        /// </summary>
        protected sealed override ServiceStatus CheckInstallationStatusOnError(Instance service)
        {
            ServiceStatus status = ServiceStatus.Stopped;
            // If there was an error but we have service instances, let's check if some are starting - just in case.
            if (((ServiceInstance)service).Instance.Mode == ServiceMode.WindowsService)
            {
                status = _serviceControl.CheckWindowsServiceStatus(service);
                if (status == ServiceStatus.Starting)
                {
                    status = ServiceStatus.ReadyNT;
                }
            }
            return status;
        }

    }
}
