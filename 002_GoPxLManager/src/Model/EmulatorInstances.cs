using System;
using System.IO;
using GoPxLNETCommon.Model;
using NLog;

namespace GoPxLManager.Model
{
    /// <summary>
    /// What happens at start to the emulation instances folder, where emulated packages are
    /// unpacked: NoCleaning keeps it, Clean empties it, OnlyCrashes empties it only when the
    /// last run did not end cleanly. IsFailedShutdown is set while the Manager runs and cleared
    /// on a clean exit.
    /// </summary>
    public static class EmulatorInstances
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public static void CleanAtStart(GoPxLConfig config)
        {
            var folder = FileManager.EmulationInstancesFolder();
            if (config.CleanEmulatorInstances == GoPxLConfig.EmulatorInstanceCleaning.Clean ||
                config.CleanEmulatorInstances == GoPxLConfig.EmulatorInstanceCleaning.OnlyCrashes && config.IsFailedShutdown)
            {
                lock (FileManager.FileOperationLock())
                {
                    try
                    {
                        if (Directory.Exists(folder))
                        {
                            Logger.Info($"Cleaning emulation instances {folder}.");
                            Directory.Delete(folder, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, $"Failed to clean emulation instances {folder}.");
                    }
                }
            }
            config.IsFailedShutdown = true;
            config.SaveToJson();
        }
    }
}
