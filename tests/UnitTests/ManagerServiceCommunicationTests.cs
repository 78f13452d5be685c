using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using GoPxLManager.Model;
using GoPxLNETCommon.Model;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// An instance's status and version read over its pipes through the Manager's ServiceControl
    /// and ServiceCommunication, from the instance stand-in run in this process.
    /// </summary>
    [Collection(ManagerEmulatorTests.StorageLocation)]
    public class ManagerServiceCommunicationTests : IDisposable
    {
        /// <summary>
        /// Not created here. ServiceControl is handed the path.
        /// </summary>
        private readonly string _storage = Path.Combine(Path.GetTempPath(), "ManagerServiceCommunicationTests-" + Guid.NewGuid());
        private readonly ServiceControl _control;

        public ManagerServiceCommunicationTests()
        {
            _control = new ServiceControl(_storage, false, false, false);
        }

        public void Dispose()
        {
            _control.Shutdown(true);
        }

        /// <summary>
        /// One polling round as the manager's view model makes it, until the condition holds.
        /// </summary>
        private bool Poll(ServiceInstance service, Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // The 15-second cap makes an instance that never answers fail the test instead of
            // hanging it, at about 150 rounds of 100 ms.
            while (watch.Elapsed < TimeSpan.FromSeconds(15))
            {
                _control.AddServiceInfoRequest(new List<Instance> { service });
                // A ref argument must have exactly the parameter's type, so the ServiceInstance
                // goes through an Instance variable.
                Instance instance = service;
                _control.ReadServiceInfo(ref instance);
                if (condition()) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void StatusAndVersionAreReadFromTheInstance()
        {
            // The stand-in runs in this process, which is the instance's process then.
            var service = new ServiceInstance("Line 1") { Process = Process.GetCurrentProcess() };
            var args = new[] { $"--appid={service.AppConfig.ApplicationId}", "--webport=0", "--version=6.1.2" };
            new Thread(() => InstanceStandIn.Program.Main(args)) { IsBackground = true }.Start();

            _control.GetCommunication().ListenService(service);
            Assert.True(Poll(service, () => service.Status == ServiceStatus.Running && service.VersionRead));
            Assert.Equal("6.1.2", service.Instance.AppVersion);
            Assert.Equal(Environment.ProcessId, service.UpdatedProcessId);
        }

        [Fact]
        public void AProcessThatDoesNotAnswerIsStopped()
        {
            var service = new ServiceInstance("Line 2") { Status = ServiceStatus.Starting };
            _control.GetCommunication().ListenService(service);
            Assert.True(Poll(service, () => service.Status == ServiceStatus.Stopped));
            Assert.False(service.Listening);
            Assert.False(service.VersionRead);
        }

        [Fact]
        public void AVersionReplyDropsOnlyTheQueuedVersionRequest()
        {
            // Not started: the queue keeps what is put in it.
            var communication = new ServiceCommunication(_control);
            var service = new ServiceInstance("Line 3");
            communication.QueueRequest(service, ServiceRequest.GetStatus);
            communication.QueueRequest(service, ServiceRequest.GetVersion);

            var reply = new ServiceInstance(service) { Instance = { AppVersion = "6.1.2" } };
            // UpdateServices is private and is called with a reply that carries a version.
            typeof(ServiceCommunication).GetMethod("UpdateServices", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(communication, new object[] { reply });

            // _serviceQueue is declared on the base class, and GetField does not find private
            // fields of base types.
            var queue = (IEnumerable<(string AppId, ServiceRequest Request, Instance Service)>)typeof(InstanceCommunication)
                .GetField("_serviceQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(communication);
            // The status request queued first is left untouched.
            Assert.Equal(new[] { ServiceRequest.GetStatus }, queue.Select(item => item.Request));
            Assert.Equal("6.1.2", service.Instance.AppVersion);
        }
    }
}
