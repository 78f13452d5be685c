using GoPxLNETCommon.Model;
using Xunit;

namespace UnitTests
{
    public class CommonInstanceTests
    {
        /// <summary>
        /// As ServiceInstance in Windows service mode: a port conflict falls back to Stopping.
        /// </summary>
        private class WindowsServiceInstance : Instance
        {
            public override ServiceStatus GetPortConflictStatus() => ServiceStatus.Stopping;
        }

        [Fact]
        public void PendingRequestIsShownUntilTheInstanceRuns()
        {
            var instance = new Instance("a") { Status = ServiceStatus.Stopped, RequestedStatus = ServiceStatus.StartPending };
            Assert.Equal("Start pending", instance.StatusDescription);

            instance.Status = ServiceStatus.Starting;
            Assert.Equal("Start pending", instance.StatusDescription);

            instance.Status = ServiceStatus.Running;
            Assert.Equal(ServiceStatus.Unknow, instance.RequestedStatus);
            Assert.Equal("Running", instance.StatusDescription);

            // A finished stop leaves Blank: no request pending, the status shows.
            instance.RequestedStatus = ServiceStatus.Blank;
            Assert.Equal("Running", instance.StatusDescription);
        }

        [Fact]
        public void DuplicateMapsIdleStatusesToPortConflict()
        {
            var instance = new WindowsServiceInstance { Status = ServiceStatus.Stopped };
            instance.Duplicate = true;
            Assert.Equal(ServiceStatus.PortConflict, instance.Status);
            Assert.Equal("Port conflict", instance.StatusDescription);
            Assert.True(instance.IsStopped());

            instance.Status = ServiceStatus.Running;
            Assert.Equal(ServiceStatus.Running, instance.Status);
            instance.Status = ServiceStatus.NotInstalled;
            Assert.Equal(ServiceStatus.PortConflict, instance.Status);

            var copy = new Instance(instance);
            Assert.Equal(ServiceStatus.PortConflict, copy.Status);
            Assert.Equal(instance, copy);

            instance.Duplicate = false;
            Assert.Equal(ServiceStatus.Stopping, instance.Status);
            Assert.False(instance.IsStopped());
        }
    }
}
