using System.Collections.Generic;

namespace GoPxLManager.ViewModel
{
    /// <summary>
    /// IManagerViewModel interface represents the ViewModel for app's main window.
    /// </summary>
    public interface IManagerViewModel
    {

        /// <summary>
        /// Gets the next available control port.
        /// </summary>
        /// <returns>The next control port to use.</returns>
        int GetNextControlPort();

        /// <summary>
        /// Gets the next available web port.
        /// </summary>
        /// <returns>The next available web port number.</returns>
        int GetNextWebPort();

        /// <summary>
        /// Gets a list of used web ports.
        /// </summary>
        /// <returns>List of used ports.</returns>
        List<int> GetUsedWebPorts();

        /// <summary>
        /// Gets a list of used control ports.
        /// </summary>
        /// <returns>List of used ports.</returns>
        List<int> GetUsedControlPorts();

        /// <summary>
        /// Gets a list of used gdp ports.
        /// </summary>
        /// <returns>List of used ports.</returns>
        List<int> GetUsedGdpPorts();

        /// <summary>
        /// Gets the list of services.
        /// </summary>
        /// <returns>The list of services.</returns>
        List<ServiceItem> GetServices();

        /// <summary>
        /// Checks if there are any running instances.
        /// </summary>
        /// <returns>True if there are running instances, false otherwise.</returns>
        bool AreRunningInstances();

        /// <summary>
        /// Checks if there are any running processes.
        /// </summary>
        /// <returns>True if there are running processes, false otherwise.</returns>
        bool AreRunningProcesses();

        /// <summary>
        /// Indicates whether emulation is active.
        /// </summary>
        bool IsEmulating();
    
        /// <summary>
        /// Called when selection of the services in dataGrid collection changed.
        /// </summary>
        void OnServicesSelectionChanged();
    }
}
