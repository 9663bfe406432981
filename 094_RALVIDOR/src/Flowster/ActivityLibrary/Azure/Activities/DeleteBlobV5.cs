/*
 * Deletes one blob from a container in an Azure storage account as a bookmark-based workflow
 * activity. Execute reads the key, account, container and blob name, creates a bookmark and hands
 * a delegate to BookmarkThread. The delegate builds the blob URI, calls DeleteBlob on an
 * AzureStorage client and writes the result into Output through the bookmark id. Its finally block
 * resumes the bookmark on every outcome, so the workflow continues whether the delete succeeded,
 * failed or threw.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete Blob")]
    [CustomDescriptionAttribute("Deletes a blob under the specified container.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteBlobDesigner))]
    public sealed class DeleteBlobV5 : RALVIDORActivityBase
    {
        /// <summary>
        /// Whitespace-only or missing keys stop Execute before a bookmark is created.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Shared Key- Storage Connection")]
        [Description("Enter the shared key for the storage account in which you want to delete the blob.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Session { get; set; }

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

        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the blob was deleted successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        public DeleteBlobV5() : base()
        {
            // Execute leaves the activity waiting on a bookmark, which the workflow runtime allows
            // only for activities that can induce idle.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // The Yes string is the only Enabled value that runs the activity.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //INPUT
                    string sharedKey = Session.Get(context);

                    //VALIDATE INPUT
                    if (!string.IsNullOrWhiteSpace(sharedKey))
                    {
                        // Read while the context is valid, because the delegate below executes
                        // after Execute has returned.
                        string storageAccountName = StorageAccountName.Get(context);
                        string containerName = ContainerName.Get(context);
                        string blobName = BlobName.Get(context);
                        // The delegate refers only to this id, never to the context, when it sets
                        // Output and resumes.
                        string bookmarkId = CreateBookmark(context);

                        ThreadStart myThreadStart = delegate ()
                        {
                            try
                            {
                                string targetUri = "https://" + storageAccountName + ".blob.core.windows.net/"
                                + containerName + "/" + blobName;

                                // The access level is the fixed string "private" instead of a user
                                // input.
                                IAzureStorage azureStorageClient = new AzureStorage("private", sharedKey, storageAccountName, targetUri);
                                Task<bool> taskDeleteBlob = azureStorageClient.DeleteBlob(targetUri);
                                // The worker thread blocks here until the delete finishes. A fault
                                // arrives as an AggregateException in the catch below.
                                bool result = taskDeleteBlob.Result;

                                // A track message is written only when TrackOutputs is Yes, while
                                // Output is set either way.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == true)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The blob was successfully deleted!");
                                }

                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == false)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The blob was not deleted!");
                                }

                                BookmarkSetValue(bookmarkId, Output, result);
                                return;
                            }

                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: blob could not be deleted. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex.ToString()));
                                }

                                // Exceptions of any kind report false to the workflow rather than
                                // faulting it.
                                BookmarkSetValue(bookmarkId, Output, false);
                                return;
                            }
                            finally
                            {
                                // Also runs after the returns above, so the bookmark resumes once
                                // Output holds true or false.
                                ResumeBookmark(bookmarkId);
                            }
                        };
                        // Queues the delegate under this workflow instance and bookmark, and
                        // Execute returns without waiting for it.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, myThreadStart);
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // This path never creates a bookmark, so the activity finishes at once and
                        // Output stays unset.
                        TrackData("Error", this.GetType().Name + " did NOT execute successfully. Key is not valid!", context);

                    }
                }
                catch (Exception ae)
                {
                    // Covers failures while reading arguments or setting up the bookmark, but not
                    // failures inside the delegate.
                    ThrowException(context, ae, "Execute");
                }
            }
        }
    }
}
