using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Dropbox;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// 116, Dropbox activities through the Dropbox API v2 client (stand-in) against
    /// api.dropboxapi.com and content.dropboxapi.com answered locally, with a persisted connection
    /// (the access token).
    /// </summary>
    public class DropboxTests : IClassFixture<MicrosoftCloud>
    {
        private readonly MicrosoftCloud cloud;

        public DropboxTests(MicrosoftCloud cloud)
        {
            this.cloud = cloud;
            cloud.Clear();
        }

        private void Answer(int status, string body) => cloud.Reply = r => RestService.Reply(status, body);

        private Received Call() => cloud.Calls.Last();

        [Fact]
        public void ListFilesFolders_lists_the_files_of_the_folder_and_refuses_a_missing_one()
        {
            Answer(200, "{\"entries\":[{\".tag\":\"file\",\"name\":\"a.txt\",\"path_lower\":\"/docs/a.txt\",\"server_modified\":\"2026-01-02T03:04:05Z\",\"size\":11}," +
                "{\".tag\":\"folder\",\"name\":\"sub\",\"path_lower\":\"/docs/sub\"}],\"cursor\":\"c1\",\"has_more\":false}");
            var inputs = new Dictionary<string, object> { { "session", "TOKEN-1" }, { "path", "/docs" }, { "DocumentType", "Files" } };
            var run = Workflow.Run(new ListFilesFolders(), inputs);

            Assert.Equal(new[] { "/docs/a.txt" }, (Collection<string>)run["OutputPaths"]);
            Assert.Equal("Size: 11", ((Collection<Collection<string>>)run["Output"]).Single()[3]);
            Assert.Equal("POST /2/files/list_folder", Call().Method + " " + Call().Path);
            Assert.Equal("api.dropboxapi.com", Call().Headers["Host"]);
            Assert.Equal("Bearer TOKEN-1", Call().Headers["Authorization"]);
            Assert.Equal("{\"path\":\"/docs\"}", Call().Body);

            Answer(409, "{\"error_summary\":\"path/not_found/\",\"error\":{\".tag\":\"path\",\"path\":{\".tag\":\"not_found\"}}}");
            Assert.Contains("Path not found", Assert.Throws<Exception>(() => Workflow.Run(new ListFilesFolders { StopOnError = "Yes" }, inputs)).Message);
        }

        [Fact]
        public void UploadFile_sends_the_file_to_the_folder_under_the_given_name()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "hello world");
            Answer(200, "{\"name\":\"report.txt\",\"path_lower\":\"/docs/report.txt\",\"size\":11}");
            var run = Workflow.Run(new UploadFile(), new Dictionary<string, object> { { "session", "TOKEN-1" }, { "path", "/docs" }, { "fileName", "report" }, { "FilePath", file } });

            Assert.Equal("/docs/report.txt", run["Output"]);
            Assert.Equal("/2/files/get_metadata", cloud.Calls[0].Path);
            Assert.Equal("POST /2/files/upload", Call().Method + " " + Call().Path);
            Assert.Equal("content.dropboxapi.com", Call().Headers["Host"]);
            Assert.Equal("{\"path\":\"/docs/report.txt\",\"mode\":\"add\"}", Call().Headers["Dropbox-API-Arg"]);
            Assert.Equal("hello world", Call().Body);
            File.Delete(file);
        }

        [Fact]
        public void DeleteFileOrFolder_outputs_whether_Dropbox_deleted_the_item()
        {
            Answer(200, "{\"metadata\":{\".tag\":\"file\",\"name\":\"a.txt\",\"path_lower\":\"/docs/a.txt\"}}");
            var inputs = new Dictionary<string, object> { { "session", "TOKEN-1" }, { "FileOrFolderName", "/docs/a.txt" } };
            Assert.True((bool)Workflow.Run(new DeleteFileOrFolder(), inputs)["Output"]);
            Assert.Equal("/2/files/delete_v2", Call().Path);

            Answer(409, "{\"error_summary\":\"path_lookup/not_found/\"}");
            Assert.False((bool)Workflow.Run(new DeleteFileOrFolder(), inputs)["Output"]);
        }
    }
}
