using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Activities.SFTP;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using Xunit;

namespace ActivityLibraries.Network.Tests
{
    /// <summary>
    /// An SSH server (Debian's openssh-server) on a free port of 127.0.0.1, for the user running the
    /// tests, with a key pair made for it; its files share this machine's file system.
    /// </summary>
    public sealed class SshServer : IDisposable
    {
        public const string Program = "/usr/sbin/sshd";

        private readonly Process process;

        public SshServer()
        {
            Folder = Servers.TempFolder("sshd-");
            Port = Servers.FreePort();
            if (!File.Exists(Program))
                return;

            KeyGen("host_key");
            KeyGen("client_key");
            File.Copy(Path.Combine(Folder, "client_key.pub"), Path.Combine(Folder, "authorized_keys"));
            File.WriteAllText(Path.Combine(Folder, "sshd_config"), string.Join("\n",
                "ListenAddress 127.0.0.1", "Port " + Port, "HostKey " + Path.Combine(Folder, "host_key"),
                "AuthorizedKeysFile " + Path.Combine(Folder, "authorized_keys"), "PidFile " + Path.Combine(Folder, "sshd.pid"),
                "PasswordAuthentication no", "PermitRootLogin prohibit-password", "StrictModes no", "UsePAM no",
                "Subsystem sftp internal-sftp", ""));
            try
            {
                // sshd's privilege separation folder, needed when the tests run as root.
                Directory.CreateDirectory("/run/sshd");
            }
            catch (UnauthorizedAccessException)
            {
            }
            process = Servers.Start(Program, "-D -e -f " + Path.Combine(Folder, "sshd_config"), Port);
        }

        public string Folder { get; private set; }

        public int Port { get; private set; }

        public string ClientKey
        {
            get { return Path.Combine(Folder, "client_key"); }
        }

        private void KeyGen(string name)
        {
            using (Process keygen = Process.Start(new ProcessStartInfo("ssh-keygen", "-q -t rsa -b 2048 -m PEM -N \"\" -f " + Path.Combine(Folder, name)) { UseShellExecute = false }))
                keygen.WaitForExit();
        }

