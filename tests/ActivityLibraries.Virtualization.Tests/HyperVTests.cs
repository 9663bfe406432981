using System;
using System.Collections.Generic;
using ActivityLibraries.Rest2.Tests;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities;
using Xunit;

namespace ActivityLibraries.Virtualization.Tests
{
    /// <summary>049, Hyper-V: the activities need the WMI scope of a connect activity.</summary>
    public class HyperVTests
    {
        [Fact]
        public void PowerOn_without_connection_stops_the_workflow_or_is_skipped_when_disabled()
        {
            var missing = Assert.ThrowsAny<Exception>(() => Workflow.Run(new HyperVPowerOnV2 { StopOnError = "Yes" },
                new Dictionary<string, object> { { "connection", null }, { "vmName", "vm1" } }));
            var disabled = Workflow.Run(new HyperVPowerOnV2 { Enabled = "No" });

            Assert.Contains("connect activity", missing.Message);
            Assert.Equal("", disabled.AllTracked);
        }
    }
}
