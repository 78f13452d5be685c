using System.Collections.Generic;

namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// Runs instances (as processes or as Windows services) and hands status requests to
    /// their communication.
    /// </summary>
    public interface IInstanceControl
    {
        ServiceStatus CheckWindowsServiceStatus(Instance service);
        void Install(Instance service);
        void Uninstall(Instance service);
        void Start(Instance service);
        void Stop(Instance service);
        void InformServiceStopped(Instance service);
        SortedSet<string> FindInstalledServices();
        void CheckVersion(ref Instance service);
        /// <summary>
        /// Queues a status request (and a version request while the version is unknown) for
        /// each listened instance.
        /// </summary>
        void AddServiceInfoRequest(List<Instance> services);
        /// <summary>
        /// Applies the last status read for the instance, if any.
        /// </summary>
        void ReadServiceInfo(ref Instance service);
        /// <summary>
        /// Ends the communication's worker; the instances keep running.
        /// </summary>
        void Shutdown(bool waitStopped);
        InstanceCommunication GetCommunication();
    }
}
