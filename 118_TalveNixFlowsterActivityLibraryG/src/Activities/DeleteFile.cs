/*
 * Deletes one file from a GitHub repository through the connection object produced by the Connect
 * activity and reports the outcome in Success. Execute reads every argument up front, applying an
 * empty owner and the master branch as defaults, then requires a repository name, a file name and
 * a non-null connection. The client's DeleteFile is asynchronous and is waited on with Result, so
 * the activity blocks until the call completes. The boolean outcome is written to Success and,
 * when TrackOutputs is Yes, to tracking; exceptions go to ThrowException with the method name.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.GitHub.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using TalveNix.Flowster.ActivityLibrary.GitHub.Helpers;
using TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces;
using IGitHubClient = TalveNix.Flowster.ActivityLibrary.GitHub.Interfaces.IGitHubClient;
using TalveNix.Flowster.ActivityLibrary.GitHub.Classes;
using Octokit;
using Globals = TalveNix.Flowster.ActivityLibrary.GitHub.Classes.Globals;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Activities
{
    /// <summary>
    /// Success is set from whatever the client returns, so this activity writes its output on a
    /// false result as well as a true one.
    /// </summary>
    [Designer(typeof(DeleteFileDesigner))]
    [DisplayName("Delete File")]
    [CustomDescription("Deletes a file in a repository.")]
    [ActivityTreePath("Flowster Solutions/DevOps/GitHub")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [ShowInToolbox(true)]
    public class DeleteFile : RALVIDORActivityBase
    {
        /// <summary>
        /// The connection to the github server
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("GitHub Connection")]
        [Description("Enter the GitHub AccessToken for the connection to GitHub.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> GitHubAccessTokenInput
        {
            // Bound to the connection object from the Connect activity and cast back to
            // GitHubAccessToken in Execute.
            get;
            set;
        }

        /// <summary>
        /// Repository name
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Repository Name")]
        [Description("Enter the name of the repository.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RepositoryName
        {
            get;
            set;
        }

        /// <summary>
        /// File to delete
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File Name")]
        [Description("Enter the file name you wish to delete.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FileName
        {
            get;
            set;
        }

        /// <summary>
        /// The repository owner
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Repository Owner")]
        [Description("Enter the name of the repository owner. Optional -> leave empty if the user is the same one that's used for the connection.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RepositoryOwner
        {
            // An unset or empty value reaches the client as an empty string, never as null.
            get;
            set;
        }

        /// <summary>
        /// The sha of the file to delete
        /// </summary>
        [Category("Parameters")]
        [DisplayName("File SHA")]
        [Description("Enter sha of file to delete.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FileSHA
        {
            // Not validated in Execute; a null SHA is passed straight to the client.
            get;
            set;
        }

        /// <summary>
        /// The branch where the file is located
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Branchname")]
        [Description("Enter name of branch containing the file.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Branch
        {
            // Both null and an empty string fall back to master in Execute.
            get;
            set;
        }

        /// <summary>
		/// The committer name.
		/// </summary>
		[Category("Parameters")]
        [DisplayName("Committer Name")]
        [Description("Enter the committer name.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommitterName
        {
            get;
            set;
        }

        /// <summary>
        /// The committer email.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Committer Email")]
        [Description("Enter the committer e-mail.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommitterEmail
        {
            get;
            set;
        }

        /// <summary>
        /// The author name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Author Name")]
        [Description("Enter the author name.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AuthorName
        {
            get;
            set;
        }

        /// <summary>
        /// The author email.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Author Email")]
        [Description("Enter the author e-mail.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AuthorEmail
        {
            get;
            set;
        }

        /// <summary>
        /// The file deletion result
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a bool with the file deletion result. True -> Sucessfully deleted!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteFile" /> class.
        /// </summary>
        public DeleteFile()
        {
        }

        /// <summary>
        /// When implemented in a deriving class, this method is used to initiate execution of activity work.
        /// </summary>
        /// <param name="context">Object to be used during execution.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes string skips the activity, and Success stays
            // unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var repositoryName = RepositoryName.Get(context);
                    // Both branches give a string, so an unset owner becomes an empty string.
                    var repositoryOwner = !string.IsNullOrEmpty(RepositoryOwner.Get(context)) ? RepositoryOwner.Get(context) : "";
                    var authorName = AuthorName.Get(context);
                    var authorEmail = AuthorEmail.Get(context);
                    var committerName = CommitterName.Get(context);
                    var committerEmail = CommitterEmail.Get(context);
                    // Branch unset or empty gives master, while a value such as develop is kept as
                    // it is.
                    var branch = !string.IsNullOrEmpty(Branch.Get(context)) ? Branch.Get(context) : "master";
                    var fileToDelete = FileName.Get(context);
                    var fileSHA = FileSHA.Get(context);

                    var githubAccesToken = GitHubAccessTokenInput.Get(context);

                    // FileSHA, owner, branch and the people fields are optional at this point, and
                    // whitespace-only names count as missing.
                    if (!string.IsNullOrWhiteSpace(repositoryName) && !string.IsNullOrWhiteSpace(fileToDelete) && githubAccesToken != null)
                    {
                        var accesToken = githubAccesToken as GitHubAccessToken;
                        // There is no else branch, so when the bound object is not a
                        // GitHubAccessToken the activity ends with no output and no tracking
                        // entry.
                        if (accesToken != null)
                        {
                            using (IGitHubClient client = new RestGitHubClient(accesToken))
                            {
                                // commiter is built from the author fields and author from the
                                // committer fields; each is null unless both its name and email
                                // are non-blank.
                                var commiter = !string.IsNullOrWhiteSpace(authorName) && !string.IsNullOrWhiteSpace(authorEmail) ? new Committer(authorName, authorEmail, DateTimeOffset.Now) : null;
                                var author = !string.IsNullOrWhiteSpace(committerName) && !string.IsNullOrWhiteSpace(committerEmail) ? new Committer(committerName, committerEmail, DateTimeOffset.Now) : null;

                                // The two objects are passed as commiter then author, followed by
                                // owner and branch. Result blocks on the returned task, and if the
                                // task faults the wait throws an AggregateException that reaches
                                // the catch below.
                                var result = client.DeleteFile(repositoryName, fileToDelete, fileSHA, commiter, author, repositoryOwner, branch).Result;

                                // Set on both true and false outcomes.
                                Success.Set(context, result);

                                // The entry is labelled GetRepository and names the file, e.g.
                                // Successfully deleted file readme.md.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    TrackData("GetRepository", "Result  -> " + Environment.NewLine + (result ? "Successfully deleted" : "Failed to delete") + " file " + fileToDelete + ".", context);
                            }
                        }
                    }
                    else
                    {
                        // Labelled GetContents; reached when the repository name, the file name or
                        // the connection is missing.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("GetContents", "Mandatory parameters were null or empty.", context);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from argument reads, from the client or from the wait on Result
                    // all end up here.
                    ThrowException(context, ex, "Execute");
                }
            }
        }

    }
}
