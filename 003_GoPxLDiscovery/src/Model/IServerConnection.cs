/*
 * Declares device commands addressed by host and port: restart, factory restore, an HMI check, and
 * JSON backup and restore.
 */
using System.Text.Json.Nodes;

namespace GoPxLDiscovery.Model
{
    internal interface IServerConnection
    {
        void RestartDevice(string address, int port);
        void RestoreFactory(string address, int port);
        bool IsHmiRunning(string address, int port);
        JsonNode Backup(string address, int port);
        void Restore(string address, int port, JsonNode data);
    }
}
