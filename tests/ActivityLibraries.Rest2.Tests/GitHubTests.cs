using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TalveNix.Flowster.ActivityLibrary.GitHub.Activities;
using TalveNix.Flowster.ActivityLibrary.GitHub.Helpers;
using Xunit;

namespace ActivityLibraries.Rest2.Tests
{
    /// <summary>118, GitHub activities through Octokit against a local service answering as GitHub's REST API (v3 paths).</summary>
    public class GitHubTests
    {
        private const string Repo = "{\"id\":42,\"name\":\"demo\",\"full_name\":\"octo/demo\",\"owner\":{\"login\":\"octo\"}}";
        private const string Release = "{\"id\":7,\"tag_name\":\"v1.0\",\"name\":\"First\",\"zipball_url\":\"http://x/zip/v1.0\"}";

        private static Service GitHub()
        {
            return new Service().On("GET /user", 200, "{\"login\":\"octo\",\"id\":1}").On("GET /repos/octo/demo", 200, Repo);
        }

        private static Dictionary<string, object> Inputs(Service service, params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "GitHubAccessTokenInput", new GitHubAccessToken { PersonalAccessToken = "pat1", ApiAddress = new Uri(service.Url) } } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return inputs;
        }

        [Fact]
        public void GetRepository_of_the_signed_in_user_returns_its_json()
        {
            using (var service = GitHub())
            {
                var run = Workflow.Run(new GetRepository(), Inputs(service, "RepositoryName", "demo"));

                Assert.Contains("\"FullName\":\"octo/demo\"", (string)run["RepositoryJsonResult"]);
                Assert.Equal("Token pat1", service.Last("GET").Headers["Authorization"]);
            }
        }

        [Fact]
        public void GetContents_of_a_file_returns_its_text_as_a_json_string()
        {
            using (var service = GitHub().On("GET /repos/octo/demo/contents/a.txt", 200,
                "[{\"type\":\"file\",\"name\":\"a.txt\",\"path\":\"a.txt\",\"sha\":\"s1\",\"encoding\":\"base64\",\"content\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes("abc")) + "\"}]"))
            {
                var run = Workflow.Run(new GetContents(), Inputs(service, "RepositoryName", "demo", "Path", "a.txt", "RepositoryOwner", "octo"));

                Assert.Equal("\"abc\"", run["ContentJsonResult"]);
            }
        }

        [Fact]
        public void CreateUpdateFile_creates_a_file_the_branch_lacks_and_updates_one_it_holds()
        {
            const string changeSet = "{\"content\":{\"type\":\"file\",\"name\":\"n.txt\",\"sha\":\"s2\"},\"commit\":{\"sha\":\"c1\"}}";
            using (var service = GitHub().On("PUT /repos/octo/demo/contents/n.txt", 201, changeSet))
            {
                Workflow.Run(new CreateUpdateFile(), Inputs(service, "RepositoryName", "demo", "CommitMessage", "add", "FilePath", "/nowhere/n.txt", "Content", "hello", "Branch", "main"));
                var put = service.Last("PUT");
                Assert.Contains("\"message\":\"add\"", put.Body);
                Assert.Contains("\"branch\":\"main\"", put.Body);
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("hello")), put.Body);
                Assert.DoesNotContain("\"sha\"", put.Body);

