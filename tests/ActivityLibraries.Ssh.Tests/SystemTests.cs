using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using RALVIDOR.Flowster.ActivityLibrary.SSH;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using Xunit;

namespace ActivityLibraries.Ssh.Tests
{
    /// <summary>
    /// 047, system activities: OS facts, packages, users and groups, services, boot, wget. Root-only
    /// or absent tools are the command-line-printing stand-ins ssh-setup.sh puts on the test user's
    /// PATH, so these check the command each activity builds.
    /// </summary>
    public class SystemTests
    {
        private readonly LinuxConnection connection = (LinuxConnection)SshServer.Connect();

        private Workflow Run(System.Activities.Activity activity, params object[] namesAndValues)
        {
            var inputs = new Dictionary<string, object> { { "InputConnection", connection } };
            for (int i = 0; i < namesAndValues.Length; i += 2)
                inputs[(string)namesAndValues[i]] = namesAndValues[i + 1];
            return Workflow.Run(activity, inputs);
        }

        [Fact]
        public void GetOsMetrics_gives_the_kernel_version()
        {
            var run = Run(new GetOsMetrics());

            Assert.StartsWith("Linux version", (string)run["Output"]);
            Assert.Equal(0, run["OutputResultCode"]);
        }

        [Fact]
        public void GetServerState_reads_memory_and_fails_on_a_host_without_a_device_mapper_disk()
        {
            var state = new GetServerState { StopOnError = "No", TrackOutputs = "Yes" };

            var run = Run(state);

            Assert.True(int.Parse((string)run["MemoryTotal"]) > 0);
            Assert.Contains("Index was outside the bounds of the array", run.AllTracked);
        }

        [Fact]
        public void CheckPackageInstalled_asks_dpkg_and_CheckUNIXPackageInstalled_asks_yum()
        {
            Assert.True((bool)Run(new CheckPackageInstalled(), "InstallerPath", "openssh-server")["Output"]);
            Assert.False((bool)Run(new CheckPackageInstalled(), "InstallerPath", "no-such-package")["Output"]);
            Assert.True((bool)Run(new CheckUNIXPackageInstalled(), "InstallerPath", "httpd")["Output"]);
        }

        [Fact]
        public void Package_activities_send_yum_dpkg_and_apt_get()
        {
            Assert.Equal("yum -y install my pkg\n", Run(new AppInstall(), "InstallerPath", "my pkg")["Output"]);
            Assert.Equal("dpkg --force-architecture -i /tmp/a.deb\n", Run(new PackageManagement(), "FilePath", "/tmp/a.deb")["Output"]);
            Assert.Equal("apt-get dist-upgrade\n", Run(new UpdateDistribution())["Output"]);
        }

        [Fact]
        public void LinuxAddUser_and_LinuxGroupAdd_send_useradd_and_groupadd()
        {
            Assert.Equal("useradd -G staff alice\n", Run(new LinuxAddUser(), "groupNameSource", "staff", "SourcePath", "alice")["Output"]);
            Assert.Equal("groupadd staff\n", Run(new LinuxGroupAdd(), "groupName", "staff")["Output"]);
        }

        [Fact]
        public void ListLinuxServices_parses_the_service_list_and_ServiceOperations_sends_the_operation()
        {
            var services = (List<KeyValuePair<string, string>>)Run(new ListLinuxServices())["Output"];
            var restart = Run(new ServiceOperations { ServiceOperation = "Restart" }, "ServiceName", "ssh");

            Assert.Equal(new[] { new KeyValuePair<string, string>(" ssh", "running"), new KeyValuePair<string, string>(" cron", "stopped") }, services);
            Assert.Equal("service ssh restart\n", restart["Output"]);
        }

        [Fact]
        public void ServerBootOperations_shuts_down_and_later_activities_on_the_connection_stop()
        {
            var boot = Run(new ServerBootOperations { BootOperation = "PowerDown" });
            var after = Run(new GetOsMetrics());

            Assert.Equal("shutdown -P +0 action\n", boot["Output"]);
            Assert.True(connection.IsBooted);
            Assert.Contains("Disconnected", after.Tracked("Error"));
            Assert.Null(after["Output"]);
        }

        [Fact]
        public void WebGet_downloads_the_url_into_the_home_folder()
        {
            var listener = new HttpListener();
            int port = 18000 + new Random().Next(1000);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string name = "get-" + Guid.NewGuid().ToString("N") + ".txt";
            var server = new Thread(() =>
            {
                var request = listener.GetContext();
                byte[] body = Encoding.ASCII.GetBytes("served");
                request.Response.OutputStream.Write(body, 0, body.Length);
                request.Response.Close();
            });
            server.Start();

            var run = Run(new WebGet(), "FilePath", "http://127.0.0.1:" + port + "/" + name);
            server.Join(5000);
            listener.Stop();

            Assert.Equal(0, run["OutputResultCode"]);
            Assert.Equal("served", connection.SshClient.RunCommand("cat " + name + " && rm " + name).Result);
        }
    }
}
