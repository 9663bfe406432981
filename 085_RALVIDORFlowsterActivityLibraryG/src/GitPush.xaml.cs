/*
 * Runs a workflow activity that pushes local branches, through LibGit2Sharp, from a repository
 * supplied by a GitConnection to a named remote, and writes a result message to PushResult. It
 * repeats the same one-time native library search as Git Pull, with its own static flag, run from
 * the constructor and again at the start of Execute. Execute resolves the remote and then takes
 * one of two paths: it pushes every local branch that has a tracked branch, or it pushes one
 * branch (named, or HEAD) after checking whether that branch is ahead of its tracked branch.
 * Failures are sorted by exception filters, written to PushResult and tracked, and rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using LibGit2Sharp;
using RALVIDOR.Flowster.ActivityLibrary.Git.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Git.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.Git_16.png")]
    [System.ComponentModel.DisplayName("Git Push")]
    [CustomDescription("Pushes commits to a remote Git repository")]
    [ActivityTreePath("Flowster Solutions/DevOps/Git")]
    [System.ComponentModel.Designer(typeof(Designers.GitPushDesigner))]
    [ShowInToolbox(true)]
    public sealed class GitPush : RALVIDORActivityBase
    {
        /// <summary>
        /// This flag is separate from GitPull's, so each class runs its own search the first time
        /// one of its instances is created.
        /// </summary>
        private static bool _nativeLibrariesInitialized = false;

        public GitPush()
        {
            // Ensure native libraries are available on first use
            EnsureNativeLibrariesAvailable();
        }

        /// <summary>
        /// Tries lib, runtimes/win-x64/native, runtimes/win-x86/native, NativeBinaries and then the
        /// assembly folder, in that order. The first folder that exists and holds a file matching
        /// git2*.dll is assigned to GlobalSettings.NativeLibraryPath. If no folder qualifies or
        /// anything throws, nothing is assigned, but the flag is still set so the search is not
        /// repeated.
        /// </summary>
        private void EnsureNativeLibrariesAvailable()
        {
            if (_nativeLibrariesInitialized)
                return;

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
                        // Only file names are matched; no DLL is loaded during the search.
                        if (nativeFiles.Length > 0)
                        {
                            try
                            {
                                // The loop stops at the first successful assignment, so later
                                // candidates such as the assembly folder itself are never
                                // considered.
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

                _nativeLibrariesInitialized = true;
            }
            catch (Exception)
            {
                // If setting native library path fails, LibGit2Sharp will fall back to default behavior
                _nativeLibrariesInitialized = true;
            }
        }

        [RequiredArgument]
        [System.ComponentModel.Category("Repository")]
        [System.ComponentModel.DisplayName("Git Connection")]
        [System.ComponentModel.Description("Git connection object from Git Clone or other Git activities")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<GitConnection> GitConnectionInput { get; set; }

        /// <summary>
        /// Only a null value is replaced by origin; an empty string is looked up as given.
        /// </summary>
        [System.ComponentModel.Category("Remote")]
        [System.ComponentModel.DisplayName("Remote Name")]
        [System.ComponentModel.Description("Name of the remote to push to (default: origin)")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> RemoteName { get; set; }

        /// <summary>
        /// Ignored when PushAllBranches is Yes.
        /// </summary>
        [System.ComponentModel.Category("Remote")]
        [System.ComponentModel.DisplayName("Branch Name")]
        [System.ComponentModel.Description("Name of the branch to push (optional, uses current branch if not specified)")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> BranchName { get; set; }

        /// <summary>
        /// Matters only when a single branch is pushed: any value other than No skips the
        /// up-to-date check, and only Yes adds the + prefix to the refspec. Neither effect applies
        /// when all branches are pushed.
        /// </summary>
        [System.ComponentModel.Category("Options")]
        [System.ComponentModel.DisplayName("Force Push")]
        [System.ComponentModel.Description("Force push even if it would result in a non-fast-forward merge")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public string ForcePush { get; set; } = YesNoEditor.YesNo.No.ToString();

        /// <summary>
        /// When set to Yes, BranchName is ignored and ForcePush has no effect.
        /// </summary>
        [System.ComponentModel.Category("Options")]
        [System.ComponentModel.DisplayName("Push All Branches")]
        [System.ComponentModel.Description("Push all branches to the remote")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public string PushAllBranches { get; set; } = YesNoEditor.YesNo.No.ToString();

        /// <summary>
        /// Holds a success text, a nothing-to-push note or the composed error text; unlike the pull
        /// activity, there is no separate status output.
        /// </summary>
        [System.ComponentModel.Category("Output")]
        [System.ComponentModel.DisplayName("Push Result")]
        [System.ComponentModel.Description("Result message of the push operation")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> PushResult { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, nothing runs and PushResult is left unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Ensure native libraries are available
                    EnsureNativeLibrariesAvailable();

                    var gitConnection = GitConnectionInput.Get(context);
                    var remoteName = RemoteName.Get(context) ?? "origin";
                    var branchName = BranchName.Get(context);

                    if (gitConnection == null)
                    {
                        throw new ArgumentException("Git connection is required");
                    }

                    // Open the repository
                    gitConnection.OpenRepository();
                    var repository = gitConnection.Repository;

                    // Get remote
                    var remote = repository.Network.Remotes[remoteName];
                    // A missing remote raises InvalidOperationException, which the general catch
                    // reports.
                    if (remote == null)
                    {
                        throw new InvalidOperationException($"Remote '{remoteName}' not found");
                    }

                    // Set up push options
                    var pushOptions = new PushOptions();
                    
                    // Set credentials if available
                    if (gitConnection.Credentials != null)
                    {
                        // The callback ignores the URL, username and credential types it receives
                        // and always returns the connection's credentials; when there are no
                        // credentials, no provider is set.
                        pushOptions.CredentialsProvider = (_url, _user, _cred) => gitConnection.Credentials;
                    }

                    // Selects local branches that track some remote branch and maps each one to a
                    // same-named refspec; for example, main becomes
                    // refs/heads/main:refs/heads/main. Every refspec goes to the selected remote,
                    // whichever remote each branch actually tracks, and no + prefix is added.
                    if (PushAllBranches == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Push all branches
                        var branchesToPush = repository.Branches
                            .Where(b => !b.IsRemote && b.TrackedBranch != null)
                            .Select(b => $"refs/heads/{b.FriendlyName}:refs/heads/{b.FriendlyName}")
                            .ToArray();

                        // Returning here skips the tracking step at the end, so this outcome is
                        // not tracked even when TrackOutputs is Yes.
                        if (branchesToPush.Length == 0)
                        {
                            PushResult.Set(context, "No branches to push");
                            return;
                        }

                        // All refspecs are sent in one Push call, and the message reports how many
                        // refspecs were sent.
                        repository.Network.Push(remote, branchesToPush, pushOptions);
                        PushResult.Set(context, $"Successfully pushed {branchesToPush.Length} branch(es) to {remoteName}");
                    }
                    else
                    {
                        // Push specific branch
                        Branch branch;
                        
                        // A null or empty name selects HEAD instead.
                        if (!string.IsNullOrEmpty(branchName))
                        {
                            // Push specific branch
                            branch = repository.Branches[branchName];
                            if (branch == null)
                            {
                                throw new InvalidOperationException($"Branch '{branchName}' not found");
                            }
                        }
                        else
                        {
                            // Push current branch (HEAD)
                            branch = repository.Head;
                            if (branch == null)
                            {
                                throw new InvalidOperationException("No current branch found");
                            }
                        }

                        // Check if there are commits to push
                        if (branch.TrackedBranch != null)
                        {
                            // Compares the local tip with the tip of its tracked branch. AheadBy
                            // counts local commits that the tracked branch lacks; for example, 2
                            // unpushed commits give AheadBy 2 and the push goes ahead. The tracked
                            // tip is the locally stored remote-tracking ref, so remote commits
                            // that were never fetched are not seen.
                            var commitsAhead = repository.ObjectDatabase.CalculateHistoryDivergence(branch.Tip, branch.TrackedBranch.Tip);
                            // Only an AheadBy of 0 together with ForcePush exactly No returns
                            // early, again without tracking. A branch with no tracked branch skips
                            // this check entirely and is always pushed.
                            if (commitsAhead.AheadBy == 0 && ForcePush == YesNoEditor.YesNo.No.ToString())
                            {
                                PushResult.Set(context, "No commits to push - branch is up to date");
                                return;
                            }
                        }

                        // The local branch is pushed to the branch of the same name on the remote;
                        // for example, feature gives refs/heads/feature:refs/heads/feature.
                        var refSpec = $"refs/heads/{branch.FriendlyName}:refs/heads/{branch.FriendlyName}";
                        
                        if (ForcePush == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // The leading + asks the remote to accept a non-fast-forward update of
                            // that ref.
                            refSpec = "+" + refSpec; // Force push
                        }

                        repository.Network.Push(remote, refSpec, pushOptions);
                        PushResult.Set(context, $"Successfully pushed branch '{branch.FriendlyName}' to {remoteName}");
                    }

                    // Track outputs for auditing
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads back the value just written to PushResult, so the tracked text
                        // matches the output.
                        TrackData("Git Push", PushResult.Get(context), context);
                    }
                }
                catch (LibGit2SharpException libGit2Ex) when (libGit2Ex.Message.Contains("authentication") || libGit2Ex.Message.Contains("credentials") ||
                        libGit2Ex.Message.Contains("401") || libGit2Ex.Message.Contains("403") ||
                        libGit2Ex.Message.Contains("remote authentication required"))
                {
                    // The filter is a case-sensitive substring test and is tried before the
                    // rejection filter, so a message that matches both is reported as an
                    // authentication failure.
                    var errorMessage = "Git Push failed: Authentication failed.\n\n" +
                        "AUTHENTICATION TROUBLESHOOTING:\n" +
                        "1. Verify that your credentials are correct\n" +
                        "2. For Azure DevOps, ensure your Personal Access Token has 'Code (write)' permissions\n" +
                        "3. Check if the repository URL is correct\n" +
                        "4. Ensure the Git connection was created with valid credentials\n" +
                        "5. Verify you have push permissions to the repository\n\n" +
                        "Original error: " + libGit2Ex.Message;

                    PushResult.Set(context, errorMessage);
                    TrackData("Git Push Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // With StopOnError set to Yes, the composed text is rethrown as a plain
                        // Exception wrapping the original; otherwise the activity completes and
                        // the failure appears only in PushResult.
                        throw new Exception(errorMessage, libGit2Ex);
                    }
                }
                catch (LibGit2SharpException libGit2Ex) when (libGit2Ex.Message.Contains("non-fast-forward") || libGit2Ex.Message.Contains("rejected"))
                {
                    // Matches any message containing non-fast-forward or rejected, so every such
                    // rejection is reported with the non-fast-forward advice.
                    var errorMessage = "Git Push failed: Push rejected (non-fast-forward).\n\n" +
                        "RESOLUTION OPTIONS:\n" +
                        "1. Pull the latest changes first using Git Pull\n" +
                        "2. Resolve any merge conflicts if they occur\n" +
                        "3. Try pushing again\n" +
                        "4. Alternatively, enable 'Force Push' (use with caution!)\n\n" +
                        "WARNING: Force push can overwrite history on the remote repository!\n\n" +
                        "Original error: " + libGit2Ex.Message;

                    PushResult.Set(context, errorMessage);
                    TrackData("Git Push Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage, libGit2Ex);
                    }
                }
                catch (TypeInitializationException typeInitEx) when (typeInitEx.InnerException != null && typeInitEx.InnerException.Message.Contains("git2"))
                {
                    // Handles a TypeInitializationException whose inner exception message contains
                    // git2; the output carries the inner message rather than the outer one.
                    var errorMessage = "Git Push failed: LibGit2Sharp native libraries are missing or cannot be loaded.\n\n" +
                        "SOLUTION:\n" +
                        "Ensure that the LibGit2Sharp native libraries (git2*.dll) are available in:\n" +
                        "1. Same directory as LibGit2Sharp.dll\n" +
                        "2. In a 'lib' subdirectory\n" +
                        "3. In 'runtimes/win-x64/native' or 'runtimes/win-x86/native' directories\n\n" +
                        "Original error: " + typeInitEx.InnerException.Message;
                    
                    PushResult.Set(context, errorMessage);
                    TrackData("Git Push Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage, typeInitEx);
                    }
                }
                catch (Exception ex)
                {
                    // Catches every remaining failure, including the InvalidOperationException and
                    // ArgumentException thrown above and LibGit2SharpException messages that
                    // matched no filter; only one level of inner exception text is appended.
                    var errorMessage = "Git Push failed: " + ex.Message;
                    
                    if (ex.InnerException != null)
                    {
                        errorMessage += "\nInner Exception: " + ex.InnerException.Message;
                    }
                    
                    PushResult.Set(context, errorMessage);
                    TrackData("Git Push Error", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage, ex);
                    }
                }
            }
        }
    }
}
