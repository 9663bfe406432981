using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Octokit;
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Helpers
{
    /// <summary>
    /// The GitHub client of the activities: Octokit's GitHubClient, signed in with the connection's
    /// personal access token. An empty repository owner means the signed-in user.
    /// </summary>
    public class RestGitHubClient : Interfaces.IGitHubClient
    {
        private readonly GitHubClient client;

        private string currentLogin;

        public RestGitHubClient(GitHubAccessToken accessToken)
        {
            client = new GitHubClient(new ProductHeaderValue("Flowster"), accessToken.ApiAddress ?? GitHubClient.GitHubApiUrl)
            {
                Credentials = new Credentials(accessToken.PersonalAccessToken)
            };
        }

        private string Owner(string repositoryOwner)
        {
            if (!string.IsNullOrWhiteSpace(repositoryOwner))
                return repositoryOwner;
            if (currentLogin == null)
                currentLogin = client.User.Current().GetAwaiter().GetResult().Login;
            return currentLogin;
        }

        public bool TestConnection()
        {
            try
            {
                return !string.IsNullOrEmpty(Owner(""));
            }
            catch (AuthorizationException)
            {
                return false;
            }
        }

        public Repository GetRepository(string repositoryName, string repositoryOwner = "")
        {
            return client.Repository.Get(Owner(repositoryOwner), repositoryName).GetAwaiter().GetResult();
        }

        public IReadOnlyList<RepositoryContent> GetRepositoryContents(string repositoryName, string contentPath, string repositoryOwner)
        {
            return client.Repository.Content.GetAllContents(Owner(repositoryOwner), repositoryName, contentPath).GetAwaiter().GetResult();
        }

        public Release GetLatestRelease(string repositoryName, string repositoryOwner = "")
        {
            return client.Repository.Release.GetLatest(Owner(repositoryOwner), repositoryName).GetAwaiter().GetResult();
        }

        public string GetLatestReleaseDownloadUrl(string repositoryName, string repositoryOwner = "")
        {
            return GetLatestRelease(repositoryName, repositoryOwner).ZipballUrl;
        }

        /// <summary>The release whose name (or, failing that, tag) is releaseName; null if none.</summary>
        public Release GetSingleRelease(string repositoryName, string releaseName, string repositoryOwner = "")
        {
            var releases = client.Repository.Release.GetAll(Owner(repositoryOwner), repositoryName).GetAwaiter().GetResult();
            return releases.FirstOrDefault(r => r.Name == releaseName) ?? releases.FirstOrDefault(r => r.TagName == releaseName);
        }

        public string GetSingleReleaseDownloadUrl(string repositoryName, string releaseName, string repositoryOwner = "")
        {
            return GetSingleRelease(repositoryName, releaseName, repositoryOwner)?.ZipballUrl;
        }

        /// <summary>Saves the repository's zip archive as downloadPath\repositoryName.zip.</summary>
        public bool DownloadArchive(string repositoryName, string downloadPath, string repositoryOwner = "")
        {
            var archive = client.Repository.Content.GetArchive(Owner(repositoryOwner), repositoryName, ArchiveFormat.Zipball).GetAwaiter().GetResult();
            if (archive == null)
                return false;
            Directory.CreateDirectory(downloadPath);
            File.WriteAllBytes(Path.Combine(downloadPath, repositoryName + ".zip"), archive);
            return true;
        }

        /// <summary>Saves a file of the repository to downloadPath (a folder takes the file's name).</summary>
        public bool DownloadContent(string repositoryName, string contentPath, string downloadPath, string repositoryOwner = "")
        {
            var content = client.Repository.Content.GetRawContent(Owner(repositoryOwner), repositoryName, contentPath).GetAwaiter().GetResult();
            if (content == null)
                return false;
            var target = Directory.Exists(downloadPath) ? Path.Combine(downloadPath, Path.GetFileName(contentPath)) : downloadPath;
            File.WriteAllBytes(target, content);
            return true;
        }

        public RepositoryContentChangeSet CreateFile(string repositoryName, string contentPath, string filePath, string branch = "master", string repositoryOwner = "")
        {
            var request = new CreateFileRequest("Create " + contentPath, File.ReadAllText(filePath), branch);
            return client.Repository.Content.CreateFile(Owner(repositoryOwner), repositoryName, contentPath, request).GetAwaiter().GetResult();
        }

        public RepositoryContentChangeSet UpdateFile(string repositoryName, string contentPath, string filePath, string branch = "master", string repositoryOwner = "")
        {
            var owner = Owner(repositoryOwner);
            var sha = client.Repository.Content.GetAllContentsByRef(owner, repositoryName, contentPath, branch).GetAwaiter().GetResult().First().Sha;
            var request = new UpdateFileRequest("Update " + contentPath, File.ReadAllText(filePath), sha, branch);
            return client.Repository.Content.UpdateFile(owner, repositoryName, contentPath, request).GetAwaiter().GetResult();
        }

        public async Task<bool> DeleteFile(string repositoryName, string filePath, string sha, Committer author, Committer committer, string repositoryOwner = "", string branch = "master")
        {
            var request = new DeleteFileRequest("Delete " + filePath, sha, branch) { Author = author, Committer = committer };
            await client.Repository.Content.DeleteFile(Owner(repositoryOwner), repositoryName, filePath, request).ConfigureAwait(false);
            return true;
        }

        /// <summary>Updates the file when the branch holds it already, else creates it.</summary>
        public RepositoryContentChangeSet CreateOrUpdateFile(string repositoryName, string filePath, string file, string commitMessage, string branch = "master",
                                                             string repositoryOwner = "", Committer author = null, Committer committer = null)
        {
            var owner = Owner(repositoryOwner);
            string sha = null;
            try
            {
                sha = client.Repository.Content.GetAllContentsByRef(owner, repositoryName, filePath, branch).GetAwaiter().GetResult().FirstOrDefault()?.Sha;
            }
            catch (NotFoundException)
            {
            }

            if (sha == null)
            {
                var create = new CreateFileRequest(commitMessage, file, branch) { Author = author, Committer = committer };
                return client.Repository.Content.CreateFile(owner, repositoryName, filePath, create).GetAwaiter().GetResult();
            }

            var update = new UpdateFileRequest(commitMessage, file, sha, branch) { Author = author, Committer = committer };
            return client.Repository.Content.UpdateFile(owner, repositoryName, filePath, update).GetAwaiter().GetResult();
        }

        public Task<SearchRepositoryResult> SearchRepositories(string searchString, GitHubSearchRepositorySortCriteria searchRepositorySortCriteria, bool ascending = true)
        {
            var request = new SearchRepositoriesRequest(searchString) { Order = Order(ascending) };
            switch (searchRepositorySortCriteria)
            {
                case GitHubSearchRepositorySortCriteria.Stars: request.SortField = RepoSearchSort.Stars; break;
                case GitHubSearchRepositorySortCriteria.Forks: request.SortField = RepoSearchSort.Forks; break;
                case GitHubSearchRepositorySortCriteria.Updated: request.SortField = RepoSearchSort.Updated; break;
            }
            return client.Search.SearchRepo(request);
        }

        public Task<SearchCodeResult> SearchCode(string searchString, GitHubSearchCodeSortCriteria searchCodeSortCriteria, bool ascending = true)
        {
            var request = new SearchCodeRequest(searchString) { Order = Order(ascending) };
            if (searchCodeSortCriteria == GitHubSearchCodeSortCriteria.Indexed)
                request.SortField = CodeSearchSort.Indexed;
            return client.Search.SearchCode(request);
        }

        public Task<SearchLabelsResult> SearchLabels(long repositoryId, string searchString, GitHubSearchLabelsSortCriteria searchLabelsSortCriteria, bool ascending = true)
        {
            var request = new SearchLabelsRequest(searchString, repositoryId) { Order = Order(ascending) };
            switch (searchLabelsSortCriteria)
            {
                case GitHubSearchLabelsSortCriteria.Updated: request.SortField = LabelSearchSort.Updated; break;
                case GitHubSearchLabelsSortCriteria.Created: request.SortField = LabelSearchSort.Created; break;
            }
            return client.Search.SearchLabels(request);
        }

        private static SortDirection Order(bool ascending)
        {
            return ascending ? SortDirection.Ascending : SortDirection.Descending;
        }

        public void Dispose()
        {
        }
    }
}
