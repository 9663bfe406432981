/*
 * Copies a blob to a new name and container in the same Azure storage account, with the network
 * call made outside the workflow thread. Execute reads every argument, creates a bookmark and
 * passes a delegate to BookmarkThread. The delegate builds the source and target blob URIs and
 * calls CopyBlob. It optionally tracks a message, stores the boolean result in Output through the
 * bookmark and finally resumes the bookmark. The bookmark id is the only link between Execute and
 * the delegate, so every later call goes through that id rather than the context.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using System.Threading;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using System.Threading.Tasks;
using System.Net.Http;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Copy Blob")]
    [CustomDescriptionAttribute("Copies a blob to a destination within the storage account.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")]
    [ShowInToolbox(true)]
    [Designer(typeof(CopyBlobDesigner))]
    public sealed class CopyBlobV5 : RALVIDORActivityBase
    {
        /// <summary>
        /// Carries the storage account's shared key. A null, empty or whitespace value stops
        /// Execute before any bookmark is created.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Shared Key- Storage Connection")]
        [Description("Enter the shared key for the storage account in which you want to copy the blob.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Session { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Storage Account Name")]
        [Description("The name of the storage account for the blob.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> StorageAccountName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Container Name")]
        [Description("The name of the container in which the blob to be copied is in.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> ContainerName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Destination Container Name")]
        [Description("The name of the container in which the blob is to be copied in.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> DestinationContainerName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Blob Name")]
        [Description("The name of the blob to be copied.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> BlobName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New Blob Name")]
        [Description("The name of the copied blob.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> NewBlobName { get; set; }

        /// <summary>
        /// Set to the copy result, or to false when the delegate throws. It stays unset when the
        /// activity is disabled or the key is blank.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the blob was copied successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        public CopyBlobV5() : base()
        {
            // Execute creates a bookmark, and the workflow runtime allows that only in activities
            // that report they can induce idle.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Compared with the string form of the Yes value, so any other Enabled value skips the
            // activity entirely.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //INPUT
                    string sharedKey = Session.Get(context);

                    //VALIDATE INPUT
                    if (!string.IsNullOrWhiteSpace(sharedKey))
                    {
                        // The arguments are read here and kept as locals because the delegate runs
                        // later, when this context can no longer be used to read them.
                        string storageAccountName = StorageAccountName.Get(context);
                        string containerName = ContainerName.Get(context);
                        string destinationContainerName = DestinationContainerName.Get(context);
                        string blobName = BlobName.Get(context);
                        string newBlobName = NewBlobName.Get(context);
                        // The bookmark has to exist before the delegate is queued, because the
                        // delegate sets Output and resumes through this id.
                        string bookmarkId = CreateBookmark(context);

                        ThreadStart myThreadStart = delegate ()
                        {
                            try
                            {
                                string targetUri = "https://" + storageAccountName + ".blob.core.windows.net/"
                                + destinationContainerName + "/" + newBlobName;

                                IAzureStorage azureStorageClient = new AzureStorage(sharedKey, storageAccountName, targetUri);

                                // Built the same way from ContainerName and BlobName, so the
                                // source and the target always share one account.
                                string sourceUri = "https://" + storageAccountName + ".blob.core.windows.net/"
                                + containerName + "/" + blobName;

                                // The target is passed first and the source second.
                                Task<bool> taskCopyBlob = azureStorageClient.CopyBlob(targetUri, sourceUri);
                                // Reading Result blocks this worker thread until the request
                                // finishes. A faulted task throws an AggregateException, which the
                                // catch below handles.
                                bool result = taskCopyBlob.Result;

                                // Messages are tracked only when TrackOutputs is Yes, but Output
                                // is set in every case.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == true)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The blob was successfully copied!");
                                }

                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == false)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The blob was not copied!");
                                }

                                BookmarkSetValue(bookmarkId, Output, result);
                                return;
                            }

                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: blob could not be copied. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex.ToString()));
                                }

                                // Any exception, such as a malformed URI or a failed request,
                                // turns into false instead of faulting the workflow.
                                BookmarkSetValue(bookmarkId, Output, false);
                                return;
                            }
                            finally
                            {
                                // Runs after either return, so the bookmark is resumed on the
                                // true, false and exception paths alike, after Output has been
                                // set.
                                ResumeBookmark(bookmarkId);
                            }
                        };
                        // Execute returns right after this call, and the workflow waits on the
                        // bookmark until the delegate resumes it.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, myThreadStart);
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // No bookmark exists on this path, so the activity completes immediately
                        // with Output unset.
                        TrackData("Error", this.GetType().Name + " did NOT execute successfully. Key is not valid!", context);

                    }
                }
                catch (Exception ae)
                {
                    // Only failures from reading arguments, creating the bookmark or queuing the
                    // thread arrive here. The delegate's own exceptions are caught inside it.
                    ThrowException(context, ae, "Execute");
                }
            }
        }
    }
}
