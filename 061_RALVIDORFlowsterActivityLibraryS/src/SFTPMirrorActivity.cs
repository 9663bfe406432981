/*
 * Workflow activity that mirrors files between a local directory and a remote SFTP directory.
 * Execute reads the arguments, decrypts the password, creates a bookmark and hands the transfer to
 * a delegate run through BookmarkThread. That delegate connects an SftpClient, asks
 * SFTPMirrorHelper.CompareDirectories for the candidate files under the chosen filters, then
 * passes them to PerformMirror with the direction and mirror flag. Counters are derived from the
 * progress messages PerformMirror reports, and every output is written through BookmarkSetValue
 * keyed by the bookmark id rather than through the context. The delegate resumes the bookmark when
 * done, so the workflow continues after both success and handled failure.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Classes;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.SFTPMirror
{
    /// <summary>
    /// The Designer attribute ties this activity to SFTPMirrorDesigner; the remaining attributes
    /// place and label it in the toolbox.
    /// </summary>
    [ShowInToolbox(true)]
    [ActivityTreePath("Flowster Solutions/Filetransfer/SFTP")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.mirrorsync.png")]
    [DisplayName("SFTP Mirror")]
    [CustomDescription("Synchronizes files between local and remote directories via SFTP")]
    [Designer(typeof(SFTPMirrorDesigner))]
    public sealed class SFTPMirrorActivity : RALVIDORActivityBase
    {
        #region Params

        //Parameters - Connection
        [Category("Connection")]
        [DisplayName("SFTP Host")]
        [Description("SFTP server hostname or IP address (required)")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Host { get; set; }

        /// <summary>
        /// Defaults to 22 in the constructor; the value reaches SftpClient unchanged, so no range
        /// check happens in this class.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Port")]
        [Description("SFTP server port (default: 22, optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> Port { get; set; }

        /// <summary>
        /// Passed straight to SftpClient together with the decrypted password; Execute offers no
        /// authentication other than username and password.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Username")]
        [Description("SFTP username for authentication (required)")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Username { get; set; }

        /// <summary>
        /// A plain String rather than an argument, so it is fixed at design time; Execute treats it
        /// as TripleDES ciphertext and uses it only when PasswordBinding evaluates to null or
        /// empty.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Password")]
        [Description("SFTP password for authentication (required)")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public String Password { get; set; }

        /// <summary>
        /// When this evaluates to a non-empty string it takes precedence over Password and is
        /// decrypted with the same key, so the bound variable must hold ciphertext, not the clear
        /// password.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Password Binding")]
        [Description("Variable containing encrypted password (optional, alternative to Password)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; }

        //Parameters - Paths
        [Category("Paths")]
        [DisplayName("Local Path")]
        [Description("Local directory path for synchronization, e.g. C:\\Data\\Files (required)")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> LocalPath { get; set; }

        /// <summary>
        /// Handed to CompareDirectories and PerformMirror as given; nothing in this class
        /// normalizes slashes or checks that the directory exists.
        /// </summary>
        [Category("Paths")]
        [DisplayName("Remote Path")]
        [Description("Remote directory path on SFTP server, e.g. /home/user/files (required)")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> RemotePath { get; set; }

        //Parameters - Options
        [Category("Options")]
        [DisplayName("Direction")]
        [Description("Sync direction: 'Upload' (local→remote) or 'Download' (remote→local), default: Upload (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Direction { get; set; }

        /// <summary>
        /// Stored as YesNo text; Execute treats exactly the text of YesNo.Yes as true and any other
        /// value, including null, as false.
        /// </summary>
        [Category("Options")]
        [DisplayName("Recursive")]
        [Description("Include subdirectories in synchronization, default: Yes (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Recursive { get; set; }

        /// <summary>
        /// Same Yes/No text convention as Recursive; the resulting bool is passed to PerformMirror
        /// as mirrorMode.
        /// </summary>
        [Category("Options")]
        [DisplayName("Mirror Mode")]
        [Description("Delete files that don't exist on source side, default: No (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string MirrorMode { get; set; }

        //Parameters - Filters
        [Category("Filters")]
        [DisplayName("Filter Configuration")]
        [Description("Configure file filters for synchronization (optional)")]
        [Editor(typeof(RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Editors.SFTPMirrorFiltersEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public SFTPMirrorFilters FilterConfig { get; set; }

        //Result
        [Category("Read-Only Output")]
        [DisplayName("Files Processed")]
        [Description("Number of files analyzed during synchronization (output only)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> FilesProcessed { get; set; }

        /// <summary>
        /// Counted from progress messages, not from the file list: each message PerformMirror
        /// reports that starts with "Uploading:" adds one.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Files Uploaded")]
        [Description("Number of files uploaded during synchronization (output only)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> FilesUploaded { get; set; }

        /// <summary>
        /// Counted the same way, from messages that start with "Downloading:".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Files Downloaded")]
        [Description("Number of files downloaded during synchronization (output only)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> FilesDownloaded { get; set; }

        /// <summary>
        /// Counted from messages that start with "Deleting:"; it stays 0 when PerformMirror reports
        /// no deletions.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Files Deleted")]
        [Description("Number of files deleted during mirror operation (output only)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> FilesDeleted { get; set; }

        /// <summary>
        /// Set to "Success" after a completed run or "Failed" by the delegate's catch; it stays
        /// unset when Enabled is not Yes or when setup fails before the delegate runs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Operation result: 'Success' or 'Failed' (output only)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<String> Status { get; set; }

        /// <summary>
        /// On success holds the accumulated lines; on failure it is replaced by "Error: " plus the
        /// exception message, so lines gathered before the error are not reported.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Log")]
        [Description("Detailed operation log with progress information (output only)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<String> Log { get; set; }

        #endregion

        public SFTPMirrorActivity()
        {
            // Execute creates a bookmark, and Workflow Foundation only allows that from activities
            // that can induce idle.
            _CanInduceIdle = true;
            // Defaults are stored as the enum names, the same text Execute compares against:
            // recursion on, mirror deletion off.
            this.Recursive = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
            this.MirrorMode = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString();
            // The implicit conversion wraps the int 22 in a literal argument, so an untouched
            // activity connects on the standard SSH port.
            this.Port = 22;
            // Gives the filter editor and Execute an empty instance to start from; Execute still
            // guards against null in case the property is cleared.
            this.FilterConfig = new SFTPMirrorFilters();
        }

        /// <summary>
        /// Reads all arguments here, while the context is available, because the delegate below
        /// only uses captured local copies and never touches the context.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than the Yes text, the activity completes without
            // connecting and without setting any output.
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                // This try covers the synchronous setup; failures inside the delegate are handled
                // by the delegate's own catch.
                try
                {
                    //Get parameters
                    string host = this.Host.Get(context);
                    int port = this.Port.Get(context);
                    string username = this.Username.Get(context);
                    // A non-empty binding wins over the Password property; either string is
                    // decrypted with TripleDES using the key bytes from Globals.lsb, converted to
                    // a SecureString by Globals.GetString.
                    string binding = this.PasswordBinding.Get(context);
                    string localPath = this.LocalPath.Get(context);
                    string remotePath = this.RemotePath.Get(context);
                    // A null Direction falls back to "Upload"; any other value is passed unchanged
                    // to PerformMirror, which decides how to interpret it.
                    string direction = this.Direction.Get(context) ?? "Upload";
                    // The comparison is exact and case-sensitive: "Yes" gives true, while "yes" or
                    // null gives false.
                    bool recursive = this.Recursive == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
                    bool mirrorMode = this.MirrorMode == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
                    // A null FilterConfig becomes an empty filter object, so the debug line and
                    // the delegate can read its properties without null checks.
                    SFTPMirrorFilters filters = this.FilterConfig ?? new SFTPMirrorFilters();

                    //decrypt password
                    String password = String.IsNullOrEmpty(binding)
                        ? Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb))
                        : Decrypt.TripleDES(binding, Globals.GetString(Globals.lsb));

                    // The bookmark id ties every later BookmarkSetValue,
                    // BookmarkTrackDataWithTitle and ResumeBookmark call to this execution, so it
                    // must exist before the delegate is started.
                    string bookmarkId = this.CreateBookmark(context);

                    //Debug: Log filter configuration
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracked before the transfer starts, so the filter settings are recorded
                        // even if the connection later fails; unset nullable numbers print as
                        // empty text.
                        this.BookmarkTrackDataWithTitle(bookmarkId, "Filter Debug", 
                            $"FilePattern: '{filters.FilePattern}', " +
                            $"OlderThanDays: {filters.OlderThanDays}, " +
                            $"NewerThanDays: {filters.NewerThanDays}, " +
                            $"LargerThanMB: {filters.LargerThanMB}, " +
                            $"SmallerThanMB: {filters.SmallerThanMB}, " +
                            $"IncludeAttributes: '{filters.IncludeAttributes}', " +
                            $"ExcludeAttributes: '{filters.ExcludeAttributes}'");
                    }

                    // BookmarkThread receives the instance id, the bookmark id and the delegate
                    // that performs the transfer.
                    this.BookmarkThread(context.WorkflowInstanceId, bookmarkId, delegate
                    {
                        try
                        {
                            // These counters are captured by the progress callback below and read
                            // after PerformMirror returns.
                            List<string> log = new List<string>();
                            int filesUploaded = 0;
                            int filesDownloaded = 0;
                            int filesDeleted = 0;

                            // Only filters that are set produce a log line: empty strings and
                            // nullable values without a value are skipped.
                            log.Add($"Starting SFTP Mirror: {direction}");
                            if (!String.IsNullOrEmpty(filters.FilePattern))
                            {
                                log.Add($"File Pattern: {filters.FilePattern}");
                            }
                            if (filters.OlderThanDays.HasValue)
                            {
                                log.Add($"Older than: {filters.OlderThanDays} days");
                            }
                            if (filters.NewerThanDays.HasValue)
                            {
                                log.Add($"Newer than: {filters.NewerThanDays} days");
                            }
                            if (filters.LargerThanMB.HasValue)
                            {
                                log.Add($"Larger than: {filters.LargerThanMB} MB");
                            }
                            if (filters.SmallerThanMB.HasValue)
                            {
                                log.Add($"Smaller than: {filters.SmallerThanMB} MB");
                            }
                            if (!String.IsNullOrEmpty(filters.IncludeAttributes))
                            {
                                log.Add($"Include attributes: {filters.IncludeAttributes}");
                            }
                            if (!String.IsNullOrEmpty(filters.ExcludeAttributes))
                            {
                                log.Add($"Exclude attributes: {filters.ExcludeAttributes}");
                            }

                            // Declared outside the using block so the count is still available
                            // after the client is disposed.
                            List<FileComparisonResult> fileResults;
                            // The using block disposes the client even when Connect, the
                            // comparison or the mirror throws; the exception then goes to the
                            // catch below and the counters are discarded.
                            using (SftpClient sftp = new SftpClient(host, port, username, password))
                            {
                                // Connect must succeed first, because CompareDirectories and
                                // PerformMirror both work through this client.
                                sftp.Connect();
                                log.Add("Connected to SFTP server");

                                fileResults = 
                                    RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Classes.SFTPMirrorHelper.CompareDirectories(
                                        localPath, 
                                        remotePath, 
                                        sftp, 
                                        recursive, 
                                        filters);

                                // The same count becomes FilesProcessed, so it measures compared
                                // files, not transferred ones.
                                log.Add($"Found {fileResults.Count} files to analyze");

                                RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Classes.SFTPMirrorHelper.PerformMirror(
                                    fileResults,
                                    localPath,
                                    remotePath,
                                    sftp,
                                    direction,
                                    mirrorMode,
                                    (msg) =>
                                    {
                                        // Every message is logged, but the counters depend on
                                        // PerformMirror starting messages with exactly
                                        // "Uploading:", "Downloading:" or "Deleting:"; StartsWith
                                        // here is case- and culture-sensitive, so other wording is
                                        // logged but not counted.
                                        log.Add(msg);
                                        // Example: the messages "Uploading: a.txt" and "Deleting:
                                        // b.txt" leave filesUploaded at 1, filesDeleted at 1 and
                                        // filesDownloaded at 0.
                                        if (msg.StartsWith("Uploading:")) filesUploaded++;
                                        if (msg.StartsWith("Downloading:")) filesDownloaded++;
                                        if (msg.StartsWith("Deleting:")) filesDeleted++;
                                    });

                                // Disconnects explicitly so the log records the close; Dispose at
                                // the end of the using block still runs afterwards.
                                sftp.Disconnect();
                                log.Add("Disconnected from SFTP server");
                            }

                            //set output
                            this.BookmarkSetValue(bookmarkId, this.FilesProcessed, fileResults.Count);
                            // Outputs go through the bookmark rather than the context, which the
                            // delegate does not have.
                            this.BookmarkSetValue(bookmarkId, this.FilesUploaded, filesUploaded);
                            this.BookmarkSetValue(bookmarkId, this.FilesDownloaded, filesDownloaded);
                            this.BookmarkSetValue(bookmarkId, this.FilesDeleted, filesDeleted);
                            // Status is written only after every count, so "Success" means all
                            // counters were set.
                            this.BookmarkSetValue(bookmarkId, this.Status, "Success");
                            // Lines are joined with Environment.NewLine, one log entry per line.
                            this.BookmarkSetValue(bookmarkId, this.Log, String.Join(Environment.NewLine, log));

                            //track outputs
                            if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                // Tracking repeats the status, counts and full log only when
                                // TrackOutputs is the Yes text.
                                this.BookmarkTrackDataWithTitle(bookmarkId, "SFTP Mirror Status", "Success");
                                this.BookmarkTrackDataWithTitle(bookmarkId, "Files Statistics", 
                                    $"Processed: {fileResults.Count}, Uploaded: {filesUploaded}, Downloaded: {filesDownloaded}, Deleted: {filesDeleted}");
                                this.BookmarkTrackDataWithTitle(bookmarkId, "Operation Log", String.Join(Environment.NewLine, log));
                            }
                        }
                        catch (Exception ex)
                        {
                            // On any failure inside the delegate the counts stay unset and only
                            // Status and Log are written, with the Log holding just the exception
                            // message.
                            this.BookmarkSetValue(bookmarkId, this.Status, "Failed");
                            this.BookmarkSetValue(bookmarkId, this.Log, "Error: " + ex.Message);

                            //track outputs
                            if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.BookmarkTrackDataWithTitle(bookmarkId, "Error", ex.Message);
                            }

                            // With StopOnError set to Yes the bookmark is resumed here and the
                            // delegate returns; otherwise control falls through to the resume
                            // below, so each of these paths resumes the bookmark once.
                            if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.ResumeBookmark(bookmarkId); //allow error to be logged but progress workflow
                                return;
                            }
                        }
                        // Resuming the bookmark lets the workflow move past this activity; the
                        // success path and the error path without StopOnError both end here.
                        this.ResumeBookmark(bookmarkId);
                    });
                }
                catch (Exception ex)
                {
                    // Setup failures, such as a failed argument read or decryption, are rethrown
                    // only when StopOnError is Yes; otherwise they are swallowed and no output is
                    // set.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw ex; //forward this exception
                    }
                }
            }
        }
    }
}
