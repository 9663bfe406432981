/*
 * Captures an Azure virtual machine into a storage container by posting a capture request to the
 * Azure Resource Manager compute endpoint, and reports success through the boolean Output
 * argument. Execute reads the connection token and every input argument from the workflow context,
 * then creates a bookmark and hands the actual HTTP work to BookmarkThread as a lambda. The lambda
 * builds the JSON body with CreateContent, calls CaptureVM, records tracking messages and the
 * result against the bookmark id, and always resumes the bookmark at the end. The workflow
 * therefore stays suspended on the bookmark until the capture call returns or fails.
 */
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Text;
using System.Net.Http;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [Designer(typeof(Designers.CaptureVMInstanceDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Capture VM Instance")]
    [CustomDescription("Captures a vm. Only possible for blob based disk.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/VM")]
    [ShowInToolbox(true)]
    public sealed class CaptureVMInstanceV5 : RALVIDORActivityBase
    {

        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from ConnectToAzureRM activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }


        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM Name")]
        [Description("Specifies the name of the virtual machine. E.g.: MyVirtualMachine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Destination Container Name")]
        [Description("Specifies the name of the destination container.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestinationContainerName { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Destination Storage Account Name")]
        [Description("Specifies the name of the destination storage account.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestinationStorageAccount { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Destination Blob Name")]
        [Description("Specifies the name of the destination blob.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestinationBlob { get; set; }

        /// <summary>
        /// Kept as a plain string rather than an InArgument, so it is fixed at design time;
        /// CreateContent parses it with bool.Parse, so it must read "True" or "False" in any letter
        /// case.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Overwrite Vhds?")]
        [Description("Specifies whether to overwrite the destination virtual hard disk, in case of conflict. Default: false")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public string OverwriteVhds { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Vhd Prefix")]
        [Description("The captured virtual hard disk's name prefix.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VhdPrefix { get; set; }

        /// <summary>
        /// Set only from inside the bookmark lambda; when the activity is disabled or the token is
        /// missing, Execute returns before any value is assigned.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the virtual machine was captured successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }


        public CaptureVMInstanceV5()
            : base()
        {
            // Execute creates a bookmark and waits on it, and in Workflow Foundation an activity
            // that creates bookmarks must report that it can induce idle.
            _CanInduceIdle = true;
            // The constructor default is the enum's text "True", which CreateContent turns into
            // overwriteVhds: true.
            OverwriteVhds = ParameterEditors.TrueFalseEditor.TrueFalse.True.ToString();
        }

        #region RALVIDORActivityBase Members
        protected override void Execute(NativeActivityContext context)
        {

            // Enabled holds the YesNo editor's text; any value other than "Yes" makes the whole
            // activity a no-op.
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The as-cast yields null for anything that is not an AzureConnectionToken,
                    // which the next check treats the same as a missing session.
                    AzureConnectionToken connection_token = (Session.Get(context) as AzureConnectionToken);
                    if (connection_token == null)
                    {
                        // Both branches return, so a bad token never throws; only the tracked
                        // error message depends on TrackOutputs.
                        if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                            return;
                        }
                        return;
                    }
                    // All argument values are read here, while the context is valid, because the
                    // lambda below runs outside Execute and uses only these captured locals.
                    string vm_name = this.VMName.Get(context);
                    string rg = this.ResourceGroup.Get(context);
                    string destinationContainerName = this.DestinationContainerName.Get(context);
                    string destinationStorageAccountName = this.DestinationStorageAccount.Get(context);
                    string destinationBlobName = this.DestinationBlob.Get(context);
                    var destinationUri = $"https://{destinationStorageAccountName}.blob.core.windows.net/{destinationContainerName}/{destinationBlobName}";
                    string vhdPrefix = this.VhdPrefix.Get(context);
                    // The bookmark id ties together the tracking, output-setting and resume calls
                    // made from the lambda.
                    string bookmarkId = base.CreateBookmark(context);
                    base.BookmarkThread(
                        context.WorkflowInstanceId, bookmarkId,
                        () =>
                        {
                            try
                            {
                                // Everything inside this try runs in the bookmarked lambda, so its
                                // failures are caught here and never reach the outer catch around
                                // Execute.
                                IAzureVM azureVM = new AzureVM(connection_token);
                                // With container "vhds" and prefix "img", the body is
                                // {"destinationContainerName":"vhds","overwriteVhds":true,"vhdPrefix":"img"}
                                // under the default OverwriteVhds.
                                var requestContent = new StringContent(JsonConvert.SerializeObject(CreateContent(destinationContainerName, vhdPrefix)), Encoding.UTF8, "application/json");
                                // The resource path is built from the token's subscription id, the
                                // resource group and the VM name, ending in the capture action
                                // with a fixed api-version query.
                                var captureUri = $"https://management.azure.com/subscriptions/{connection_token.SubscriptionId}/resourceGroups/{rg}/providers/Microsoft.Compute/virtualMachines/{vm_name}/capture?api-version=2021-07-01";
                                // Blocking on Result inside the lambda keeps the bookmark open
                                // until the asynchronous capture request completes.
                                var result = azureVM.CaptureVM(requestContent, captureUri).Result;
                                // Tracking messages are optional, but Output is set below in
                                // either case.
                                if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && result == true)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The vm was successfully captured!");
                                }
                                else if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && result != true)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The vm was not captured!");
                                }
                                // Output is assigned through the bookmark because the context from
                                // Execute cannot be used from here.
                                BookmarkSetValue(bookmarkId, Output, result);
                            }
                            catch (Exception ex)
                            {
                                // A FormatException from bool.Parse on a malformed OverwriteVhds
                                // value also lands here and yields Output false.
                                if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: vm could not be captured. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                }
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Resuming in finally ensures the suspended workflow continues
                                // even when the capture call throws.
                                base.ResumeBookmark(bookmarkId);
                            }

                        });

                }
                catch (Exception exc)
                {
                    // This catch only sees failures raised before the lambda is handed to
                    // BookmarkThread, such as argument reads or bookmark creation.
                    ThrowException(context, exc, "Execute");
                }
            }
        }

        /// <summary>
        /// Builds the capture request body whose keys match the JSON property names the capture
        /// endpoint expects; the dictionary is serialized by JsonConvert in the caller.
        /// </summary>
        public Dictionary<string, object> CreateContent(string destinationContainerName, string vhdPrefix)
        {
            return new Dictionary<string, object>()
            {
                { "destinationContainerName", destinationContainerName },
                { "overwriteVhds", bool.Parse(OverwriteVhds) },
                { "vhdPrefix", vhdPrefix}
            };
        }
        #endregion RALVIDORActivityBase Members
    }
}
