using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using NLog;
using Microsoft.Win32;
using GoPxLNETCommon;

namespace GoPxLManager.Model
{
    /// <summary>
    /// IServiceConfig interface represents a service that provides configuration management functionality.
    /// It defines methods for adding, modifying, deleting, loading, and storing service instances. 
    /// </summary>
    public interface IServiceConfig
    {
        /// <summary>
        /// AddStorage, ModifyStorage and DeleteStorage act on one instance each, while
        /// StoreServices takes the whole list.
        /// </summary>
        void AddStorage(ServiceInstance service);
        void ModifyStorage(ServiceInstance service);
        void DeleteStorage(ServiceInstance service);

        /// <summary>
        /// Besides the list, reports through conversionAdminErrors whether converting admin
        /// settings failed, so callers must check it.
        /// </summary>
        List<ServiceInstance> LoadInstances(out bool conversionAdminErrors);
        void StoreServices(List<ServiceInstance> services);
    }

    /// <summary>
    /// Service Mode
    /// </summary>
    public enum ServiceMode
    {
        /// <summary>
        /// Process power-line assistant as a windows service.
        /// </summary>
        WindowsService = 0,

        /// <summary>
        /// Process power-line assistant as a process.
        /// </summary> 
        Process = 1
    }
}
