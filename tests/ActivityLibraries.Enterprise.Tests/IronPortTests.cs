using System;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.CiscoIronPort.Activities;
using RALVIDOR.Flowster.ActivityLibrary.CiscoIronPort.Classes;
using Renci.SshNet;
using Xunit;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// 057, Cisco IronPort CLI over SSH. The appliance's shell is stood in for by the SSH server of
    /// tests/ActivityLibraries.Ssh.Tests/ssh-setup.sh (its bash prompt holds ":~" once, after the terminal title); its connect
    /// step is absent, so the test opens the session it would hand on.
    /// </summary>
    public class IronPortTests
    {
        private static string Env(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        [Fact]
        public void RunStreamCommand_sends_each_line_and_collects_the_answers_up_to_the_prompt()
        {
            using (var client = new SshClient(Env("FLOWSTER_SSH_HOST", "127.0.0.1"), int.Parse(Env("FLOWSTER_SSH_PORT", "2222")),
                Env("FLOWSTER_SSH_USER", "flowstertest"), Env("FLOWSTER_SSH_PASSWORD", "Flowster-Test-1")))
            {
                client.Connect();
                var connection = new IronPortConnection { clientConnection = client };

                var run = Workflow.Run(new RunStreamCommand
                {
                    InputConnection = new InArgument<object>(c => connection),
                    Commands = "echo first-$((40+2))\necho second-$((6*7))",
                    Expected = ":~"
                });

                string output = (string)run["Output"];
                Assert.Contains("first-42", output);
                Assert.Contains("second-42", output);
                Assert.True(output.IndexOf("first-42", StringComparison.Ordinal) < output.IndexOf("second-42", StringComparison.Ordinal));
                Assert.True(client.IsConnected);
            }
        }

        [Fact]
        public void Errors_and_a_disabled_step()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new RunStreamCommand { InputConnection = new InArgument<object>(c => "no session"), Commands = "status" }));
            Assert.Contains("not an IronPort connection", error.Message);

            var run = Workflow.Run(new RunStreamCommand { InputConnection = new InArgument<object>(c => "no session"), Commands = "status", Enabled = "No" });
            Assert.Equal("", run.AllTracked);
        }
    }
}
