using System;
using System.IO;
using System.Reflection;
using GoPxLManager.Model;
using GoPxLNETCommon.Model;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// An old instance's id.xml converted into Instance.xml and user_app.cfg when the instances
    /// load.
    /// </summary>
    [Collection(ManagerEmulatorTests.StorageLocation)]
    public class ManagerServiceConfigTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ManagerServiceConfigTests-" + Guid.NewGuid());
        private readonly ServiceControl _control;
        private readonly ServiceConfig _config;

        public ManagerServiceConfigTests()
        {
            Directory.CreateDirectory(_folder);
            // FileManager joins its folders with "\", which off Windows stays in the names: all
            // of them lie in _folder.
            _control = new ServiceControl(Path.Combine(_folder, "storage"), false, false, false);
            _config = new ServiceConfig(_control);
        }

        public void Dispose()
        {
            _control.Shutdown(true);
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// An instance folder holding only an id.xml for the given ApplicationId; returns the
        /// id.xml's path.
        /// </summary>
        private static string WriteOldIdFile(string folder, string applicationId)
        {
            Directory.CreateDirectory(folder);
            var idFile = folder + "\\id.xml";
            File.WriteAllText(idFile, "<Id><IdXmlVersion>1</IdXmlVersion><Title>Line 1</Title>" +
                                      $"<ApplicationId>{applicationId}</ApplicationId><WebPort>8100</WebPort><ControlPort>3600</ControlPort></Id>");
            return idFile;
        }

        private void ConvertV1Instances(string folder)
        {
            typeof(ServiceConfig).GetMethod("ConvertV1Instances", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_config, new object[] { folder });
        }

        [Fact]
        public void OldIdFileIsConvertedAndKeptWhileTheNewFilesCannotBeSaved()
        {
            var folder = FileManager.InstancesFolder() + "\\line1";
            var idFile = WriteOldIdFile(folder, "line1");
            ConvertV1Instances(folder);
            Assert.Contains("<Title>Line 1</Title>", File.ReadAllText(folder + "\\Instance.xml"));
            Assert.Contains("WebPort=8100", File.ReadAllText(folder + "\\user\\" + StudioAppCfg.AppCfgFile));
            Assert.False(File.Exists(idFile));

            // A copied folder: its id names a folder that does not exist, so nothing is saved.
            var copy = FileManager.InstancesFolder() + "\\line1 copy";
            var copiedIdFile = WriteOldIdFile(copy, "line2");
            ConvertV1Instances(copy);
            Assert.False(File.Exists(copy + "\\Instance.xml"));
            Assert.True(File.Exists(copiedIdFile));
        }
    }
}
