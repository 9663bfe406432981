/*
 * Defines a workflow activity that deletes a virtual machine through Azure Resource Manager and
 * reports the outcome as a boolean. Execute checks Enabled and the session token, copies the VM
 * and group names out of the context, then creates a bookmark and passes the delete call to a
 * delegate run through BookmarkThread. The delegate sets Output against the bookmark id and
 * resumes the bookmark in a finally block, so the result reaches the workflow only after that
 * resume.
 */
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using System.ComponentModel;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureRM.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete Virtual Machine")]
    [CustomDescription("Deletes specified Virtual Machine.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Resource Manager")]
    [ShowInToolbox(false)]
    [Designer(typeof(Flowster.ActivityLibrary.Azure.Designers.DeleteBlobDesigner))]

    public sealed class DeleteVMRM : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object; only an AzureConnectionToken is accepted, and null or any other type
        /// leads to the error branch.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument()]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from ConnectToAzureRM activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("VM Name")]
        [Description("Specifies the name of the virtual machine. E.g.: MyVirtualMachine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// True only when DeleteVM returns true; false when it returns false or the delegate
        /// throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs 'True' if the virtual machine was created successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        public DeleteVMRM()
        {

            #region Validation properties
            // Execute creates a bookmark, and Windows Workflow only permits that from an activity
            // that reports it can induce idle.
            _CanInduceIdle = true;
            #endregion
        }

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                // A string comparison with the enum name; null or any other value returns early
                // and leaves Output unset.
                if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                {
                    return;
                }

                AzureConnectionToken azureConnectionToken = null;
                // Yields null both for an unbound argument and for a value that is not an
                // AzureConnectionToken.
                azureConnectionToken = Session.Get(context) as AzureConnectionToken;

                if (azureConnectionToken != null)
                {
                    //get the modified resources group values
                    string nameOfVM = VMName.Get(context);
                    // Copied into locals because the context is only valid while Execute runs, not
                    // inside the later delegate.
                    string resourceGroup = ResourceGroup.Get(context);

                    //create bookmark
                    string bookmarkId = CreateBookmark(context);

                    // The delegate captures the token and names and reports only through the
                    // bookmark id.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                    {
                        try
                        {
                            // create the resource manager using the token
                            IAzureResourceManager armHandler = new AzureResourceManager(azureConnectionToken);

                            //Delete vm
                            string deleteVmUrl = "https://management.azure.com/subscriptions/" + azureConnectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/virtualMachines/" + nameOfVM + "?api-version=2021-07-01";
                            // For subscription sub1, group rg1 and VM vm1 the path is
                            // subscriptions/sub1/resourceGroups/rg1/providers/Microsoft.Compute/virtualMachines/vm1
                            // plus the api-version query. Result blocks until the call ends and
                            // rethrows failures as AggregateException, which the catch below
                            // handles.
                            bool result = armHandler.DeleteVM(deleteVmUrl).Result;

                            // Only tracked when TrackOutputs is Yes; the result chooses which
                            // message is written.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & result)
                            {
                                BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The vm was successfully deleted!");
                            }
                            else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !result)
                            {
                                BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The vm was not deleted!");
                            }
                            // Written after tracking so that a false result still reaches the
                            // workflow as a value.
                            BookmarkSetValue(bookmarkId, this.Output, result);
                        }
                        catch (Exception ex)
                        {
                            // The full exception text is tracked only when TrackOutputs is Yes;
                            // Output becomes false in every case.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackData(bookmarkId, string.Format("{0}: vm could not be deleted. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex.ToString()));
                            }
                            BookmarkSetValue(bookmarkId, this.Output, false);
                        }
                        finally
                        {
                            //continue executing the workflow
                            ResumeBookmark(bookmarkId);
                        }
                    }));
                }
                else
                {
                    // Without a token no bookmark is created, nothing is thrown and Output is left
                    // unset.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the delete call are handled inside the delegate, so this catch
                // only sees failures in Execute itself.
                ThrowException(context, ex, "Execute");
            }
        }
    }
}
