using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Ionic.Zip;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities.TextFile;
using Xunit;

namespace ActivityLibraries.FileAndScript.Tests
{
    /// <summary>051, file operations, in a temporary folder of their own.</summary>
    public class FileOperationsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fileops-" + Guid.NewGuid().ToString("N"));

        public FileOperationsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Write(string name, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return path;
        }

        private string Folder(string name)
        {
            return Directory.CreateDirectory(Path.Combine(dir, name)).FullName;
        }

        [Fact]
        public void fileExist_and_folderExist_tell_whether_the_path_exists()
        {
            string file = Write("a.txt", "x");

            Assert.Equal(true, Workflow.Run(new fileExist { FilePath = file })["Output"]);
            Assert.Equal(false, Workflow.Run(new fileExist { FilePath = file + ".no" })["Output"]);
            Assert.Equal(true, Workflow.Run(new folderExist { FolderPath = dir })["Output"]);
            Assert.Equal(false, Workflow.Run(new folderExist { FolderPath = Path.Combine(dir, "no") })["Output"]);
        }

        [Fact]
        public void removeFile_deletes_the_file()
        {
            string file = Write("a.txt", "x");

            Assert.Equal(true, Workflow.Run(new removeFile { FilePath = file })["Output"]);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void MoveFile_moves_and_overwrites_only_when_asked()
        {
            string source = Write("a.txt", "new");
            string target = Folder("out");
            File.WriteAllText(Path.Combine(target, "b.txt"), "old");

            Assert.Equal("File Not Overwritten", Workflow.Run(new MoveFile { FilePath = source, FolderPath = target, DestinationFile = "b.txt" })["ExecutionResultString"]);
            Assert.Equal("File Overwritten", Workflow.Run(new MoveFile { FilePath = source, FolderPath = target, DestinationFile = "b.txt", OverwriteFile = "Yes" })["ExecutionResultString"]);
            Assert.Equal("new", File.ReadAllText(Path.Combine(target, "b.txt")).Trim());
            Assert.False(File.Exists(source));
        }

        [Fact]
        public void CopyFileAsDifferentUser_copies_under_the_current_account_without_a_username()
        {
            string source = Write("a.txt", "x");
            string target = Folder("out");

            var run = Workflow.Run(new CopyFileAsDifferentUser { FilePath = source, FolderPath = target, DestinationFile = "b.txt" });

            Assert.Equal(true, run["Output"]);
            Assert.Equal(Path.Combine(target, "b.txt"), run["OutputDestination"]);
            Assert.Equal("x", File.ReadAllText(Path.Combine(target, "b.txt")).Trim());
        }

        [Fact]
        public void fileCompare_compares_bytes_text_and_lines()
        {
            string a = Write("a.txt", "one", "two");
            string b = Write("b.txt", "one", "2");

            var run = Workflow.Run(new fileCompare { File1Path = a, File2Path = b });

            Assert.Equal(false, run["ByteCompare"]);
            Assert.Equal(false, run["ASCIICompare"]);
            Assert.Equal(new Dictionary<int, string> { { 1, "two => 2" } }, run["TextCompareDictionary"]);
            Assert.Equal(true, Workflow.Run(new fileCompare { File1Path = a, File2Path = a })["ByteCompare"]);
        }

        [Fact]
        public void fileSearch_finds_files_by_mask_in_subfolders()
        {
            Write("a.log", "x");
            string nested = Write(Path.Combine("sub", "b.log"), "x");
            Write("c.txt", "x");

            var run = Workflow.Run(new fileSearch { path = dir, searchString = "*.log", searchSubfolders = "Yes" });

            Assert.Equal(2, run["OutputCount"]);
            Assert.Contains(nested, (Collection<string>)run["OutputPaths"]);
            Assert.Equal(new[] { "a.log", "b.log" }, ((Collection<string>)run["OutputFiles"]).OrderBy(x => x));
        }

        [Fact]
        public void fileSearchFilter_keeps_files_older_than_the_age()
        {
            string old = Write("old.log", "x");
            File.SetLastWriteTime(old, DateTime.Today.AddDays(-10));
            Write("new.log", "x");

            var run = Workflow.Run(new fileSearchFilter { path = dir, searchString = "*.log", FileAge = 5 });

            Assert.Equal(new[] { "old.log" }, (Collection<string>)run["OutputFiles"]);
        }

        [Fact]
        public void GetFileInformation_gives_the_file_details()
        {
            string file = Write("a.txt", "abc");

            var info = (Dictionary<string, string>)Workflow.Run(new GetFileInformation { FilePath = file })["Output"];

            Assert.Equal("a.txt", info["Name"]);
            Assert.Equal(".txt", info["Extension"]);
            Assert.Equal(new FileInfo(file).Length.ToString(), info["Length"]);
        }

        [Fact]
        public void GetFilePathbyTime_picks_the_oldest_or_latest_file()
        {
            string first = Write("first.txt", "x");
            Thread.Sleep(1100);
            string second = Write("second.txt", "x");

            Assert.Equal(first, Workflow.Run(new GetFilePathbyTime { SourcePath = dir, retrieveOptions = "Oldest" })["FilePath"]);
            Assert.Equal(second, Workflow.Run(new GetFilePathbyTime { SourcePath = dir, retrieveOptions = "Latest" })["FilePath"]);
        }

        [Fact]
        public void writeFile_replaces_or_appends_and_GetFileContentString_reads_it()
        {
            string file = Path.Combine(dir, "a.txt");

            Assert.Equal(true, Workflow.Run(new writeFile { FilePath = file, contentString = "one" })["Output"]);
            Workflow.Run(new writeFile { FilePath = file, contentString = "two", writeOptions = "append" });

            Assert.Equal("one" + Environment.NewLine + "two" + Environment.NewLine, Workflow.Run(new GetFileContentString { FilePath = file })["Output"]);
        }

        [Fact]
        public void getFileContent_gives_a_reader_that_ImportFromStream_splits()
        {
            string file = Write("a.txt", "a;b;c");

            var reader = Workflow.Run(new getFileContent { FilePath = file })["Output"];
            var run = Workflow.Run(new ImportFromStream { ObjectStreamProp = new System.Activities.InArgument<object>(ctx => reader), SeparatorStringProperty = "[;\n]" });

            Assert.IsType<StreamReader>(reader);
            Assert.Equal(new[] { "a", "b", "c", "" }, (Collection<string>)run["OutputCollection"]);
            Assert.Equal(4, run["CollectionCount"]);
        }

        [Fact]
        public void getFolderContent_lists_files_with_the_first_level_of_subfolders()
        {
            string top = Write("a.txt", "x");
            string nested = Write(Path.Combine("sub", "b.txt"), "x");

            var run = Workflow.Run(new getFolderContent { Folder = dir });

            Assert.Equal(new List<string> { top, nested }, run["ListOfFiles"]);
            Assert.Equal(top + Environment.NewLine + nested, run["ListOfFilesString"]);
        }

        [Fact]
        public void Folder_operations_search_rename_move_and_delete()
        {
            Folder(Path.Combine("data", "logs2020"));
            Folder(Path.Combine("data", "other"));
            string data = Path.Combine(dir, "data");

            var found = Workflow.Run(new folderSearch { FolderPath = data, Mask = "logs*" });
            Assert.Equal(new[] { "logs2020" }, (Collection<string>)found["OutputFolders"]);

            string renamed = (string)Workflow.Run(new folderRename { FolderPath = Path.Combine(data, "other"), FolderName = "renamed" })["PathOfRenamedFolder"];
            Assert.True(Directory.Exists(Path.Combine(data, "renamed")));
            Assert.Equal(Path.Combine(data, "renamed"), renamed);

            string target = Folder("target");
            Assert.Equal(Path.Combine(target, "data"), Workflow.Run(new folderMove { FolderPath = data, DestinationFolderPath = target })["PathOfMovedFolder"]);
            Assert.True(Directory.Exists(Path.Combine(target, "data", "logs2020")));

            Assert.Equal("Folder not empty, DeleteIfNotEmpty is false, delete operation not executed.",
                Workflow.Run(new folderDelete { FolderPath = Path.Combine(target, "data"), boolFlag = "False" })["ExecutionResultString"]);
            Assert.Equal("Folder Deleted", Workflow.Run(new folderDelete { FolderPath = Path.Combine(target, "data") })["ExecutionResultString"]);
            Assert.False(Directory.Exists(Path.Combine(target, "data")));
        }

        [Fact]
        public void Text_file_lines_are_appended_inserted_deleted_read_and_replaced()
        {
            string file = Write("a.txt", "one", "two");

            Assert.Equal(true, Workflow.Run(new appendLine { FilePath = file, Line = "three" })["Output"]);
            Assert.Equal(true, Workflow.Run(new insertLine { FilePath = file, Line = "zero", Index = 0 })["Output"]);
            Assert.Equal(true, Workflow.Run(new deleteLine { FilePath = file, Index = 2 })["Output"]);
            Assert.Equal(true, Workflow.Run(new searchAndReplace { FilePath = file, SearchText = "e", ReplaceText = "E" })["Output"]);
            Assert.Equal(new[] { "zEro", "onE", "thrEE" }, File.ReadAllLines(file));

            var lines = Workflow.Run(new getLines { FilePath = file, Index = 1, Count = 2 });
            Assert.Equal(new[] { "onE", "thrEE" }, (Collection<string>)lines["Output"]);
            Assert.Equal(2, lines["OutputRows"]);
        }

        [Fact]
        public void findText_and_findText2_give_the_lines_holding_the_text()
        {
            string file = Write("a.txt", "red car", "blue car", "red bus");

            Assert.Equal(new[] { "red car", "red bus" }, (Collection<string>)Workflow.Run(new findText { FilePath = file, SearchText = "red" })["Output"]);
            var run = Workflow.Run(new findText2 { FilePath = file, SearchText = "green" });
            Assert.Empty((Collection<string>)run["Output"]);
            Assert.Equal(false, run["Found"]);
        }

        [Fact]
        public void ZipFolder_and_UnZipFile_round_trip_a_folder()
        {
            string source = Folder("docs");
            File.WriteAllText(Path.Combine(source, "a.txt"), "zipped");

            string zip = (string)Workflow.Run(new ZipFolder { FolderPath = source })["PathOfZippedFolder"];
            Assert.Equal(Path.Combine(dir, "docs.zip"), zip);
            Assert.Equal(Path.Combine(dir, "docs(1).zip"), Workflow.Run(new ZipFolder { FolderPath = source })["PathOfZippedFolder"]);

            string target = Path.Combine(dir, "unzipped");
            var run = Workflow.Run(new UnZipFile { FilePath = zip, ExtractTo = "NewFolderName", FolderPath = target });
            Assert.Equal(target, run["PathOfUnZippedFile"]);
            Assert.Equal("zipped", File.ReadAllText(Path.Combine(target, "docs", "a.txt")));
        }

        [Fact]
        public void ISOcreate_and_ISOextract_round_trip_a_folder()
        {
            string source = Folder("iso");
            File.WriteAllText(Path.Combine(source, "readme.txt"), "on disc");
            string iso = Path.Combine(dir, "disc.iso");

            Assert.Equal(true, Workflow.Run(new ISOcreate { Source = source, Target = iso, Identifier = "TEST" })["Output"]);

            string target = Path.Combine(dir, "extracted");
            Assert.Equal(true, Workflow.Run(new ISOextract { Source = iso, Target = target })["Output"]);
            Assert.Equal("on disc", File.ReadAllText(Directory.GetFiles(target, "*", SearchOption.AllDirectories).Single()));
        }

        [Fact]
        public void fileDownload_saves_the_response_under_its_file_name()
        {
            using (var listener = new HttpListener())
            {
                int port = FreePort();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task serve = Task.Run(() =>
                {
                    var request = listener.GetContext();
                    byte[] body = System.Text.Encoding.UTF8.GetBytes("downloaded");
                    request.Response.AddHeader("Content-Disposition", "attachment; filename=\"report.txt\"");
                    request.Response.OutputStream.Write(body, 0, body.Length);
                    request.Response.Close();
                });

                var run = Workflow.Run(new fileDownload { url = "http://127.0.0.1:" + port + "/files/1", targetPath = dir });

                Assert.Equal(Path.Combine(dir, "report.txt"), run["Output"]);
                Assert.Equal("downloaded", File.ReadAllText(Path.Combine(dir, "report.txt")));
            }
        }

        [Fact]
        public void MonitorFolder_and_MonitorFile_track_changes_until_the_time_out()
        {
            string file = Write("watched.txt", "x");
            Task.Delay(500).ContinueWith(t => File.WriteAllText(Path.Combine(dir, "new.log"), "y"));
            var folder = Workflow.Run(new MonitorFolder { FolderPath = dir, Filter = "log", TimeOut = TimeSpan.FromSeconds(3) });
            Assert.Contains("new.log", folder.AllTracked);

            Task.Delay(500).ContinueWith(t => File.AppendAllText(file, "more"));
            var watched = Workflow.Run(new MonitorFile { FilePath = file, TimeOut = TimeSpan.FromSeconds(3) });
            Assert.Contains("File: " + file, watched.AllTracked);
        }

        [Fact]
        public void Missing_files_and_folders_are_errors_unless_StopOnError_is_No()
        {
            string missing = Path.Combine(dir, "missing.txt");
            string file = Write("a.txt", "x");

            Assert.Contains("doesn't exist!", Assert.Throws<Exception>(() => Workflow.Run(new fileCompare { File1Path = file, File2Path = missing })).Message);
            Assert.Contains("File not found", Assert.Throws<Exception>(() => Workflow.Run(new GetFileContentString { FilePath = missing })).Message);
            Assert.Contains("The given file does not exist", Assert.Throws<Exception>(() => Workflow.Run(new MonitorFile { FilePath = missing })).Message);
            Assert.Contains("The given path does not exist", Assert.Throws<Exception>(() => Workflow.Run(new MonitorFolder { FolderPath = missing })).Message);
            Assert.Throws<Exception>(() => Workflow.Run(new ISOcreate { Source = missing, Target = Path.Combine(dir, "x.iso"), Identifier = "X" }));

            var run = Workflow.Run(new fileCompare { File1Path = missing, File2Path = file, StopOnError = "No" });
            Assert.Equal(false, run["ByteCompare"]);
            Assert.Contains("Error : An error has occurred.", run.AllTracked);
        }

        [Fact]
        public void Archives_that_cannot_be_read_and_missing_targets_are_errors()
        {
            string notZip = Write("a.zip", "not a zip");

            Assert.Contains("The selected Zip File cannot be read", Assert.Throws<Exception>(() => Workflow.Run(new UnZipFile { FilePath = notZip })).Message);
            Assert.Contains("'New Folder FullName' cannot be null or empty", Assert.Throws<Exception>(() => Workflow.Run(new UnZipFile { FilePath = ZipOf("a.txt"), ExtractTo = "NewFolderName" })).Message);
            Assert.Equal(false, Workflow.Run(new ISOextract { Source = notZip, Target = Path.Combine(dir, "out"), StopOnError = "No" })["Output"]);
        }

        [Fact]
        public void Line_indexes_outside_the_file_are_errors()
        {
            string file = Write("a.txt", "one");

            Assert.Equal(false, Workflow.Run(new deleteLine { FilePath = file, Index = 5, StopOnError = "No" })["Output"]);
            Assert.Throws<Exception>(() => Workflow.Run(new getLines { FilePath = file, Index = 0, Count = 2 }));
            Assert.Equal(new[] { "one" }, File.ReadAllLines(file));
        }

        [Fact]
        public void CopyFileAsDifferentUser_stops_when_the_logon_fails_or_the_target_exists()
        {
            string source = Write("a.txt", "x");
            string target = Folder("out");

            var run = Workflow.Run(new CopyFileAsDifferentUser { FilePath = source, FolderPath = target, DestinationFile = "b.txt", RemoteUsername = "domain\\user", StopOnError = "No" });
            Assert.Equal(false, run["Output"]);
            Assert.Contains("Logon as user \"domain\\user\" failed.", run.AllTracked);
            Assert.False(File.Exists(Path.Combine(target, "b.txt")));

            File.WriteAllText(Path.Combine(target, "b.txt"), "old");
            Assert.Throws<Exception>(() => Workflow.Run(new CopyFileAsDifferentUser { FilePath = source, FolderPath = target, DestinationFile = "b.txt", boolFlag = "False" }));
            Assert.Equal("old", File.ReadAllText(Path.Combine(target, "b.txt")));
        }

        [Fact]
        public void folderSetRights_without_a_directory_connection_is_an_error()
        {
            Assert.Throws<Exception>(() => Workflow.Run(new folderSetRights { FolderPath = dir, checkEntryValue = "user", AdConnection = new System.Activities.InArgument<object>(ctx => null) }));
        }

        [Fact]
        public void Disabled_activity_leaves_the_file_and_sets_no_output()
        {
            string file = Write("a.txt", "x");

            Assert.Empty(Workflow.Run(new removeFile { FilePath = file, Enabled = "No" }).Outputs);
            Assert.True(File.Exists(file));
        }

        private string ZipOf(string name)
        {
            string path = Path.Combine(dir, "packed.zip");
            using (var zip = new ZipFile(path))
            {
                zip.AddEntry(name, "x");
                zip.Save();
            }
            return path;
        }

        private static int FreePort()
        {
            var socket = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }
    }
}
