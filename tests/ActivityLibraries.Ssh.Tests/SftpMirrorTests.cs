using System;
using System.Collections.Generic;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.SFTPMirror;
using RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using Xunit;

namespace ActivityLibraries.Ssh.Tests
{
    /// <summary>061, SFTP mirror of a local folder and a remote folder, with filters.</summary>
    public class SftpMirrorTests
    {
        private readonly string local = Path.Combine(Path.GetTempPath(), "mirror-" + Guid.NewGuid().ToString("N"));
        private readonly string remote = SshServer.RemoteFolder("mirror");

        private static SFTPMirrorActivity Mirror(SFTPMirrorFilters filters = null, string password = null)
        {
            return new SFTPMirrorActivity { Password = SshServer.Encrypted(password ?? SshServer.Password), FilterConfig = filters };
        }

        private Workflow Run(SFTPMirrorActivity activity, string direction)
        {
            return Workflow.Run(activity, new Dictionary<string, object>
            {
                { "Host", SshServer.Host }, { "Port", SshServer.Port }, { "Username", SshServer.User },
                { "LocalPath", local }, { "RemotePath", remote }, { "Direction", direction }
            });
        }

        private string Remote(string command)
        {
            var connection = (LinuxConnection)SshServer.Connect();
            return connection.SshClient.RunCommand(command).Result.Trim();
        }

        [Fact]
        public void Upload_mirrors_the_local_files_the_pattern_takes_with_their_subfolders()
        {
            Directory.CreateDirectory(Path.Combine(local, "sub"));
            File.WriteAllText(Path.Combine(local, "a.txt"), "top ");
            File.WriteAllText(Path.Combine(local, "sub", "b.txt"), "deep");
            File.WriteAllText(Path.Combine(local, "skip.log"), "log");

            var run = Run(Mirror(new SFTPMirrorFilters { FilePattern = "*.txt" }), "Upload");

            Assert.Equal("Success", run["Status"]);
            Assert.Equal(2, run["FilesUploaded"]);
            Assert.Equal("top deep", Remote("cat " + remote + "/a.txt " + remote + "/sub/b.txt"));
            Assert.Equal("no", Remote("test -e " + remote + "/skip.log && echo yes || echo no"));
        }

        [Fact]
        public void Download_mirrors_the_remote_folder_with_its_subfolders()
        {
            Remote("mkdir -p " + remote + "/sub && echo r > " + remote + "/sub/r.txt && echo t > " + remote + "/t.txt");

            var run = Run(Mirror(), "Download");

            Assert.Equal("Success", run["Status"]);
            Assert.Equal(2, run["FilesDownloaded"]);
            Assert.Equal("r\n", File.ReadAllText(Path.Combine(local, "sub", "r.txt")));
        }

        [Fact]
        public void Wrong_password_fails_the_mirror_and_Enabled_No_does_nothing()
        {
            var run = Run(Mirror(password: "wrong"), "Upload");

            Assert.Equal("Failed", run["Status"]);
            Assert.Contains("Permission denied", (string)run["Log"]);

            var disabled = Mirror();
            disabled.Enabled = "No";
            Assert.Empty(Workflow.Run(disabled).Outputs);
        }
    }
}
