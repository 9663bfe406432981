using System;
using System.Collections.Generic;
using ActivityLibraries.Rest2.Tests;
using OSVirtualization.Activities.Citrix_Provisioning_Server_5_0;
using OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic;
using Xunit;

namespace ActivityLibraries.Virtualization.Tests
{
    /// <summary>014, Citrix Provisioning Server: the MAPI commands of a ConnectToPVS session at an address nothing answers.</summary>
    public class ProvisioningServerTests
    {
        [Fact]
        public void ExecuteDelete_on_a_refused_site_or_without_session_stops_the_workflow()
        {
            var connect = Workflow.Run(new ConnectToPVS { Password = Service.Secret("pw1"), Persistable = "True" }, new Dictionary<string, object> {
                { "siteIP", "127.0.0.1" }, { "port", Service.FreePort().ToString() }, { "username", "admin" }, { "domain", "LAB" }, { "protocol", "HTTP" } });

            var refused = Assert.ThrowsAny<Exception>(() => Workflow.Run(new ExecuteDelete { StopOnError = "Yes" },
                new Dictionary<string, object> { { "session", connect["Output"] }, { "command", "Device" } }));
            var missing = Assert.ThrowsAny<Exception>(() => Workflow.Run(new ExecuteDelete { StopOnError = "Yes" },
                new Dictionary<string, object> { { "session", null }, { "command", "Device" } }));

            Assert.Contains("An error has occurred", refused.Message);
            Assert.Contains("Connect To PVS", missing.Message);
        }
    }
}
