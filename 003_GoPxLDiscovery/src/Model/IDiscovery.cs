/*
 * Declares the discovery contract: start and stop searching, return the found instances, pass an
 * instance to SetIp, and raise a status-changed event.
 */
using System;
using System.Collections.Generic;

namespace GoPxLDiscovery.Model
{
    internal enum InstanceStatus
    {
        Error = 0,
        OK = 1,
        Incomplete = -992
    }


    public interface IDiscovery
    {
        event OnStatusChanged StatusChangedEvent;

        void StartDiscovery();

        void StopDiscovery();

        List<Instance> GetInstances();

        void SetIp(Instance instance);
    }

    public delegate void OnStatusChanged(object sender, EventArgs e);
}
