/*
 * Checks that Instance.StatusDescription shows a pending start request while the instance is
 * Stopped or Starting, and that setting Status to Running resets RequestedStatus to
 * ServiceStatus.Unknow, after which the actual status is shown.
 */
using GoPxLNETCommon.Model;
using Xunit;

namespace UnitTests
{
    public class CommonInstanceTests
    {
        [Fact]
        public void PendingRequestIsShownUntilTheInstanceRuns()
        {
            var instance = new Instance("a") { Status = ServiceStatus.Stopped, RequestedStatus = ServiceStatus.StartPending };
            Assert.Equal("Start pending", instance.StatusDescription);

            // Starting alone does not clear the request; only the Running assignment below does.
            instance.Status = ServiceStatus.Starting;
            Assert.Equal("Start pending", instance.StatusDescription);

            instance.Status = ServiceStatus.Running;
            Assert.Equal(ServiceStatus.Unknow, instance.RequestedStatus);
            Assert.Equal("Running", instance.StatusDescription);

            // A finished stop leaves Blank: no request pending, the status shows.
            instance.RequestedStatus = ServiceStatus.Blank;
            Assert.Equal("Running", instance.StatusDescription);
        }
    }
}
