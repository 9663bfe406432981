/*
 * Creates a blob container in an Azure storage account as a workflow activity that waits on a
 * bookmark while a separate thread does the request. Execute captures the key, account, container
 * name and public access level, creates a bookmark and hands a delegate to BookmarkThread. The
 * delegate builds the container URI, calls CreateContainer on an AzureStorage client configured
 * with the access level, and records the result in Output. It then resumes the bookmark whether or
 * not the request succeeded.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Create Container")]
    [CustomDescriptionAttribute("Creates a new container under the specified storage account.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateContainerDesigner))]
    public sealed class CreateContainerV5 : RALVIDORActivityBase
    {
        /// <summary>
        /// A blank value here means no request is made, no bookmark is created and Output is left
        /// unset.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Shared Key- Storage Connection")]
        [Description("Enter the shared key for the storage account in which you want to create the new container.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Session { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Storage Account Name")]
        [Description("The name of the storage account for the container.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> StorageAccountName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Container Name")]
        [Description("Specify a name for the container. Name can only contain lower case letters and numbers. E.g. container1")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> ContainerName { get; set; }

        /// <summary>
        /// Unlike the other inputs, this is a plain design-time string rather than an InArgument.
        /// It is read directly and cannot come from a workflow variable.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DefaultValue("Private")]
        [DisplayName("Public Access Level")]
        [Description("Specifies whether data in the container may be accessed publicly and the level of access. Possible Inputs: Blob/Container/Private. Default: Private")]
        [Editor(typeof(AzurePublicAccessLevelEditor), typeof(ShowDropDownAttribute))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public string PublicAccessLevel { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the container was created successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        public CreateContainerV5() : base()
        {
            // Matches the DefaultValue attribute, so a newly dropped activity starts with private
            // access.
            this.PublicAccessLevel = "Private";
            // Required because Execute creates a bookmark and the activity idles until the
            // delegate resumes it.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes string skips the activity without producing
            // output.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //INPUT
                    string sharedKey = Session.Get(context);

                    //VALIDATE INPUT
                    if (!string.IsNullOrWhiteSpace(sharedKey))
                    {
                        // All values are copied into locals before the thread starts, because the
                        // delegate has no usable context.
                        string storageAccountName = StorageAccountName.Get(context);
                        string containerName = ContainerName.Get(context);
                        string publicAccessLevel = PublicAccessLevel;
                        // Created before the delegate so the delegate can set Output and resume
                        // through this id.
                        string bookmarkId = CreateBookmark(context);

                        ThreadStart myThreadStart = delegate ()
                        {
                            try
                            {
                                string targetUri = "https://" + storageAccountName + ".blob.core.windows.net/"
                                + containerName
                                + "?restype=container";

                                // The access level captured above is the first constructor
                                // argument, and the same URI is passed again to CreateContainer.
                                IAzureStorage azureStorageClient = new
                                RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes.AzureStorage(publicAccessLevel, sharedKey, storageAccountName, targetUri);
                                Task<bool> taskCreateContainer = azureStorageClient.CreateContainer(targetUri);
                                // Blocks the worker thread until the request completes. A faulted
                                // task throws an AggregateException into the catch below.
                                bool result = taskCreateContainer.Result;

                                // Each branch tracks only when TrackOutputs is Yes, while Output
                                // below is always written.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == true)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The container was successfully created!");
                                }

                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result == false)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The container was not created!");
                                }

                                BookmarkSetValue(bookmarkId, Output, result);
                                return;
                            }

                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: container could not be created. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex.ToString()));
                                }

                                // Any exception, including one from the client constructor,
                                // reports false instead of faulting the workflow.
                                BookmarkSetValue(bookmarkId, Output, false);
                                return;
                            }
                            finally
                            {
                                // Executes after both returns, so the waiting workflow is always
                                // resumed once Output has been set.
                                ResumeBookmark(bookmarkId);
                            }
                        };
                        // Execute does not wait for the thread. The workflow stays idle on the
                        // bookmark until ResumeBookmark runs.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, myThreadStart);
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Without a key the activity ends here, with Output unset and nothing to
                        // resume.
                        TrackData("Error", this.GetType().Name + " did NOT execute successfully. Key is not valid!", context);

                    }
                }
                catch (Exception ae)
                {
                    // Catches only exceptions raised during Execute itself. The delegate's
                    // exceptions never propagate this far.
                    ThrowException(context, ae, "Execute");
                }
            }
        }
    }
}
