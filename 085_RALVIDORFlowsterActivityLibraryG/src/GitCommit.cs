/*
 * Creates a commit in a repository reached through a GitConnection, as a workflow activity built
 * on LibGit2Sharp. The native git2 library folder is probed from the constructor and again before
 * each run, with a static flag limiting the scan to once per process. Execute checks the
 * connection and message, then returns early with a "No changes to commit" result when the status
 * is clean and empty commits are not allowed. Otherwise it builds one signature from the inputs,
 * from Git config or from fixed defaults, and commits with it as both author and committer. The
 * SHA and a summary are written to outputs.
 */
using System;
using System.Activities;
using LibGit2Sharp;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Xml.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.Git.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.Git.Activities
{
    /// <summary>
    /// A workflow activity for the Git toolbox group. Its Yes/No options are strings compared with
    /// the names of YesNoEditor.YesNo.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.Git_16.png")]
    [DisplayName("Git Commit")]
    [CustomDescription("Commits changes to the Git repository")]
    [ActivityTreePath("Flowster Solutions/DevOps/Git")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Git.Designers.GitCommitDesigner))]
    [ShowInToolbox(true)]
    public sealed class GitCommit : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// This flag is separate from the one in GitAdd, so each activity class scans once. Both
        /// write the same process-wide GlobalSettings.NativeLibraryPath.
        /// </summary>
        private static bool _nativeLibrariesInitialized = false;

        #region Constructor

        public GitCommit()
        {
            EnsureNativeLibrariesAvailable();
        }

        /// <summary>
        /// Scans lib, runtimes/win-x64/native, runtimes/win-x86/native, NativeBinaries and then the
        /// assembly's own folder, in that order. The first one holding a git2*.dll file becomes the
        /// native library path. All errors are swallowed and the flag is set either way, so a
        /// failed scan is not repeated.
        /// </summary>
        private void EnsureNativeLibrariesAvailable()
        {
            if (_nativeLibrariesInitialized)
                return;

            try
            {
                var executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                var assemblyLocation = System.IO.Path.GetDirectoryName(executingAssembly.Location);
                var possiblePaths = new[]
                {
                    System.IO.Path.Combine(assemblyLocation, "lib"),
                    System.IO.Path.Combine(assemblyLocation, "runtimes", "win-x64", "native"),
                    System.IO.Path.Combine(assemblyLocation, "runtimes", "win-x86", "native"),
                    System.IO.Path.Combine(assemblyLocation, "NativeBinaries"),
                    assemblyLocation
                };

                foreach (var nativePath in possiblePaths)
                {
                    if (System.IO.Directory.Exists(nativePath))
                    {
                        var gitFiles = System.IO.Directory.GetFiles(nativePath, "git2*.dll");
                        if (gitFiles.Length > 0)
                        {
                            try
                            {
                                GlobalSettings.NativeLibraryPath = nativePath;
                                break;
                            }
                            catch
                            {
                                // Ignore and try next path
                            }
                        }
                    }
                }

                _nativeLibrariesInitialized = true;
            }
            catch
            {
                _nativeLibrariesInitialized = true;
            }
        }
        #endregion

        #region Parameters

        /// <summary>
        /// Read in two places. The exact No value with a clean status returns before committing,
        /// and the exact Yes value is passed on as CommitOptions.AllowEmptyCommit. Any other string
        /// gives neither the early return nor permission for an empty commit.
        /// </summary>
        [Category("Options")]
        [DisplayName("Allow Empty Commit")]
        [Description("Allow commit even if no changes are staged")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public string AllowEmptyCommit { get; set; } = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString();

        [RequiredArgument]
        [Category("Repository")]
        [DisplayName("Git Connection")]
        [Description("Git connection object from Git Clone or other Git activities")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<GitConnection> GitConnectionInput { get; set; }

        /// <summary>
        /// A null or empty message is rejected before the repository is opened.
        /// </summary>
        [RequiredArgument]
        [Category("Commit")]
        [DisplayName("Commit Message")]
        [Description("Message describing the changes being committed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommitMessage { get; set; }

        /// <summary>
        /// Only used together with AuthorEmail. If either is empty, both name and email come from
        /// Git config instead.
        /// </summary>
        [Category("Author")]
        [DisplayName("Author Name")]
        [Description("Name of the commit author (optional, uses Git config if not specified)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AuthorName { get; set; }

        [Category("Author")]
        [DisplayName("Author Email")]
        [Description("Email of the commit author (optional, uses Git config if not specified)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AuthorEmail { get; set; }

        /// <summary>
        /// Left unset when the run returns early or ends in an error handler.
        /// </summary>
        [Category("Output")]
        [DisplayName("Commit SHA")]
        [Description("SHA hash of the created commit")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> CommitSha { get; set; }

        [Category("Output")]
        [DisplayName("Commit Result")]
        [Description("Result message of the commit operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> CommitResult { get; set; }
        #endregion

        #region Code
        /// <summary>
        /// Nothing happens unless Enabled is Yes. The argument checks throw inside the try, so they
        /// end up as a CommitResult message from the general handler.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    EnsureNativeLibrariesAvailable();

                    var gitConnection = GitConnectionInput.Get(context);
                    var commitMessage = CommitMessage.Get(context);
                    var authorName = AuthorName.Get(context);
                    var authorEmail = AuthorEmail.Get(context);

                    if (gitConnection == null)
                    {
                        throw new ArgumentException("Git connection is required");
                    }

                    if (string.IsNullOrEmpty(commitMessage))
                    {
                        throw new ArgumentException("Commit message is required");
                    }

                    gitConnection.OpenRepository();
                    var repo = gitConnection.Repository;

                    // Check if there are changes in the repository
                    var status = repo.RetrieveStatus();
                    // The status is taken over the working directory as well as the index, so
                    // unstaged edits alone make it dirty, and the commit call itself then decides
                    // whether anything is staged.
                    var hasChanges = status.IsDirty;

                    // Only the exact No value returns here. CommitSha stays unset and the activity
                    // completes without error.
                    if (!hasChanges && AllowEmptyCommit == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString())
                    {
                        CommitResult.Set(context, "No changes to commit");

                        if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Git Commit", "No changes to commit", context);
                        }
                        return;
                    }

                    // Create commit signature
                    Signature committer;
                    // Both values are needed for a custom signature; supplying only one falls
                    // through to Git config.
                    if (!string.IsNullOrEmpty(authorName) && !string.IsNullOrEmpty(authorEmail))
                    {
                        committer = new Signature(authorName, authorEmail, DateTimeOffset.Now);
                    }
                    else
                    {
                        // Use Git config for committer information
                        try
                        {
                            var config = repo.Config;
                            // A missing config entry gives null through ?. and is replaced by a
                            // placeholder, so name and email fall back independently of each
                            // other.
                            var configUserName = config.Get<string>("user.name")?.Value ?? "Unknown";
                            var configUserEmail = config.Get<string>("user.email")?.Value ?? "unknown@example.com";
                            // The timestamp is the local time of the run, including its offset.
                            committer = new Signature(configUserName, configUserEmail, DateTimeOffset.Now);
                        }
                        catch
                        {
                            // Fallback to default values if config is not available
                            committer = new Signature("Flowster User", "flowster@example.com", DateTimeOffset.Now);
                        }
                    }

                    // Perform the commit
                    var commit = repo.Commit(commitMessage, committer, committer, new CommitOptions
                    {
                        AllowEmptyCommit = AllowEmptyCommit == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()
                    });

                    // Set outputs
                    CommitSha.Set(context, commit.Sha);
                    // Substring(0, 8) shortens the 40-character hex SHA to its first eight
                    // characters for the message; CommitSha keeps the full value.
                    CommitResult.Set(context, $"Successfully created commit {commit.Sha.Substring(0, 8)} with message: {commitMessage}");

                    // Track the operation
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Git Commit", $"Commit created: {commit.Sha} - {commitMessage}", context);
                    }
                }
                catch (LibGit2SharpException gitEx) when (gitEx.Message.Contains("nothing to commit") || gitEx.Message.Contains("no changes"))
                {
                    // Filters are checked in order with a case-sensitive substring match on the
                    // library's message. Error handlers set CommitResult but never CommitSha.
                    var gitErrorMessage = $"Git Commit failed: No changes to commit.\n\nPOSSIBLE SOLUTIONS:\n" +
                                         $"1. Use Git Add to stage files before committing\n" +
                                         $"2. Enable 'Allow Empty Commit' if you want to create an empty commit\n" +
                                         $"3. Check Git Status to see what files have changes\n\n" +
                                         $"Original error: {gitEx.Message}";

                    // Errors are always recorded with TrackData, independent of TrackOutputs.
                    CommitResult.Set(context, gitErrorMessage);
                    TrackData("Git Commit Error", gitErrorMessage, context);

                    // With StopOnError set to Yes, the composed text is rethrown as a plain
                    // Exception with the original inside. Otherwise the workflow continues and
                    // only CommitResult shows the failure.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(gitErrorMessage, gitEx);
                    }
                }
                catch (LibGit2SharpException gitEx) when (gitEx.Message.Contains("index") || gitEx.Message.Contains("staging"))
                {
                    var gitErrorMessage = $"Git Commit failed: Issues with staging area.\n\nPOSSIBLE SOLUTIONS:\n" +
                                         $"1. Ensure files are properly staged using Git Add\n" +
                                         $"2. Check for corrupted index files\n" +
                                         $"3. Verify repository integrity\n\n" +
                                         $"Original error: {gitEx.Message}";

                    CommitResult.Set(context, gitErrorMessage);
                    TrackData("Git Commit Error", gitErrorMessage, context);

                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(gitErrorMessage, gitEx);
                    }
                }
                catch (System.TypeInitializationException typeEx) when (typeEx.InnerException != null && typeEx.InnerException.Message.Contains("git2"))
                {
                    // Chosen when a type initializer fails and its inner message mentions git2,
                    // which points to the native library not loading from the probed folders.
                    var detailedMessage = $"Git Commit failed: LibGit2Sharp native libraries are missing or cannot be loaded.\n\n" +
                                         $"SOLUTION:\n" +
                                         $"Ensure that the LibGit2Sharp native libraries (git2*.dll) are available in:\n" +
                                         $"1. Same directory as LibGit2Sharp.dll\n" +
                                         $"2. In a 'lib' subdirectory\n" +
                                         $"3. In 'runtimes/win-x64/native' or 'runtimes/win-x86/native' directories\n\n" +
                                         $"Original error: {typeEx.InnerException.Message}";

                    CommitResult.Set(context, detailedMessage);
                    TrackData("Git Commit Error", detailedMessage, context);

                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(detailedMessage, typeEx);
                    }
                }
                catch (Exception ex)
                {
                    // Catches every remaining exception, including the argument checks above. One
                    // level of inner exception message is appended.
                    var errorMessage = $"Git Commit failed: {ex.Message}";
                    if (ex.InnerException != null)
                    {
                        errorMessage += $"\nInner Exception: {ex.InnerException.Message}";
                    }

                    CommitResult.Set(context, errorMessage);
                    TrackData("Git Commit Error", errorMessage, context);

                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage, ex);
                    }
                }
            }
        }
        #endregion
    }
}
