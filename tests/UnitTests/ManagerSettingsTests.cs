using System.Collections.Generic;
using System.Reflection;
using GoPxLManager;
using GoPxLManager.Model;
using GoPxLManager.ViewModel;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// The settings' rules that need no window: unsaved changes, the password requirement and the
    /// licensing texts without a licensing runtime.
    /// </summary>
    public class ManagerSettingsTests
    {
        private const string InstancesFolder = "instances";

        public ManagerSettingsTests()
        {
            Program.Config = new GoPxLConfig();
        }

        [Fact]
        public void CanCloseTurnsTrueOnAChangeAndFalseOnceItIsUndone()
        {
            var settings = new SettingsViewModel(InstancesFolder);
            Assert.False(settings.CanClose);
            settings.IsNotificationEnabled = false;
            Assert.True(settings.CanClose);
            settings.IsNotificationEnabled = true;
            Assert.False(settings.CanClose);
        }

        [Fact]
        public void TurningThePasswordRequirementOffClearsHashAndSalt()
        {
            // With no hash stored, turning it off asks for no password.
            Program.Config.IsPasswordRequired = true;
            Program.Config.PasswordSalt = PasswordHashing.GenerateSaltBase64();
            var settings = new SettingsViewModel(InstancesFolder);
            settings.IsPasswordRequired = false;
            Assert.False(Program.Config.IsPasswordRequired);
            Assert.Null(Program.Config.PasswordSalt);
            Assert.Null(Program.Config.PasswordHash);
            Assert.True(settings.CanClose);
        }

        [Fact]
        public void AuthorizeLetsAnActionThroughWhenNoPasswordIsRequired()
        {
            Program.Config.PasswordSalt = PasswordHashing.GenerateSaltBase64();
            Program.Config.PasswordHash = PasswordHashing.Hash("secret", Program.Config.PasswordSalt);
            Assert.True(PasswordPromptViewModel.Authorize("Stop the instance?"));
        }

        [Fact]
        public void LicensingTextsWithoutALicensingRuntime()
        {
            LicenseManager.Instance.Create();
            var settings = new SettingsViewModel(InstancesFolder);
            // ShowSettingsWindow sets the manager; it opens a window.
            typeof(SettingsViewModel).GetField("_managerViewModel", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(settings, new ManagerViewModel(null, null, new List<ServiceInstance>(), null));
            Assert.Equal("Install Licensing", settings.LicensingButtonText);
            // Not an admin here: the rights come first.
            Assert.Contains("requires administrative privileges", settings.LicensingTooltip);
        }
    }
}
