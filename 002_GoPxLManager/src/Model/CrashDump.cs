using System;
using Microsoft.Win32;
using NLog;

namespace GoPxLManager.Model
{
    /// <summary>
    /// Crash dumps of the instance program through Windows Error Reporting's local dumps: the key
    /// HKLM\SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps\GoPxLService.exe makes
    /// Windows write a dump of the program when it crashes. Writing the key needs administrative
    /// rights; failures are logged.
    /// </summary>
    public class CrashDump
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private const string LocalDumpsKey = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps\GoPxLService.exe";
        private const int FullDump = 2; // DumpType: 1 mini dump, 2 full dump.
        private const int DumpCount = 10; // The newest dumps kept in the folder.

        private readonly string _dumpFolder;

        /// <summary>
        /// The dumps are written as files into the instances folder itself: every subfolder of it
        /// is read as an instance.
        /// </summary>
        public CrashDump(string instancesFolder)
        {
            _dumpFolder = instancesFolder;
        }

        /// <summary>
        /// True when the local dumps key of the instance program exists.
        /// </summary>
        public bool IsCrashReportingEnabled()
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(LocalDumpsKey))
                {
                    return key != null;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "Failed to read the crash dump settings.");
                return false;
            }
        }

        public void EnableCrashDumps()
        {
            try
            {
                using (var key = Registry.LocalMachine.CreateSubKey(LocalDumpsKey))
                {
                    key.SetValue("DumpFolder", _dumpFolder, RegistryValueKind.ExpandString);
                    key.SetValue("DumpType", FullDump, RegistryValueKind.DWord);
                    key.SetValue("DumpCount", DumpCount, RegistryValueKind.DWord);
                }
                Logger.Info($"GoPxLService crash dumps enabled in {_dumpFolder}.");
            }
            catch (Exception e)
            {
                Logger.Error(e, "Failed to enable crash dumps.");
            }
        }

        public void DisableCrashDumps()
        {
            try
            {
                Registry.LocalMachine.DeleteSubKeyTree(LocalDumpsKey, false);
                Logger.Info("GoPxLService crash dumps disabled.");
            }
            catch (Exception e)
            {
                Logger.Error(e, "Failed to disable crash dumps.");
            }
        }
    }
}
