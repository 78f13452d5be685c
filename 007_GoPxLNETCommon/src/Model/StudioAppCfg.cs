using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using NLog;

namespace GoPxLNETCommon.Model
{
    /// <summary>
    /// An instance's app config, user_app.cfg in its user folder: one "Key=Value" line for each
    /// AppConfig value (Title, ApplicationId, IpAddress, WebPort, ControlPort). Reads and writes
    /// take FileManager.FileOperationLock.
    /// </summary>
    public class StudioAppCfg
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public const string AppCfgFile = "user_app.cfg";

        private const string TitleKey = "Title";
        private const string ApplicationIdKey = "ApplicationId";
        private const string IpAddressKey = "IpAddress";
        private const string WebPortKey = "WebPort";
        private const string ControlPortKey = "ControlPort";

        /// <summary>
        /// Reads the file into the instance's AppConfig. A line that is not Key=Value, an id that
        /// is not the instance's, an address that is not one or a port that is not a number in
        /// 0..65535 (0: none set) is
        /// described in error; the id and a bad port are not taken, a bad address is (FixAppConfig
        /// replaces it). changed tells whether the file should be written again: false for a
        /// file that is whole and sound, true when it lacks a value; a file with errors is left
        /// as it is (false) unless it is fixed.
        /// </summary>
        public static void LoadAppConfig(string file, ref Instance instance, ref bool changed, ref string error)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            List<string> errors = new List<string>();
            lock (FileManager.FileOperationLock())
            {
                try
                {
                    int number = 0;
                    foreach (var line in File.ReadAllLines(file))
                    {
                        number++;
                        if (string.IsNullOrWhiteSpace(line)) continue;
                        int separator = line.IndexOf('=');
                        if (separator <= 0)
                        {
                            errors.Add($"Line {number} of {file} is not Key=Value: \"{line}\".");
                            continue;
                        }
                        values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, $"Failed to read app config {file}.");
                    error = $"App config {file} cannot be read: {ex.Message}";
                    changed = false;
                    return;
                }
            }

            var config = instance.AppConfig;
            if (values.TryGetValue(TitleKey, out var title) && title.Length > 0)
            {
                config.Title = title;
            }
            if (values.TryGetValue(ApplicationIdKey, out var id) && id != config.ApplicationId)
            {
                errors.Add($"App config {file} belongs to instance {id}, not to {config.ApplicationId}.");
            }
            if (values.TryGetValue(IpAddressKey, out var address))
            {
                config.IpAddress = address;
                if (!IPAddress.TryParse(address, out _))
                {
                    errors.Add($"App config {file}: {IpAddressKey} \"{address}\" is not an IP address.");
                }
            }
            config.WebPort = ReadPort(values, WebPortKey, config.WebPort, file, errors);
            config.ControlPort = ReadPort(values, ControlPortKey, config.ControlPort, file, errors);

            if (errors.Count > 0)
            {
                error = string.Join(Environment.NewLine, errors);
                Logger.Error(error);
                changed = false;
                return;
            }
            changed = !values.ContainsKey(TitleKey) || !values.ContainsKey(ApplicationIdKey) || !values.ContainsKey(IpAddressKey) ||
                      !values.ContainsKey(WebPortKey) || !values.ContainsKey(ControlPortKey);
        }

        /// <summary>
        /// Makes the instance's AppConfig sound for saving: an address that is not one becomes
        /// 0.0.0.0 (any). The id and ports LoadAppConfig refused are already the instance's own.
        /// </summary>
        public static void FixAppConfig(ref Instance instance)
        {
            var config = instance.AppConfig;
            if (!IPAddress.TryParse(config.IpAddress ?? "", out _))
            {
                Logger.Info($"Fixing address {config.IpAddress} of instance {config.ApplicationId}.");
                config.IpAddress = IPAddress.Any.ToString();
            }
        }

        /// <summary>
        /// Writes the instance's AppConfig to the file, open to the current user. False on failure.
        /// </summary>
        public bool SaveAppConfig(Instance instance, string file)
        {
            var config = instance.AppConfig;
            string[] lines =
            {
                $"{TitleKey}={config.Title}",
                $"{ApplicationIdKey}={config.ApplicationId}",
                $"{IpAddressKey}={config.IpAddress}",
                $"{WebPortKey}={config.WebPort}",
                $"{ControlPortKey}={config.ControlPort}"
            };
            try
            {
                Logger.Info($"Saving app config {file}.");
                lock (FileManager.FileOperationLock())
                {
                    File.WriteAllLines(file, lines);
                }
                FileManager.AllowForUser(file);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Failed to save app config {file}.");
                return false;
            }
        }

        private static int ReadPort(Dictionary<string, string> values, string key, int current, string file, List<string> errors)
        {
            if (!values.TryGetValue(key, out var text)) return current;
            if (int.TryParse(text, out int port) && port >= 0 && port <= 65535) return port;
            errors.Add($"App config {file}: {key} \"{text}\" is not a port.");
            return current;
        }
    }
}
