using System;
using System.Collections.Generic;
using ActivityLibraries.Rest2.Tests;
using RALVIDOR.Flowster.VeeamBackup.Activities;
using Xunit;

namespace ActivityLibraries.Virtualization.Tests
{
    /// <summary>032, Veeam: the backup jobs run Invoke-Command on the Veeam server, which no PowerShell here can reach.</summary>
    public class VeeamTests
    {
        private static Dictionary<string, object> Inputs()
        {
            return new Dictionary<string, object> { { "ServerName", "veeam1" }, { "VMName", "vm1" }, { "BackupJobName", "job1" }, { "Repository", "repo1" } };
        }

        private static Dictionary<string, object> VMware()
        {
            var inputs = Inputs();
            inputs.Add("RetentionPolicy", 7);
            return inputs;
        }

        [Fact]
        public void HyperV_backup_without_PowerShell_reports_failure_or_stops()
        {
            var run = Workflow.Run(new CreateHyperVBackup { StopOnError = "No" }, Inputs());

            Assert.False((bool)run["OutputStatus"]);
            Assert.Contains("Windows PowerShell is not available", run.AllTracked);
            var stopped = Assert.ThrowsAny<Exception>(() => Workflow.Run(new CreateVMwareBackup { StopOnError = "Yes" }, VMware()));
            Assert.Contains("Windows PowerShell is not available", stopped.Message);
        }

        [Fact]
        public void Disabled_backup_does_nothing()
        {
            var run = Workflow.Run(new CreateVMwareBackup { Enabled = "No", StopOnError = "Yes" });

            Assert.Equal("", run.AllTracked);
        }
    }
}
