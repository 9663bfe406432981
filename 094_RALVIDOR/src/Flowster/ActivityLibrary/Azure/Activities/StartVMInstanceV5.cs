/*
 * Starts one Azure virtual machine from a workflow and reports success as a boolean. Execute runs
 * only when enabled and when Session holds an AzureConnectionToken. It reads the VM and resource
 * group names, creates a bookmark, and passes BookmarkThread a callback that builds the start URL
 * and waits on AzureVM.StartVM. The callback sets Output via the bookmark id and resumes the
 * bookmark in a finally block, so the workflow continues after both success and failure.
 * Exceptions inside the callback become a false Output.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Start VM Instance")]
    [CustomDescription("Starts a vm instance.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/VM")]
    [ShowInToolbox(true)]
    [Designer(typeof(StartVMInstanceDesigner))]
    public sealed class StartVMInstanceV5  :RALVIDORActivityBase
    {
        /// <summary>
        ///     Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
            [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> Session { get; set; }

        /// <summary>
        ///     Specifies the name of the included resource group. E.g.: MyResourceGroupName
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the included resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        /// <summary>
        ///     The name of the virtual machine you want to start.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("The name of the virtual machine you want to start.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyEditorTemplate))]
        [Browsable(true)]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        ///     Outputs 'True' if the virtual machine was started successfully, otherwise it will return 'False'.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the virtual machine was started successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// The activity must declare that it can induce idle because Execute suspends on a bookmark
        /// until the callback resumes it.
        /// </summary>
        public StartVMInstanceV5()
        {
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled equals the Yes name exactly, the activity does nothing and Output is
            // not written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The as-cast gives null for an unbound Session or a value that is not an
                    // AzureConnectionToken. No exception is raised, and the else branch handles
                    // it.
                    var token = Session.Get(context) as AzureConnectionToken;

                    if (token != null)
                    {
                        var vmName = VMName.Get(context);
                        var resourceGroup = ResourceGroup.Get(context);
                        // This id is the only link the callback has back to the workflow, for
                        // tracking, setting Output and resuming.
                        var bookmarkId = CreateBookmark(context);

                        // The names are copied into locals first so the callback does not touch
                        // the context.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                var AzureVM = new AzureVM(token);
                                // For subscription sub1, group rg1 and VM vm1 the path is
                                // /subscriptions/sub1/resourceGroups/rg1/providers/Microsoft.Compute/virtualMachines/vm1/start,
                                // followed by the fixed api-version query. Names are inserted
                                // unencoded.
                                var fullUrlForVMStart = "https://management.azure.com/subscriptions/" + token.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/virtualMachines/" + vmName + "/start?api-version=2021-07-01";
                                // Result blocks until StartVM completes, and a faulted task throws
                                // an AggregateException handled below.
                                var success = AzureVM.StartVM(fullUrlForVMStart).Result;

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success)
                                {
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did execute successfully. The vm was successfully started!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !success)
                                {
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did NOT execute successfully. The vm was not started!");
                                }

                                // Recording Output before the resume in finally ensures the value
                                // is present when the workflow proceeds.
                                BookmarkSetValue(bookmarkId, Output, success);
                            }
                            catch (Exception ep)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The message embeds the exception's full string, stack trace
                                    // included, when tracking is on.
                                    BookmarkTrackData(bookmarkId, $"{GetType().Name}: vm could not be started. Please check your input parameters! |Exception -> '{ep}'");
                                }
                                // Failure yields false rather than an exception, so downstream
                                // steps must check Output.
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // The bookmark is resumed on every path out of the callback, so
                                // the workflow is not left idle.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // A missing or wrong-typed token means no request and no bookmark. Output
                        // is left unassigned.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only failures in the synchronous part of Execute reach here and are reported
                    // with the method name of Execute.
                    ThrowException(context, ex, MethodBase.GetCurrentMethod()?.Name);
                }
            }
        }
    }
}
