/*
 * Fetches one Azure virtual machine through the Azure Resource Manager REST endpoint and exposes
 * its data as a dictionary, with the call running on a background thread while the workflow waits
 * on a bookmark. Execute checks the connection token, reads the VM and resource group names,
 * creates a bookmark, and hands a lambda to BookmarkThread. The lambda builds the VM URL, blocks
 * on AzureVM.GetVM, tracks a status message, stores the dictionary in VmInfo through the bookmark,
 * and resumes the bookmark in a finally block. An empty dictionary marks a missing VM or a failed
 * call.
 */
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.WindowsAzure.Management.Compute.Models;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Design-time metadata placing the activity under the VM tree path with GetVMInstanceDesigner.
    /// </summary>
    [ShowInToolboxAttribute(true)]
    [DisplayName("Get VM Instance")]
    [CustomDescription("Gets a vm instance.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/VM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_load_16x16.png")]
    [Designer(typeof(GetVMInstanceDesigner))]
    public sealed class GetVMInstanceV5 : RALVIDORActivityBase
    {
        /// <summary>
        /// Only an AzureConnectionToken value lets Execute reach Azure; its SubscriptionId starts
        /// the resource path.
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
        /// Used as the resourceGroups segment of the VM URL.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the included resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ResourceGroup { get; set; }

        /// <summary>
        /// Used as the final virtualMachines segment of the URL.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM Name")]
        [Description("The venue where you want to search for CynoTec")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<String> VmName { get; set; }

        /// <summary>
        /// Holds the dictionary from GetVM, or a new empty dictionary after any exception;
        /// unassigned when disabled or when the token is invalid.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("VM Information")]
        [Description("Outputs VM Instance information.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<System.Collections.Generic.Dictionary<string, object>> VmInfo { get; set; }

        public GetVMInstanceV5() : base()
        {
            // Allows the bookmark that Execute creates, which Windows Workflow requires before an
            // activity may go idle.
            this._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // String comparison against the text of YesNo.Yes; other values skip the activity.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the connection token
                    AzureConnectionToken conData = null;
                    // Null when nothing is bound or the bound value is not an
                    // AzureConnectionToken.
                    conData = Session.Get(context) as AzureConnectionToken;

                    if (conData != null)
                    {
                        // Create input arguments
                        string vmName = VmName.Get(context);
                        // Both names are read on the workflow thread, since the lambda below
                        // cannot use the context.
                        string resourceGroup = ResourceGroup.Get(context);

                        // The bookmark id carries tracking, output and the resume call from the
                        // background thread back to this activity.
                        string bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                ////get required vm
                                IAzureVM instance = new AzureVM(conData);

                                // For group rg1 and VM vm1 the path ends in
                                // resourceGroups/rg1/providers/Microsoft.Compute/virtualMachines/vm1,
                                // followed by a fixed api-version query.
                                string url = "https://management.azure.com/subscriptions/" + conData.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/virtualMachines/" + vmName + "?api-version=2021-03-01";

                                // Result blocks until GetVM finishes; a faulted task throws an
                                // AggregateException, handled by the catch below.
                                var retVal = instance.GetVM(url).Result;

                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The success message is tracked for any returned dictionary;
                                    // unlike GetDeploymentV5, the entries themselves are not
                                    // written out.
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully.");

                                    // An empty dictionary is treated as a VM that does not exist.
                                    if (retVal.Count == 0)
                                    {
                                        BookmarkTrackData(bookmarkId, "This vm does not exist.");
                                    }
                                }

                                // VmInfo is set whether or not tracking is on.
                                BookmarkSetValue(bookmarkId, VmInfo, retVal);

                            }
                            catch (Exception ex)
                            {
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: vm could not be returned. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                }

                                // An empty dictionary after failure makes a failed call look the
                                // same as a missing VM to later activities.
                                BookmarkSetValue(bookmarkId, VmInfo, new System.Collections.Generic.Dictionary<String, Object>());
                            }
                            finally
                            {
                                // Resumes the waiting workflow on every path through the lambda.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Tracked only when TrackOutputs is Yes; the activity then completes
                            // without raising and without setting VmInfo.
                            TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles only errors before or while starting the background work.
                    ThrowException(context, ex, "Execute");
                }
            }

        }
    }
}
