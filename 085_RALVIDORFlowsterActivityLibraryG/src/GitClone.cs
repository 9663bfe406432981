/*
 * Workflow activity that uses LibGit2Sharp to put a remote Git repository into a local folder. It
 * clones when the target is missing or empty, and fetches and fast-forwards when the target
 * already holds a repository with an origin remote. A non-empty folder that is not a repository is
 * either cleared or rejected. A static flag shared by all instances makes the native-library path
 * search run once per process, from the constructor or from Execute, before any LibGit2Sharp call.
 * Execute reads the arguments, derives and classifies the target folder, resolves the password,
 * then runs fetch or clone with a credentials callback. On success it sets a GitConnection, a
 * result message and the path; on a caught failure it writes a tailored message to CloneResult and
 * the trace, and throws only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using LibGit2Sharp;
using LibGit2Sharp.Handlers;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Git.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Git.Designers;
using System.Reflection;
using System.Xml.Serialization;
using RALVIDOR.Helpers.Cryptography;
using System.Security;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Git.Activities
{
    /// <summary>
    /// Designer metadata only: tree icon resource, display name, description, tree path, designer
    /// type and toolbox visibility. None of it changes what Execute does.
    /// </summary>
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.Git_16.png")]
    [DisplayName("Git Clone")]
    [CustomDescription("Clones a Git repository to a local directory, fetches changes if directory already contains the repository, or optionally overwrites non-Git directories. Can automatically create subdirectory with repository name.")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/DevOps/Git")]
    [Designer(typeof(GitCloneDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class GitClone : RALVIDORActivityBase
    {
        /// <summary>
        /// Shared by every instance in the process. Once it is set, later constructors and Execute
        /// calls skip the path search, whether or not a native library was found.
        /// </summary>
        private static bool _nativeLibrariesInitialized = false;

        #region "CustomProperties"
        /// <summary>
        /// Yes/No options are plain strings compared by ordinal equality with
        /// YesNoEditor.YesNo.Yes.ToString(). Any other text, including lower-case 'yes' or null,
        /// therefore behaves as No. This option only affects fresh clones; a fetch on an existing
        /// repository ignores it.
        /// </summary>
        [Category("Options")]
        [DisplayName("Bare Repository")]
        [Description("Clone as bare repository (no working directory)")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public string BareRepository { get; set; } = YesNoEditor.YesNo.No.ToString();

        /// <summary>
        /// Only consulted when the target folder exists, is non-empty and has no .git entry. Yes
        /// deletes the folder's contents before cloning; anything else aborts with an explanatory
        /// error.
        /// </summary>
        [Category("Options")]
        [DisplayName("Overwrite Non-Git Directory")]
        [Description("If true, overwrites non-empty directories that are not Git repositories. If false, stops with error message (default: false)")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public string OverwriteNonGitDirectory { get; set; } = YesNoEditor.YesNo.No.ToString();

        /// <summary>
        /// Defaults to Yes, so by default the clone goes into ClonePath plus a folder name derived
        /// from the URL, not into ClonePath itself. The existing-folder checks in Execute then
        /// apply to that subfolder.
        /// </summary>
        [Category("Options")]
        [DisplayName("Auto Create Repository Directory")]
        [Description("If true, automatically creates a subdirectory with the repository name in the specified clone path (default: true)")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public string AutoCreateRepositoryDirectory { get; set; } = YesNoEditor.YesNo.Yes.ToString();
        #endregion

        /// <summary>
        /// Constructor - ensures native libraries are available
        /// </summary>
        public GitClone()
        {
            // Runs at construction, so instances created in the designer also trigger the search.
            // The static flag limits the actual work to the first instance in the process.
            EnsureNativeLibrariesAvailable();
        }

        /// <summary>
        /// Ensures LibGit2Sharp native libraries are available for the current process
        /// </summary>
        private void EnsureNativeLibrariesAvailable()
        {
            // Once the flag is set nothing below runs again, so a path chosen or missed on the
            // first call stays in effect for the process.
            if (_nativeLibrariesInitialized)
                return;

            try
            {
                // Candidate folders are relative to the directory of this assembly, not to the
                // process working directory.
                var assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // List of possible native library paths
                var possiblePaths = new[]
                {
                    Path.Combine(assemblyPath, "lib"),
                    Path.Combine(assemblyPath, "runtimes", "win-x64", "native"),
                    Path.Combine(assemblyPath, "runtimes", "win-x86", "native"),
                    Path.Combine(assemblyPath, "NativeBinaries"),
                    assemblyPath
                };

                // Try to find and set the native library path
                foreach (var path in possiblePaths)
                {
                    // A folder qualifies only if it exists and holds at least one file matching
                    // git2*.dll. Candidates are tried in array order, and the first one that
                    // qualifies and is accepted by the setter wins.
                    if (Directory.Exists(path) && Directory.GetFiles(path, "git2*.dll").Length > 0)
                    {
                        try
                        {
                            // LibGit2Sharp can refuse this setter, for example once its native
                            // library has already been loaded. Such a failure is swallowed and the
                            // next candidate is tried.
                            LibGit2Sharp.GlobalSettings.NativeLibraryPath = path;
                            // Stops at the first accepted folder, so a later candidate that also
                            // holds git2*.dll files is never used.
                            break; // Successfully set the path
                        }
                        catch
                        {
                            // This path didn't work, try the next one
                            continue;
                        }
                    }
                }

                // Set even when no candidate matched. LibGit2Sharp then keeps its own default
                // lookup, and any load problem only shows up at its first use.
                _nativeLibrariesInitialized = true;
            }
            catch
            {
                // Any unexpected failure during the search is ignored, and the flag is still set
                // so the search is not repeated.
                _nativeLibrariesInitialized = true; // Don't retry on every instantiation
            }
        }

        #region "Helper Methods"
        /// <summary>
        /// Converts a string password to SecureString for secure handling
        /// </summary>
        private SecureString ConvertToSecureString(string source)
        {
            // Null, empty or whitespace-only input yields null rather than an empty SecureString,
            // so callers must handle null.
            if (string.IsNullOrWhiteSpace(source))
                return null;

            // Each character is appended in order. The caller owns the returned instance and
            // should dispose it.
            var secureString = new SecureString();
            foreach (char c in source.ToCharArray())
            {
                secureString.AppendChar(c);
            }
            return secureString;
        }

        /// <summary>
        /// Extracts the repository name from a Git repository URL
        /// </summary>
        /// <param name="repositoryUrl">The Git repository URL</param>
        /// <returns>The repository name extracted from the URL</returns>
        private string ExtractRepositoryNameFromUrl(string repositoryUrl)
        {
            // A null or empty URL falls back to the fixed name 'repository', the same name used
            // when parsing fails or the result is blank.
            if (string.IsNullOrEmpty(repositoryUrl))
                return "repository";

            try
            {
                // Remove trailing slashes and .git extension
                string cleanUrl = repositoryUrl.TrimEnd('/');
                // Trailing slashes are removed before the suffix check, so 'repo.git/' is handled.
                // The check ignores case, so '.GIT' is stripped too. Example: '.../team/repo.git/'
                // becomes '.../team/repo'.
                if (cleanUrl.EndsWith(".git", StringComparison.OrdinalIgnoreCase))
                    cleanUrl = cleanUrl.Substring(0, cleanUrl.Length - 4);

                // Extract the last segment from the URL path
                var uri = new Uri(cleanUrl);
                // Uri accepts only an absolute URI; any string it rejects throws and lands in the
                // catch, giving 'repository'. For a URL whose path is /team/repo, AbsolutePath is
                // '/team/repo' and GetFileName returns 'repo'.
                string path = uri.AbsolutePath;
                
                // For most Git hosting services, the repository name is the last path segment
                string repositoryName = Path.GetFileName(path);
                
                // If still empty, try to extract from the host
                if (string.IsNullOrEmpty(repositoryName))
                {
                    // Only reached when the path has no last segment, for example when the path is
                    // just '/'. Dots in the host become underscores, so a host a.b.c gives
                    // 'a_b_c'.
                    repositoryName = uri.Host.Replace(".", "_");
                }

                // Sanitize the name for filesystem use
                foreach (char invalidChar in Path.GetInvalidFileNameChars())
                {
                    // Each character the file system forbids in a file name is replaced by '_', so
                    // the result can serve as a single folder name under ClonePath.
                    repositoryName = repositoryName.Replace(invalidChar, '_');
                }

                // Ensure we have a valid name
                if (string.IsNullOrWhiteSpace(repositoryName))
                    repositoryName = "repository";

                return repositoryName;
            }
            catch
            {
                // Fallback to a safe default if URL parsing fails
                return "repository";
            }
        }
        #endregion

        #region "Properties - Repository Connection"
        /// <summary>
        /// RequiredArgument makes workflow validation demand a binding. Execute still rejects an
        /// empty value at run time.
        /// </summary>
        [RequiredArgument]
        [Category("Repository")]
        [DisplayName("Repository URL")]
        [Description("The URL of the Git repository to clone (e.g., https://github.com/user/repo.git)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RepositoryUrl { get; set; }

        /// <summary>
        /// The parent folder when AutoCreateRepositoryDirectory is Yes; otherwise the clone target
        /// itself.
        /// </summary>
        [RequiredArgument]
        [Category("Repository")]
        [DisplayName("Clone Path")]
        [Description("The local directory path where the repository will be cloned")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClonePath { get; set; }

        /// <summary>
        /// Passed unchanged to the credentials callback and to GitConnection. When it is empty, an
        /// empty user name is sent along with the password.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Username")]
        [Description("Username for repository authentication (optional)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Used only when PasswordBinding is null, empty or whitespace. Whichever value is chosen
        /// goes through an attempted decryption before use.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Password")]
        [Description("Password or Personal Access Token for repository authentication (optional)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it holds non-whitespace text.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Applied only to fresh clones, as the branch to check out. A fetch on an existing
        /// repository ignores it.
        /// </summary>
        [Category("Options")]
        [DisplayName("Branch")]
        [Description("Specific branch to checkout (optional, defaults to default branch)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Branch { get; set; }
        #endregion

        #region "Properties - Output"
        /// <summary>
        /// Set only on success. It carries the target path, the user name and the resolved password
        /// (decrypted where that worked) for later Git activities.
        /// </summary>
        [Category("Output")]
        [DisplayName("Git Connection")]
        [Description("Git connection object for use with other Git activities")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<GitConnection> GitConnectionOutput { get; set; }

        /// <summary>
        /// Holds a success message, or the error text when a failure is caught. On caught failures
        /// the other two outputs are left unset.
        /// </summary>
        [Category("Output")]
        [DisplayName("Clone Result")]
        [Description("Result message of the clone operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> CloneResult { get; set; }

        /// <summary>
        /// The resolved target path, including the auto-created subfolder when that option is on,
        /// not the ClonePath input as given.
        /// </summary>
        [Category("Output")]
        [DisplayName("Clone Path")]
        [Description("Return the clone path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ClonePathOutput { get; set; }
        #endregion

        /// <summary>
        /// When Enabled is not Yes, the activity does nothing and sets no outputs. Exceptions from
        /// the body are caught by the handlers at the end, which record the message and rethrow
        /// only when StopOnError is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Ensure native libraries are available for this process
                    EnsureNativeLibrariesAvailable();

                    // Get arguments
                    var repositoryUrl = RepositoryUrl.Get(context);
                    var clonePath = ClonePath.Get(context);
                    var username = Username.Get(context);
                    var password = Password.Get(context);
                    var passwordBinding = PasswordBinding.Get(context);
                    var branch = Branch.Get(context);

                    // Both required values are checked before any file-system work. The
                    // ArgumentException is caught by the general handler below, so it becomes a
                    // CloneResult message and is rethrown only with StopOnError.
                    if (string.IsNullOrEmpty(repositoryUrl))
                    {
                        throw new ArgumentException("Repository URL is required");
                    }

                    if (string.IsNullOrEmpty(clonePath))
                    {
                        throw new ArgumentException("Clone path is required");
                    }

                    // Determine the actual clone target path
                    string actualClonePath = clonePath;
                    
                    if (AutoCreateRepositoryDirectory == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Extract repository name and create subdirectory
                        string repositoryName = ExtractRepositoryNameFromUrl(repositoryUrl);
                        // Example: ClonePath C:\work and a URL ending in 'team/repo.git' give
                        // C:\work\repo. Only the path is computed here; no folder is created at
                        // this point.
                        actualClonePath = Path.Combine(clonePath, repositoryName);
                        
                        // Trace lines gated by TrackOutputs are optional. Several other TrackData
                        // calls in this method run unconditionally.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Git Clone", $"Auto-creating repository directory: {repositoryName}", context);
                            TrackData("Git Clone", $"Full clone path: {actualClonePath}", context);
                        }
                    }

                    // Check if directory exists and contains a Git repository
                    bool isFetchOperation = false;
                    
                    // A folder that does not exist, or exists but is empty, goes straight to the
                    // clone branch. Only a non-empty folder is classified further.
                    if (Directory.Exists(actualClonePath))
                    {
                        // Counts files and folders at the top level only; hidden entries such as
                        // .git are included in the count.
                        string[] directoryContents = Directory.GetFileSystemEntries(actualClonePath);
                        if (directoryContents.Length > 0)
                        {
                            // Directory is not empty - check if it's a Git repository
                            TrackData("Git Clone", $"Target directory exists and contains {directoryContents.Length} items", context);
                            
                            // Only the immediate .git entry is checked, so a repository in a
                            // parent folder does not make this folder count as one.
                            string gitDir = Path.Combine(actualClonePath, ".git");
                            // A .git file counts as well as a .git folder, since Git uses a file
                            // pointing to the real git directory for worktrees and submodules.
                            if (Directory.Exists(gitDir) || File.Exists(gitDir))
                            {
                                // It's a Git repository - verify and prepare for fetch
                                try
                                {
                                    // Opening the repository is the validity test. If LibGit2Sharp
                                    // cannot open it, the folder is rejected rather than
                                    // overwritten, even when OverwriteNonGitDirectory is Yes.
                                    using (var existingRepo = new Repository(actualClonePath))
                                    {
                                        // Successfully opened as Git repository
                                        isFetchOperation = true;
                                        TrackData("Git Clone", $"Target directory is already a Git repository - will perform fetch instead of clone", context);
                                        
                                        // The result is discarded here. A missing origin is only
                                        // detected in the fetch step, which throws in that case.
                                        _ = existingRepo.Network.Remotes["origin"];
                                    }
                                }
                                catch (Exception gitEx)
                                {
                                    // The LibGit2Sharp message goes only to the trace. The thrown
                                    // InvalidOperationException carries a new message and reaches
                                    // the general catch, not the authentication filters.
                                    TrackData("Git Clone", $"Directory contains .git but repository validation failed: {gitEx.Message}", context);
                                    throw new InvalidOperationException($"Target directory '{actualClonePath}' contains invalid Git repository. Please clean or choose different path.");
                                }
                            }
                            else
                            {
                                // Directory contains files but is not a Git repository
                                if (OverwriteNonGitDirectory == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Overwrite the directory
                                    TrackData("Git Clone Warning", $"Overwriting non-empty directory '{actualClonePath}' that is not a Git repository", context);
                                    
                                    try
                                    {
                                        // Delete all files and subdirectories in the target path
                                        var allFiles = Directory.GetFiles(actualClonePath, "*", SearchOption.AllDirectories);
                                        // Sorting by path length, longest first, puts every
                                        // subfolder before its parent. For example, 'x\a\b' is
                                        // removed before 'x\a'. This order is required because the
                                        // non-recursive Directory.Delete only removes empty
                                        // folders.
                                        var allDirectories = Directory.GetDirectories(actualClonePath, "*", SearchOption.AllDirectories)
                                                                   .OrderByDescending(d => d.Length).ToArray(); // Delete subdirectories first
                                        
                                        // Delete all files first
                                        foreach (var file in allFiles)
                                        {
                                            // Resetting attributes clears read-only and similar
                                            // flags that would otherwise make File.Delete fail.
                                            File.SetAttributes(file, FileAttributes.Normal);
                                            File.Delete(file);
                                        }
                                        
                                        // Then delete all subdirectories (in order from deepest to shallowest)
                                        foreach (var directory in allDirectories)
                                        {
                                            // The target folder itself is kept and only its
                                            // contents are removed, so the clone then writes into
                                            // an existing empty folder.
                                            Directory.Delete(directory, false);
                                        }
                                        
                                        // Directory is now empty and ready for cloning
                                    }
                                    catch (Exception deleteEx)
                                    {
                                        // A failure part-way leaves the items already deleted
                                        // gone. The wrapper keeps the original exception as
                                        // InnerException, whose message the general handler
                                        // appends.
                                        throw new InvalidOperationException($"Failed to clear target directory '{actualClonePath}': {deleteEx.Message}", deleteEx);
                                    }
                                }
                                else
                                {
                                    // Stop with error message
                                    throw new InvalidOperationException($"Target directory '{actualClonePath}' is not empty and is not a Git repository.\n\n" +
                                        "SOLUTION OPTIONS:\n" +
                                        "1. Empty the directory manually\n" +
                                        "2. Choose a different target path\n" +
                                        "3. Set 'Overwrite Non-Git Directory' to 'Yes' to automatically overwrite the directory\n\n" +
                                        "WARNING: Option 3 will permanently delete all contents in the target directory!");
                                }
                            }
                        }
                    }

                    // Stays null when neither Password nor PasswordBinding has text, and in that
                    // case no credentials are supplied.
                    string actualPassword = null;
                    string actualUsername = username;

                    GitConnection gitConnection = null;
                    
                    // Fetch path, taken only when the target was a non-empty folder that opened as
                    // a repository.
                    if (isFetchOperation)
                    {
                        // Perform fetch operation for existing repository
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Git Clone", "Performing fetch operation on existing repository...", context);
                        }

                        // Use encrypted password if available, otherwise fall back to plain text
                        string passwordToUse = !string.IsNullOrWhiteSpace(passwordBinding) ? passwordBinding : password;
                        
                        // Decrypt password if encrypted
                        if (!string.IsNullOrWhiteSpace(passwordToUse))
                        {
                            try
                            {
                                // The decryption key comes from Globals. In this branch any
                                // decryption exception makes the raw text the password, while an
                                // empty decryption result is kept as it is.
                                actualPassword = Decrypt.TripleDES(passwordToUse, Globals.GetString(Globals.lsb));
                            }
                            catch (Exception)
                            {
                                // If decryption fails, assume it's already a plain password
                                actualPassword = passwordToUse;
                            }
                        }

                        // Open existing repository and perform fetch
                        using (var repository = new Repository(actualClonePath))
                        {
                            // Without a password no CredentialsProvider is set, so the fetch runs
                            // without supplied credentials.
                            var fetchOptions = new LibGit2Sharp.FetchOptions();

                            // Set credentials if provided
                            if (!string.IsNullOrEmpty(actualPassword))
                            {
                                // Detect if this is Azure DevOps (same logic as for clone)
                                bool isAzureDevOps = repositoryUrl.Contains("dev.azure.com");
                                
                                // LibGit2Sharp invokes the callback when the remote asks for
                                // authentication. It ignores the URL, user name and credential
                                // types it receives. A null or empty user name becomes an empty
                                // string, with the password or token in Password.
                                fetchOptions.CredentialsProvider = (url, usernameFromUrl, types) =>
                                {
                                    if (isAzureDevOps)
                                    {
                                        // Azure DevOps expects: Username="" (empty), Password=PAT
                                        // OR: Username=Email/Organization, Password=PAT
                                        string effectiveUsername = !string.IsNullOrEmpty(actualUsername) ? actualUsername : "";
                                        return new UsernamePasswordCredentials
                                        {
                                            Username = effectiveUsername,
                                            Password = actualPassword
                                        };
                                    }
                                    else
                                    {
                                        // GitHub, GitLab, etc. standard workflow
                                        string effectiveUsername = !string.IsNullOrEmpty(actualUsername) ? actualUsername : "";
                                        return new UsernamePasswordCredentials
                                        {
                                            Username = effectiveUsername,
                                            Password = actualPassword
                                        };
                                    }
                                };
                            }

                            // Check if repository has remotes
                            var remote = repository.Network.Remotes["origin"];
                            // Without an origin remote the activity fails rather than fetching
                            // from some other remote.
                            if (remote != null)
                            {
                                // An empty refspec array makes Commands.Fetch use the refspecs
                                // configured for origin; the final string is the reflog message.
                                try
                                {
                                    // Fetch updates from remote
                                    Commands.Fetch(repository, remote.Name, new string[0], fetchOptions, "Fetched by Flowster GitClone");
                                    
                                    TrackData("Git Clone", "Fetch completed successfully", context);

                                    // Update current branch to latest (fast-forward merge)
                                    var currentBranch = repository.Head;
                                    // Only a checked-out branch that tracks a remote branch is
                                    // advanced. A detached HEAD or an untracked branch stays at
                                    // its current commit after the fetch.
                                    if (currentBranch.IsTracking && currentBranch.TrackedBranch != null)
                                    {
                                        // FastForwardOnly lets the merge only move the branch
                                        // along fetched history, never create a merge commit. The
                                        // signature carries a fixed name and the current time. The
                                        // resulting status, such as FastForward or UpToDate, is
                                        // only traced.
                                        var merge = repository.MergeFetchedRefs(new Signature("Flowster GitClone", "flowster@git.local", DateTimeOffset.Now), 
                                            new MergeOptions { FastForwardStrategy = FastForwardStrategy.FastForwardOnly });
                                        
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            TrackData("Git Clone", $"Fast-forward merge result: {merge.Status}", context);
                                        }
                                    }
                                }
                                catch (LibGit2SharpException fetchEx)
                                {
                                    TrackData("Git Clone", $"Fetch failed: {fetchEx.Message}", context);
                                    // Wrapping in a plain Exception takes the error out of reach
                                    // of the outer filters, which match only
                                    // LibGit2SharpException. Authentication failures during fetch
                                    // or merge therefore get the general message.
                                    throw new Exception($"Failed to fetch from existing repository: {fetchEx.Message}", fetchEx);
                                }
                            }
                            else
                            {
                                throw new InvalidOperationException("No origin remote found in existing repository");
                            }
                        }

                        // Create Git connection object
                        gitConnection = new GitConnection(actualClonePath, actualUsername, actualPassword);

                        // Set outputs
                        GitConnectionOutput.Set(context, gitConnection);
                        // GitConnectionOutput is set just before this line; all three outputs are
                        // set only after the fetch and merge completed.
                        CloneResult.Set(context, $"Successfully fetched latest changes for repository at '{actualClonePath}'");
                        ClonePathOutput.Set(context, actualClonePath);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Git Clone", $"Repository updated successfully: {actualClonePath}", context);
                        }
                    }
                    else
                    {
                        // Perform clone operation for new repository
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Git Clone", "Performing clone operation for new repository...", context);
                        }

                        // Use encrypted password if available, otherwise fall back to plain text
                        string passwordToUse = !string.IsNullOrWhiteSpace(passwordBinding) ? passwordBinding : password;
                        
                        // Decrypt password if encrypted
                        if (!string.IsNullOrWhiteSpace(passwordToUse))
                        {
                            try
                            {
                                // Unlike the fetch branch, an empty or whitespace decryption
                                // result counts as failure, and the raw text is used instead. A
                                // thrown exception does the same and is also traced.
                                var decrypted = Decrypt.TripleDES(passwordToUse, Globals.GetString(Globals.lsb));
                                
                                // Check if decryption was successful (non-empty result)
                                if (!string.IsNullOrWhiteSpace(decrypted))
                                {
                                    actualPassword = decrypted;
                                }
                                else
                                {
                                    // If decryption returned empty/null, assume it's already plain text
                                    actualPassword = passwordToUse;
                                }
                            }
                            catch (Exception ex)
                            {
                                // If decryption fails, assume it's already a plain password
                                TrackData("Git Clone", $"TripleDES decryption failed (expected for plain text): {ex.Message}", context);
                                
                                actualPassword = passwordToUse;
                            }
                        }

                        // Configure clone options
                        // Detect if this is Azure DevOps
                        bool isAzureDevOps = repositoryUrl.Contains("dev.azure.com");
                        // These flags are computed once before the clone and captured by the
                        // callback below, together with actualPassword.
                        bool hasPassword = !string.IsNullOrEmpty(actualPassword);
                        bool hasUsername = !string.IsNullOrEmpty(username);
                        
                        // CloneOptions carries its own FetchOptions. The callback is attached
                        // there so the clone's fetch phase can authenticate.
                        var cloneOptions = new CloneOptions
                        {
                            FetchOptions =
                            {
                                CredentialsProvider = (url, usernameFromUrl, types) =>
                                {
                                    // The callback returns null when no password was resolved, and
                                    // credentials otherwise.
                                    if (hasPassword)
                                    {
                                        // The host check is a plain case-sensitive substring test
                                        // on the URL. In both cases a missing user name is sent as
                                        // an empty string together with the password or token.
                                        if (isAzureDevOps)
                                        {
                                            // Azure DevOps expects: Username="" (empty), Password=PAT
                                            // OR: Username=Email/Organization, Password=PAT
                                            string effectiveUsername = hasUsername ? username : "";
                                            return new UsernamePasswordCredentials
                                            {
                                                Username = effectiveUsername,
                                                Password = actualPassword
                                            };
                                        }
                                        else
                                        {
                                            // GitHub, GitLab, etc. standard workflow
                                            string effectiveUsername = hasUsername ? username : "";
                                            return new UsernamePasswordCredentials
                                            {
                                                Username = effectiveUsername,
                                                Password = actualPassword
                                            };
                                        }
                                    }
                                    // Return null for anonymous access
                                    return null;
                                }
                            }
                        };

                        // Set branch if specified
                        if (!string.IsNullOrEmpty(branch))
                        {
                            // Passed to the clone as the branch to check out instead of the
                            // remote's default branch.
                            cloneOptions.BranchName = branch;
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Git Clone", $"Target branch: {branch}", context);
                            }
                        }

                        // Bare repository logic
                        cloneOptions.IsBare = (BareRepository == YesNoEditor.YesNo.Yes.ToString());

                        // Perform clone
                        try
                        {
                            // Clones into actualClonePath with the options above, including IsBare
                            // taken from BareRepository.
                            var clonedRepoPath = Repository.Clone(repositoryUrl, actualClonePath, cloneOptions);
                            TrackData("Git Clone", "Clone completed successfully", context);
                        }
                        catch (LibGit2SharpException lgEx)
                        {
                            TrackData("Git Clone", $"LibGit2Sharp error during clone: {lgEx.Message}", context);
                            // Inner exception detail is traced separately. 'throw;' keeps the
                            // original LibGit2SharpException, so the outer authentication and
                            // credential-type filters can still match it.
                            if (lgEx.InnerException != null)
                            {
                                TrackData("Git Clone", $"LibGit2Sharp inner exception: {lgEx.InnerException.Message}", context);
                            }
                            throw;
                        }

                        // Create Git connection object
                        gitConnection = new GitConnection(actualClonePath, username, actualPassword);

                        // Set outputs
                        GitConnectionOutput.Set(context, gitConnection);
                        // GitConnectionOutput is set just before this line; outputs are set only
                        // after Repository.Clone returned, and GitConnection gets the user name as
                        // given with the resolved password.
                        CloneResult.Set(context, $"Successfully cloned repository from '{repositoryUrl}' to '{actualClonePath}'");
                        ClonePathOutput.Set(context, actualClonePath);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Git Clone", $"Repository cloned successfully from {repositoryUrl} to {actualClonePath}", context);
                        }
                    }
                }
                catch (LibGit2SharpException ex) when (ex.Message.Contains("authentication") || 
                                                     ex.Message.Contains("credentials") || 
                                                     ex.Message.Contains("401") || 
                                                     ex.Message.Contains("403") || 
                                                     ex.Message.Contains("remote authentication required"))
                {
                    // Chosen when an escaping LibGit2SharpException message contains one of the
                    // listed fragments. string.Contains is case-sensitive, so 'Authentication'
                    // with a capital A does not match. Exceptions wrapped into other types never
                    // reach this block. The debug lines re-read the arguments and report only
                    // whether credentials were present, not their values.
                    string errorMessage = "Git Clone failed: Authentication failed.\n\n" +
                        "AZURE DEVOPS INSTRUCTIONS:\n" +
                        "1. Create a Personal Access Token (PAT):\n" +
                        "   - Azure DevOps → User Settings → Personal Access Tokens\n" +
                        "   - Create token with 'Code (read)' permissions\n" +
                        "   - Copy the token value\n\n" +
                        "2. IMPORTANT: For Azure DevOps:\n" +
                        "   - Username: LEAVE EMPTY (do not enter anything!)\n" +
                        "   - Password: Your Personal Access Token\n\n" +
                        "3. Alternative options:\n" +
                        "   - Username: Your email, Password: Your PAT\n" +
                        "   - Username: Organization name (e.g. 'Flowster'), Password: Your PAT\n\n" +
                        "4. TROUBLESHOOTING:\n" +
                        "   - Check the debug output for details\n" +
                        "   - Ensure that the PAT is valid\n" +
                        "   - Check the PAT permissions\n\n" +
                        "Debug Info:\n" +
                        $"Repository URL: {RepositoryUrl.Get(context)}\n" +
                        $"Username provided: {!string.IsNullOrEmpty(Username.Get(context))}\n" +
                        $"Password provided: {!string.IsNullOrEmpty(Password.Get(context)) || !string.IsNullOrEmpty(PasswordBinding.Get(context))}\n" +
                        $"Original error: {ex.Message}";

                    // CloneResult is set before the StopOnError check, so the message is available
                    // even when the workflow continues.
                    CloneResult.Set(context, errorMessage);
                    
                    // Also write to trace output
                    TrackData("Git Clone Error", errorMessage, context);

                    // When StopOnError is not Yes the error is swallowed: the activity completes
                    // normally, and only CloneResult describes the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage, ex);
                    }
                }
                catch (LibGit2SharpException ex) when (ex.Message.Contains("invalid credential type"))
                {
                    // Filters are tried in order, so a message that also contains one of the
                    // authentication fragments is handled by the previous block instead.
                    string errorMessage = "Git Clone failed: Invalid credential type.\n\n" +
                        "POSSIBLE CAUSES:\n" +
                        "1. Trying to authenticate with a public repository (leave credentials empty)\n" +
                        "2. Wrong authentication type for the Git service\n" +
                        "3. Repository URL requires different authentication type\n\n" +
                        $"Original error: {ex.Message}";

                    CloneResult.Set(context, errorMessage);
                    
                    // Also write to trace output
                    TrackData("Git Clone Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage, ex);
                    }
                }
                catch (TypeInitializationException ex) when (ex.InnerException != null && ex.InnerException.Message.Contains("git2"))
                {
                    // Matches a TypeInitializationException whose inner message mentions git2, as
                    // when the native library cannot be loaded. The folders named in the message
                    // overlap the candidates searched in EnsureNativeLibrariesAvailable.
                    string errorMessage = "Git Clone failed: LibGit2Sharp native libraries are missing or cannot be loaded.\n\n" +
                        "SOLUTION:\n" +
                        "Ensure that the LibGit2Sharp native libraries (git2*.dll) are available in:\n" +
                        "1. Same directory as LibGit2Sharp.dll\n" +
                        "2. In a 'lib' subdirectory\n" +
                        "3. In 'runtimes/win-x64/native' or 'runtimes/win-x86/native' directories\n\n" +
                        $"Original error: {ex.InnerException.Message}";

                    CloneResult.Set(context, errorMessage);
                    
                    // Also write to trace output
                    TrackData("Git Clone Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage, ex);
                    }
                }
                catch (Exception ex)
                {
                    // Catch-all for everything else, including the ArgumentException and
                    // InvalidOperationException thrown above and the wrapped fetch failure. Only
                    // one level of inner message is appended.
                    string errorMessage = $"Git Clone failed: {ex.Message}";
                    if (ex.InnerException != null)
                    {
                        errorMessage += $"\nInner Exception: {ex.InnerException.Message}";
                    }
                    
                    CloneResult.Set(context, errorMessage);
                    
                    // Also write to trace output
                    TrackData("Git Clone Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception wraps the original, so the full exception chain stays
                        // available to the workflow's fault handling.
                        throw new Exception(errorMessage, ex);
                    }
                }
            }
        }
    }
}
