using System;
using System.Formats.Tar;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using NLog;

namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// The folders under the storage location that the Manager hands to InstanceControl:
    /// instances\&lt;ApplicationId&gt;\user, faulty, resources and emulation\instances. Paths are
    /// built with "\" as on Windows. File rights are only changed on Windows.
    /// </summary>
    public static class FileManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private static readonly object FileLock = new object();

        /// <summary>
        /// Set by InstanceControl's constructor.
        /// </summary>
        internal static string StorageLocation { get; set; }

        /// <summary>
        /// The one lock that every read and write of the instance and settings files takes.
        /// </summary>
        public static object FileOperationLock()
        {
            return FileLock;
        }

        public static string InstancesFolder()
        {
            return StorageLocation + "\\instances";
        }

        public static string InstanceFolder(Instance instance)
        {
            return InstancesFolder() + "\\" + instance.AppConfig.ApplicationId;
        }

        public static string UserFolder(Instance instance)
        {
            return InstanceFolder(instance) + "\\user";
        }

        /// <summary>
        /// Where instance folders that failed to load are moved; it is created when missing,
        /// so that a move into it can succeed.
        /// </summary>
        public static string FaultyFolder()
        {
            var folder = StorageLocation + "\\faulty";
            EnsureExists(folder);
            return folder;
        }

        public static string ResourcesFolder()
        {
            return StorageLocation + "\\resources";
        }

        public static string EmulationFolder()
        {
            return StorageLocation + "\\emulation";
        }

        public static string EmulationInstancesFolder()
        {
            return EmulationFolder() + "\\instances";
        }

        /// <summary>
        /// Creates the folder when missing, open to the current user. False if it cannot be created.
        /// </summary>
        public static bool EnsureExists(string folder)
        {
            if (Directory.Exists(folder)) return true;
            try
            {
                Directory.CreateDirectory(folder);
                AllowForUser(folder);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Failed to create folder {folder}.");
                return false;
            }
        }

        /// <summary>
        /// True if a file or folder under the folder is owned by the administrators or by the
        /// system account, i.e. was created with administrative rights. Always false off Windows.
        /// </summary>
        public static bool HasAdminFiles(string folder)
        {
            if (!OperatingSystem.IsWindows() || !Directory.Exists(folder)) return false;
            var admins = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            var system = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
            try
            {
                foreach (var entry in new DirectoryInfo(folder).EnumerateFileSystemInfos("*", SearchOption.AllDirectories))
                {
                    FileSystemSecurity security = entry is DirectoryInfo directory
                        ? directory.GetAccessControl(AccessControlSections.Owner)
                        : ((FileInfo)entry).GetAccessControl(AccessControlSections.Owner);
                    var owner = security.GetOwner(typeof(SecurityIdentifier));
                    if (owner == admins || owner == system) return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Failed to check the owners of the files in {folder}.");
            }
            return false;
        }

        /// <summary>
        /// Gives the current user full control of the file or folder (Windows only), so that files
        /// written with administrative rights stay usable without them.
        /// </summary>
        public static void AllowForUser(string path)
        {
            if (!OperatingSystem.IsWindows()) return;
            try
            {
                var user = WindowsIdentity.GetCurrent().User;
                if (Directory.Exists(path))
                {
                    var info = new DirectoryInfo(path);
                    var security = info.GetAccessControl();
                    security.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.FullControl,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                    info.SetAccessControl(security);
                }
                else
                {
                    var info = new FileInfo(path);
                    var security = info.GetAccessControl();
                    security.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.FullControl, AccessControlType.Allow));
                    info.SetAccessControl(security);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Failed to change access rights of {path}.");
            }
        }

        /// <summary>
        /// AllowForUser on the instance folder and everything in it. Never throws.
        /// </summary>
        public static void AllowAllFilesForUser(Instance instance)
        {
            var folder = InstanceFolder(instance);
            try
            {
                AllowForUser(folder);
                foreach (var entry in Directory.EnumerateFileSystemEntries(folder, "*", SearchOption.AllDirectories))
                {
                    AllowForUser(entry);
                }
            }
            catch (DirectoryNotFoundException)
            {
                Logger.Warn($"Folder {folder} not found for instance {instance.AppConfig.Title} {instance.AppConfig.ApplicationId} when trying to change access rights.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Failed to change access rights for instance {instance.AppConfig.Title} {instance.AppConfig.ApplicationId}.");
            }
        }

        /// <summary>
        /// Extracts a tar file into the folder, created when missing; existing files are
        /// overwritten. A failure is logged.
        /// </summary>
        public static void ExtractTarFile(string source, string folder)
        {
            try
            {
                Directory.CreateDirectory(folder);
                TarFile.ExtractToDirectory(source, folder, true);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Failed to extract {source} to {folder}.");
            }
        }
    }
}
