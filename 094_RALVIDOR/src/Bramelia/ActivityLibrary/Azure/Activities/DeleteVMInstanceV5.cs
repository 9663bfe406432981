/*
 * Deletes an Azure virtual machine through the Azure Resource Manager REST endpoint, running the
 * call on a background thread while the workflow waits on a bookmark. Execute casts the connection
 * to an AzureConnectionToken, reads the VM and resource group names, creates a bookmark, and hands
 * a lambda to BookmarkThread. The lambda builds the virtual machine resource URL, blocks on
 * AzureVM.DeleteVM, writes tracking text and the Success output against the bookmark, and resumes
 * the bookmark in a finally block. The constructor enables idling so the bookmark is allowed.
 * Disabled activities and invalid tokens make no Azure call.
 */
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
using System.Net.Http;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Design-time metadata only: toolbox visibility, placement under the VM tree path, and the
    /// designer used on the canvas.
    /// </summary>
    [ShowInToolboxAttribute(true)]
    [DisplayName("Delete VM Instance")]
    [CustomDescription("Delete a vm instance.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/VM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteVMInstanceDesigner))]
    public sealed class DeleteVMInstanceV5 : RALVIDORActivityBase
    {
        /// <summary>
        /// Bound as object; only an AzureConnectionToken value lets Execute go on, and its
        /// SubscriptionId is the first segment of the request path.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// Inserted as the resourceGroups segment of the virtual machine URL.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the included resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ResourceGroup { get; set; }

        /// <summary>
        /// Inserted as the final virtualMachines segment of the URL.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM Name")]
        [Description("The name of the virtual machine you want to delete.")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        public InArgument<String> VMName { get; set; }

        /// <summary>
        /// True only when DeleteVM returns true; false on a false result or any exception in the
        /// lambda; unassigned when the activity is disabled or the token is invalid.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the virtual machine was deleted successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }

        public DeleteVMInstanceV5() : base()
        {
            // Needed because Execute creates a bookmark, which Windows Workflow permits only for
            // activities that can induce idle.
            this._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // A string comparison against the text of YesNo.Yes; any other value makes Execute a
            // no-op.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the connection token
                    AzureConnectionToken conData = null;
                    // Null here means either nothing was bound or the value was not an
                    // AzureConnectionToken.
                    conData = Session.Get(context) as AzureConnectionToken;

                    if (conData != null)
                    {
                        // Create input arguments
                        string vmName = VMName.Get(context);
                        // Both inputs are captured as locals on the workflow thread; the lambda
                        // below uses only these locals and conData, never the context.
                        string resourceGroup = ResourceGroup.Get(context);

                        // The bookmark id links the background result, tracking and resume back to
                        // this activity instance.
                        string bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                ////delete vm
                                IAzureVM instance = new AzureVM(conData);

                                // For group rg1 and VM vm1 the path ends in
                                // resourceGroups/rg1/providers/Microsoft.Compute/virtualMachines/vm1,
                                // followed by a fixed api-version query.
                                var url = "https://management.azure.com/subscriptions/" + conData.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/virtualMachines/" + vmName + "?api-version=2021-03-01";

                                // Result waits for the delete task on this background thread; a
                                // faulted task surfaces as an AggregateException caught below.
                                bool retVal = instance.DeleteVM(url).Result;

                                // Tracking is written only when TrackOutputs is Yes, with one
                                // message for each result.
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && retVal == true)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The vm was successfully deleted!");
                                }
                                else if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && retVal == false)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The vm was not deleted!");
                                }

                                // Stored through the bookmark because the activity context is not
                                // usable from this thread.
                                BookmarkSetValue(bookmarkId, Output, retVal);
                            }
                            catch (Exception ex)
                            {
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: vm could not be deleted. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                }

                                // Every exception in the lambda is reported as false rather than
                                // propagated to the workflow.
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Resumes the waiting workflow on every path through the lambda,
                                // including after an exception.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // An invalid token is tracked only when TrackOutputs is Yes and never
                        // raised, so the workflow continues with Output unassigned.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached only by errors before or while starting the background work, not by
                    // errors inside the lambda.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
