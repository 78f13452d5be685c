/*
 * Declares what a service controller offers for Service objects. It covers status checks, install,
 * uninstall, start, stop and info requests. It also covers port availability, access to the
 * communication object, and a shutdown that can wait until services have stopped.
 */
using System.ServiceProcess;
using GoPxLNETCommon;
using GoPxLNETCommon.Model;
using NLog;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using GoPxLManager.Monitoring;
using Microsoft.Win32;

namespace GoPxLManager.Model
{
    public interface IServiceControl
    {
        ServiceStatus CheckWindowsServiceStatus(Service service);
        void Install(Service service);
        void Uninstall(Service service);
        void Start(Service service);
        void Stop(Service service);
        void Shutdown(bool waitStopped);
        void AddServiceInfoRequest(List<Service> services);
        /// <summary>
        /// Takes the service by reference, so an implementation may update the caller's object or
        /// replace the caller's variable.
        /// </summary>
        void ReadServiceInfo(ref Service service);
        bool IsPortAvailable(int port);
        ServiceCommunication GetCommunication();
        void InformServiceStopped(Service service);
    }
}