                service.On("GET /repos/octo/demo/contents/n.txt", 200, "[{\"type\":\"file\",\"name\":\"n.txt\",\"path\":\"n.txt\",\"sha\":\"old1\"}]");
                Workflow.Run(new CreateUpdateFile(), Inputs(service, "RepositoryName", "demo", "CommitMessage", "change", "FilePath", "/nowhere/n.txt", "Content", "again", "Branch", "main"));
                Assert.Contains("\"sha\":\"old1\"", service.Last("PUT").Body);
            }
        }

        [Fact]
        public void DeleteFile_sends_the_sha_and_branch_and_reports_success()
        {
            using (var service = GitHub().On("DELETE /repos/octo/demo/contents/old.txt", 200, "{\"commit\":{\"sha\":\"c2\"}}"))
            {
                var run = Workflow.Run(new DeleteFile(), Inputs(service, "RepositoryName", "demo", "FileName", "old.txt", "FileSHA", "s9", "Branch", "dev"));

                Assert.True((bool)run["Success"]);
                Assert.Contains("\"sha\":\"s9\"", service.Last("DELETE").Body);
                Assert.Contains("\"branch\":\"dev\"", service.Last("DELETE").Body);
            }
        }

        [Fact]
        public void Download_writes_the_raw_file_into_the_folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "gh" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (var service = GitHub().On("GET /repos/octo/demo/contents/docs/r.md", 200, "raw text"))
            {
                var run = Workflow.Run(new Download(), Inputs(service, "RepositoryName", "demo", "ContentPath", "docs/r.md", "DownloadPath", folder));

                Assert.True((bool)run["DownloadSuccess"]);
                Assert.Equal("raw text", File.ReadAllText(Path.Combine(folder, "r.md")));
            }
        }

        [Fact]
        public void Releases_latest_and_by_name_return_json_and_download_url()
        {
            using (var service = GitHub().On("GET /repos/octo/demo/releases/latest", 200, Release).On("GET /repos/octo/demo/releases", 200, "[" + Release + "]"))
            {
                var latest = Workflow.Run(new GetLatestRelease(), Inputs(service, "RepositoryName", "demo"));
                Assert.Contains("\"TagName\":\"v1.0\"", (string)latest["RepositoryJsonResult"]);
                Assert.Equal("http://x/zip/v1.0", latest["DownloadURL"]);

                var single = Workflow.Run(new GetSingleRelease(), Inputs(service, "RepositoryName", "demo", "ReleaseName", "First"));
                Assert.Contains("\"Id\":7", (string)single["ReleaseJsonResult"]);
                Assert.Equal("http://x/zip/v1.0", single["DownloadURL"]);
            }
        }

        [Fact]
        public void Searches_send_the_terms_and_sort_and_return_the_results()
        {
            using (var service = GitHub()
                .On("GET /search/repositories", 200, "{\"total_count\":1,\"items\":[" + Repo + "]}")
                .On("GET /search/code", 200, "{\"total_count\":0,\"items\":[]}")
                .On("GET /search/labels", 200, "{\"total_count\":1,\"items\":[{\"id\":3,\"name\":\"bug\"}]}"))
            {
                var repos = Workflow.Run(new SearchRepository { SortCriteria = "Stars" }, Inputs(service, "Search", "demo", "Order", false));
                Assert.Contains("\"TotalCount\":1", (string)repos["ResponseJsonResult"]);
                Assert.Contains("sort=stars", service.Last("GET").Query);
                Assert.Contains("order=desc", service.Last("GET").Query);

                var code = Workflow.Run(new SearchCode(), Inputs(service, "Search", "Main", "Order", true));
                Assert.Contains("\"TotalCount\":0", (string)code["ResponseJsonResult"]);
                Assert.Contains("q=Main", service.Last("GET").Query);

                var labels = Workflow.Run(new SearchLabels(), Inputs(service, "RepositoryName", "demo", "Search", "bug", "Order", true));
                Assert.Contains("\"Name\":\"bug\"", (string)labels["ResponseJsonResult"]);
                Assert.Contains("repository_id=42", service.Last("GET").Query);
            }
        }

        [Fact]
        public void DownloadRepositoryArchive_saves_the_zipball()
        {
            string folder = Path.Combine(Path.GetTempPath(), "gh" + Guid.NewGuid().ToString("N"));
            using (var service = GitHub().On("GET /repos/octo/demo/zipball", 200, "PK-zip"))
            {
                var run = Workflow.Run(new DownloadRepositoryArchive(), Inputs(service, "RepositoryName", "demo", "TargetDirectory", folder));

                Assert.True((bool)run["Success"]);
                Assert.Equal("PK-zip", File.ReadAllText(Path.Combine(folder, "demo.zip")));
            }
        }

        [Fact]
        public void Connect_without_a_token_and_a_refused_token_set_no_connection()
        {
            var run = Workflow.Run(new ConnectToGithub { TrackOutputs = "Yes" }, new Dictionary<string, object>());
            Assert.Null(run["GitHubConnectionOutput"]);
            Assert.Contains("Mandatory parameters were null or empty.", run.Tracked("ConnectToGithub"));

            using (var service = new Service().On("GET /user", 401, "{\"message\":\"Bad credentials\"}"))
            {
                var client = new RestGitHubClient(new GitHubAccessToken { PersonalAccessToken = "bad", ApiAddress = new Uri(service.Url) });
                Assert.False(client.TestConnection());
            }
        }

        [Fact]
        public void A_missing_repository_fails_the_activity_when_StopOnError()
        {
            using (var service = GitHub())
            {
                Assert.ThrowsAny<Exception>(() => Workflow.Run(new GetRepository { StopOnError = "Yes" }, Inputs(service, "RepositoryName", "nothere")));
            }
        }
    }
}
