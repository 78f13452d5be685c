using GoPxLDiscovery.Model;

namespace GoPxLDiscovery.Model
{
    /// <summary>
    /// Both calls are fire and forget: errors are logged, and the caller is not told whether the
    /// device acted.
    /// </summary>
    internal interface IServerConnection
    {
        /// <summary>
        /// Should _only_ be used for manual triggering of camera-reboot, normal reboot takes place automatically when saving network settings.
        /// Use SAK reboot for complete removal of settings. Use reboot in simple scenarios, e.g. triggering soft/GigE registers manually after
        /// saving settings from application, or other scenarios where fast trigger capability is not necessary.
        /// </summary>
        void RestartDevice(string address, int port);

        /// <summary>
        /// Triggers SAK reboot and wipes device settings, like the IP address, exposure.
        /// The camera is primed for Software trigger until you send message to change to hardware trigger.
        /// </summary>
        void RestoreFactory(string address, int port);
    }
}
