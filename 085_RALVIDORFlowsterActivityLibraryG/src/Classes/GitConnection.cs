using System;
using LibGit2Sharp;

namespace RALVIDOR.Flowster.ActivityLibrary.Git.Classes
{
    /// <summary>
    /// A local repository and the credentials it was cloned with, handed from Git Clone to the
    /// other Git activities. The repository is opened on first use and kept open.
    /// </summary>
    [Serializable]
    public class GitConnection
    {
        [NonSerialized]
        private Repository repository;

        public GitConnection(string repositoryPath, string username, string password)
        {
            RepositoryPath = repositoryPath;
            Username = username;
            Password = password;
        }

        public string RepositoryPath { get; private set; }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public Repository Repository
        {
            get { return repository; }
        }

        /// <summary>User name and password for fetch and push; null when no password was given.</summary>
        public Credentials Credentials
        {
            get
            {
                if (string.IsNullOrEmpty(Password))
                    return null;
                return new UsernamePasswordCredentials { Username = Username ?? "", Password = Password };
            }
        }

        public void OpenRepository()
        {
            if (repository == null)
                repository = new Repository(RepositoryPath);
        }
    }
}
