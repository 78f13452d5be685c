/*
 * Round-trips the StudioAppCfg file in a temporary folder, loading it into an Instance that, as
 * after Instance.xml, carries only an ApplicationId. LoadAppConfig reports through ref arguments:
 * changed is assigned, not just raised, and becomes true only when the file lacks a value and
 * needs rewriting; error collects every bad entry. A wrong ApplicationId in the file does not
 * replace the instance's own id, and an unparsable WebPort leaves the prior value. FixAppConfig
 * then repairs the instance so that a save and reload come back without errors.
 */
using System;
using System.IO;
using GoPxLNETCommon.Model;
using Xunit;

namespace UnitTests
{
    public class CommonStudioAppCfgTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance per test, so each test gets its own GUID-named folder,
        /// which Dispose deletes recursively.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "CommonStudioAppCfgTests-" + Guid.NewGuid());
        private readonly string _file;

        public CommonStudioAppCfgTests()
        {
            Directory.CreateDirectory(_folder);
            _file = Path.Combine(_folder, StudioAppCfg.AppCfgFile);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// As ServiceConfig.LoadInstances has it: the id (and title) from Instance.xml, no ports.
        /// </summary>
        private static Instance Loaded(string id)
        {
            // The nested initializer assigns ApplicationId on the AppConfig the Instance already
            // holds; it does not create a new AppConfig.
            return new Instance("From Instance.xml") { AppConfig = { ApplicationId = id } };
        }

        [Fact]
        public void SavedConfigLoadsBack()
        {
            var saved = new Instance("Line 1") { AppConfig = { IpAddress = "127.0.0.1", WebPort = 8120, ControlPort = 3620 } };
            Assert.True(new StudioAppCfg().SaveAppConfig(saved, _file));

            Instance loaded = Loaded(saved.AppConfig.ApplicationId);
            // changed starts true, so the assertion below proves a complete file sets it back to
            // false.
            bool changed = true;
            string error = "";
            StudioAppCfg.LoadAppConfig(_file, ref loaded, ref changed, ref error);
            Assert.Equal("", error);
            Assert.False(changed);
            Assert.Equal(saved, loaded);

            // A file that lacks a value is to be written again.
            File.WriteAllLines(_file, Array.FindAll(File.ReadAllLines(_file), line => !line.StartsWith("ControlPort=")));
            changed = false;
            StudioAppCfg.LoadAppConfig(_file, ref loaded, ref changed, ref error);
            Assert.Equal("", error);
            Assert.True(changed);
        }

        [Fact]
        public void BrokenConfigIsReportedAndFixed()
        {
            File.WriteAllLines(_file, new[]
            {
                "Title=Line 2", "ApplicationId=another-instance", "IpAddress=300.1.2.3", "WebPort=web", "ControlPort=3640", "broken"
            });
            Instance instance = Loaded("own-id");
            instance.AppConfig.WebPort = 8140;
            bool changed = true;
            string error = "";
            StudioAppCfg.LoadAppConfig(_file, ref instance, ref changed, ref error);
            // Bad values are reported but do not mark the file for rewriting; only a missing value
            // does.
            Assert.False(changed);
            Assert.Contains("another-instance", error);
            Assert.Contains("300.1.2.3", error);
            Assert.Contains("WebPort", error);
            Assert.Contains("broken", error);
            // "another-instance" is reported yet not taken, WebPort keeps 8140 because "web" does
            // not parse, and the valid ControlPort 3640 is read.
            Assert.Equal("own-id", instance.AppConfig.ApplicationId);
            Assert.Equal(8140, instance.AppConfig.WebPort);
            Assert.Equal(3640, instance.AppConfig.ControlPort);

            StudioAppCfg.FixAppConfig(ref instance);
            Assert.True(new StudioAppCfg().SaveAppConfig(instance, _file));

            Instance reloaded = Loaded("own-id");
            error = "";
            StudioAppCfg.LoadAppConfig(_file, ref reloaded, ref changed, ref error);
            Assert.Equal("", error);
            Assert.False(changed);
            Assert.Equal("0.0.0.0", reloaded.AppConfig.IpAddress);
            Assert.Equal(instance, reloaded);
        }
    }
}
