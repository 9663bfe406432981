/*
 * Runs a workflow activity that pulls from a remote with LibGit2Sharp into a repository supplied
 * through a GitConnection, then reports a message and a merge status as outputs. Before any Git
 * work, a one-time search per class points LibGit2Sharp at a folder holding git2*.dll files. The
 * constructor triggers that search, and Execute repeats the call, which then returns at once.
 * Execute reads the inputs, opens the repository, builds the merge signature and pull options,
 * pulls, and turns the merge result into text. Failures are sorted by exception filters, written
 * to the same outputs and tracked, and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using LibGit2Sharp;
using RALVIDOR.Flowster.ActivityLibrary.Git.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Git.Activities
{
    /// <summary>
    /// The attributes put the activity in the designer toolbox under the Git tree path, with its
    /// icon and designer.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.Git_16.png")]
    [System.ComponentModel.DisplayName("Git Pull")]
    [CustomDescription("Pulls changes from a remote Git repository")]
    [ActivityTreePath("Flowster Solutions/DevOps/Git")]
    [System.ComponentModel.Designer(typeof(Designers.GitPullDesigner))]
    [ShowInToolbox(true)]
    public sealed class GitPull : RALVIDORActivityBase
    {
        /// <summary>
        /// The flag is static, so once it is set, every later GitPull instance and Execute call
        /// skips the folder search; GitPush keeps its own separate flag.
        /// </summary>
        private static bool _nativeLibrariesInitialized = false;

        /// <summary>
        /// Running the search at construction means the native path is chosen when the activity is
        /// first created, before Execute reaches any pull call.
        /// </summary>
        public GitPull()
        {
            // Ensure native libraries are available on first use
            EnsureNativeLibrariesAvailable();
        }

        /// <summary>
        /// Assigns to GlobalSettings.NativeLibraryPath the first candidate folder that exists and
        /// contains at least one file matching git2*.dll. Candidates are tried in the order lib,
        /// runtimes/win-x64/native, runtimes/win-x86/native, NativeBinaries, then the assembly
        /// folder itself; for example, if both lib and the assembly folder hold git2 DLLs, lib is
        /// chosen. If no folder qualifies, nothing is assigned.
        /// </summary>
        private void EnsureNativeLibrariesAvailable()
        {
            if (_nativeLibrariesInitialized)
                return;

            // Any failure during the search, such as GetDirectoryName or GetFiles throwing, lands
            // in the outer catch and does not stop construction or execution.
            try
            {
                // Get the directory where our assembly is located
                string assemblyDirectory = System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().Location);
                
                // Check for native libraries in common locations relative to our assembly
                string[] nativeLibraryPaths = new[]
                {
                    System.IO.Path.Combine(assemblyDirectory, "lib"),
                    System.IO.Path.Combine(assemblyDirectory, "runtimes", "win-x64", "native"),
                    System.IO.Path.Combine(assemblyDirectory, "runtimes", "win-x86", "native"),
                    System.IO.Path.Combine(assemblyDirectory, "NativeBinaries"),
                    assemblyDirectory // Current assembly directory
                };

                foreach (var path in nativeLibraryPaths)
                {
                    if (System.IO.Directory.Exists(path))
                    {
                        // Check if this directory has native libraries
                        var nativeFiles = System.IO.Directory.GetFiles(path, "git2*.dll");
                        // Only file names are matched here; no DLL is loaded during the search.
                        if (nativeFiles.Length > 0)
                        {
                            try
                            {
                                // If this assignment throws, the inner catch moves on to the next
                                // candidate instead of ending the search.
                                GlobalSettings.NativeLibraryPath = path;
                                break; // Found and set a valid path
                            }
                            catch
                            {
                                // Continue to next path if this one fails
                                continue;
                            }
                        }
                    }
                }

                // The flag is set whether or not a folder was found, so a search that found
                // nothing is not retried on later instances or executions.
                _nativeLibrariesInitialized = true;
            }
            catch (Exception)
            {
                // If setting native library path fails, LibGit2Sharp will fall back to default behavior
                _nativeLibrariesInitialized = true;
            }
        }

        /// <summary>
        /// It must be non-null at run time; otherwise Execute throws ArgumentException, which the
        /// general catch reports with the status Error.
        /// </summary>
        [RequiredArgument]
        [System.ComponentModel.Category("Repository")]
        [System.ComponentModel.DisplayName("Git Connection")]
        [System.ComponentModel.Description("Git connection object from Git Clone or other Git activities")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<GitConnection> GitConnectionInput { get; set; }

        /// <summary>
        /// Used only when MergerEmail is also non-empty; supplying just one of the two makes both
        /// come from the repository's Git config.
        /// </summary>
        [System.ComponentModel.Category("Merge")]
        [System.ComponentModel.DisplayName("Merger Name")]
        [System.ComponentModel.Description("Name of the person performing the merge (optional, uses Git config if not specified)")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MergerName { get; set; }

        [System.ComponentModel.Category("Merge")]
        [System.ComponentModel.DisplayName("Merger Email")]
        [System.ComponentModel.Description("Email of the person performing the merge (optional, uses Git config if not specified)")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MergerEmail { get; set; }

        /// <summary>
        /// This is a plain string rather than an argument, so it is fixed at design time; only the
        /// exact text of YesNo.Yes turns on fast-forward-only merging, and any other value keeps
        /// the library's default strategy.
        /// </summary>
        [System.ComponentModel.Category("Options")]
        [System.ComponentModel.DisplayName("Fast Forward Only")]
        [System.ComponentModel.Description("Only allow fast-forward merges")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public string FastForwardOnly { get; set; } = YesNoEditor.YesNo.No.ToString();

        [System.ComponentModel.Category("Output")]
        [System.ComponentModel.DisplayName("Pull Result")]
        [System.ComponentModel.Description("Result message of the pull operation")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> PullResult { get; set; }

        /// <summary>
        /// On success it receives the MergeStatus enum name; when a catch block handles a failure
        /// it receives AuthenticationError, ConflictError, LibraryError or Error.
        /// </summary>
        [System.ComponentModel.Category("Output")]
        [System.ComponentModel.DisplayName("Merge Status")]
        [System.ComponentModel.Description("Status of the merge operation (UpToDate, FastForward, NonFastForward, Conflicts)")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> MergeStatusOutput { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, nothing runs and neither output is assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Ensure native libraries are available
                    EnsureNativeLibrariesAvailable();

                    var gitConnection = GitConnectionInput.Get(context);
                    var mergerName = MergerName.Get(context);
                    var mergerEmail = MergerEmail.Get(context);

                    if (gitConnection == null)
                    {
                        throw new ArgumentException("Git connection is required");
                    }

                    // Open the repository
                    gitConnection.OpenRepository();
                    // Repository is read only after OpenRepository has been called on the
                    // connection.
                    var repository = gitConnection.Repository;

                    // Create signature for merge commit
                    Signature signature;
                    // Both values must be non-empty to be used; for example, a name with an empty
                    // email skips straight to the config lookup.
                    if (!string.IsNullOrEmpty(mergerName) && !string.IsNullOrEmpty(mergerEmail))
                    {
                        signature = new Signature(mergerName, mergerEmail, DateTimeOffset.Now);
                    }
                    else
                    {
                        // Try to get signature from Git config, otherwise create a default one
                        try
                        {
                            var config = repository.Config;
                            // Each config key falls back on its own, so a config with only
                            // user.name yields that name together with the placeholder email.
                            var configName = config.Get<string>("user.name")?.Value ?? "Unknown";
                            var configEmail = config.Get<string>("user.email")?.Value ?? "unknown@example.com";
                            signature = new Signature(configName, configEmail, DateTimeOffset.Now);
                        }
                        catch
                        {
                            // Reached when reading the config throws; the fixed identity then
                            // signs the merge.
                            signature = new Signature("Flowster User", "flowster@example.com", DateTimeOffset.Now);
                        }
                    }

                    // Set up pull options
                    var pullOptions = new PullOptions
                    {
                        FetchOptions = new FetchOptions()
                    };

                    // Set credentials if available
                    if (gitConnection.Credentials != null)
                    {
                        // The callback ignores the URL, username and allowed credential types that
                        // LibGit2Sharp passes and always returns the connection's credentials;
                        // when there are no credentials, no provider is set.
                        pullOptions.FetchOptions.CredentialsProvider = (_url, _user, _cred) => gitConnection.Credentials;
                    }

                    // Configure merge options
                    pullOptions.MergeOptions = new MergeOptions();
                    
                    if (FastForwardOnly == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only allow fast-forward merges
                        pullOptions.MergeOptions.FastForwardStrategy = FastForwardStrategy.FastForwardOnly;
                    }

                    // Perform the pull
                    var mergeResult = Commands.Pull(repository, signature, pullOptions);

                    // Process the merge result
                    string resultMessage;
                    // The status is captured as its enum name, for example FastForward, so the
                    // status output holds the library value even when the default branch builds
                    // the message.
                    string statusString = mergeResult.Status.ToString();

                    switch (mergeResult.Status)
                    {
                        case MergeStatus.UpToDate:
                            resultMessage = "Repository is already up to date";
                            break;
                        case MergeStatus.FastForward:
                            // Shows the first 8 characters of the commit SHA; if Commit is null,
                            // the null-conditional chain yields null and the message ends right
                            // after "commit ".
                            resultMessage = $"Successfully fast-forwarded to commit {mergeResult.Commit?.Sha?.Substring(0, 8)}";
                            break;
                        case MergeStatus.NonFastForward:
                            resultMessage = $"Successfully merged with commit {mergeResult.Commit?.Sha?.Substring(0, 8)}";
                            break;
                        // Conflicts reported here are not an exception: the outputs are set, the
                        // activity completes normally and StopOnError does not apply.
                        case MergeStatus.Conflicts:
                            resultMessage = "Pull completed but there are merge conflicts that need to be resolved";
                            break;
                        default:
                            // Covers any other MergeStatus value by printing its name.
                            resultMessage = $"Pull completed with status: {mergeResult.Status}";
                            break;
                    }

                    // Set outputs
                    PullResult.Set(context, resultMessage);
                    MergeStatusOutput.Set(context, statusString);

                    // Track outputs for auditing
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Success is tracked only when TrackOutputs is Yes, whereas each catch
                        // block below tracks its error every time.
                        TrackData("Git Pull", $"Status: {statusString}, Result: {resultMessage}", context);
                    }
                }
                catch (LibGit2SharpException libGit2Ex) when (libGit2Ex.Message.Contains("authentication") || libGit2Ex.Message.Contains("credentials") ||
                        libGit2Ex.Message.Contains("401") || libGit2Ex.Message.Contains("403") ||
                        libGit2Ex.Message.Contains("remote authentication required"))
                {
                    // The filter is a case-sensitive substring test on the message. Because catch
                    // clauses are tried in order, a message that matches both the authentication
                    // and the conflict filters is reported as an authentication failure.
                    var errorMessage = "Git Pull failed: Authentication failed.\n\n" +
                        "AUTHENTICATION TROUBLESHOOTING:\n" +
                        "1. Verify that your credentials are correct\n" +
                        "2. For Azure DevOps, ensure your Personal Access Token has the required permissions\n" +
                        "3. Check if the repository URL is correct\n" +
                        "4. Ensure the Git connection was created with valid credentials\n\n" +
                        "Original error: " + libGit2Ex.Message;

                    PullResult.Set(context, errorMessage);
                    MergeStatusOutput.Set(context, "AuthenticationError");
                    TrackData("Git Pull Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // With StopOnError set to Yes, the failure is rethrown as a plain
                        // Exception carrying the composed text, with the original as
                        // InnerException; otherwise the activity completes and the error appears
                        // only in the outputs.
                        throw new Exception(errorMessage, libGit2Ex);
                    }
                }
                catch (LibGit2SharpException libGit2Ex) when (libGit2Ex.Message.Contains("merge conflict"))
                {
                    // Reached only for LibGit2SharpException messages containing "merge conflict"
                    // that did not match the authentication filter; this ConflictError path is
                    // separate from the Conflicts status handled in the switch.
                    var errorMessage = "Git Pull failed: Merge conflicts detected.\n\n" +
                        "CONFLICT RESOLUTION:\n" +
                        "1. Review the conflicted files in your working directory\n" +
                        "2. Manually resolve the conflicts\n" +
                        "3. Use Git Add to stage the resolved files\n" +
                        "4. Use Git Commit to complete the merge\n\n" +
                        "Original error: " + libGit2Ex.Message;

                    PullResult.Set(context, errorMessage);
                    MergeStatusOutput.Set(context, "ConflictError");
                    TrackData("Git Pull Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage, libGit2Ex);
                    }
                }
                catch (TypeInitializationException typeInitEx) when (typeInitEx.InnerException != null && typeInitEx.InnerException.Message.Contains("git2"))
                {
                    // Handles a TypeInitializationException whose inner exception message contains
                    // git2; the output carries the inner message rather than the outer one.
                    var errorMessage = "Git Pull failed: LibGit2Sharp native libraries are missing or cannot be loaded.\n\n" +
                        "SOLUTION:\n" +
                        "Ensure that the LibGit2Sharp native libraries (git2*.dll) are available in:\n" +
                        "1. Same directory as LibGit2Sharp.dll\n" +
                        "2. In a 'lib' subdirectory\n" +
                        "3. In 'runtimes/win-x64/native' or 'runtimes/win-x86/native' directories\n\n" +
                        "Original error: " + typeInitEx.InnerException.Message;
                    
                    PullResult.Set(context, errorMessage);
                    MergeStatusOutput.Set(context, "LibraryError");
                    TrackData("Git Pull Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage, typeInitEx);
                    }
                }
                catch (Exception ex)
                {
                    // Catches everything else, including the ArgumentException for a missing
                    // connection and LibGit2SharpException messages that matched no filter; only
                    // one level of inner exception text is appended.
                    var errorMessage = "Git Pull failed: " + ex.Message;
                    
                    if (ex.InnerException != null)
                    {
                        errorMessage += "\nInner Exception: " + ex.InnerException.Message;
                    }
                    
                    PullResult.Set(context, errorMessage);
                    MergeStatusOutput.Set(context, "Error");
                    TrackData("Git Pull Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage, ex);
                    }
                }
            }
        }
    }
}
