/*
 * Stages changes in a Git repository as a workflow activity, using LibGit2Sharp on a connection
 * passed in from an earlier Git activity. Before it touches the repository, it points LibGit2Sharp
 * at a folder that holds the native git2 library, and a static flag keeps that probe to once per
 * process. Execute then does one of two things. It either stages every modified file, optionally
 * adds untracked ones and removes missing ones from the index, or it works through a
 * semicolon-separated list of paths and turns absolute paths into repository-relative ones. The
 * index is written once at the end, and a count and a message go to the outputs.
 */
using System;
using System.Activities;
using System.Linq;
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
    /// the names of YesNoEditor.YesNo, so any stored value other than the exact Yes name counts as
    /// not Yes.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.Git_16.png")]
    [DisplayName("Git Add")]
    [CustomDescription("Adds files to the Git staging area")]
    [ActivityTreePath("Flowster Solutions/DevOps/Git")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Git.Designers.GitAddDesigner))]
    [ShowInToolbox(true)]
    public sealed class GitAdd : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Shared by every GitAdd instance in the process. It is set to true even when no folder
        /// held a git2 library or the probe threw, so the directory scan is attempted once and
        /// later calls return at once.
        /// </summary>
        private static bool _nativeLibrariesInitialized = false;

        #region Constructor

        /// <summary>
        /// Probing here means the native path is configured as soon as the activity object is
        /// created, before Execute runs.
        /// </summary>
        public GitAdd()
        {
            EnsureNativeLibrariesAvailable();
        }

        /// <summary>
        /// Checks folders under this assembly's own directory in a fixed order: lib,
        /// runtimes/win-x64/native, runtimes/win-x86/native, NativeBinaries, then the directory
        /// itself. The first folder holding a file that matches git2*.dll is handed to
        /// GlobalSettings.NativeLibraryPath. If both runtime folders exist, x64 wins because it is
        /// checked first. No error leaves this method.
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
                    // The existence check guards GetFiles, which throws for a folder that does not
                    // exist.
                    if (System.IO.Directory.Exists(nativePath))
                    {
                        var gitFiles = System.IO.Directory.GetFiles(nativePath, "git2*.dll");
                        if (gitFiles.Length > 0)
                        {
                            try
                            {
                                // break ends the scan at the first folder the setter accepts. If
                                // the setter throws, the empty catch lets the loop go on to the
                                // next candidate.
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

                // Reached whether or not a folder was found. A missing native library therefore
                // only shows up once LibGit2Sharp is used in Execute, where the
                // TypeInitializationException handler reports it.
                _nativeLibrariesInitialized = true;
            }
            catch
            {
                // Any failure while scanning, such as an unreadable directory, also marks probing
                // as done, so it is not retried on the next call.
                _nativeLibrariesInitialized = true;
            }
        }
        #endregion

        #region Parameters

        /// <summary>
        /// When Yes, this mode takes precedence and FilePaths is not read at all.
        /// </summary>
        [Category("Options")]
        [DisplayName("Add All Files")]
        [Description("Add all modified and new files to staging area")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public string AddAllFiles { get; set; } = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString();

        /// <summary>
        /// Only consulted when AddAllFiles is Yes. It defaults to Yes, so untracked files are
        /// staged unless this is switched off.
        /// </summary>
        [Category("Options")]
        [DisplayName("Include Untracked")]
        [Description("Include untracked files when adding all files")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(ExtendedPropertyValueEditor))]
        public string IncludeUntracked { get; set; } = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();

        /// <summary>
        /// Execute calls OpenRepository on this object and then reads its Repository property. A
        /// null value ends in the general error handler.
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
        /// Entries are split on ';', trimmed, and blanks are dropped, so "a.txt; ;b.txt" yields
        /// a.txt and b.txt. Each entry may be relative to the repository root or an absolute path
        /// under the working directory.
        /// </summary>
        [Category("Files")]
        [DisplayName("File Paths")]
        [Description("Specific file paths to add (semicolon-separated, optional)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePaths { get; set; }

        [Category("Output")]
        [DisplayName("Add Result")]
        [Description("Result message of the add operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> AddResult { get; set; }

        /// <summary>
        /// Counts files staged plus index entries removed for deleted files. Every error handler
        /// sets it to 0.
        /// </summary>
        [Category("Output")]
        [DisplayName("Files Added Count")]
        [Description("Number of files added to staging area")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> FilesAddedCount { get; set; }
        #endregion

        #region Code
        /// <summary>
        /// Does nothing, and sets no outputs, unless Enabled is Yes. Validation errors are thrown
        /// inside the try, so the catch chain below turns them into result messages too. The
        /// filters are tried top to bottom, so a LibGit2Sharp message containing both "path" and
        /// "index" is reported as a path problem.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    EnsureNativeLibrariesAvailable();

                    var gitConnection = GitConnectionInput.Get(context);
                    var filePaths = FilePaths.Get(context);

                    // Checked before OpenRepository, so a missing connection never touches the
                    // repository. Its message contains none of the filter words, so the general
                    // handler reports it.
                    if (gitConnection == null)
                    {
                        throw new ArgumentException("Git connection is required");
                    }

                    // OpenRepository has to run first so that Repository is available on the next
                    // line.
                    gitConnection.OpenRepository();
                    var repo = gitConnection.Repository;

                    int filesAdded = 0;

                    // The status snapshot is taken once and drives all three loops, so changes
                    // made to the working tree after RetrieveStatus are not picked up.
                    if (AddAllFiles == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Add all modified files and optionally untracked files
                        var status = repo.RetrieveStatus();

                        // Add modified files
                        foreach (var item in status.Modified)
                        {
                            repo.Index.Add(item.FilePath);
                            filesAdded++;
                        }

                        // Add untracked files if requested
                        if (IncludeUntracked == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            foreach (var item in status.Untracked)
                            {
                                repo.Index.Add(item.FilePath);
                                filesAdded++;
                            }
                        }

                        // Handle missing files (deleted files) - these should be REMOVED from index, not added
                        foreach (var item in status.Missing)
                        {
                            // Deletions are still counted in filesAdded, so the reported total
                            // mixes additions and removals.
                            repo.Index.Remove(item.FilePath);
                            filesAdded++;
                        }
                    }
                    else if (!string.IsNullOrEmpty(filePaths))
                    {
                        // Add specific files
                        var paths = filePaths.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                           .Select(p => p.Trim())
                                           .Where(p => !string.IsNullOrEmpty(p));

                        // Paths are processed in the given order, and a duplicate entry is
                        // processed and counted again.
                        foreach (var path in paths)
                        {
                            // Normalize and validate the path for LibGit2Sharp
                            var normalizedPath = path;

                            // Handle various path scenarios for LibGit2Sharp
                            if (System.IO.Path.IsPathRooted(path))
                            {
                                // For absolute paths, compute relative path from repository root
                                var repoPath = repo.Info.WorkingDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar);

                                // A case-insensitive prefix test against the working directory
                                // with its trailing separator removed; any other absolute path is
                                // rejected.
                                if (path.StartsWith(repoPath, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Example: working directory C:\repo\ trims to C:\repo (7
                                    // chars). C:\repo\src\a.cs (16 chars) passes 8 < 16, and
                                    // Substring(8) gives src\a.cs, which becomes src/a.cs below.
                                    // Exactly C:\repo becomes ".". C:\repo\ (8 chars) matches
                                    // neither branch and throws.
                                    var startIndex = repoPath.Length;
                                    if (startIndex + 1 < path.Length)
                                    {
                                        normalizedPath = path.Substring(startIndex + 1);
                                    }
                                    else if (path.Length == repoPath.Length)
                                    {
                                        // This is the repository root itself
                                        normalizedPath = ".";
                                    }
                                    else
                                    {
                                        // Path is within repo but something went wrong in calculation
                                        throw new ArgumentException($"Invalid file path '{path}' - path appears to be within repository root but is malformed");
                                    }
                                }
                                else
                                {
                                    // Absolute path is outside repository
                                    throw new ArgumentException($"File path '{path}' is outside the repository directory '{repoPath}'");
                                }
                            }

                            // Normalize path separators (LibGit2Sharp uses forward slashes)
                            normalizedPath = normalizedPath.Replace('\\', '/');

                            // Check if the file exists before trying to add it, or if it's a deleted file that should be removed from index
                            try
                            {
                                // First check if file exists in working directory
                                var fullFilePath = System.IO.Path.Combine(repo.Info.WorkingDirectory, normalizedPath);
                                // Existence is checked by joining the working directory with the
                                // relative, forward-slash path. A file that exists is staged;
                                // anything else is treated as a possible deletion.
                                if (System.IO.File.Exists(fullFilePath))
                                {
                                    repo.Index.Add(normalizedPath);
                                    filesAdded++;

                                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        TrackData("Git Add", $"Added file: {normalizedPath}", context);
                                    }
                                }
                                else if (!System.IO.File.Exists(fullFilePath))
                                {
                                    // File doesn't exist - this might be a deleted file that needs to be removed from index
                                    // Try to remove it from index (this will handle deleted files)
                                    try
                                    {
                                        // If Remove throws a LibGit2SharpException, the inner
                                        // catch logs the path as skipped, and it is not counted.
                                        repo.Index.Remove(normalizedPath);
                                        filesAdded++;

                                        if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            TrackData("Git Add", $"Removed deleted file from index: {normalizedPath}", context);
                                        }
                                    }
                                    catch (LibGit2SharpException)
                                    {
                                        // If the file is not in the index either, just skip it
                                        if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            TrackData("Git Add", $"File not found and not in index, skipping: {normalizedPath}", context);
                                        }
                                    }
                                }
                            }
                            catch (LibGit2SharpException fileEx)
                            {
                                // Any other LibGit2Sharp failure for this path is rewrapped as an
                                // InvalidOperationException naming the path. That type passes the
                                // LibGit2Sharp-specific filters and lands in the general handler,
                                // which appends the original message as the inner exception.
                                throw new InvalidOperationException($"Failed to add file '{normalizedPath}' to Git index: {fileEx.Message}", fileEx);
                            }
                        }
                    }
                    else
                    {
                        // Reached when AddAllFiles is not Yes and FilePaths is null or empty. Its
                        // message contains "path", so the invalid-path handler reports it.
                        throw new ArgumentException("Either specify file paths or enable 'Add All Files' option");
                    }

                    // Write the index to persist changes
                    repo.Index.Write();

                    // Set outputs
                    FilesAddedCount.Set(context, filesAdded);
                    // Both outputs are set only after Index.Write has returned. The wording says
                    // "added" even when some entries were removals.
                    AddResult.Set(context, $"Successfully added {filesAdded} file(s) to staging area");

                    // Track the operation
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Git Add", $"Added {filesAdded} file(s) to staging area", context);
                    }
                }
                catch (LibGit2SharpException gitEx) when (gitEx.Message.Contains("path") || gitEx.Message.Contains("file not found"))
                {
                    // Filters match substrings of the library's message text with an ordinal,
                    // case-sensitive Contains, so different wording in an exception changes which
                    // handler runs.
                    var gitErrorMessage = $"Git Add failed: File or path not found.\n\nPOSSIBLE SOLUTIONS:\n" +
                                         $"1. Verify that the specified file paths exist\n" +
                                         $"2. Check if the paths are relative to the repository root\n" +
                                         $"3. Ensure the files are within the repository directory\n" +
                                         $"4. Use 'Add All Files' option to add all changed files automatically\n\n" +
                                         $"Original error: {gitEx.Message}";

                    // Every handler sets both outputs and records the error with TrackData whether
                    // or not TrackOutputs is Yes.
                    AddResult.Set(context, gitErrorMessage);
                    FilesAddedCount.Set(context, 0);
                    TrackData("Git Add Error", gitErrorMessage, context);

                    // With StopOnError set to Yes, the error is rethrown as a plain Exception
                    // carrying the composed text, with the original as inner exception. Otherwise
                    // the activity completes normally and only the outputs show the failure.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(gitErrorMessage, gitEx);
                    }
                }
                catch (LibGit2SharpException gitEx) when (gitEx.Message.Contains("index") || gitEx.Message.Contains("staging"))
                {
                    var gitErrorMessage = $"Git Add failed: Issues with the staging area.\n\nPOSSIBLE SOLUTIONS:\n" +
                                         $"1. Check if the repository index is corrupted\n" +
                                         $"2. Verify write permissions to the repository\n" +
                                         $"3. Ensure the repository is in a valid state\n" +
                                         $"4. Try refreshing the Git connection\n\n" +
                                         $"Original error: {gitEx.Message}";

                    AddResult.Set(context, gitErrorMessage);
                    FilesAddedCount.Set(context, 0);
                    TrackData("Git Add Error", gitErrorMessage, context);

                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(gitErrorMessage, gitEx);
                    }
                }
                catch (System.TypeInitializationException typeEx) when (typeEx.InnerException != null && typeEx.InnerException.Message.Contains("git2"))
                {
                    // Chosen when a type initializer fails and the inner message mentions git2.
                    // The folders suggested here are among those EnsureNativeLibrariesAvailable
                    // scans.
                    var detailedMessage = $"Git Add failed: LibGit2Sharp native libraries are missing or cannot be loaded.\n\n" +
                                         $"SOLUTION:\n" +
                                         $"Ensure that the LibGit2Sharp native libraries (git2*.dll) are available in:\n" +
                                         $"1. Same directory as LibGit2Sharp.dll\n" +
                                         $"2. In a 'lib' subdirectory\n" +
                                         $"3. In 'runtimes/win-x64/native' or 'runtimes/win-x86/native' directories\n\n" +
                                         $"Original error: {typeEx.InnerException.Message}";

                    AddResult.Set(context, detailedMessage);
                    FilesAddedCount.Set(context, 0);
                    TrackData("Git Add Error", detailedMessage, context);

                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(detailedMessage, typeEx);
                    }
                }
                catch (ArgumentException argEx) when (argEx.Message.Contains("startIndex") || argEx.Message.Contains("path") || argEx.Message.Contains("Invalid file path"))
                {
                    // Besides the messages thrown above, this filter takes any ArgumentException
                    // from framework calls whose message contains "path" or "startIndex".
                    var pathErrorMessage = $"Git Add failed: Invalid file path.\n\nPOSSIBLE SOLUTIONS:\n" +
                                          $"1. Verify that the specified file paths are correct\n" +
                                          $"2. Ensure paths are either relative to repository root or absolute paths within the repository\n" +
                                          $"3. Check that file paths don't contain invalid characters\n" +
                                          $"4. Use forward slashes (/) or double backslashes (\\\\) in file paths\n" +
                                          $"5. Use 'Add All Files' option to add all changed files automatically\n\n" +
                                          $"Original error: {argEx.Message}";

                    AddResult.Set(context, pathErrorMessage);
                    FilesAddedCount.Set(context, 0);
                    TrackData("Git Add Error", pathErrorMessage, context);

                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(pathErrorMessage, argEx);
                    }
                }
                catch (Exception ex)
                {
                    // Catches everything the filters above let through. Only one level of inner
                    // exception message is appended.
                    var errorMessage = $"Git Add failed: {ex.Message}";
                    if (ex.InnerException != null)
                    {
                        errorMessage += $"\nInner Exception: {ex.InnerException.Message}";
                    }

                    AddResult.Set(context, errorMessage);
                    FilesAddedCount.Set(context, 0);
                    TrackData("Git Add Error", errorMessage, context);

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
