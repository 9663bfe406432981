using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.SSH;
using Xunit;

namespace ActivityLibraries.Ssh.Tests
{
    /// <summary>079, SSH script execution V1 and V2: plain command, kept shell, password masking.</summary>
    public class ScriptExecTests
    {
        private static Dictionary<string, object> On(object connection, params object[] namesAndValues)
        {
            var inputs = new Dictionary<string, object> { { "InputConnection", connection } };
            for (int i = 0; i < namesAndValues.Length; i += 2)
                inputs[(string)namesAndValues[i]] = namesAndValues[i + 1];
            return inputs;
        }

        [Fact]
        public void SSHscriptExec_runs_the_command_and_gives_output_and_exit_code()
        {
            var run = Workflow.Run(new SSHscriptExec(), On(SshServer.Connect(), "SSHCommand", "echo out; exit 4"));

            Assert.Equal("out\n", run["Output"]);
            Assert.Equal(4, run["OutputResultCode"]);
        }

        [Fact]
        public void SSHscriptExecV2_runs_the_script_on_its_own_thread_and_gives_output_and_exit_code()
        {
            var run = Workflow.Run(new SSHscriptExecV2 { Script = "echo v2; exit 5" }, On(SshServer.Connect()));

            Assert.Equal("v2\n", run["Output"]);
            Assert.Equal(5, run["OutputResultCode"]);
        }

        [Fact]
        public void Kept_shell_stream_keeps_the_shell_state_between_runs()
        {
            object connection = SshServer.Connect();
            var first = new SSHscriptExec { Script = "cd /tmp", KeepShellStream = "Yes", RemoveFromHistory = "No" };
            var second = new SSHscriptExec { Script = "pwd", KeepShellStream = "Yes", RemoveFromHistory = "No" };

            Workflow.Run(first, On(connection));
            var run = Workflow.Run(second, On(connection));

            Assert.Contains("/tmp", (string)run["Output"]);
            Assert.Equal(0, run["OutputResultCode"]);
        }

        [Fact]
        public void The_connection_password_is_masked_in_the_output()
        {
            var run = Workflow.Run(new SSHscriptExec { Script = "echo " + SshServer.Password }, On(SshServer.Connect()));

            Assert.Equal("*PASSWD*\n", run["Output"]);
        }

        [Fact]
        public void No_script_nor_command_is_an_error_and_Enabled_No_does_nothing()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new SSHscriptExec(), On(SshServer.Connect())));
            Assert.Contains("Please complete script or command parameter", error.Message);

            error = Assert.Throws<Exception>(() => Workflow.Run(new SSHscriptExecV2(), On(SshServer.Connect())));
            Assert.Contains("Please complete script or command parameter", error.Message);

            Assert.Empty(Workflow.Run(new SSHscriptExec { Script = "exit 1", Enabled = "No" }).Outputs);
        }
    }
}