        public void Dispose()
        {
            Servers.Stop(process);
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>103, SFTP activities against a local SSH server.</summary>
    public class SftpTests : IClassFixture<SshServer>, IDisposable
    {
        private readonly SshServer server;
        private readonly string local = Servers.TempFolder("sftp-local-");
        private readonly string remote = Servers.TempFolder("sftp-remote-");

        public SftpTests(SshServer server)
        {
            this.server = server;
        }

        public void Dispose()
        {
            Directory.Delete(local, true);
            Directory.Delete(remote, true);
        }

        private Dictionary<string, object> Host(int port = 0)
        {
            return new Dictionary<string, object> { { "Hostname", "127.0.0.1" }, { "SSHPort", port == 0 ? server.Port : port }, { "SSHTimeout", 10 }, { "Username", Environment.UserName } };
        }

        private LinuxConnection Connect()
        {
            var inputs = Host();
            inputs.Add("Certificate", server.ClientKey);
            return (LinuxConnection)Workflow.Run(new SFTPConnectV2 { Passphrase = "" }, inputs)["Output"];
        }

        private static Dictionary<string, object> On(LinuxConnection connection, params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "InputConnection", connection } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return inputs;
        }

        [ServerFact(SshServer.Program)]
        public void SFTPConnectV2_opens_an_ssh_and_sftp_session_with_a_key_file()
        {
            LinuxConnection connection = Connect();

            Assert.True(connection.SshClient.IsConnected);
            Assert.True(connection.SftpClient.IsConnected);
            Assert.Equal(Environment.UserName, connection.User);
        }

        [ServerFact(SshServer.Program)]
        public void UnixServerSSHConnection_opens_a_session_with_key_text()
        {
            var inputs = Host();
            inputs.Add("CertificateContent", File.ReadAllText(server.ClientKey));

            var connection = (LinuxConnection)Workflow.Run(new UnixServerSSHConnection { Passphrase = "" }, inputs)["Output"];

            Assert.Equal("ok\n", connection.SshClient.RunCommand("echo ok").Result);
        }

        [ServerFact(SshServer.Program)]
        public void SFTPUpload_sends_a_folder_with_its_subfolders()
        {
            Directory.CreateDirectory(Path.Combine(local, "sub"));
            File.WriteAllText(Path.Combine(local, "a.txt"), "a");
            File.WriteAllText(Path.Combine(local, "sub", "b.txt"), "b");

            var run = Workflow.Run(new SFTPUpload(), On(Connect(), "filePath", local, "filePathRemote", remote));

            Assert.Equal(0, run["OutputResultCode"]);
            Assert.Equal("a", File.ReadAllText(Path.Combine(remote, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(remote, "sub", "b.txt")));
        }

        [ServerFact(SshServer.Program)]
        public void SFTPDownload_fetches_a_file_or_a_folder()
        {
            Directory.CreateDirectory(Path.Combine(remote, "sub"));
            File.WriteAllText(Path.Combine(remote, "a.txt"), "a");
            File.WriteAllText(Path.Combine(remote, "sub", "b.txt"), "b");

            var run = Workflow.Run(new SFTPDownload(), On(Connect(), "filePath", local, "filePathRemote", Path.Combine(remote, "a.txt")));
            Assert.Equal(0, run["OutputResultCode"]);
            Assert.Equal("a", File.ReadAllText(Path.Combine(local, "a.txt")));

            string copy = Path.Combine(local, "copy");
            run = Workflow.Run(new SFTPDownload { FileOrFolder = "Folder" }, On(Connect(), "filePath", copy, "filePathRemote", remote));
            Assert.Equal("b", File.ReadAllText(Path.Combine(copy, "sub", "b.txt")));
        }

        [ServerFact(SshServer.Program)]
        public void SFTPListFilesAndFolders_lists_names_and_types()
        {
            Directory.CreateDirectory(Path.Combine(remote, "sub"));
            File.WriteAllText(Path.Combine(remote, "a.txt"), "a");

            var run = Workflow.Run(new SFTPListFilesAndFolders(), On(Connect(), "filePathRemote", remote));

            var types = (Dictionary<string, string>)run["Outputtype"];
            Assert.Equal("file", types["a.txt"]);
            Assert.Equal("directory", types["sub"]);
            Assert.Contains(remote + "/a.txt", (List<string>)run["OutputFullName"]);
        }

        [ServerFact(SshServer.Program)]
        public void SFTPDisconnect_closes_the_session()
        {
            LinuxConnection connection = Connect();

            Workflow.Run(new SFTPDisconnect(), On(connection));

            Assert.Throws<ObjectDisposedException>(() => connection.SshClient.RunCommand("echo"));
            Assert.Throws<ObjectDisposedException>(() => connection.SftpClient.ListDirectory(remote));
        }

        [ServerFact(SshServer.Program)]
        public void A_persistable_connection_is_opened_again_by_each_activity()
        {
            File.WriteAllText(Path.Combine(remote, "a.txt"), "a");
            var inputs = Host();
            inputs.Add("Certificate", server.ClientKey);
            object connection = Workflow.Run(new SFTPConnectV2 { Passphrase = "", Persistable = "True" }, inputs)["Output"];
            Assert.IsType<PersistanceConnection>(connection);

            var run = Workflow.Run(new SFTPListFilesAndFolders(), new Dictionary<string, object> { { "InputConnection", connection }, { "filePathRemote", remote } });

            Assert.Equal(new[] { "a.txt" }, ((List<string>)run["OutputName"]).Where(x => !x.StartsWith(".")));
        }

        [ServerFact(SshServer.Program)]
        public void A_refused_connection_a_missing_remote_folder_and_a_dropped_session_are_reported()
        {
            var inputs = Host(Servers.FreePort());
            inputs.Add("Certificate", server.ClientKey);
            var error = Assert.Throws<Exception>(() => Workflow.Run(new SFTPConnectV2 { Passphrase = "" }, inputs));
            Assert.Contains("Connection failed to the specified Host", error.Message);

            File.WriteAllText(Path.Combine(local, "a.txt"), "a");
            error = Assert.Throws<Exception>(() => Workflow.Run(new SFTPUpload(), On(Connect(), "filePath", Path.Combine(local, "a.txt"), "filePathRemote", Path.Combine(remote, "none"))));
            Assert.Contains("Remotefolder doesn't exist", error.Message);

            LinuxConnection dropped = Connect();
            dropped.IsBooted = true;
            var run = Workflow.Run(new SFTPListFilesAndFolders(), On(dropped, "filePathRemote", remote));
            Assert.Equal(new[] { "Disconnected" }, run.Tracked("Error"));
        }
    }
}
