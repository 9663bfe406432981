/* SMB Mirror Activity */

#pragma warning disable 1591

namespace RALVIDOR.Flowster.ActivityLibrary.SMBMirror
{
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Net;
    using System.Threading;
    using RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Helpers;
    using RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Editors;
    using RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Designers;
    using Cryptography = RALVIDOR.Helpers.Cryptography;

    /// <summary>
    /// SMB Mirror Activity - Synchronizes files between SMB shares and local/UNC directories
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mirrorsync.png")]
    [DisplayName("SMB Mirror")]
    [CustomDescriptionAttribute("Synchronizes files between SMB shares or local and SMB directories")]
    [ActivityTreePathAttribute(@"Flowster Solutions/Filetransfer/SMB")]
    [Designer(typeof(SMBMirrorDesigner))]
	[ShowInToolboxAttribute(true)]
	public sealed class SMBMirrorActivity : RALVIDORActivityBase
	{
        /// <summary>
        /// Used only when a source password also resolves to a non-empty value; otherwise no source
        /// credential is built.
        /// </summary>
        [Category("Source Authentication")]
        [DisplayName("Source Username")]
        [Description("SMB username for source path authentication (optional for local paths)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SourceUsername { get; set; }

        /// <summary>
        /// A plain design-time string rather than an argument. Execute decrypts it with TripleDES,
        /// and only when Source Password Binding is empty.
        /// </summary>
        [Category("Source Authentication")]
        [DisplayName("Source Password")]
        [Description("SMB password for source path authentication (optional for local paths)")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string SourcePassword { get; set; }

        /// <summary>
        /// Takes precedence over Source Password when non-empty. Its value is decrypted with the
        /// same key as the direct password.
        /// </summary>
        [Category("Source Authentication")]
        [DisplayName("Source Password Binding")]
        [Description("Variable containing encrypted password for source (optional, alternative to Source Password)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SourcePasswordBinding { get; set; }

        /// <summary>
        /// Used only when a target password also resolves; otherwise the target credential stays
        /// null.
        /// </summary>
        [Category("Target Authentication")]
        [DisplayName("Target Username")]
        [Description("SMB username for target path authentication (optional for local paths)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TargetUsername { get; set; }

        /// <summary>
        /// Decrypted at run time, and only when Target Password Binding evaluates to null or empty.
        /// </summary>
        [Category("Target Authentication")]
        [DisplayName("Target Password")]
        [Description("SMB password for target path authentication (optional for local paths)")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string TargetPassword { get; set; }

        /// <summary>
        /// When non-empty, this value is decrypted and Target Password is ignored.
        /// </summary>
        [Category("Target Authentication")]
        [DisplayName("Target Password Binding")]
        [Description("Variable containing encrypted password for target (optional, alternative to Target Password)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TargetPasswordBinding { get; set; }

        /// <summary>
        /// Passed unchanged to CompareDirectories and PerformMirror, and also written into the
        /// first log line.
        /// </summary>
        [Category("Paths")]
        [DisplayName("Source Path")]
        [Description("Source directory path (local or UNC), e.g. C:\\Data or \\\\server\\share\\folder (required)")]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SourcePath { get; set; }

        /// <summary>
        /// Passed unchanged to CompareDirectories and PerformMirror together with the target
        /// credentials.
        /// </summary>
        [Category("Paths")]
        [DisplayName("Target Path")]
        [Description("Target directory path (local or UNC), e.g. C:\\Backup or \\\\server\\share\\backup (required)")]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TargetPath { get; set; }

        /// <summary>
        /// Compared case-sensitively with the text of YesNo.Yes, so any other value, including
        /// null, turns recursion off.
        /// </summary>
        [Category("Options")]
        [DisplayName("Recursive")]
        [Description("Include subdirectories in synchronization, default: Yes (optional)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Recursive { get; set; }

        /// <summary>
        /// Only the exact text of YesNo.Yes turns this on. The flag is passed to PerformMirror,
        /// which decides what to delete.
        /// </summary>
        [Category("Options")]
        [DisplayName("Mirror Mode")]
        [Description("Delete files in target that don't exist in source, default: No (optional)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string MirrorMode { get; set; }

        /// <summary>
        /// Read directly in Execute rather than evaluated from the context. If it is null, an empty
        /// SMBMirrorFilters is used.
        /// </summary>
        [Category("Filters")]
        [DisplayName("Filter Configuration")]
        [Description("Configure file filters for synchronization (optional)")]
        [Editor(typeof(SMBMirrorFiltersEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public SMBMirrorFilters FilterConfig { get; set; }

        [Browsable(false)]
        public InArgument<string> FilePattern { get; set; }

        [Browsable(false)]
        public InArgument<string> IncludeAttributes { get; set; }

        [Browsable(false)]
        public InArgument<string> ExcludeAttributes { get; set; }

        [Browsable(false)]
        public InArgument<int?> OlderThanDays { get; set; }

        [Browsable(false)]
        public InArgument<int?> NewerThanDays { get; set; }

        [Browsable(false)]
        public InArgument<double?> LargerThanMB { get; set; }

        [Browsable(false)]
        public InArgument<double?> SmallerThanMB { get; set; }

        /// <summary>
        /// Set to the number of comparison results, which includes files that were neither copied
        /// nor deleted.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Files Processed")]
        [Description("Number of files analyzed during synchronization (output only)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> FilesProcessed { get; set; }

        /// <summary>
        /// Counted by the mirror callback, which adds one for each message that starts with
        /// "Copying:".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Files Copied")]
        [Description("Number of files copied during synchronization (output only)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> FilesCopied { get; set; }

        /// <summary>
        /// Counted by the mirror callback, which adds one for each message that starts with
        /// "Deleting:".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Files Deleted")]
        [Description("Number of files deleted during mirror operation (output only)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> FilesDeleted { get; set; }

        /// <summary>
        /// Written only from the background thread. When Enabled is not Yes, or an error occurs
        /// before the thread starts, it is never set.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Operation result: 'Success' or 'Failed' (output only)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        /// <summary>
        /// On success this holds every log line joined by newlines. On failure it holds only the
        /// error message.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Log")]
        [Description("Detailed operation log with progress information (output only)")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Log { get; set; }
		
		/// <summary>
        /// Public Class Constructor
        /// </summary>
		public SMBMirrorActivity() : base()
        {
            // Set because Execute ends by waiting on a bookmark that the background thread
            // resumes.
            _CanInduceIdle = true;
            // Defaults are stored as the text of the YesNo values, because Execute compares them
            // as strings.
            Recursive = YesNo.Yes.ToString();
            MirrorMode = YesNo.No.ToString();
            // Gives the filters editor an existing object to open, even before anything has been
            // configured.
            FilterConfig = new SMBMirrorFilters();
        }

        /// <summary>
        /// Execute Method for running functionality
        /// </summary>
        /// <param name="context">Activity Context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When disabled, no argument is read, no bookmark is created and no output is set.
            if (Enabled == YesNo.Yes.ToString())
            {
                // Catches failures in the synchronous part: reading arguments, decryption,
                // creating the bookmark and starting the thread. Errors inside the thread are
                // handled by the thread's own catch.
                try
                {
                    // Get input parameters
                    string sourceUsername = SourceUsername.Get(context);
                    // Bindings are evaluated here on the workflow thread, because the lambda
                    // captures plain locals and does not use the context.
                    string sourcePasswordBinding = SourcePasswordBinding.Get(context);
                    string targetUsername = TargetUsername.Get(context);
                    string targetPasswordBinding = TargetPasswordBinding.Get(context);

                    // Both paths are captured by the thread lambda along with the credentials and
                    // filters built below.
                    string sourcePath = SourcePath.Get(context);
                    string targetPath = TargetPath.Get(context);

                    // Convert string enums to boolean
                    bool recursive = Recursive == YesNo.Yes.ToString();
                    // Example: MirrorMode "yes" in lower case gives false, because the comparison
                    // is exact.
                    bool mirrorMode = MirrorMode == YesNo.Yes.ToString();

                    // Get filter configuration or create default
                    SMBMirrorFilters filters = FilterConfig ?? new SMBMirrorFilters();

                    // Resolve actual password - use binding if set, otherwise use direct password
                    string resolvedSourcePassword = null;
                    // Binding first, then the direct password. If SourcePasswordBinding is "abc"
                    // and SourcePassword is "xyz", only "abc" is decrypted. If both are empty, the
                    // password stays null.
                    if (!string.IsNullOrEmpty(sourcePasswordBinding))
                    {
                        // A new key SecureString is built from Globals.lsb for each decryption
                        // call.
                        resolvedSourcePassword = Cryptography.Decrypt.TripleDES(sourcePasswordBinding, Helpers.Globals.GetString(Helpers.Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(SourcePassword))
                    {
                        // Reached only when the binding evaluated to null or empty.
                        resolvedSourcePassword = Cryptography.Decrypt.TripleDES(SourcePassword, Helpers.Globals.GetString(Helpers.Globals.lsb));
                    }

                    // This mirrors the source resolution, with the binding taking precedence over
                    // the direct property.
                    string resolvedTargetPassword = null;
                    // If both target values are empty, resolvedTargetPassword stays null and no
                    // target credential is built.
                    if (!string.IsNullOrEmpty(targetPasswordBinding))
                    {
                        resolvedTargetPassword = Cryptography.Decrypt.TripleDES(targetPasswordBinding, Helpers.Globals.GetString(Helpers.Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(TargetPassword))
                    {
                        // Uses the same key table as the source password.
                        resolvedTargetPassword = Cryptography.Decrypt.TripleDES(TargetPassword, Helpers.Globals.GetString(Helpers.Globals.lsb));
                    }

                    // Build credentials
                    NetworkCredential sourceCredentials = null;
                    // Both username and decrypted password must be non-empty. A username with no
                    // password gives null credentials, which are passed on as they are.
                    if (!string.IsNullOrEmpty(sourceUsername) && !string.IsNullOrEmpty(resolvedSourcePassword))
                    {
                        sourceCredentials = new NetworkCredential(sourceUsername, resolvedSourcePassword);
                    }

                    NetworkCredential targetCredentials = null;
                    // This applies the same rule as for the source: a credential is built only
                    // when both parts are present.
                    if (!string.IsNullOrEmpty(targetUsername) && !string.IsNullOrEmpty(resolvedTargetPassword))
                    {
                        targetCredentials = new NetworkCredential(targetUsername, resolvedTargetPassword);
                    }

                    // Create bookmark for async execution
                    string bookmarkId = CreateBookmark(context);

                    // Track debug information
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        // Written before the thread starts, so these filter values are tracked
                        // even if the synchronization later fails.
                        BookmarkTrackDataWithTitle(bookmarkId, "Filter Debug",
                            $"FilePattern: '{filters.FilePattern}', " +
                            $"ExcludeFilePattern: '{filters.ExcludeFilePattern}', " +
                            $"OlderThanDays: {filters.OlderThanDays}, " +
                            $"NewerThanDays: {filters.NewerThanDays}, " +
                            $"LargerThanMB: {filters.LargerThanMB}, " +
                            $"SmallerThanMB: {filters.SmallerThanMB}, " +
                            $"IncludeAttributes: '{filters.IncludeAttributes}', " +
                            $"ExcludeAttributes: '{filters.ExcludeAttributes}'");
                    }

                    // The lambda runs the comparison and copy work. Every output is set through
                    // BookmarkSetValue before ResumeBookmark, so the values are in place when the
                    // workflow continues.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                    {
                        // A failure in here cannot reach the outer catch, because that catch has
                        // already finished on the workflow thread.
                        try
                        {
                            // The log and counters are local to this run and are written to the
                            // outputs only at the end.
                            List<string> log = new List<string>();
                            int filesCopied = 0;
                            // Incremented only inside the PerformMirror callback.
                            int filesDeleted = 0;

                            // Log start
                            log.Add($"Starting SMB Mirror: {sourcePath} → {targetPath}");
                            log.Add($"Recursive: {recursive}, Mirror Mode: {mirrorMode}");
                            // Each filter line is logged only when that filter is set. Strings
                            // must be non-empty; numbers must be non-null.
                            if (!string.IsNullOrEmpty(filters.FilePattern)) log.Add($"Include File Pattern: {filters.FilePattern}");
                            if (!string.IsNullOrEmpty(filters.ExcludeFilePattern)) log.Add($"Exclude File Pattern: {filters.ExcludeFilePattern}");
                            // A value of zero still counts as set and is logged.
                            if (filters.OlderThanDays != null) log.Add($"Older than: {filters.OlderThanDays} days");
                            if (filters.NewerThanDays != null) log.Add($"Newer than: {filters.NewerThanDays} days");
                            if (filters.LargerThanMB != null) log.Add($"Larger than: {filters.LargerThanMB} MB");
                            if (filters.SmallerThanMB != null) log.Add($"Smaller than: {filters.SmallerThanMB} MB");
                            if (!string.IsNullOrEmpty(filters.IncludeAttributes)) log.Add($"Include attributes: {filters.IncludeAttributes}");
                            if (!string.IsNullOrEmpty(filters.ExcludeAttributes)) log.Add($"Exclude attributes: {filters.ExcludeAttributes}");

                            // Compare directories
                            List<FileComparisonResult> comparisonResults = SMBMirrorHelper.CompareDirectories(
                                sourcePath, targetPath, recursive, sourceCredentials, targetCredentials, filters);

                            // This count includes files that are later skipped, and it is the
                            // value written to FilesProcessed.
                            log.Add($"Found {comparisonResults.Count} files to analyze");

                            // Perform mirror operation
                            SMBMirrorHelper.PerformMirror(comparisonResults, sourcePath, targetPath, mirrorMode,
                                sourceCredentials, targetCredentials, (message) =>
                                {
                                    // Every message is logged. The counters depend on the exact
                                    // prefixes "Copying:" and "Deleting:", so changing the message
                                    // text in the helper changes the counts.
                                    log.Add(message);
                                    if (message.StartsWith("Copying:")) filesCopied++;
                                    if (message.StartsWith("Deleting:")) filesDeleted++;
                                });

                            // Set outputs
                            BookmarkSetValue(bookmarkId, FilesProcessed, comparisonResults.Count);
                            // Both counts reflect only the callback messages received before
                            // PerformMirror returned.
                            BookmarkSetValue(bookmarkId, FilesCopied, filesCopied);
                            BookmarkSetValue(bookmarkId, FilesDeleted, filesDeleted);
                            BookmarkSetValue(bookmarkId, Status, "Success");
                            // Lines are joined with Environment.NewLine. For example, three
                            // entries give two line breaks.
                            BookmarkSetValue(bookmarkId, Log, string.Join(Environment.NewLine, log));

                            // Track outputs
                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                // Tracking repeats values already set as outputs, and happens only
                                // when TrackOutputs is Yes.
                                BookmarkTrackDataWithTitle(bookmarkId, "SMB Mirror Status", "Success");
                                BookmarkTrackDataWithTitle(bookmarkId, "Files Statistics",
                                    $"Processed: {comparisonResults.Count}, Copied: {filesCopied}, Deleted: {filesDeleted}");
                                BookmarkTrackDataWithTitle(bookmarkId, "Operation Log",
                                    string.Join(Environment.NewLine, log));
                            }
                        }
                        catch (Exception ex)
                        {
                            // FilesProcessed, FilesCopied and FilesDeleted are not set on this
                            // path.
                            BookmarkSetValue(bookmarkId, Status, "Failed");
                            // This replaces the whole log with the error message, so the progress
                            // lines collected so far are not kept.
                            BookmarkSetValue(bookmarkId, Log, $"Error: {ex.Message}");

                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                BookmarkTrackDataWithTitle(bookmarkId, "Error", ex.Message);
                            }

                            // The bookmark is resumed in both cases. With StopOnError set to Yes
                            // it is resumed here and the method returns; otherwise the call after
                            // the catch resumes it.
                            if (StopOnError == YesNo.Yes.ToString())
                            {
                                ResumeBookmark(bookmarkId);
                                return;
                            }
                        }

                        // Reached after success, or after a failure when StopOnError is not Yes.
                        // It must follow the BookmarkSetValue calls so the outputs are already
                        // set.
                        ResumeBookmark(bookmarkId);
                    }));
                }
                catch (Exception ex)
                {
                    // With StopOnError set to Yes, the error is wrapped with the original as its
                    // inner exception and rethrown. Otherwise it is swallowed and no output is
                    // set.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception($"SMB Mirror Activity failed: {ex.Message}", ex);
                    }
                }
            }
        }
	}
}
