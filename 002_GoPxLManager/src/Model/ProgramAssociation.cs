/*
 * Reads and writes the Windows registry entries that make Explorer open .gpsup files with the
 * running executable. The extension key under HKEY_CLASSES_ROOT names the ProgID. Under the
 * current user's Software\Classes, the ProgID key holds the friendly name, the icon path and the
 * open command with the executable path. The two IsAssociated overloads each read one half,
 * IsCurrentVersionAssociated combines them to check that both point at this executable, and
 * SetAssociation writes or deletes the keys and then notifies the shell.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using Microsoft.Win32;
using NLog;

namespace GoPxLManager.Model
{
    class ProgramAssociation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public const string ProgID = "GoPxL.Emulator";
        private const string ProgramFriendlyName = "GoPxL Emulator";

        /// <summary>Notifies the shell that associations have been changed so Explorer
        /// refreshes icons and file-type mappings.</summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// Returns true only when the extension's default value equals ProgID exactly.
        /// previousAssociation receives whatever the default value holds, or null when there is
        /// none, and stays empty when the key is missing.
        /// </summary>
        public static bool IsAssociated(out string previousAssociation)
        {
            previousAssociation = "";
            using var key = Registry.ClassesRoot.OpenSubKey(".gpsup");
            if (key == null)
            {
                //<HKEY_CLASSES_ROOT>\.gpsup RegistryKey.ValueCount = 0
                Logger.Info(".gpsup is not associated with any program.");
                return false;
            }

            //<HKEY_CLASSES_ROOT>\.gpsup\"(default)" = "GoPxL.Emulator"
            previousAssociation = key.GetValue("")?.ToString();
            var message = $".gpsup files are associated with {previousAssociation}.";
            if (previousAssociation == ProgID)
            {
                Logger.Info(message);
            }
            else
            {
                Logger.Warn(message);
            }
            return previousAssociation == ProgID;
        }

        /// <summary>
        /// Returns true whenever the command key exists, even when it points at another path; the
        /// caller compares previousPath itself, and currentPath here only picks the log level.
        /// </summary>
        public static bool IsAssociated(string currentPath, out string previousPath)
        {
            previousPath = "";
            using var fmpKey = Registry.CurrentUser.OpenSubKey(@"Software\Classes\GoPxL.Emulator\shell\open\command");
            if (fmpKey == null)
            {
                //<HKEY_CURRENT_USER>\Software\Classes\GoPxL.Emulator\shell\open\command RegistryKey.ValueCount = 0
                Logger.Info("GoPxL.Emulator does not have association.");
                return false;
            }

            previousPath = fmpKey.GetValue("")?.ToString();
            if (previousPath?.Length > 0)
            {
                // For a stored command "X:\GoPxL.exe" "%1", trimming the outer quotes gives
                // X:\GoPxL.exe" "%1, and cutting at the first remaining quote leaves X:\GoPxL.exe.
                previousPath = previousPath.Trim('\"');
                previousPath = previousPath.Remove(previousPath.IndexOf('\"'));
            }

            var message = $"GoPxL.Emulator files are associated with {previousPath}.";
            if (currentPath == previousPath)
            {
                Logger.Info(message);
            }
            else
            {
                Logger.Warn(message);
            }
            return true;
        }

        public static bool SetAssociation(bool on)
        {
            const string keyDotGpsup = @"Software\Classes\GoPxL.Emulator";
            const string keyDotGpsup2 = @"Software\Classes\GoPxL.Emulator\DefaultIcon";

            const string keyGoPxLPath = keyDotGpsup + @"\shell\open\command";

            if (on)
            {
                string? currentPath = Environment.ProcessPath;
                // The non-short-circuit | makes all four writes run even when an earlier one
                // returns false.
                if (!(
                    SetCurrentUserValue(keyDotGpsup, ProgramFriendlyName) |
                    SetCurrentUserValue(keyDotGpsup2, $"\"{currentPath}\"") |
                    SetCurrentUserValue(keyGoPxLPath, $"\"{currentPath}\" \"%1\"") |
                    SetClassesRootValue(".gpsup", ProgID)
                ))
                {
                    return false;
                }
            }
            else
            {
                // Remove DefaultIcon and shell\open\command keys
                if(Registry.CurrentUser.OpenSubKey(keyDotGpsup) is RegistryKey progIdKey)
                {
                    progIdKey.Dispose();
                    // The key is opened only to test that it exists and is disposed before the
                    // tree is deleted, since DeleteSubKeyTree with one argument throws on a
                    // missing key.
                    Registry.CurrentUser.DeleteSubKeyTree(keyDotGpsup);
                }

                // Remove .gpsup subkey
                if(Registry.ClassesRoot.OpenSubKey(".gpsup") is RegistryKey extensionKey)
                {
                    extensionKey.Dispose();
                    Registry.ClassesRoot.DeleteSubKeyTree(".gpsup");
                }
            }

            // Tell Explorer that file associations have changed.
            SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);

            return true;
        }

        /// <summary>
        /// Both checks must pass. The extension must map to ProgID, and the stored command path
        /// must equal the program's path by ordinal, case-sensitive string comparison.
        /// </summary>
        public static bool IsCurrentVersionAssociated()
        {
            string? currentPath = Environment.ProcessPath;
            if (!IsAssociated(out var previousPath))
            {
                return false;
            }

            // This may have associated to an earlier GoPxL.Emulator assembly. Let's check that.
            IsAssociated(currentPath, out var currentPathInReg);
            return currentPath == currentPathInReg;
        }

        /// <summary>
        /// Writes value as the default value of a current-user key, creating the key when it is
        /// missing; a null value writes nothing and returns false, and any other value returns
        /// true. Registry exceptions are not caught here and reach the caller.
        /// </summary>
        private static bool SetCurrentUserValue(string keyPath, string? value)
        {
            if (value == null)
            {
                return false;
            }

            var key = Registry.CurrentUser.OpenSubKey(keyPath, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl);
            // When the key is missing, or already holds the value, it is reopened through
            // CreateSubKey, which opens or creates it writable; otherwise the key already opened
            // with full control is used.
            if (key == null || key.GetValue(null) as string == value)
            {
                key?.Dispose();
                key = Registry.CurrentUser.CreateSubKey(keyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            // Set the default value of the key
            key?.SetValue(null, value);
            key?.Dispose();

            return true;
        }

        /// <summary>
        /// Same steps as SetCurrentUserValue, rooted at HKEY_CLASSES_ROOT instead of the current
        /// user.
        /// </summary>
        private static bool SetClassesRootValue(string keyPath, string? value)
        {
            if (value == null)
            {
                return false;
            }

            var key = Registry.ClassesRoot.OpenSubKey(keyPath, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.FullControl);
            if (key == null || key.GetValue(null) as string == value)
            {
                key?.Dispose();
                key = Registry.ClassesRoot.CreateSubKey(keyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            // Set the default value of the key
            key?.SetValue(null, value);
            key?.Dispose();

            return true;
        }
    }
}
