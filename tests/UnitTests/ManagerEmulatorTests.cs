/*
 * Runs against a ServiceControl rooted in a temporary folder, which sets FileManager's storage
 * location for the test, so the tests share one xUnit collection and never run in parallel. It
 * checks that a tar package extracts under FileManager.EmulationInstancesFolder, and that
 * EmulatorInstances.CleanAtStart removes or keeps an instance folder according to the cleaning
 * mode and the failed-shutdown flag of GoPxLConfig. It also checks how EmulationInstance derives
 * StatusDescription from Duplicate, Status and RequestedStatus.
 */
using System;
using System.Formats.Tar;
using System.IO;
using GoPxLEmulator.Model;
using GoPxLManager.Model;
using GoPxLNETCommon.Model;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// A package unpacked where the emulator looks for it, the cleaning of those folders at start,
    /// and the emulation instance's status rules.
    /// </summary>
    [Collection(StorageLocation)]
    public class ManagerEmulatorTests : IDisposable
    {
        /// <summary>
        /// ServiceControl sets the one storage location of FileManager: its tests run one at a time.
        /// </summary>
        public const string StorageLocation = "FileManager storage location";

        /// <summary>
        /// A GUID-named folder per test instance, so runs do not reuse each other's files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ManagerEmulatorTests-" + Guid.NewGuid());
        private readonly ServiceControl _control;

        public ManagerEmulatorTests()
        {
            Directory.CreateDirectory(_folder);
            // FileManager joins its folders with "\", which off Windows stays in the names: all
            // of them lie in _folder.
            _control = new ServiceControl(Path.Combine(_folder, "storage"), false, false, false);
        }

        public void Dispose()
        {
            // The ServiceControl is shut down first, then the whole temporary tree, storage
            // included, is deleted.
            _control.Shutdown(true);
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void PackageIsUnpackedIntoTheEmulationInstancesFolder()
        {
            var content = Directory.CreateDirectory(Path.Combine(_folder, "content", "jobs"));
            File.WriteAllText(Path.Combine(content.FullName, "job.cfg"), "exposure=100");
            var package = Path.Combine(_folder, "Line 1.gpsup");
            // includeBaseDirectory is false, so entries start at "jobs/", which is why the file is
            // found at emulatorFolder/jobs/job.cfg.
            TarFile.CreateFromDirectory(content.Parent.FullName, package, false);

            // As EmulatorViewModel.Emulate names the folder.
            var emulatorFolder = FileManager.EmulationInstancesFolder() + "\\" + Path.GetFileNameWithoutExtension(package) + "\\";
            FileManager.ExtractTarFile(package, emulatorFolder);
            Assert.Equal("exposure=100", File.ReadAllText(Path.Combine(emulatorFolder, "jobs", "job.cfg")));
        }

        [Fact]
        public void EmulationInstancesAreCleanedAtStartAsConfigured()
        {
            // Expected outcomes: NoCleaning keeps the folder even after a failed shutdown, Clean
            // removes it, and OnlyCrashes removes it only when the last shutdown failed.
            var cases = new[]
            {
                (GoPxLConfig.EmulatorInstanceCleaning.NoCleaning, FailedShutdown: true, Kept: true),
                (GoPxLConfig.EmulatorInstanceCleaning.Clean, FailedShutdown: false, Kept: false),
                (GoPxLConfig.EmulatorInstanceCleaning.OnlyCrashes, FailedShutdown: false, Kept: true),
                (GoPxLConfig.EmulatorInstanceCleaning.OnlyCrashes, FailedShutdown: true, Kept: false)
            };
            var emulatorFolder = Path.Combine(FileManager.EmulationInstancesFolder(), "Line 1");
            foreach (var (cleaning, failedShutdown, kept) in cases)
            {
                // Recreated on each pass because an earlier case may have deleted it.
                Directory.CreateDirectory(emulatorFolder);
                var config = new GoPxLConfig(_folder) { CleanEmulatorInstances = cleaning, IsFailedShutdown = failedShutdown };

                // CleanAtStart also writes IsFailedShutdown to the config file in _folder, which
                // the fresh config below reads back.
                EmulatorInstances.CleanAtStart(config);
                Assert.Equal(kept, Directory.Exists(emulatorFolder));
                // Set until a clean exit clears it, in the file too.
                Assert.True(new GoPxLConfig(_folder).LoadFromJson().IsFailedShutdown);
            }
        }

        [Fact]
        public void EmulationStatusFollowsConflictAndPendingStart()
        {
            // A duplicate reads "Port conflict" regardless of its status.
            var instance = new EmulationInstance { Duplicate = true };
            Assert.Equal("Port conflict", instance.StatusDescription);
            instance.Status = GoPxLEmulator.Model.ServiceStatus.Running;
            // The conflict does not block setting Status; the value is still stored.
            Assert.Equal(GoPxLEmulator.Model.ServiceStatus.Running, instance.Status);
            instance.Status = GoPxLEmulator.Model.ServiceStatus.Installed;
            instance.Duplicate = false;
            Assert.Equal("Not running", instance.StatusDescription);

            // A pending Starting request overrides the description even while Status is Stopping.
            instance.RequestedStatus = GoPxLEmulator.Model.ServiceStatus.Starting;
            instance.Status = GoPxLEmulator.Model.ServiceStatus.Stopping;
            Assert.Equal("Starting", instance.StatusDescription);
            instance.Status = GoPxLEmulator.Model.ServiceStatus.Running;
            // Reaching Running clears the request to None, so the actual status shows again.
            Assert.Equal(GoPxLEmulator.Model.ServiceStatus.None, instance.RequestedStatus);
            Assert.Equal("Running", instance.StatusDescription);
        }
    }
}
