using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities;
using ActivityLibraries.Rest2.Tests;
using Xunit;

namespace ActivityLibraries.Virtualization.Tests
{
    /// <summary>018, DataCore: the activities run the DataCore cmdlets in Windows PowerShell, which the stand-in refuses.</summary>
    public class DataCoreTests
    {
        [Fact]
        public void GetServerState_without_PowerShell_stops_the_workflow_or_is_skipped_when_disabled()
        {
            var inputs = new Dictionary<string, object> { { "session", new DCenter.DataCoreConnection("dc1", "admin", "pw1", 1) }, { "specifiedServer", "srv1" } };

            var stopped = Assert.ThrowsAny<Exception>(() => Workflow.Run(new DCGetServerState { StopOnError = "Yes" }, inputs));
            var disabled = Workflow.Run(new DCGetServerState { Enabled = "No" });

            Assert.Contains("Windows PowerShell is not available", stopped.Message);
            Assert.Equal("", disabled.AllTracked);
        }
    }
}
