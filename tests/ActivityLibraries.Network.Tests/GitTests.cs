using System;
using System.Collections.Generic;
using System.IO;
using LibGit2Sharp;
using RALVIDOR.Flowster.ActivityLibrary.Git.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Git.Classes;
using Xunit;

namespace ActivityLibraries.Network.Tests
{
    /// <summary>085, Git: against a bare "origin" repository made in a temp folder.</summary>
    public class GitTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "git-" + Guid.NewGuid().ToString("N"));
        private readonly string origin;

        public GitTests()
        {
            string seed = Path.Combine(root, "seed");
            Repository.Init(seed);
            using (var repo = new Repository(seed))
            {
                File.WriteAllText(Path.Combine(seed, "readme.txt"), "one\n");
                Commands.Stage(repo, "readme.txt");
                repo.Commit("first", Sign(), Sign());
            }
            origin = Path.Combine(root, "origin.git");
            Repository.Clone(seed, origin, new CloneOptions { IsBare = true });
        }

        public void Dispose()
        {
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        private static Signature Sign()
        {
            return new Signature("Test", "test@example.com", DateTimeOffset.Now);
        }

        private GitConnection Clone(string name)
        {
            var run = Workflow.Run(new GitClone(), new Dictionary<string, object> { { "RepositoryUrl", origin }, { "ClonePath", Path.Combine(root, name) } });
            return (GitConnection)run["GitConnectionOutput"];
        }

        private static Dictionary<string, object> On(GitConnection connection, string name = null, object value = null)
        {
            var inputs = new Dictionary<string, object> { { "GitConnectionInput", connection } };
            if (name != null)
                inputs.Add(name, value);
            return inputs;
        }

        [Fact]
        public void GitClone_clones_into_a_folder_named_after_the_repository()
        {
            var run = Workflow.Run(new GitClone(), new Dictionary<string, object> { { "RepositoryUrl", origin }, { "ClonePath", Path.Combine(root, "clones") } });

            string path = Path.Combine(root, "clones", "origin");
            Assert.Equal(path, run["ClonePathOutput"]);
            Assert.Equal("one\n", File.ReadAllText(Path.Combine(path, "readme.txt")));
            Assert.Equal(path, ((GitConnection)run["GitConnectionOutput"]).RepositoryPath);
        }

        [Fact]
        public void GitStatus_lists_modified_and_untracked_files()
        {
            GitConnection connection = Clone("a");
            File.WriteAllText(Path.Combine(connection.RepositoryPath, "readme.txt"), "two\n");
            File.WriteAllText(Path.Combine(connection.RepositoryPath, "new.txt"), "x");

            var run = Workflow.Run(new GitStatus(), On(connection));

            Assert.False((bool)run["IsClean"]);
            Assert.Equal(new[] { "readme.txt" }, (List<string>)run["ModifiedFiles"]);
            Assert.Equal(new[] { "new.txt" }, (List<string>)run["UntrackedFiles"]);
            Assert.Equal("Changes detected: 1 modified, 1 untracked", run["StatusSummary"]);
        }

        [Fact]
        public void GitAdd_stages_the_given_files()
        {
            GitConnection connection = Clone("a");
            File.WriteAllText(Path.Combine(connection.RepositoryPath, "new.txt"), "x");

            var run = Workflow.Run(new GitAdd(), On(connection, "FilePaths", Path.Combine(connection.RepositoryPath, "new.txt")));

            Assert.Equal(1, run["FilesAddedCount"]);
            Assert.Equal(FileStatus.NewInIndex, connection.Repository.RetrieveStatus("new.txt"));
        }

        [Fact]
        public void GitCommit_commits_the_staged_changes()
        {
            GitConnection connection = Clone("a");
            File.WriteAllText(Path.Combine(connection.RepositoryPath, "new.txt"), "x");
            Workflow.Run(new GitAdd { AddAllFiles = "Yes" }, On(connection));

            var run = Workflow.Run(new GitCommit(), new Dictionary<string, object> { { "GitConnectionInput", connection }, { "CommitMessage", "second" }, { "AuthorName", "A" }, { "AuthorEmail", "a@example.com" } });

            Commit head = connection.Repository.Head.Tip;
            Assert.Equal(head.Sha, run["CommitSha"]);
            Assert.Equal("second", head.MessageShort);
            Assert.Equal("A", head.Author.Name);
        }

        [Fact]
        public void GitPush_and_GitPull_carry_a_commit_from_one_clone_to_another()
        {
            GitConnection first = Clone("a");
            GitConnection second = Clone("b");
            File.WriteAllText(Path.Combine(first.RepositoryPath, "readme.txt"), "two\n");
            Workflow.Run(new GitAdd { AddAllFiles = "Yes" }, On(first));
            string sha = (string)Workflow.Run(new GitCommit(), On(first, "CommitMessage", "second"))["CommitSha"];

            Workflow.Run(new GitPush(), On(first));
            using (var bare = new Repository(origin))
                Assert.Equal(sha, bare.Head.Tip.Sha);

            var pull = Workflow.Run(new GitPull(), On(second));
            Assert.Equal("FastForward", pull["MergeStatusOutput"]);
            Assert.Equal("two\n", File.ReadAllText(Path.Combine(second.RepositoryPath, "readme.txt")));
        }

        [Fact]
        public void Clone_into_a_folder_holding_other_files_is_refused_unless_overwrite_is_Yes()
        {
            string target = Path.Combine(root, "busy", "origin");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "other.txt"), "x");
            var inputs = new Dictionary<string, object> { { "RepositoryUrl", origin }, { "ClonePath", Path.Combine(root, "busy") } };

            var error = Assert.Throws<Exception>(() => Workflow.Run(new GitClone(), inputs));
            Assert.Contains("is not empty and is not a Git repository", error.Message);

            Workflow.Run(new GitClone { OverwriteNonGitDirectory = "Yes" }, inputs);
            Assert.False(File.Exists(Path.Combine(target, "other.txt")));
            Assert.True(File.Exists(Path.Combine(target, "readme.txt")));

            // A folder that already holds the repository is fetched instead.
            var again = Workflow.Run(new GitClone(), inputs);
            Assert.StartsWith("Successfully fetched latest changes", (string)again["CloneResult"]);
        }

        [Fact]
        public void Missing_connection_bad_input_and_nothing_to_do_are_reported()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new GitStatus(), On(null)));
            Assert.Contains("Git connection is required", error.Message);

            GitConnection connection = Clone("a");
            error = Assert.Throws<Exception>(() => Workflow.Run(new GitAdd(), On(connection, "FilePaths", Path.Combine(root, "elsewhere.txt"))));
            Assert.Contains("is outside the repository directory", error.Message);

            error = Assert.Throws<Exception>(() => Workflow.Run(new GitAdd(), On(connection)));
            Assert.Contains("Either specify file paths or enable 'Add All Files' option", error.Message);

            error = Assert.Throws<Exception>(() => Workflow.Run(new GitPush(), On(connection, "RemoteName", "upstream")));
            Assert.Contains("Remote 'upstream' not found", error.Message);

            Assert.Equal("No changes to commit", Workflow.Run(new GitCommit(), On(connection, "CommitMessage", "nothing"))["CommitResult"]);
            Assert.Equal("No commits to push - branch is up to date", Workflow.Run(new GitPush(), On(connection))["PushResult"]);

            var quiet = Workflow.Run(new GitAdd { StopOnError = "No" }, On(connection));
            Assert.StartsWith("Git Add failed", (string)quiet["AddResult"]);
        }

        [Fact]
        public void Nothing_runs_when_Enabled_is_No()
        {
            var run = Workflow.Run(new GitClone { Enabled = "No", RepositoryUrl = origin, ClonePath = Path.Combine(root, "off") });

            Assert.Empty(run.Outputs);
            Assert.False(Directory.Exists(Path.Combine(root, "off")));
        }
    }
}
