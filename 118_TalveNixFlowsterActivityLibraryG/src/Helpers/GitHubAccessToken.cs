using System;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Helpers
{
    /// <summary>
    /// The GitHub connection that ConnectToGithub outputs and the other activities take: the
    /// personal access token, and the API address (GitHub's own unless set).
    /// </summary>
    public class GitHubAccessToken
    {
        public string PersonalAccessToken { get; set; }

        public Uri ApiAddress { get; set; } = Octokit.GitHubClient.GitHubApiUrl;
    }
}
