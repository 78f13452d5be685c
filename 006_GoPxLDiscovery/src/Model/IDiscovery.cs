using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace GoPxLDiscovery.Model
{
    public interface IDiscovery
    {        
        /// <summary>
        /// Raised on background threads for each accepted reply, possibly several times within one
        /// discovery round.
        /// </summary>
        event OnStatusChanged StatusChangedEvent;

        /// <summary>
        /// Broadcasts to get active cameras' information.
        /// </summary>
        void StartDiscovery();

        /// <summary>
        /// Stops broadcadting and the listening for response.
        /// </summary>
        void StopDiscovery();

        /// <summary>
        /// Gets the active cameras. GoPxLServer.Controllers.InfoController.GetInfo() is the function in the server side which gives the response.
        /// </summary>
        List<Instance> GetInstances();

        /// <summary>
        /// Set the ip of the instance.
        /// </summary>
        void SetIp(Instance instance);
    }
}
