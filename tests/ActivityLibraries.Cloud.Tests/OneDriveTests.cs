using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Skydrive;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// 024, OneDrive activities against the Live Connect REST API v5.0 (apis.live.net, fixed in the
    /// code) answered locally; the connection is the access-token query text.
    /// </summary>
    public class OneDriveTests : IClassFixture<MicrosoftCloud>
    {
        private const string Token = "access_token=TOKEN-1";

        private const string Root = "{\"data\":[{\"id\":\"folder.docs\",\"name\":\"Docs\",\"type\":\"folder\",\"count\":1,\"size\":2048,\"created_time\":\"2026-01-01T08:00:00+0000\"," +
            "\"upload_location\":\"https://apis.live.net/v5.0/folder.docs/files/\"},{\"id\":\"file.b\",\"name\":\"b.txt\",\"type\":\"file\",\"size\":1500,\"created_time\":\"2026-01-02T08:00:00+0000\"}]}";

        private readonly MicrosoftCloud cloud;

        public OneDriveTests(MicrosoftCloud cloud)
        {
            this.cloud = cloud;
            cloud.Clear();
        }

        [Fact]
        public void ListFilesFolders_lists_the_root_items_with_their_properties()
        {
            cloud.Reply = r => RestService.Reply(200, Root);
            var run = Workflow.Run(new ListFilesFolders(), new Dictionary<string, object> { { "session", Token } });

            var rows = (Collection<Collection<string>>)run["Output"];
            Assert.Equal(new[] { "Name: Docs", "ID: folder.docs", "Type: folder", "Number of Subitems: 1", "Size: 2 KB", "Created time: 2026-01-01T08:00:00+0000" }, rows[0]);
            Assert.Equal("Size: 1 KB", rows[1][3]);
            Assert.Equal(new[] { "/Docs", "/b.txt" }, (Collection<string>)run["OutputPaths"]);
            Assert.Equal("GET /v5.0/me/skydrive/files?filter=&access_token=TOKEN-1", cloud.Calls[0].Method + " " + cloud.Calls[0].Path + cloud.Calls[0].Query);
            Assert.Equal("apis.live.net", cloud.Calls[0].Headers["Host"]);
        }

        [Fact]
        public void UploadFile_posts_the_file_to_the_folders_upload_location()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "hello world");
            cloud.Reply = r => r.Method == "GET" ? RestService.Reply(200, Root) : RestService.Reply(201, "{\"id\":\"file.new\"}");
            var run = Workflow.Run(new UploadFile(), new Dictionary<string, object> { { "session", Token }, { "path", "Docs" }, { "FilePath", file } });

            Assert.True((bool)run["Output"]);
            Assert.Equal("Docs/" + Path.GetFileName(file), run["OutputMsg"]);
            Received post = cloud.Calls.Last();
            Assert.Equal("POST /v5.0/folder.docs/files/?access_token=TOKEN-1", post.Method + " " + post.Path + post.Query);
            Assert.Contains("filename=\"" + Path.GetFileName(file) + "\"", post.Body);
            Assert.Contains("hello world\n--AaB03x--", post.Body.Replace("\r", ""));
            File.Delete(file);
        }

        [Fact]
        public void DownloadFile_saves_the_items_source_into_the_folder_and_refuses_a_missing_folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            cloud.Reply = r => r.Path == "/v5.0/file.a/content" ? RestService.Reply(200, "file text") : r.Path == "/v5.0/folder.docs/files"
                ? RestService.Reply(200, "{\"data\":[{\"id\":\"file.a\",\"name\":\"a.txt\",\"type\":\"file\",\"source\":\"https://apis.live.net/v5.0/file.a/content\"}]}")
                : RestService.Reply(200, Root);
            var inputs = new Dictionary<string, object> { { "session", Token }, { "path", "Docs/a.txt" }, { "FolderPath", folder } };
            var run = Workflow.Run(new DownloadFile(), inputs);

            Assert.True((bool)run["Output"]);
            Assert.Equal("file text", File.ReadAllText(Path.Combine(folder, "a.txt")));
            Directory.Delete(folder, true);

            Assert.Contains("The specified destination path could not be found.", Assert.Throws<Exception>(() => Workflow.Run(new DownloadFile { StopOnError = "Yes" }, inputs)).Message);
        }
    }
}
