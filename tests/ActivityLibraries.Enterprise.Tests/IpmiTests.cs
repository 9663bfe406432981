using System;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Activities;
using Xunit;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// 126, IPMI through the Windows IPMI WMI provider. Mono has no WMI, so the requests are
    /// joined only; the steps' own checks run here.
    /// </summary>
    public class IpmiTests
    {
        private static InArgument<object> NoConnection
        {
            get { return new InArgument<object>(context => null); }
        }

        [Fact]
        public void A_connection_that_fails_is_tracked_and_gives_no_session()
        {
            var run = Workflow.Run(new IPMIConnection { ServerName = "127.0.0.1", Username = "admin", Password = "x" });

            Assert.Contains(": failed", run.AllTracked);
            Assert.Null(run["session"]);
        }

        [Fact]
        public void Errors_and_a_disabled_step()
        {
            // a power state IPMI can't set is refused before any request
            var error = Assert.Throws<Exception>(() => Workflow.Run(new SetPowerState { PowerState = "Invalid", IPMIConnection = NoConnection }));
            Assert.Contains("The power state Invalid can't be set.", error.Message);

            // a missing connection is an error, tracked only when StopOnError is No
            var run = Workflow.Run(new GetChassisState { IPMIConnection = NoConnection, StopOnError = "No" });
            Assert.Contains("An error has occurred.", run.AllTracked);

            // a disabled step sends nothing
            run = Workflow.Run(new SetPowerState { PowerState = "Invalid", IPMIConnection = NoConnection, Enabled = "No" });
            Assert.DoesNotContain("error", run.AllTracked);
        }
    }
}
