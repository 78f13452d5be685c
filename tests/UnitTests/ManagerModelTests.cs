using System;
using System.IO;
using GoPxLManager;
using GoPxLManager.Model;
using GoPxLNETCommon.Model;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// The Manager's settings file, password check, licensing check and instance rules.
    /// </summary>
    public class ManagerModelTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own folder under
        /// the temp path.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ManagerModelTests-" + Guid.NewGuid());

        public ManagerModelTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // GoPxLConfig joins its file name with "\", which off Windows stays in the name.
            File.Delete(_folder + "\\GoPxLManager.json");
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ConfigIsSavedAndLoadedBack()
        {
            var saved = new GoPxLConfig(_folder) { IsAutoLaunch = false, CleanEmulatorInstances = GoPxLConfig.EmulatorInstanceCleaning.OnlyCrashes, PasswordHash = "hash" };
            saved.SaveToJson();

            // A fresh object, so every value checked below can only have come from the file.
            var loaded = new GoPxLConfig(_folder).LoadFromJson();
            Assert.False(loaded.IsAutoLaunch);
            Assert.Equal(GoPxLConfig.EmulatorInstanceCleaning.OnlyCrashes, loaded.CleanEmulatorInstances);
            Assert.Equal("hash", loaded.PasswordHash);
            // Never set above, so this shows that an untouched setting round-trips with its
            // default of true.
            Assert.True(loaded.IsAutoLaunchBrowser);
        }

        [Fact]
        public void MissingKeysKeepTheirDefaultsAndABrokenFileKeepsTheCurrentValues()
        {
            File.WriteAllText(_folder + "\\GoPxLManager.json", "{\"IsNotificationEnabled\":false}");
            var config = new GoPxLConfig(_folder) { IsAutoLaunch = false }.LoadFromJson();
            Assert.False(config.IsNotificationEnabled);
            // The object held false before loading. A key missing from the file takes its default,
            // not the value held beforehand.
            Assert.True(config.IsAutoLaunch);

            // Truncated JSON. Loading it must leave every current value as it is.
            File.WriteAllText(_folder + "\\GoPxLManager.json", "{\"IsAutoLaunch\":");
            config.IsAutoLaunch = false;
            config.LoadFromJson();
            Assert.False(config.IsAutoLaunch);
            // This is still the false read by the first load, so the failed load reset nothing.
            Assert.False(config.IsNotificationEnabled);
        }

        [Fact]
        public void PasswordIsVerifiedAgainstTheStoredHash()
        {
            var config = new GoPxLConfig { PasswordSalt = PasswordHashing.GenerateSaltBase64() };
            config.PasswordHash = PasswordHashing.Hash("secret", config.PasswordSalt);
            Assert.True(PasswordHashing.Verify("secret", config));
            // Differs only in case, so the check is case-sensitive.
            Assert.False(PasswordHashing.Verify("Secret", config));
        }

        [Fact]
        public void NoLicensingRuntimeMeetsNoVersion()
        {
            LicenseManager.Instance.Create();
            Assert.False(LicenseManager.Instance.HasLibrary);
            // With no library, no minimum version can be met.
            Assert.False(LicenseManager.Instance.HasMinimumVersion);
        }

        [Fact]
        public void InstancesAreEqualOnlyWithTheSameModeAndValues()
        {
            var instance = new ServiceInstance("Line 1") { AppConfig = { WebPort = 8100, ControlPort = 3600 } };
            var copy = new ServiceInstance(instance);
            Assert.True(instance == copy);

            copy.Instance.Mode = ServiceMode.WindowsService;
            Assert.True(instance != copy);
            // Comparing with null gives false and does not throw.
            Assert.False(instance == null);
            // Clone returns an instance equal to the one it copies from.
            Assert.True(new ServiceInstance().Clone(copy) == copy);
        }

        [Fact]
        public void PortConflictAndResetFollowTheMode()
        {
            var service = new ServiceInstance("Line 1") { Instance = { Mode = ServiceMode.WindowsService }, Status = ServiceStatus.Stopped };
            // In WindowsService mode the duplicate flag shows as a port conflict in place of the
            // status text.
            service.Duplicate = true;
            Assert.Equal("Port conflict", service.StatusDescription);
            service.Status = ServiceStatus.Running;
            // Setting Running while the flag is set still keeps Running.
            Assert.Equal(ServiceStatus.Running, service.Status);
            service.Status = ServiceStatus.NotInstalled;
            service.Duplicate = false;
            // After setting NotInstalled and clearing the flag, the status reads Stopping.
            Assert.Equal(ServiceStatus.Stopping, service.Status);

            service.Instance.Mode = ServiceMode.Process;
            service.RequestedStatus = ServiceStatus.StartPending;
            service.Duplicate = true;
            // In Process mode a reset clears the pending start and the duplicate flag, leaving
            // Stopped.
            service.ResetStatus();
            Assert.Equal(ServiceStatus.Stopped, service.Status);
            Assert.False(service.Duplicate);
            Assert.Equal("Stopped", service.StatusDescription);
        }
    }
}
