/*
 * Declares the GitHub operations a client offers over Octokit types: a connection test, repository
 * and content lookup, release lookup and download links, archive and content download, file
 * create, update and delete, and repository, code and label search. It extends IDisposable, so a
 * client can be disposed after use, as with a using block. Most calls return results directly,
 * while DeleteFile and the three searches return tasks that the caller must await or block on.
 */
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using Octokit;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces
{
    public interface IGitHubClient : IDisposable
    {
        bool TestConnection();

        /// <summary>
        /// Many methods take an optional repositoryOwner that defaults to an empty string;
        /// GetRepositoryContents requires it.
        /// </summary>
        Repository GetRepository(string repositoryName, string repositoryOwner = "");

        IReadOnlyList<RepositoryContent> GetRepositoryContents(string repositoryName, string contentPath,
                                                                string repositoryOwner);

        Release GetLatestRelease(string repositoryName, string repositoryOwner = "");

        string GetLatestReleaseDownloadUrl(string repositoryName, string repositoryOwner = "");
        
        Release GetSingleRelease(string repositoryName, string releaseName, string repositoryOwner = "");
        
        string GetSingleReleaseDownloadUrl(string repositoryName, string releaseName, string repositoryOwner = "");

        bool DownloadArchive(string repositoryName, string downloadPath, string repositoryOwner = "");

        bool DownloadContent(string repositoryName, string contentPath, string downloadPath,
                                string repositoryOwner = "");

        /// <summary>
        /// The file-writing methods default to the master branch when no branch is given.
        /// </summary>
        RepositoryContentChangeSet CreateFile(string repositoryName, string contentPath, string filePath,
                                                string branch = "master", string repositoryOwner = "");

        RepositoryContentChangeSet UpdateFile(string repositoryName, string contentPath, string filePath,
                                                string branch = "master", string repositoryOwner = "");

        Task<bool> DeleteFile(string repositoryName, string filePath, string sha, Committer author,
                                Committer committer, string repositoryOwner = "", string branch = "master");

        RepositoryContentChangeSet CreateOrUpdateFile(string repositoryName, string filePath, string file,
                                                        string commitMessage, string branch = "master",
                                                        string repositoryOwner = "", Committer author = null,
                                                        Committer committer = null);

        /// <summary>
        /// Each search takes the sort enum for its kind and sorts ascending unless told otherwise;
        /// SearchLabels also needs a numeric repository id.
        /// </summary>
        Task<SearchRepositoryResult> SearchRepositories(string searchString, GitHubSearchRepositorySortCriteria searchRepositorySortCriteria,
                                                        bool ascending = true);

        Task<SearchCodeResult> SearchCode(string searchString, GitHubSearchCodeSortCriteria searchCodeSortCriteria,
                                                        bool ascending = true);

        Task<SearchLabelsResult> SearchLabels(long repositoryId, string searchString, GitHubSearchLabelsSortCriteria searchLabelsSortCriteria,
                                                        bool ascending = true);
    }
}
