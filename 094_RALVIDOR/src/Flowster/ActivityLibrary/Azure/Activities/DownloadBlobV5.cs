/*
 * Downloads one blob from Azure Blob Storage to a local destination as a workflow activity that
 * waits on a bookmark. Execute reads the shared key first and, only when it is not blank, reads
 * the other arguments, creates a bookmark and hands the download to BookmarkThread. That work
 * builds the blob URL, calls IAzureStorage.DownloadBlob, optionally writes tracking messages, sets
 * the bool result on Output and resumes the bookmark in a finally block. Nothing runs when Enabled
 * is not Yes, and errors raised before the work is handed off go to ThrowException.
 */
#region References
using RALVIDOR.Flowster.ActivityLibrary.Azure;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_save_16x16.png")]
    [DisplayName("Download Blob")]
    [CustomDescription("Downloads a blob from the system.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")]
    [ShowInToolbox(true)]
    [Designer(typeof(DownloadBlobDesigner))]
    public sealed class DownloadBlobV5 : RALVIDORActivityBase
    {
        #region Properties

        //------------------------------------------
        // Inputs
        //------------------------------------------
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Shared Key- Storage Connection")]
        [Description("Enter the shared key for the storage account in which you want to download the blob.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Session { get; set; }

        /// <summary>
        /// The account name becomes the host prefix of the request URL built inside the bookmark
        /// work, and the container and blob names become its path segments; all three are inserted
        /// as given, with no trimming or encoding here.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Storage Account Name")]
        [Description("The name of the storage account of the blob.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> StorageAccountName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Container Name")]
        [Description("Enter the name of the container. E.g. container1")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> ContainerName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Blob Name")]
        [Description("Enter the name of the blob.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> BlobName { get; set; }

        /// <summary>
        /// Passed unchanged as the destination argument of DownloadBlob; nothing in this activity
        /// checks that the path exists before the call.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Destination Folder Path")]
        [Description("Choose the path of the folder where you wish to download the file. Example: C:\\Users\\xyz\\Downloads\\test.png")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> FolderPath { get; set; }
        
        //------------------------------------------
        // Outputs
        //------------------------------------------
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the blob was deleted successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        
        #endregion

        /// <summary>
        /// The flag is set because Execute creates a bookmark and does not finish until that
        /// bookmark is resumed, so the activity must be allowed to idle.
        /// </summary>
        public DownloadBlobV5()
            : base()
        {
            //------------------------------------------
            // Enable worfklow persistence
            //------------------------------------------
            this._CanInduceIdle = true;
        }
        //------------------------------------------
        // Implementation
        //------------------------------------------
        protected override void Execute(NativeActivityContext context)
        {
            // Declared before the try so the bookmark lambda captures them; each is assigned
            // before BookmarkThread is called, so the work reads the final argument values.
            var sharedKey           = string.Empty;
            var storageAccountName  = string.Empty;
            var containerName       = string.Empty;
            var blobName            = string.Empty;
            var folderPath          = string.Empty;
            //------------------------------------------
            // Check Activity state
            //------------------------------------------
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                //------------------------------------------
                // Execute Activity
                //------------------------------------------
                try
                {
                    // The key is read first because it gates everything else: a null, empty or
                    // whitespace-only key skips the argument reads, the bookmark and the download.
                    sharedKey               = Session.Get(context);

                    if (string.IsNullOrWhiteSpace(sharedKey) is false)
                    {
                        storageAccountName  = StorageAccountName.Get(context);
                        containerName       = ContainerName.Get(context);
                        blobName            = BlobName.Get(context);
                        folderPath          = FolderPath.Get(context);

                        // Created on the workflow side before the work is handed off; the same id
                        // is passed to every tracking, output and resume call in the lambda so
                        // they all target this execution.
                        var bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // With container "c1" and blob "a.txt" the URL is the account's
                                // blob endpoint host followed by "/c1/a.txt"; the same string is
                                // given both to the AzureStorage constructor and to DownloadBlob.
                                var path        = "https://" + storageAccountName + ".blob.core.windows.net/" + containerName + "/" + blobName;
                                
                                IAzureStorage downloadBlob  = new AzureStorage(sharedKey, storageAccountName, path);
                                // .Result blocks the bookmark work until the download task ends; a
                                // faulted task rethrows, wrapped in AggregateException, into the
                                // catch below, which turns the failure into a false Output.
                                bool op                     = downloadBlob.DownloadBlob(path, folderPath).Result;

                                // Tracking is optional: when TrackOutputs is not Yes neither
                                // message is written, but Output is still set from op.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && op is true)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The blob was successfully downloaded!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && op is false)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The blob was not downloaded!");
                                }

                                // Output is written through the bookmark helper rather than the
                                // context, because this code runs inside the work passed to
                                // BookmarkThread and not in Execute itself.
                                BookmarkSetValue(bookmarkId, Output, op);
                            }
                            catch (Exception e)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: blob could not be downloaded. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, e));
                                }

                                // Every exception inside the work becomes Output false, so a
                                // failed download does not fault the workflow; the details appear
                                // only in the tracking message above.
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // In finally so the bookmark is resumed on both the success and
                                // the failure paths, after Output has been set on each of them.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // On a blank key no bookmark is created and Output is not set at all; the
                        // error is recorded only when output tracking is on.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", this.GetType().Name + " did NOT execute successfully. Key is not valid!", context);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Catches failures from reading arguments, creating the bookmark or starting
                    // BookmarkThread; exceptions thrown later inside the work are handled by the
                    // inner catch and never reach here.
                    ThrowException(context, e, "Execute");
                }
            }
        }
    }
}
