using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Communication;
using Xunit;

namespace ActivityLibraries.Network.Tests
{
    /// <summary>An FTP server (pyftpdlib, Debian's python3-pyftpdlib) on a free port of 127.0.0.1, serving a temp folder.</summary>
    public sealed class FtpServer : IDisposable
    {
        public const string Program = "/usr/lib/python3/dist-packages/pyftpdlib/__init__.py";

        private readonly Process process;

        public FtpServer()
        {
            Root = Servers.TempFolder("ftp-");
            Port = Servers.FreePort();
            if (File.Exists(Program))
                process = Servers.Start("/usr/bin/python3", $"-m pyftpdlib -w -i 127.0.0.1 -p {Port} -d {Root} -u flowster -P secret", Port);
        }

        public string Root { get; private set; }

        public int Port { get; private set; }

        public void Dispose()
        {
            Servers.Stop(process);
            Directory.Delete(Root, true);
        }
    }

    /// <summary>103, FTP activities against a local FTP server.</summary>
    public class FtpTests : IClassFixture<FtpServer>, IDisposable
    {
        private readonly FtpServer server;
        private readonly string local = Servers.TempFolder("ftp-local-");

        public FtpTests(FtpServer server)
        {
            this.server = server;
        }

        public void Dispose()
        {
            Directory.Delete(local, true);
        }

        private object Connect(string password = "secret")
        {
            var run = Workflow.Run(new ConnectToFTPServer { Password = Servers.Secret(password) },
                new Dictionary<string, object> { { "host", "127.0.0.1:" + server.Port }, { "username", "flowster" } });
            return run["session"];
        }

        private static Dictionary<string, object> With(object session, params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "session", session } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return inputs;
        }

        private string Remote(string path, string text = null)
        {
            string full = Path.Combine(server.Root, path);
            if (text != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(full));
                File.WriteAllText(full, text);
            }
            return full;
        }

        private string Local(string name, string text)
        {
            string path = Path.Combine(local, name);
            File.WriteAllText(path, text);
            return path;
        }

        [ServerFact(FtpServer.Program)]
        public void UploadFile_stores_the_file_in_the_remote_folder()
        {
            Directory.CreateDirectory(Remote("in"));
            var run = Workflow.Run(new UploadFile(), With(Connect(), "RemoteFolder", "in", "FilePath", Local("a.txt", "hello")));

            Assert.True((bool)run["Output"]);
            Assert.Equal("hello", File.ReadAllText(Remote("in/a.txt")));
        }

        [ServerFact(FtpServer.Program)]
        public void ResumeFileUpload_sends_only_what_the_remote_file_lacks()
        {
            Remote("in/a.txt", "hel");
            var run = Workflow.Run(new ResumeFileUpload(), With(Connect(), "RemoteFolder", "in", "FilePath", Local("a.txt", "hello")));

            Assert.True((bool)run["Output"]);
            Assert.Equal("hello", File.ReadAllText(Remote("in/a.txt")));
        }

        [ServerFact(FtpServer.Program)]
        public void DownloadFile_fetches_a_file_into_the_local_folder()
        {
            Remote("out/b.txt", "remote");
            var run = Workflow.Run(new DownloadFile(), With(Connect(), "FilePath", "out/b.txt", "FolderPath", local));

            Assert.True((bool)run["Output"]);
            Assert.Equal("remote", File.ReadAllText(Path.Combine(local, "b.txt")));
        }

        [ServerFact(FtpServer.Program)]
        public void CreateFolder_DeleteFile_and_DeleteFolder_change_the_remote_tree()
        {
            Workflow.Run(new CreateFolder(), With(Connect(), "NewDirectory", "made"));
            Assert.True(Directory.Exists(Remote("made")));

            Remote("made/c.txt", "c");
            Workflow.Run(new DeleteFile(), With(Connect(), "FilePath", "made/c.txt"));
            Assert.False(File.Exists(Remote("made/c.txt")));

            Remote("made/sub/d.txt", "d");
            Workflow.Run(new DeleteFolder { DeleteChildren = "True" }, With(Connect(), "FolderPath", "made"));
            Assert.False(Directory.Exists(Remote("made")));
        }

        [ServerFact(FtpServer.Program)]
        public void Rename_gives_the_file_a_new_name_keeping_its_extension()
        {
            Remote("r/old.txt", "x");
            Workflow.Run(new Rename(), With(Connect(), "Path", "r/old.txt", "NewName", "new"));

            Assert.True(File.Exists(Remote("r/new.txt")));
        }

        [ServerFact(FtpServer.Program)]
        public void ListFilesFolders_lists_the_names_in_a_folder()
        {
            Remote("l/one.txt", "1");
            Remote("l/two.txt", "2");
            var run = Workflow.Run(new ListFilesFolders { Detailed = "False" }, With(Connect(), "Directory", "l"));

            Assert.Equal(new[] { "one.txt", "two.txt" }, ((string[])run["Output"]).OrderBy(x => x));
        }

        [ServerFact(FtpServer.Program)]
        public void SyncronizeFolders_uploads_what_the_remote_folder_lacks()
        {
            Directory.CreateDirectory(Remote("sync"));
            Local("s.txt", "s");
            var run = Workflow.Run(new SyncronizeFolders(), With(Connect(), "RemoteFolder", "sync", "FolderPath", local, "DocumentType", "All"));

            Assert.True((bool)run["Output"]);
            Assert.Equal("s", File.ReadAllText(Remote("sync/s.txt")));
        }

        [ServerFact(FtpServer.Program)]
        public void DisconnectFromFTPServer_forgets_the_session()
        {
            object session = Connect();
            Workflow.Run(new DisconnectFromFTPServer(), With(session));

            var error = Assert.Throws<Exception>(() => Workflow.Run(new CreateFolder(), With(session, "NewDirectory", "after")));
            Assert.False(Directory.Exists(Remote("after")));
        }

        [ServerFact(FtpServer.Program)]
        public void A_wrong_password_or_missing_file_fails_unless_StopOnError_is_No()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new CreateFolder(), With(Connect("wrong"), "NewDirectory", "x")));
            Assert.Contains("An error has occurred", error.Message);

            error = Assert.Throws<Exception>(() => Workflow.Run(new UploadFile(), With(Connect(), "RemoteFolder", "in", "FilePath", Path.Combine(local, "none.txt"))));
            Assert.Contains("An error has occurred", error.Message);

            var run = Workflow.Run(new DeleteFile { StopOnError = "No" }, With(Connect(), "FilePath", "none.txt"));
            Assert.False((bool)run["Output"]);
        }
    }
}
