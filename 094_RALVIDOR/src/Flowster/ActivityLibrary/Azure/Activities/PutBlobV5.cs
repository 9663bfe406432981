/*
 * Uploads a local file as a block blob into an Azure storage container as a workflow activity that
 * waits on a bookmark. Execute checks Enabled and the shared key, reads the remaining arguments,
 * opens the file for reading and only then creates the bookmark and hands the upload to
 * BookmarkThread. That work builds the container/blob path and request URL, calls
 * IAzureStorage.PutBlob with the open stream, optionally tracks the outcome, sets the bool result
 * on Output and resumes the bookmark in a finally block. Failures before the bookmark go to
 * ThrowException; failures inside the work give Output false.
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
using System.IO;
using System.Net.Http.Headers;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{   
    //-----------------------------------------------------------
    // Put Blob Activity
    //-----------------------------------------------------------
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Put Blob")]
    [CustomDescription("Creates a new block blob from the specified file, or updates the content of an existing block blob.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")]
    [ShowInToolbox(true)]
    [Designer(typeof(PutBlobDesigner))]
    public sealed class PutBlobV5 : RALVIDORActivityBase
    {
        #region Properties

        //-----------------------------------------------------------
        // Input
        //-----------------------------------------------------------
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Shared Key- Storage Connection")]
        [Description("Enter the shared key for the storage account in which you want to list the blobs.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Session { get; set; }

        /// <summary>
        /// Forms the host prefix of the request URL and is passed to the AzureStorage constructor.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Storage Account Name")]
        [Description("The name of the storage account of the blob.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> StorageAccountName { get; set; }

        /// <summary>
        /// The first segment of the relative path handed to PutBlob and of the request URL.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Container Name")]
        [Description("The name of the container in which the blobs are.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> ContainerName { get; set; }

        /// <summary>
        /// Appended after the container name; with container "c1" and blob "text.txt" the relative
        /// path is "c1/text.txt".
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Blob Name")]
        [Description("The name of the blob that you want to create/update, with prefix. Example: text.txt")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> BlobName { get; set; }

        /// <summary>
        /// Unlike the other inputs this is not marked as a required argument; a null value makes
        /// the FileInfo constructor in Execute throw, which the outer catch passes to
        /// ThrowException.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("File Path")]
        [Description("The path of the file to upload.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> FilePath { get; set; }

        //-----------------------------------------------------------
        // Output
        //-----------------------------------------------------------
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the virtual machine was restarted successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion
        
        /// <summary>
        /// The flag is set because Execute waits on a bookmark that is resumed only after the
        /// upload work finishes.
        /// </summary>
        public PutBlobV5()
            : base()
        {
            //------------------------------------------
            // Enable worfklow persistence
            //------------------------------------------
            this._CanInduceIdle = true;
        }
        /// <summary>
        /// The file is opened before the bookmark is created, so an unreadable or missing file
        /// fails on the workflow side rather than inside the upload work.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            var sharedKey = string.Empty;
            var filePath = string.Empty;
            var containerName = string.Empty;
            var blobName = string.Empty;
            var storageAccountName = string.Empty;
            // Assigned once before the lambda is created and captured by it; the stream is read by
            // PutBlob inside the bookmark work.
            FileStream stream;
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
                    // A null, empty or whitespace-only key skips opening the file, creating the
                    // bookmark and uploading.
                    sharedKey = Session.Get(context);
                    
                    if (string.IsNullOrWhiteSpace(sharedKey) is false)
                    {
                        storageAccountName  = StorageAccountName.Get(context);
                        containerName       = ContainerName.Get(context);
                        blobName            = BlobName.Get(context);
                        filePath            = FilePath.Get(context);

                        // OpenRead throws here for a missing or inaccessible file, and that
                        // exception goes to the outer catch and ThrowException, not to the Output
                        // flag.
                        var fileInfo = new FileInfo(filePath);
                        stream = fileInfo.OpenRead();

                        // The bookmark id is shared by every tracking, output and resume call
                        // inside the lambda.
                        var bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // Checked again inside the work; if the file no longer exists at
                                // this point the throw lands in the catch below and Output becomes
                                // false.
                                if (new FileInfo(filePath).Exists is false)
                                {
                                    throw new Exception("The specified file could not be found");
                                }

                                // The relative "container/blob" path is what PutBlob receives,
                                // while the full URL built next goes to the constructor.
                                var path        = containerName + "/" + blobName;
                                var requestUri  = "https://" + storageAccountName + ".blob.core.windows.net/" + path;
                                
                                IAzureStorage newBlob   = new AzureStorage(sharedKey, storageAccountName, requestUri);
                                // .Result blocks until the upload task ends; a failed task
                                // rethrows into the catch below.
                                bool op                 = newBlob.PutBlob(path, stream, "application/octect-stream").Result;

                                // Tracking depends on TrackOutputs; Output is set from op
                                // regardless of it.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && op is true)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The blob was successfully created/updated!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && op is false)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The blob was not created/updated!");
                                }

                                // Written through the bookmark helper because this runs inside the
                                // work passed to BookmarkThread rather than in Execute.
                                BookmarkSetValue(bookmarkId, Output, op);
                            }
                            catch (Exception e)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: blob could not be created/updated. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, e));
                                }

                                // Any exception inside the work, including the missing-file check,
                                // becomes Output false instead of faulting the workflow.
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // In finally so the bookmark is resumed after both success and
                                // failure, once Output has been set.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // No file is opened and no bookmark exists on this path; Output is
                            // left unset.
                            TrackData("Error", this.GetType().Name + " did NOT execute successfully. Key is not valid!", context);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Receives failures from argument reads, FileInfo, OpenRead and bookmark
                    // creation; upload failures are handled by the inner catch.
                    ThrowException(context, e, "Execute");
                }
            }
        }
    }
}
