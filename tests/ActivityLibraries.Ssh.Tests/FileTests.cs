using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using RALVIDOR.Flowster.ActivityLibrary.SSH;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using Xunit;

namespace ActivityLibraries.Ssh.Tests
{
    /// <summary>047, files on the server: SFTP transfer, folders, copy, move, link, chmod, chown, unzip.</summary>
    public class FileTests
    {
        private readonly LinuxConnection connection = (LinuxConnection)SshServer.Connect();
        private readonly string folder = SshServer.RemoteFolder("files");

        public FileTests()
        {
            Remote("mkdir -p " + folder + " && echo content > " + folder + "/a.txt");
        }

        private string Remote(string command)
        {
            return connection.SshClient.RunCommand(command).Result.Trim();
        }

        private Workflow Run(System.Activities.Activity activity, params object[] namesAndValues)
        {
            var inputs = new Dictionary<string, object> { { "InputConnection", connection } };
            for (int i = 0; i < namesAndValues.Length; i += 2)
                inputs[(string)namesAndValues[i]] = namesAndValues[i + 1];
            return Workflow.Run(activity, inputs);
        }

        private static string LocalFile(string content)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void FileTransfer_uploads_the_local_file()
        {
            Run(new FileTransfer(), "filePath", LocalFile("uploaded"), "filePathRemote", folder + "/up.txt");

            Assert.Equal("uploaded", Remote("cat " + folder + "/up.txt"));
        }

        [Fact]
        public void FileTransferOS_uploads_the_local_file()
        {
            Run(new FileTransferOS(), "filePath", LocalFile("os"), "filePathRemote", folder + "/os.txt");

            Assert.Equal("os", Remote("cat " + folder + "/os.txt"));
        }

        [Fact]
        public void FileTransferOSV5_uploads_a_local_folder()
        {
            string local = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(local, "sub"));
            File.WriteAllText(Path.Combine(local, "sub", "b.txt"), "deep");

            var run = Run(new FileTransferOSV5(), "filePath", local, "filePathRemote", folder);

            Assert.Equal(0, run["OutputResultCode"]);
            Assert.Equal("deep", Remote("cat " + folder + "/sub/b.txt"));
        }

        [Fact]
        public void MakeDir_creates_the_folder_with_its_parents()
        {
            var run = Run(new MakeDir(), "Directory", folder + "/x/y");

            Assert.Equal(0, run["OutputResultCode"]);
            Assert.Equal("yes", Remote("test -d " + folder + "/x/y && echo yes"));
        }

        [Fact]
        public void CheckFolderExistance_finds_an_existing_path_only()
        {
            Assert.True((bool)Run(new CheckFolderExistance(), "InstallerPath", folder + "/a.txt")["Output"]);
            Assert.False((bool)Run(new CheckFolderExistance(), "InstallerPath", folder + "/none")["Output"]);
        }

        [Fact]
        public void ServerCopyFile_ServerMoveFile_and_ServerLinks_copy_move_and_link()
        {
            Run(new ServerCopyFile(), "Target", folder + "/a.txt", "NewPath", folder + "/copy.txt");
            Run(new ServerMoveFile(), "Target", folder + "/copy.txt", "NewPath", folder + "/moved.txt");
            Run(new ServerLinks(), "Target", folder + "/moved.txt", "Directory", folder + "/link.txt");

            Assert.Equal("content", Remote("cat " + folder + "/a.txt"));
            Assert.Equal("no", Remote("test -e " + folder + "/copy.txt && echo yes || echo no"));
            Assert.Equal(folder + "/moved.txt", Remote("readlink " + folder + "/link.txt"));
        }

        [Fact]
        public void ServerCHMOD_and_ServerSetUserGroupPrivileges_set_mode_and_owner()
        {
            var chmod = Run(new ServerCHMOD(), "CHMOD", "640", "FilePath", folder + "/a.txt");
            var chown = Run(new ServerSetUserGroupPrivileges(), "UserName", SshServer.User, "GroupName", "flowsterfiles", "Path", folder + "/a.txt");

            Assert.Equal(0, chmod["OutputResultCode"]);
            Assert.Equal(0, chown["OutputResultCode"]);
            Assert.Equal("640 " + SshServer.User + ":flowsterfiles", Remote("stat -c '%a %U:%G' " + folder + "/a.txt"));
        }

        [Fact]
        public void UnzipFile_extracts_the_archive_on_the_server()
        {
            string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("in-zip.txt").Open()))
                writer.Write("zipped");
            Run(new FileTransfer(), "filePath", zip, "filePathRemote", folder + "/f.zip");

            var run = Run(new UnzipFile(), "FilePath", folder + "/f.zip", "DestinationPath", folder + "/out");

            Assert.Equal(0, run["OutputResultCode"]);
            Assert.Equal("zipped", Remote("cat " + folder + "/out/in-zip.txt"));
        }
    }
}
