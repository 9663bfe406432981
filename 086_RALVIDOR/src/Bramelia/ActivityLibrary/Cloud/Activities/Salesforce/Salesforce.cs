/*
 * Workflow activities that work against a Salesforce connection: one downloads a stored file
 * version to a local folder, one lists the updateable object types, one lists stored file versions
 * with their details, and one uploads a local file as a new document or a new version. Each
 * Execute has the same shape: it returns early unless Enabled is Yes, gets an SforceService from
 * the session argument through Utils.PersistanceConnectionCheck, does its work, sets its out
 * arguments, optionally records tracking data and then hands the service to Utils.CloseConnection.
 * The helper methods report their result as a string, where bool.TrueString means success and any
 * other text is an error message that Execute tracks. Record fields are read from the Any array by
 * position, so each index depends on the order of the field list in the matching query or retrieve
 * call. Any exception becomes a tracked message and is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Salesforce;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Salesforce
{
    #region Download File
    /// <summary>
    /// An activity that downloads files from Salesforce accounts
    /// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [DisplayName("Download File")]
    [CustomDescription("Downloads the specified Salesforce file.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Salesforce")]
    [ShowInToolbox(true)]
    [Designer(typeof(DownloadFileDesigner))]
    public sealed class DownloadFile : RALVIDORActivityBase
    {
        /// <summary>
        /// Parameter class constructor
        /// </summary>
        public DownloadFile()
        {

        }

        /// <summary>
        /// Gets or sets the session.
        /// </summary>
        /// <value>
        /// The session.
        /// </value>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Salesforce Connection. The Output from Connect To Salesforce activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }


        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        /// <value>
        /// The filename.
        /// </value>
        [Category("Parameters")]
        [DisplayName("File Name")]
        [Description("Write the file name which you wish to download from the existing Salesforce account, followed by its extension.  If no Id is entered, the latest version of the file is downloaded. E.g. myFile.txt")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> filename { get; set; }

        /// <summary>
        /// Gets or sets the file id.
        /// </summary>
        /// <value>
        /// The file id.
        /// </value>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Id")]
        [Description("Write the Id for the file from the existing Salesforce account, which you wish to download. If you enter a value for this parameter, the 'File Name' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> FileId { get; set; }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Destination Folder Path")]
        [Description("Choose the path of the folder where you wish to download the file.")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// Gets or sets the output.
        /// </summary>
        /// <value>
        /// The output.
        /// </value>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs Full path")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputPath { get; set; }


        /// <summary>
        /// Gets or sets the output status.
        /// </summary>
        /// <value>
        /// The output status.
        /// </value>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the item was downloaded successfully then TRUE, otherwise FALSE.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Activity execution method
        /// </summary>
        /// <param name="context"></param>
        /// <exception cref="Exception"></exception>
        protected override void Execute(NativeActivityContext context)
        {
            #region Activity disabled
            // The activity is skipped when Enabled holds anything other than the Yes name; no
            // output is set and no connection is opened.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            #endregion

            // Every failure in this block, including a missing folder or a failed query, ends in
            // the catch below instead of leaving the activity directly.
            try
            {

                // Local variables
                var status = false;
                // file holds the local destination path reported as OutputPath, set only when a
                // record matches.
                var file = string.Empty;
                // path receives the helper's result string, which is bool.TrueString on success or
                // an error message otherwise; it stays empty when no record matches.
                var path = string.Empty;

                // The destination folder is checked before any Salesforce call, so a bad folder
                // fails without contacting the service.
                if (!Directory.Exists(FolderPath.Get(context).ToString()))
                {
                    // This goes to the catch, which turns it into the tracked "An error has
                    // occurred" message.
                    throw new Exception("The specified destination path could not be found.");
                }

                // Connect to Persistence Server | Get service
                SforceService service = Utils.PersistanceConnectionCheck(session.Get(context));

                // If the 'FileId' exists, then ignore the FileName.
                if (!string.IsNullOrEmpty(FileId.Get(context)))
                {
                    // This branch takes precedence: when FileId has text the filename argument is
                    // never read. The fields are listed in this order because the loop reads the
                    // first returned element as the value matched against FileId and the second as
                    // the client file name.
                    var q = "Select Id, PathOnClient from ContentVersion";

                    // Records are scanned one by one on the client; only the first match is
                    // downloaded because of the break, and when nothing matches path stays empty.
                    foreach (var sObject in service.query(q).records)
                    {
                        // String == is an ordinal comparison, so case and any surrounding spaces
                        // must match exactly.
                        if (sObject.Any[0].InnerText == FileId.Get(context))
                        {
                            // Only the record Id is passed; downloadFile retrieves the content and
                            // the file name again by that Id instead of using this query's fields.
                            path = downloadFile(service, FolderPath.Get(context), sObject.Id);
                            // Combines the folder with the record's client file name, the same
                            // name downloadFile resolves against that folder when it writes.
                            file = Path.Combine(FolderPath.Get(context), sObject.Any[1].InnerText);
                            break;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(filename.Get(context)))
                {
                    // Runs only when FileId is empty; it needs the same field order as the Id
                    // branch because the second element is matched against filename.
                    var q = "Select Id, PathOnClient from ContentVersion";

                    foreach (var sObject in service.query(q).records)
                    {
                        // Exact, case-sensitive match on the full client file name with its
                        // extension, so "report.pdf" matches neither "Report.pdf" nor "report".
                        if (sObject.Any[1].InnerText == filename.Get(context))
                        {
                            // When several versions share a name, the first one the query returns
                            // is the one downloaded.
                            path = downloadFile(service, FolderPath.Get(context), sObject.Id);
                            file = Path.Combine(FolderPath.Get(context), sObject.Any[1].InnerText);
                            break;
                        }
                    }

                }

                // Only the exact text bool.TrueString ("True") counts as success; every other
                // string from downloadFile is an error message kept in path for tracking.
                if (path.Equals(bool.TrueString))
                {
                    status = true;
                }
                else if (String.IsNullOrEmpty(path))
                {
                    // An empty path means neither argument had text or no record matched, so this
                    // prompt becomes the tracked failure text.
                    path = "Please enter a valid Id or a File Name";
                }

                // OutputPath is set only on success and is left unset on failure.
                if (status)
                {
                    this.OutputPath.Set(context, file);
                }

                // Set activity output
                this.Output.Set(context, status);

                #region Capture activity outputs for Tracking activity
                // Tracking runs only when TrackOutputs is Yes. It writes the destination path on
                // success or the failure text from path otherwise, each followed by the status.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    if (status)
                    {
                        TrackData("File has been successfully downloaded", file, context);
                        TrackData("Status ", status.ToString(), context);
                    }
                    else
                    {
                        // path is either a message from downloadFile, such as the access-denied
                        // text, or the prompt set above.
                        TrackData("Failed to download the file", path, context);
                        TrackData("Status ", status.ToString(), context);

                    }

                }
                #endregion
                // Reached only when the try block finishes without an exception.
                Utils.CloseConnection(session.Get(context), service);
            }
            catch (Exception ex)
            {
                /// The error message that will be copied into the Output variable
                var message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                #region Inner exception checking
                // Inner exception text is added only when present, giving a message of the form:
                // An error has occurred. The error is "x", then a new line and "Additional error
                // info".
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                }
                #endregion

                #region Capture activity outputs for Tracking activity
                // The message is tracked whatever TrackOutputs is set to, so failures are recorded
                // even when output tracking is off.
                TrackData("", message, context);
                #endregion

                #region Stop on error
                // When StopOnError is not Yes the exception ends here: Output stays unset and the
                // workflow continues.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // The new Exception carries only the combined text; the caught exception is
                    // not attached as its inner exception.
                    throw new Exception(message);
                }
                #endregion

            }


        }

        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="service">The service.</param>
        /// <param name="folderPath">The folder path.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        private string downloadFile(SforceService service, string folderPath, string id)
        {
            // Failures come back as text instead of being thrown, so Execute always gets a string
            // it can compare with bool.TrueString.
            try
            {
                // Only one Id is requested, so index 0 is the single returned record. VersionData
                // is listed first and PathOnClient second, which matches the Any indices used
                // below.
                var file = service.retrieve("VersionData,PathOnClient", "ContentVersion", new[] { id })[0];

                // The folder becomes a full path ending in exactly one separator, so "C:\Out" and
                // "C:\Out\" both give "C:\Out\" and a sibling such as "C:\Outside" cannot pass the
                // prefix test.
                var baseDir = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // The client file name is resolved against the folder and any ".." segments are
                // collapsed; with folder "C:\Out", the name "..\x.txt" resolves to "C:\x.txt".
                var targetPath = Path.GetFullPath(Path.Combine(folderPath, file.Any[1].InnerText));
                // The resolved path must start with baseDir, compared without regard to case;
                // "C:\x.txt" fails against "C:\Out\", so nothing is written.
                if (!targetPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                {
                    // Returned as a message, so Execute treats the download as failed and tracks
                    // this text.
                    return "The file name points outside the specified destination folder.";
                }

                // FileMode.Create replaces an existing file of the same name at the target path.
                using (var fs = new FileStream(targetPath, FileMode.Create))
                {
                    // VersionData arrives as Base64 text and is decoded into the raw file bytes
                    // before writing.
                    var data = System.Convert.FromBase64String(file.Any[0].InnerText);
                    // Bytes are written one at a time through the FileStream's buffer.
                    for (var i = 0; i < data.Length; i++)
                    {
                        fs.WriteByte(data[i]);
                    }

                    // Read the written data back and compare it with the downloaded bytes
                    fs.Seek(0, SeekOrigin.Begin);
                    // Each written byte is compared with the decoded data. ReadByte returns -1 at
                    // the end of the stream, which never equals a byte value, so a short file also
                    // fails this check.
                    for (var i = 0; i < data.Length; i++)
                    {
                        if (data[i] != fs.ReadByte())
                        {
                            return "Error writing file.";
                        }
                    }
                    // Success is reported as the string bool.TrueString, which Execute compares
                    // against.
                    return bool.TrueString;
                }
            }
            catch (UnauthorizedAccessException)
            {
                // This catch comes before the general one so that a permissions failure gets its
                // own message.
                return "Access is denied to the specified destination folder.";
            }
            catch (Exception ex)
            {
                // Any other failure, such as VersionData that is not valid Base64, returns the
                // exception message as the failure text.
                return ex.Message;
            }
        }
    }
    #endregion


    #region List Available Objects
    /// <summary>
    /// An activity that lists the objects available in Salesforce accounts
    /// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Available Objects")]
    [CustomDescription("Lists all object names that are available to the logged-in user.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Salesforce")]
    [ShowInToolbox(true)]
    [Designer(typeof(ListAvailableObjectsDesigner))]
    public sealed class ListAvailableObjects : RALVIDORActivityBase
    {

        /// <summary>
        /// Parameter class constructor
        /// </summary>
        public ListAvailableObjects()
        {

        }

        /// <summary>
        /// Gets or sets the session.
        /// </summary>
        /// <value>
        /// The session.
        /// </value>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Salesforce Connection. The Output from Connect To Salesforce activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// Gets or sets the output.
        /// </summary>
        /// <value>
        /// The output.
        /// </value>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of available items and their properties.To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<String>> Output { get; set; }


        /// <summary>
        /// Gets or sets the items counter.
        /// </summary>
        /// <value>
        /// The items counter.
        /// </value>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs the number of available objects from the specified Salesforce account")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Int32> itemsCounter { get; set; }

        /// <summary>
        /// Activity execution method
        /// </summary>
        /// <param name="context"></param>
        /// <exception cref="Exception"></exception>
        protected override void Execute(NativeActivityContext context)
        {
            #region Activity disabled
            // A disabled activity returns before connecting and leaves both outputs unset.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            #endregion

            // Errors from the describe call or from setting the outputs are handled by the catch
            // below.
            try
            {

                // Connect to Persistence Server | Get service
                SforceService service = Utils.PersistanceConnectionCheck(session.Get(context));

                // Describe global call
                DescribeGlobalResult describeResult = service.describeGlobal();

                // List the global object types available in the organization
                Collection<String> AvailableItems = new Collection<String>();
                // describeGlobal returns one entry per object type; the entries are checked in
                // order, so the output keeps that order.
                for (var i = 0; i < describeResult.sobjects.Length; i++)
                {
                    // Only types flagged updateable are kept; the rest are skipped and not
                    // counted.
                    if (describeResult.sobjects[i].updateable) // filtering out the read-only and non-updateable entities, such as Profile etc.
                    {
                        AvailableItems.Add(describeResult.sobjects[i].name);
                    }
                }

                //Count the objects found
                int count = AvailableItems.Count();

                // The count is the number of kept names; for example, 300 described types of which
                // 120 are updateable give 120.
                this.itemsCounter.Set(context, count);

                // Output receives the filtered names in describe order.
                this.Output.Set(context, AvailableItems);

                #region Capture activity outputs for Tracking activity
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    // Reads back the count just set on itemsCounter instead of using the local
                    // variable.
                    TrackData("Number of available objects ", itemsCounter.Get(context).ToString(), context);

                    TrackData("", "***************************************", context);

                    // Each name is tracked under its zero-based position, for example "[0]",
                    // between the two separator lines.
                    for (var i = 0; i < AvailableItems.Count; i++)
                    {
                        TrackData("[" + i + "]", AvailableItems[i].ToString(), context);
                    }
                    TrackData("", "***************************************", context);
                }
                #endregion

                // The connection is closed only after the outputs and tracking are done.
                Utils.CloseConnection(session.Get(context), service);

            }
            catch (Exception ex)
            {
                /// The error message that will be copied into the Output variable
                var message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                #region Inner exception checking
                // Same message layout as the other activities: the outer message, then the inner
                // exception text when there is one.
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                }
                #endregion

                #region Capture activity outputs for Tracking activity
                // Tracked even when TrackOutputs is No.
                TrackData("", message, context);
                #endregion

                #region Stop on error
                // When StopOnError is not Yes the error ends here and both outputs stay unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(message);
                }
                #endregion

            }


        }


    }
    #endregion


    #region List Files
    /// <summary>
    /// An activity that lists files from Salesforce accounts
    /// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Files")]
    [CustomDescription("Lists all files from the specified Salesforce account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Salesforce")]
    [ShowInToolbox(true)]
    [Designer(typeof(ListFilesDesigner))]
    public sealed class ListFiles : RALVIDORActivityBase
    {

        /// <summary>
        /// Parameter class constructor
        /// </summary>
        public ListFiles()
        {

        }


        /// <summary>
        /// Gets or sets the session.
        /// </summary>
        /// <value>
        /// The session.
        /// </value>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Salesforce Connection. The Output from Connect To Salesforce activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }


        /// <summary>
        /// Gets or sets the output.
        /// </summary>
        /// <value>
        /// The output.
        /// </value>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of subcollections containing information about the retrieved files")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Output { get; set; }

        /// <summary>
        /// Gets or sets the file counter.
        /// </summary>
        /// <value>
        /// The file counter.
        /// </value>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs the number of files found on the specified Salesforce account")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Int32> fileCounter { get; set; }


        /// <summary>
        /// Activity execution method
        /// </summary>
        /// <param name="context"></param>
        /// <exception cref="Exception"></exception>
        protected override void Execute(NativeActivityContext context)
        {
            #region Activity disabled
            // A disabled activity returns without connecting and leaves Output and fileCounter
            // unset.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            #endregion

            try
            {
                // Holds one inner collection per file version, each with seven "Label: value"
                // strings in a fixed order.
                var objectData = new Collection<Collection<string>>();

                // Connect to Persistence Server | Get service
                SforceService service = Utils.PersistanceConnectionCheck(session.Get(context));


                // Get records
                var q = "select id from ContentVersion";

                // The query returns only Ids, and each record then triggers a separate retrieve
                // call for its details, so the number of service calls grows with the number of
                // files.
                foreach (var f in service.query(q).records)
                {
                    var file = new Collection<string>();
                    // Fields are read by position below, so the order of this list fixes Any[0] as
                    // Title through Any[6] as ContentSize.
                    var recordItem = service.retrieve("Title, Id, PathOnClient , VersionNumber, ContentModifiedDate,ContentDocumentId,ContentSize", "ContentVersion", new[] { f.Id })[0];
                    file.Add("Title: " + recordItem.Any[0].InnerText);
                    file.Add("Id: " + recordItem.Any[1].InnerText);
                    // The extension label comes from replacing the dot and upper-casing, so
                    // "report.pdf" gives " PDF" with a leading space, and a name without an
                    // extension gives an empty label.
                    file.Add("File Type: " + new FileInfo(recordItem.Any[2].InnerText).Extension.Replace(".", " ").ToUpper());
                    file.Add("Version Number: " + recordItem.Any[3].InnerText);
                    file.Add("Content Modified Date: " + recordItem.Any[4].InnerText);
                    file.Add("Content Document Id: " + recordItem.Any[5].InnerText);
                    // Size uses integer division, so 5000 bytes shows as "4 KB" and anything under
                    // 1024 bytes as "0 KB". A value that does not parse as an int throws and goes
                    // to the catch.
                    file.Add("Content Size: " + (int.Parse(recordItem.Any[6].InnerText) / 1024) + " KB");
                    // Add the list to the collection
                    objectData.Add(file);
                }

                //Count the files found
                int count = objectData.Count();

                // fileCounter equals the number of inner collections, one per returned record.
                this.fileCounter.Set(context, count);

                // Populate the output
                this.Output.Set(context, objectData);

                #region Capture activity outputs for Tracking activity
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("Number of output files", fileCounter.Get(context).ToString(), context);

                    // Each file's entries are tracked as Output[c][d] after a separator line; for
                    // example Output[0][1] is the "Id: ..." entry of the first file.
                    for (var c = 0; c < objectData.Count; c++)
                    {
                        TrackData("", "***************************************", context);
                        for (var d = 0; d < objectData[c].Count; d++)
                        {
                            TrackData("Output[" + c + "][" + d + "]", objectData[c][d].ToString(), context);
                        }
                    }
                    TrackData("", "***************************************", context);

                }
                #endregion
                // Reached only when listing and tracking finish without an exception.
                Utils.CloseConnection(session.Get(context), service);
            }
            catch (Exception ex)
            {
                /// The error message that will be copied into the Output variable
                var message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                #region Inner exception checking
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                }

                #endregion

                #region Capture activity outputs for Tracking activity
                // Tracked regardless of TrackOutputs, so a failed listing is always recorded.
                TrackData("", message, context);
                #endregion

                #region Stop on error
                // Unless StopOnError is Yes, the failure is swallowed and the outputs stay unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(message);
                }
                #endregion

            }


        }



    }
    #endregion


    #region Upload File
    /// <summary>
    /// An activity that uploads a file to Salesforce account
    /// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Upload File")]
    [CustomDescription("Uploads a selected file to the specified Salesforce Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Salesforce")]
    [ShowInToolbox(true)]
    [Designer(typeof(UploadFileDesigner))]
    public sealed class UploadFile : RALVIDORActivityBase
    {
        /// <summary>
        /// Parameter class constructor
        /// </summary>
        public UploadFile()
        {
            // Set a default value for overwrite field
            this.overwrite = YesNoEditor.YesNo.No.ToString();
        }

        /// <summary>
        /// Gets or sets the session.
        /// </summary>
        /// <value>
        /// The session.
        /// </value>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Salesforce Connection. The Output from Connect To Salesforce activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }


        /// <summary>
        /// Gets or sets the overwrite.
        /// </summary>
        /// <value>
        /// The overwrite.
        /// </value>
        [Category("Parameters")]
        [DefaultValue(YesNoEditor.YesNo.No)]
        [DisplayName("Overwrite")]
        [Description("Choose \"Yes\" if you want to overwrite the file if it already exists, or \"No\" if you want to recreate it")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string overwrite { get; set; }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File Path")]
        [Description("Enter the full path of the file that you wish to upload. The maximum allowed file size is 30 MB")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> FilePath { get; set; }


        /// <summary>
        /// Gets or sets the output.
        /// </summary>
        /// <value>
        /// The output.
        /// </value>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the item was uploaded successfully then TRUE, otherwise FALSE.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }

        /// <summary>
        /// Activity execution method
        /// </summary>
        /// <param name="context"></param>
        /// <exception cref="Exception"></exception>
        protected override void Execute(NativeActivityContext context)
        {
            #region Activity disabled
            // A disabled activity reads nothing, opens no connection and leaves Output unset.
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            #endregion

            try
            {

                // Connect to Persistence Server | Get service
                SforceService service = Utils.PersistanceConnectionCheck(session.Get(context));
                // res receives the helper's result string: bool.TrueString on success or an error
                // message.
                var res = string.Empty;
                // get the fileinfo object
                var file = new FileInfo(FilePath.Get(context).ToString());
                // The limit is 30 * 1024 * 1024 = 31,457,280 bytes; a larger file throws to the
                // catch before any upload. Reading Length also throws when the file does not
                // exist.
                if (file.Length > (30 * 1024 * 1024))
                {
                    throw new Exception("File size exceeded the limit of 30 de MB");
                }
                // overwrite is a plain string compared with the Yes name; anything else, including
                // the No default set in the constructor, creates a separate new file record.
                if (this.overwrite == YesNoEditor.YesNo.Yes.ToString())
                {
                    // updateFile adds a new version to an existing document whose title matches,
                    // or falls back to createFile when none matches.
                    res = updateFile(service, file);

                }
                else
                {
                    res = createFile(service, file);
                }

                // Success is the exact string bool.TrueString; any other text is an error message
                // from the service or a helper.
                if (res.Equals(bool.TrueString.ToString()))
                {
                    this.Output.Set(context, true);
                }
                else
                {
                    this.Output.Set(context, false);
                }

                #region Capture activity outputs for Tracking activity
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    if (res.Equals(bool.TrueString.ToString()))
                    {
                        // On success res is "True", so both tracked entries carry that text.
                        TrackData("File has been successfully uploaded", res, context);
                        TrackData("Status ", res, context);
                    }
                    else
                    {
                        // On failure res holds the error message, which is tracked ahead of the
                        // false status.
                        TrackData("Failed to upload file", res, context);
                        TrackData("Status ", bool.FalseString.ToString(), context);
                    }

                }
                #endregion
                // Reached only when the upload and tracking finish without an exception.
                Utils.CloseConnection(session.Get(context), service);
            }
            catch (Exception ex)
            {
                /// The error message that will be copied into the Output variable
                var message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                #region Inner exception checking
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                }
                #endregion

                #region Capture activity outputs for Tracking activity
                // Tracked even when TrackOutputs is No.
                TrackData("", message, context);
                #endregion

                #region Stop on error
                // Unless StopOnError is Yes, the failure ends here and Output stays unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(message);
                }
                #endregion

            }


        }

        /// <summary>
        /// Creates the file.
        /// </summary>
        /// <param name="service">The service.</param>
        /// <param name="file">The file.</param>
        /// <returns>
        /// returns a string
        /// </returns>
        private string createFile(SforceService service, FileInfo file)
        {
            // The whole file is read into memory; the size check in Execute bounds the buffer to
            // 30 MB.
            using (var stream = file.OpenRead())
            {
                var data = new byte[stream.Length];
                // The cast to int stays in range because Execute rejects files over 30 MB before
                // this is called.
                stream.Read(data, 0, (int)stream.Length);

                // The XmlDocument only serves as a factory for the field elements attached to the
                // record.
                var doc = new XmlDocument();

                // Create the ContentVersion record to insert
                var cv = new sObject();
                // A ContentVersion created without a ContentDocumentId starts a new document in
                // Salesforce.
                cv.type = "ContentVersion";

                cv.Any = new XmlElement[4];
                cv.Any[0] = doc.CreateElement("Title");
                // Title is the name without its extension, so "report.pdf" gives "report";
                // updateFile matches existing documents against this same form.
                cv.Any[0].InnerText = Path.GetFileNameWithoutExtension(file.Name);
                cv.Any[1] = doc.CreateElement("VersionData");
                // The file bytes travel as Base64 text in VersionData.
                cv.Any[1].InnerText = System.Convert.ToBase64String(data);
                cv.Any[2] = doc.CreateElement("PathOnClient");
                // PathOnClient keeps the extension, for example "report.pdf".
                cv.Any[2].InnerText = file.Name;


                // A single record is sent, so res[0] is its result.
                var res = service.create(new[] { cv });

                if (res[0].success)
                    return bool.TrueString;

                else
                {
                    // On failure the first error message is returned as the result text.
                    return res[0].errors[0].message;
                }
            }

        }

        /// <summary>
        /// Updates the file.
        /// </summary>
        /// <param name="service">The service.</param>
        /// <param name="file">The file.</param>
        /// <returns>
        /// returns a string
        /// </returns>
        private string updateFile(SforceService service, FileInfo file)
        {
            // The file is read up front even when the method falls back to createFile, which reads
            // it again.
            using (var stream = file.OpenRead())
            {
                var data = new byte[stream.Length];
                stream.Read(data, 0, (int)stream.Length);

                var found = false;

                // All documents are fetched, and the first returned element of each record is
                // compared with the file's title form.
                var records = service.query("select Title,ContentDocument.Id from ContentDocument ").records;

                // A null records array leaves nothing to compare, so control falls through to
                // createFile.
                if (records != null)

                {
                    for (var i = 0; i < records.Length; i++)
                    {
                        // string.Compare without options is culture-sensitive and case-sensitive,
                        // and only a result of 0 counts; "report.pdf" looks for the title "report"
                        // and does not match "Report".
                        if ((string.Compare(records[i].Any[0].InnerText, Path.GetFileNameWithoutExtension(file.FullName)) == 0))
                        {
                            // found matters only when the loop ends without a match, because every
                            // match returns directly.
                            found = true;

                            var doc = new XmlDocument();
                            var cv = new sObject();
                            // A ContentVersion that carries the matched document's Id is added as
                            // a new version of that document instead of creating a new document.
                            cv.type = "ContentVersion";
                            cv.Any = new XmlElement[5];

                            cv.Any[0] = doc.CreateElement("ContentDocumentId");
                            // records[i].Id is the Id of the matched ContentDocument from the
                            // query above.
                            cv.Any[0].InnerText = records[i].Id;
                            cv.Any[1] = doc.CreateElement("Title");
                            cv.Any[1].InnerText = Path.GetFileNameWithoutExtension(file.Name);
                            cv.Any[2] = doc.CreateElement("VersionData");
                            cv.Any[2].InnerText = System.Convert.ToBase64String(data);
                            cv.Any[3] = doc.CreateElement("PathOnClient");
                            cv.Any[3].InnerText = file.Name;
                            cv.Any[4] = doc.CreateElement("ReasonForChange");
                            // Fixed text stored with every version added this way.
                            cv.Any[4].InnerText = "File updated via upload activity";

                            var res = service.create(new[] { cv });

                            // Only the first matching document gets the new version; the method
                            // returns here on success and on failure.
                            if (res[0].success)
                                return bool.TrueString;

                            return res[0].errors[0].message;

                        }
                    }
                }
                // No title matched, so the file is uploaded as a new document instead.
                if (!found)

                {
                    return createFile(service, file);

                }
                return bool.FalseString;
            }
        }
    }
    #endregion
}
