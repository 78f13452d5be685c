/*
 * Holds the manager's global settings, gives them defaults through Reset, and saves or loads them
 * as JSON in a file under the folder passed to the constructor. Both file operations run inside
 * FileManager's shared file-operation lock, and they log failures instead of throwing. Loading
 * reads the new file, or an older file in the application folder when only that one exists. It
 * deserializes the file into a temporary instance and copies the settings into this one, so the
 * object keeps its paths and defaults when loading fails.
 */
using System;
using System.IO;
using System.Text.Json;
using GoPxLNETCommon.Model;
using NLog;

namespace GoPxLManager.Model
{
    public class GoPxLConfig
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Null when the object is built through the parameterless constructor; only the path
        /// constructor sets the two file paths.
        /// </summary>
        private string? _settingsFile;
        private string? _oldSettingsFile;

        // Global settings
        public int ConfigVersion { get; set; }
        public bool IsAutoLaunch { get; set; }
        public bool IsAutoLaunchBrowser { get; set; }
        public bool IsCrashReporting { get; set; }
        public bool IsNotificationEnabled { get; set; }
        public bool IsLicensingSupport { get; set; }
        public bool IsFailedShutdown { get; set; }
        public EmulatorInstanceCleaning CleanEmulatorInstances { get; set; }
        public bool IsPasswordRequired { get; set; }
        public string? PasswordHash { get; set; }
        public string? PasswordSalt { get; set; }

        /// <summary>
        /// JsonSerializer creates instances through this public parameterless constructor, so any
        /// property missing from the JSON keeps the default that Reset gives it.
        /// </summary>
        public GoPxLConfig()
        {
            Reset();
        }

        public GoPxLConfig(string path) : this()
        {
            // Set config file paths
            _settingsFile = path + "\\GoPxLManager.json";
            // Fallback location in the executable's folder rather than under the given path; only
            // LoadFromJson reads it and nothing writes to it.
            _oldSettingsFile = AppDomain.CurrentDomain.BaseDirectory + "\\GoPxLConfig.json";
        }

        public void SaveToJson()
        {
            lock (FileManager.FileOperationLock())
                {
                // Only public properties end up in the JSON; the private paths and the static
                // logger are left out, and the enum is written as its number.
                string text = JsonSerializer.Serialize(this);
                try
                {
                    Logger.Info($"Saving config file {_settingsFile}.");
                    File.WriteAllText(_settingsFile, text);
                    FileManager.AllowForUser(_settingsFile);
                }
                catch (UnauthorizedAccessException ac)
                {
                    Logger.Error(ac, $"Access violation when writing config file {_settingsFile}.");
                }
                catch (Exception e)
                {
                    Logger.Error(e, $"Failed to write config file {_settingsFile}.");
                }
            }
        }

        public GoPxLConfig LoadFromJson()
        {
            lock (FileManager.FileOperationLock())
            {
                // Defaults to the new file; the old one is chosen only when the new one is missing
                // and the old one exists. A file read from the old place is not moved or deleted,
                // and the next SaveToJson writes the new file.
                string moveFrom = _settingsFile;
                // Check if the old config file is available in the run folder.
                if (!File.Exists(_settingsFile) && File.Exists(_oldSettingsFile))
                {
                    moveFrom = _oldSettingsFile;
                }

                if (File.Exists(moveFrom))
                {
                    Logger.Info($"Loading config file {moveFrom}.");
                    try
                    {
                        string json = File.ReadAllText(moveFrom);

                        // Deserializing into a separate instance keeps this object's file paths,
                        // which the JSON does not carry.
                        GoPxLConfig? config = JsonSerializer.Deserialize<GoPxLConfig>(json);
                        if (config is not null)
                        {
                            // We load only the class's own properties.
                            IsAutoLaunch = config.IsAutoLaunch;
                            IsAutoLaunchBrowser = config.IsAutoLaunchBrowser;
                            IsCrashReporting = config.IsCrashReporting;
                            IsNotificationEnabled = config.IsNotificationEnabled;
                            IsLicensingSupport = config.IsLicensingSupport;
                            IsFailedShutdown = config.IsFailedShutdown;
                            CleanEmulatorInstances = config.CleanEmulatorInstances;
                            IsPasswordRequired = config.IsPasswordRequired;
                            PasswordHash = config.PasswordHash;
                            PasswordSalt = config.PasswordSalt;
                        }
                    }
                    catch (Exception e)
                    {
                        // A read or parse error leaves every setting as it was before the call,
                        // since nothing is assigned until deserialization has succeeded.
                        Logger.Error(e, $"Failed to load config file {moveFrom}.");
                    }
                }
            }

            // Returns this, so a caller can construct and load in one expression.
            return this;
        }

        private void Reset()
        {
            ConfigVersion = 7;
            IsAutoLaunch = true;
            IsAutoLaunchBrowser = true;
            IsCrashReporting = false;
            IsNotificationEnabled = true;
            IsLicensingSupport = false;
            IsFailedShutdown = false;
            CleanEmulatorInstances = EmulatorInstanceCleaning.Clean;
            IsPasswordRequired = false;
            PasswordHash = null;
            PasswordSalt = null;
        }

        /// <summary>
        /// Stored in the JSON as its integer value (NoCleaning 0, Clean 1, OnlyCrashes 2), so
        /// reordering the members changes how existing files are read.
        /// </summary>
        public enum EmulatorInstanceCleaning
        {
            NoCleaning,
            Clean,
            OnlyCrashes
        }
    }
}
