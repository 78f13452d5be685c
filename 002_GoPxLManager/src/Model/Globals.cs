/*
 * Holds one process-wide flag that turns on stack-trace logging of service status changes.
 */
namespace GoPxLManager.Model
{
    public static class Globals
    {
        public static bool UseStackTrace = false;
    }
}
