using System.ComponentModel;

namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// Status of an instance, and of a request made on it. Unknow is the default: no status
    /// read yet, or no request pending; Blank also means no request pending (a finished stop).
    /// PortConflict is what an idle status shows while another instance uses the same ports.
    /// The Description texts are what the Manager shows.
    /// </summary>
    public enum ServiceStatus
    {
        [Description("Unknown")] Unknow = 0,
        [Description("")] Blank,
        [Description("Not installed")] NotInstalled,
        Stopped,
        [Description("Start pending")] StartPending,
        Starting,
        [Description("Ready")] ReadyNT,
        Running,
        Busy,
        Restarting,
        [Description("Stop pending")] StopPending,
        Stopping,
        [Description("Port conflict")] PortConflict
    }
}
