/*
 * Reports the working-directory status of a Git repository, reached through a GitConnection
 * argument, as a workflow activity with per-category file lists and a one-line summary. The
 * constructor and Execute both call EnsureNativeLibrariesAvailable, which uses a static flag to
 * probe folders beside the assembly for git2*.dll once per process and points LibGit2Sharp at the
 * first match. Execute opens the repository through the connection and builds StatusOptions from
 * two Yes/No string properties. It splits the status into modified, added, untracked and removed
 * path lists and derives a summary from their counts. Each of the three catch branches writes a
 * failure value to every output and tracks the message, rethrowing only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Git.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Git.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using LibGit2Sharp;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Git.Activities
{
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon(@"TalveNix.Common.Resources.Images.Git_16.png")]
    [DisplayName("Git Status")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescription("Gets the status of files in the Git repository")]
    [ActivityTreePath(@"Flowster Solutions/DevOps/Git")]
    [System.ComponentModel.Designer(typeof(GitStatusDesigner))]
    [ShowInToolbox(true)]
    public sealed class GitStatus : RALVIDORActivityBase
    {
        /// <summary>
        /// Stored as a string and compared with YesNo.Yes.ToString() in Execute, so any value other
        /// than that text means the option is off; the default is Yes.
        /// </summary>
        [Category("Options")]
        [DisplayName("Include Untracked")]
        [Description("Include untracked files in status")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public string IncludeUntracked { get; set; } = YesNo.Yes.ToString();

        /// <summary>
        /// Defaults to No and is matched the same way as IncludeUntracked.
        /// </summary>
        [Category("Options")]
        [DisplayName("Include Ignored")]
        [Description("Include ignored files in status")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public string IncludeIgnored { get; set; } = YesNo.No.ToString();

        /// <summary>
        /// Static, so it is shared by every instance in the process; once it is true, no later
        /// instance or Execute call probes the folders again.
        /// </summary>
        private static bool _nativeLibrariesInitialized = false;

        /// <summary>
        /// Probing here lets the native path be set when the activity is constructed, ahead of
        /// Execute's first LibGit2Sharp call.
        /// </summary>
        public GitStatus()
        {
            EnsureNativeLibrariesAvailable();
        }

        private void EnsureNativeLibrariesAvailable()
        {
            if (_nativeLibrariesInitialized)
                return;

            try
            {
                // Look for the native libraries in the lib folder, the runtime folders,
                // the NativeBinaries folder and finally the assembly's own directory

                string activityLibDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                // Order decides the winner: the first folder containing a git2*.dll match is used,
                // so lib beats the runtimes folders, and win-x64 is always tried before win-x86.
                string[] possiblePaths = new string[] {
                    Path.Combine(activityLibDir, "lib"),
                    Path.Combine(activityLibDir, "runtimes", "win-x64", "native"),
                    Path.Combine(activityLibDir, "runtimes", "win-x86", "native"),
                    Path.Combine(activityLibDir, "NativeBinaries"),
                    activityLibDir
                };

                foreach (string path in possiblePaths)
                {
                    // The Directory.Exists check comes first because GetFiles throws on a missing
                    // folder.
                    if (Directory.Exists(path) && Directory.GetFiles(path, "git2*.dll").Length > 0)
                    {
                        // Set the native library path for LibGit2Sharp
                        try
                        {
                            // The setter can throw, for example once the native library has
                            // already been loaded; the catch then moves on to the next candidate
                            // folder.
                            LibGit2Sharp.GlobalSettings.NativeLibraryPath = path;
                            break; // Use the first found path
                        }
                        catch
                        {
                            // Continue to next path if this one fails
                            continue;
                        }
                    }
                }

                // Set even when no folder matched, so LibGit2Sharp falls back to its own lookup
                // and the probe is not repeated.
                _nativeLibrariesInitialized = true;
            }
            catch
            {
                // If native library setup fails, let LibGit2Sharp handle it normally
                _nativeLibrariesInitialized = true;
            }
        }

        /// <summary>
        /// Typically comes from a Git Clone or similar activity; Execute calls OpenRepository on it
        /// before reading Repository.
        /// </summary>
        [RequiredArgument]
        [Category("Repository")]
        [DisplayName("Git Connection")]
        [Description("Git connection object from Git Clone or other Git activities")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<GitConnection> GitConnectionInput { get; set; }

        /// <summary>
        /// Each of the six outputs is written both on success and in every catch branch, so
        /// downstream activities always get a value after a handled failure.
        /// </summary>
        [Category("Output")]
        [DisplayName("Is Clean")]
        [Description("True if working directory is clean (no changes)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> IsClean { get; set; }

        [Category("Output")]
        [DisplayName("Modified Files")]
        [Description("List of modified files")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> ModifiedFiles { get; set; }

        [Category("Output")]
        [DisplayName("Added Files")]
        [Description("List of added (staged) files")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> AddedFiles { get; set; }

        [Category("Output")]
        [DisplayName("Untracked Files")]
        [Description("List of untracked files")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> UntrackedFiles { get; set; }

        [Category("Output")]
        [DisplayName("Removed Files")]
        [Description("List of removed files")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> RemovedFiles { get; set; }

        [Category("Output")]
        [DisplayName("Status Summary")]
        [Description("Summary of repository status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> StatusSummary { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled it returns at once and no output is written.
            if (Enabled != YesNo.Yes.ToString())
                return;

            try
            {
                // Ensure native libraries are available
                EnsureNativeLibrariesAvailable();

                // Get Git connection
                var gitConnection = GitConnectionInput.Get(context);
                // A null connection raises ArgumentException, which the general catch at the end
                // turns into a failure message.
                if (gitConnection == null)
                    throw new ArgumentException("Git connection is required");

                // Ensure repository is open
                gitConnection.OpenRepository();
                // Read only after OpenRepository, which the connection needs before Repository is
                // used here.
                var repository = gitConnection.Repository;

                // Configure status options
                var statusOptions = new StatusOptions
                {
                    IncludeUntracked = IncludeUntracked == YesNo.Yes.ToString(),
                    IncludeIgnored = IncludeIgnored == YesNo.Yes.ToString()
                };

                // Get repository status
                var status = repository.RetrieveStatus(statusOptions);

                // Categorize files by status
                var modifiedFiles = status.Modified.Select(item => item.FilePath).ToList();
                // Added holds files newly staged in the index; FilePath values are relative to the
                // working directory.
                var addedFiles = status.Added.Select(item => item.FilePath).ToList();
                var untrackedFiles = status.Untracked.Select(item => item.FilePath).ToList();
                var removedFiles = status.Removed.Select(item => item.FilePath).ToList();

                // IsDirty covers more states than these four lists, such as staged modifications
                // or renames, so the repository can be reported dirty while all four lists are
                // empty, giving a summary that ends at "Changes detected: ".
                var isClean = !status.IsDirty;

                // Create summary
                var summaryParts = new List<string>();
                // Only non-empty categories enter the summary, in a fixed order: modified, added,
                // untracked, removed.
                if (modifiedFiles.Count > 0)
                    summaryParts.Add($"{modifiedFiles.Count} modified");
                if (addedFiles.Count > 0)
                    summaryParts.Add($"{addedFiles.Count} added");
                if (untrackedFiles.Count > 0)
                    summaryParts.Add($"{untrackedFiles.Count} untracked");
                if (removedFiles.Count > 0)
                    summaryParts.Add($"{removedFiles.Count} removed");

                // Example: 2 modified and 1 untracked file on a dirty repository give "Changes
                // detected: 2 modified, 1 untracked".
                var statusSummary = isClean ? "Working directory is clean" : $"Changes detected: {string.Join(", ", summaryParts)}";

                // Set outputs
                IsClean.Set(context, isClean);
                ModifiedFiles.Set(context, modifiedFiles);
                AddedFiles.Set(context, addedFiles);
                UntrackedFiles.Set(context, untrackedFiles);
                RemovedFiles.Set(context, removedFiles);
                StatusSummary.Set(context, statusSummary);

                // Successful results are tracked only when TrackOutputs is Yes; errors in the
                // catch branches are tracked regardless.
                if (TrackOutputs == YesNo.Yes.ToString())
                {
                    TrackData("Git Status", statusSummary, context);
                    if (!isClean)
                    {
                        // Sent only for a dirty repository; an empty category still gets its line,
                        // with nothing after the colon.
                        TrackData("Git Status Details",
                            $"Modified: {string.Join(", ", modifiedFiles)}\n" +
                            $"Added: {string.Join(", ", addedFiles)}\n" +
                            $"Untracked: {string.Join(", ", untrackedFiles)}\n" +
                            $"Removed: {string.Join(", ", removedFiles)}", context);
                    }
                }
            }
            catch (LibGit2SharpException ex) when (ex.Message.Contains("repository") || ex.Message.Contains("not a git repository"))
            {
                // The filter matches any LibGit2Sharp message containing "repository", which
                // already covers "not a git repository"; other LibGit2Sharp errors fall through to
                // the general catch.
                string once = $"Git Status failed: Invalid or corrupted repository.\n\nPOSSIBLE SOLUTIONS:\n" +
                             $"1. Verify that the directory contains a valid Git repository\n" +
                             $"2. Check if the .git directory exists and is not corrupted\n" +
                             $"3. Ensure you have read permissions to the repository\n" +
                             $"4. Try re-cloning the repository if corruption is suspected\n\n" +
                             $"Original error: {ex.Message}";

                // Outputs are reset to a failed state, with IsClean false and empty lists rather
                // than null, so callers can read them safely when StopOnError is No.
                StatusSummary.Set(context, once);
                IsClean.Set(context, false);
                ModifiedFiles.Set(context, new List<string>());
                AddedFiles.Set(context, new List<string>());
                UntrackedFiles.Set(context, new List<string>());
                RemovedFiles.Set(context, new List<string>());
                TrackData("Git Status Error", once, context);

                // With StopOnError set to Yes, the same message is thrown wrapped around the
                // original exception; otherwise the activity completes normally with the failure
                // outputs.
                if (StopOnError == YesNo.Yes.ToString())
                    throw new Exception(once, ex);
            }
            catch (TypeInitializationException ex) when (ex.InnerException != null && ex.InnerException.Message.Contains("git2"))
            {
                // Matches a type-initializer failure whose inner message mentions git2, the form a
                // native-library load failure in LibGit2Sharp can take when
                // EnsureNativeLibrariesAvailable found no usable folder.
                string message = $"Git Status failed: LibGit2Sharp native libraries are missing or cannot be loaded.\n\n" +
                               $"SOLUTION:\n" +
                               $"Ensure that the LibGit2Sharp native libraries (git2*.dll) are available in:\n" +
                               $"1. Same directory as LibGit2Sharp.dll\n" +
                               $"2. In a 'lib' subdirectory\n" +
                               $"3. In 'runtimes/win-x64/native' or 'runtimes/win-x86/native' directories\n\n" +
                               $"Original error: {ex.InnerException.Message}";

                StatusSummary.Set(context, message);
                IsClean.Set(context, false);
                ModifiedFiles.Set(context, new List<string>());
                AddedFiles.Set(context, new List<string>());
                UntrackedFiles.Set(context, new List<string>());
                RemovedFiles.Set(context, new List<string>());
                TrackData("Git Status Error", message, context);

                if (StopOnError == YesNo.Yes.ToString())
                    throw new Exception(message, ex);
            }
            catch (Exception ex)
            {
                // Catches everything else, including the ArgumentException for a null connection,
                // and appends only one level of inner exception message.
                string message = $"Git Status failed: {ex.Message}";
                if (ex.InnerException != null)
                    message += $"\nInner Exception: {ex.InnerException.Message}";

                StatusSummary.Set(context, message);
                IsClean.Set(context, false);
                ModifiedFiles.Set(context, new List<string>());
                AddedFiles.Set(context, new List<string>());
                UntrackedFiles.Set(context, new List<string>());
                RemovedFiles.Set(context, new List<string>());
                TrackData("Git Status Error", message, context);

                // Same rethrow rule as the other branches: wrapped and rethrown only when
                // StopOnError is Yes.
                if (StopOnError == YesNo.Yes.ToString())
                    throw new Exception(message, ex);
            }
        }
    }
}
