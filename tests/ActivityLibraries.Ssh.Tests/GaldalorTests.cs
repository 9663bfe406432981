using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities;
using Xunit;

namespace ActivityLibraries.Ssh.Tests
{
    /// <summary>078, storage commands over SSH: the session of Connect to GaldaLor, and the CLI
    /// command an activity sends on it, answered by the quota stand-in of ssh-setup.sh (it prints
    /// its command line).</summary>
    public class GaldalorTests
    {
        [Fact]
        public void QuotaOn_sends_quota_on_for_the_volume_over_the_connected_session()
        {
            var connect = Workflow.Run(new GaldaLorConnection { Password = SshServer.Encrypted(SshServer.Password) },
                new Dictionary<string, object> { { "IPAddress", SshServer.Host }, { "Port", SshServer.Port }, { "Username", SshServer.User } });

            var run = Workflow.Run(new QuotaOn(), new Dictionary<string, object>
            {
                { "NaConnection", connect["session"] }, { "VServer", "vs1" }, { "Volume", "vol1" }
            });

            Assert.Equal("quota on -vserver vs1 -volume vol1\n", run["APIStatus"]);
        }
    }
}
