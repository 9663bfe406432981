/*
 * Deletes a blob container from an Azure storage account as a workflow activity that waits on a
 * bookmark while another thread makes the request. Execute captures the key, account and container
 * name, creates a bookmark and passes a delegate to BookmarkThread. The delegate builds the
 * container URI, calls DeleteContainer on an AzureStorage client, and stores the outcome in
 * Output. It then resumes the bookmark from its finally block on every path.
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
    [DisplayName("Delete Container")]
    [CustomDescriptionAttribute("Deletes a container under the specified account.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteContainerDesigner))]
    public sealed class DeleteContainerV5 : RALVIDORActivityBase
    {
        /// <summary>
        /// A blank key means Execute does nothing except optionally tracking an error.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Shared Key- Storage Connection")]
        [Description("Enter the shared key for the storage account in which you want to delete the container.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Session { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Storage Account Name")]
        [Description("The name of the storage account of the container.")]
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

        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the container was deleted successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        public DeleteContainerV5() : base()
        {
            // Needed because Execute creates a bookmark and the activity stays idle until the
            // delegate resumes it.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled values other than the Yes string skip the activity, and Output is not
            // written.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //INPUT
                    string sharedKey = Session.Get(context);

                    //VALIDATE INPUT
                    if (!string.IsNullOrWhiteSpace(sharedKey))
                    {
                        // Captured as locals while the context is valid, because the delegate runs
                        // after Execute has returned.
                        string storageAccountName = StorageAccountName.Get(context);
                        string containerName = ContainerName.Get(context);
                        // Must exist before BookmarkThread is called, since the delegate sets
                        // Output and resumes through it.
                        string bookmarkId = CreateBookmark(context);

                        ThreadStart myThreadStart = delegate ()
                        {
                            try
                            {
                                string targetUri = "https://" + storageAccountName + ".blob.core.windows.net/"
                                + containerName
                                + "?restype=container";

                                // The access level is the fixed string "private", and the same URI
                                // is passed again to DeleteContainer.
                                IAzureStorage azureStorageClient = new AzureStorage("private", sharedKey, storageAccountName, targetUri);
                                Task<bool> taskDeleteContainer = azureStorageClient.DeleteContainer(targetUri);
                                // Blocks the worker thread until the request completes. A faulted
                                // task throws an AggregateException into the catch below.
                                bool result = taskDeleteContainer.Result;

                            // Messages are written only when TrackOutputs is Yes, but Output is
                            // always set below.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == true)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The container was successfully deleted!");
                                }

                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == false)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The container was not deleted!");
                                }

                                BookmarkSetValue(bookmarkId, Output, result);
                                return;
                            }

                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: container could not be deleted. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex.ToString()));
                                }

                                // Any exception results in false, so the workflow continues
                                // instead of faulting.
                                BookmarkSetValue(bookmarkId, Output, false);
                                return;
                            }
                            finally
                            {
                                // Runs after both returns, so the bookmark is resumed once Output
                                // holds its value, whatever the outcome.
                                ResumeBookmark(bookmarkId);
                            }
                        };
                        // Execute returns at once, leaving the workflow idle on the bookmark until
                        // the delegate resumes it.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, myThreadStart);
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // No bookmark was created on this path, so the activity completes
                        // immediately without setting Output.
                        TrackData("Error", this.GetType().Name + " did NOT execute successfully. Key is not valid!", context);
                    
                    }
                }
                catch (Exception ae)
                {
                    // Receives only exceptions thrown in Execute itself. The delegate handles its
                    // own exceptions.
                    ThrowException(context, ae, "Execute");
                }
            }
        }
    }
}
