using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.SSH;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using Xunit;

namespace ActivityLibraries.Ssh.Tests
{
    /// <summary>047, Connect to Linux (password, key, persistable), Disconnect, RunBashScript.</summary>
    public class ConnectionTests
    {
        [Fact]
        public void Password_connection_runs_a_bash_script()
        {
            object connection = SshServer.Connect();

            var run = Workflow.Run(new RunBashScript { Script = "echo hello; whoami" },
                new Dictionary<string, object> { { "InputConnection", connection } });

            Assert.Equal("hello\n" + SshServer.User, ((string)run["Output"]).TrimEnd());
            Assert.Equal(0, run["OutputResultCode"]);
        }

        [Fact]
        public void Key_connection_uploads_the_script_and_gives_its_exit_code()
        {
            var connect = new UnixServerSSHConnection();
            var inputs = SshServer.ConnectInputs();
            inputs["Certificate"] = SshServer.KeyFile;
            object connection = Workflow.Run(connect, inputs)["Output"];
            string script = SshServer.RemoteFolder("script") + ".sh";

            var run = Workflow.Run(new RunBashScript { Script = "echo from file; exit 3", DeleteScript = "Yes" },
                new Dictionary<string, object> { { "InputConnection", connection }, { "filePath", script } });

            Assert.Equal("from file\n", run["Output"]);
            Assert.Equal(3, run["OutputResultCode"]);
            Assert.Equal("1", ((LinuxConnection)connection).SshClient.RunCommand("test -e " + script + "; echo $?").Result.Trim());
        }

        [Fact]
        public void Persistable_connection_is_reopened_from_its_encrypted_settings_by_each_activity()
        {
            var connect = SshServer.ConnectActivity();
            connect.Persistable = "True";

            object connection = Workflow.Run(connect, SshServer.ConnectInputs())["Output"];
            var run = Workflow.Run(new RunBashScript { Script = "whoami" },
                new Dictionary<string, object> { { "InputConnection", connection } });

            Assert.IsType<PersistanceConnection>(connection);
            Assert.NotEqual(SshServer.Password, ((PersistanceConnection)connection).Password);
            Assert.Equal(SshServer.User, ((string)run["Output"]).Trim());
        }

        [Fact]
        public void Keyboard_interactive_connection_answers_the_password_prompt()
        {
            var connect = SshServer.ConnectActivity();
            connect.KeyboardInteractive = "Yes";

            var connection = (LinuxConnection)Workflow.Run(connect, SshServer.ConnectInputs())["Output"];

            Assert.Equal(SshServer.User, connection.SshClient.RunCommand("whoami").Result.Trim());
        }

        [Fact]
        public void Double_hop_connection_reaches_the_second_host_through_a_forwarded_port()
        {
            var connect = SshServer.ConnectActivity();
            connect.DoubleHOPPassword = SshServer.Encrypted(SshServer.Password);
            var inputs = SshServer.ConnectInputs();
            inputs["DoubleHOPHostname"] = SshServer.Host;
            inputs["DoubleHOPSSHPort"] = SshServer.Port;
            inputs["DoubleHOPUsername"] = SshServer.User;

            var connection = (LinuxConnection)Workflow.Run(connect, inputs)["Output"];

            Assert.NotNull(connection.DoubleHopSshClient);
            Assert.NotSame(connection.DoubleHopSshClient, connection.SshClient);
            Assert.Equal("127.0.0.1", connection.SshClient.ConnectionInfo.Host);
            Assert.Equal(SshServer.User, connection.SshClient.RunCommand("whoami").Result.Trim());
        }

        [Fact]
        public void HP3Par_connection_runs_shutdownsys_with_the_reply_and_disconnects()
        {
            var connect = new HP3ParConnection { Password = SshServer.Encrypted(SshServer.Password) };
            var inputs = SshServer.ConnectInputs();
            inputs["SSHTimeout"] = 10;
            var connection = (LinuxConnection)Workflow.Run(connect, inputs)["Output"];

            var yes = Workflow.Run(new SSH3ParExec { ShutdownType = "halt", Reply = "Yes" }, new Dictionary<string, object> { { "InputConnection", connection } });
            Workflow.Run(new HP3ParDisconnect(), new Dictionary<string, object> { { "InputConnection", connection } });

            Assert.Contains("The system is going down for halt now!!!", (string)yes["Output"]);
            Assert.Throws<ObjectDisposedException>(() => connection.SshClient.RunCommand("true"));
        }

        [Fact]
        public void Disconnect_closes_the_connection()
        {
            var connection = (LinuxConnection)SshServer.Connect();

            Workflow.Run(new SSHDisconnect(), new Dictionary<string, object> { { "InputConnection", connection } });

            Assert.Throws<ObjectDisposedException>(() => connection.SshClient.RunCommand("true"));
        }

        [Fact]
        public void Wrong_password_or_unknown_host_fails_the_connection_unless_StopOnError_is_No()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(SshServer.ConnectActivity("wrong"), SshServer.ConnectInputs()));
            Assert.Contains("Connection failed to the specified Host", error.Message);
            Assert.Contains("Permission denied", error.Message);

            error = Assert.Throws<Exception>(() => Workflow.Run(SshServer.ConnectActivity(), SshServer.ConnectInputs("no-such-host.invalid")));
            Assert.Contains("Connection failed to the specified Host", error.Message);

            var quiet = SshServer.ConnectActivity("wrong");
            quiet.StopOnError = "No";
            Assert.Null(Workflow.Run(quiet, SshServer.ConnectInputs())["Output"]);
        }

        [Fact]
        public void Enabled_No_does_nothing()
        {
            var connect = SshServer.ConnectActivity("wrong");
            connect.Enabled = "No";
            var script = new RunBashScript { Script = "exit 1", Enabled = "No" };

            // A wrong password would throw, a script exit code 1 would be given back.
            Assert.Empty(Workflow.Run(connect).Outputs);
            Assert.Empty(Workflow.Run(script).Outputs);
        }
    }
}
