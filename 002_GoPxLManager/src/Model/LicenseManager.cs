/*
 * Detects the CodeMeter runtime by reading its RuntimeVersion value from the local machine
 * registry, and keeps the parsed version on one shared instance. CheckInstallation, or Create
 * which only calls it, must run before the Has... properties mean anything. Until then, and
 * whenever the key or value is missing or unparsable, the version stays null and all three
 * properties report false. Callers can run CheckInstallation again after an install to refresh the
 * result.
 */
using System;
using Microsoft.Win32;
using NLog;

namespace GoPxLManager.Model
{
    public class LicenseManager
    {
        private static readonly LicenseManager _instance;
        private static readonly NLog.Logger Logger;
        private Version _version;
        private const int MinimumVersion = 9; // Major
        private const int MinimumSubVersion = 10; // Minor
        public static LicenseManager Instance => _instance;

        public void Create()
        {
            CheckInstallation();
        }

        static LicenseManager()
        {
            _instance = new LicenseManager();
            Logger = NLog.LogManager.GetCurrentClassLogger();
        }

        private LicenseManager()
        {
        }

        public bool HasLibrary => _version != null;
        /// <summary>
        /// Example: 9.10 and 10.0 meet the minimum; 9.9 and 8.12 do not.
        /// </summary>
        public bool HasMinimumVersion => _version != null &&
                                         (_version.Major > MinimumVersion ||
                                          _version.Major == MinimumVersion && _version.Minor >= MinimumSubVersion);
        /// <summary>
        /// Differs from HasMinimumVersion only when the major version equals the minimum: 9.10
        /// meets the minimum but is not newer, while 9.11 and 10.0 are newer.
        /// </summary>
        public bool HasNewerVersion => _version != null &&
                                       (_version.Major > MinimumVersion ||
                                        _version.Major == MinimumVersion && _version.Minor > MinimumSubVersion);

        public void CheckInstallation()
        {
            _version = GetLibraryVersion();
        }

        private Version GetLibraryVersion()
        {
            Version version = null;
            try
            {
                const string keyName = @"SOFTWARE\WIBU-SYSTEMS\CodeMeter";
                var localMachine = Registry.LocalMachine;
                var key = localMachine.OpenSubKey(keyName);
                if (key != null)
                {
                    // A missing value gives null and a malformed one throws. Both cases land in
                    // the catch below, so the method returns null instead of failing.
                    version = new Version((string)key.GetValue("RuntimeVersion"));
                    var suffix = HasNewerVersion ? $" (newer than expected {MinimumVersion}.{MinimumSubVersion})." : "";
                    Logger.Info($"Using CodeMeter runtime version {version}{suffix}.");
                }
            }
            catch (Exception e)
            {
                Logger.Info("CodeMeter runtime not installed.");
                Logger.Debug(e, "CodeMeter check exception.");
            }

            return version;
        }
    }
}
