using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.Terraform;
using Xunit;

namespace ActivityLibraries.Ssh.Tests
{
    /// <summary>081, Terraform over SSH: the command line the activity runs in the working folder,
    /// answered by the terraform stand-in of ssh-setup.sh (it prints its command line).</summary>
    public class TerraformTests
    {
        [Fact]
        public void TerraformInit_runs_terraform_init_with_the_backend_config_in_the_working_folder()
        {
            string folder = SshServer.RemoteFolder("tf");
            var inputs = new Dictionary<string, object>
            {
                { "SSHHost", SshServer.Host }, { "SSHPort", SshServer.Port }, { "SSHUsername", SshServer.User },
                { "WorkingDirectory", folder }, { "BackendConfig", "bucket=state; key = a=b;;x" }
            };

            var run = Workflow.Run(new TerraformInit { SSHPassword = SshServer.Encrypted(SshServer.Password) }, inputs);

            Assert.Equal("terraform init -backend-config=bucket=state -backend-config=key=a=b\n", run["InitOutput"]);
            Assert.Equal("Success", run["Status"]);
        }
    }
}
