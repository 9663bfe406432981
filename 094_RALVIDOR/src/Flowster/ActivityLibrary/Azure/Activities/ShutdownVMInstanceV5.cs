/*
 * Powers off or deallocates one Azure virtual machine from a workflow and reports success as a
 * boolean. The Deallocate property is a design-time string defaulting to False, and it selects
 * which management endpoint the URL ends with. Execute checks that the activity is enabled and
 * that Session holds an AzureConnectionToken, reads the VM and resource group names, and creates a
 * bookmark. A callback given to BookmarkThread then calls AzureVM.ShutdownOrDeallocateVM and waits
 * for the result. That callback sets Output through the bookmark and always resumes it, turning
 * exceptions into a false result.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.redstop.png")]
    [DisplayName("Shutdown VM Instance")]
    [CustomDescription("Shutdowns a vm instance or deallocates it.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/VM")]
    [ShowInToolbox(true)]
    [Designer(typeof(ShutdownVMInstanceDesigner))]
    public sealed class ShutdownVMInstanceV5 : RALVIDORActivityBase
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
        ///     The name of the virtual machine you want to shutdown/deallocate.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("The name of the virtual machine you want to shutdown/deallocate.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyEditorTemplate))]
        [Browsable(true)]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        ///     Enter true if you want to deallocate the vm, else it will be shutdown.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Deallocate?")]
        [Description("Enter true if you want to deallocate the vm, else it will be shutdown.")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public string Deallocate { get; set; }

        /// <summary>
        ///     Outputs 'True' if the virtual machine was shutdown/deallocated successfully, otherwise it will return 'False'.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the virtual machine was shutdown/deallocated successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Declaring that the activity can induce idle is needed because Execute waits on a
        /// bookmark. Deallocate starts as the False enum name, so a freshly added activity powers
        /// off rather than deallocates.
        /// </summary>
        public ShutdownVMInstanceV5()
        {
            _CanInduceIdle = true;
            Deallocate = TrueFalseEditor.TrueFalse.False.ToString(); 
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the exact Yes name makes Execute a no-op, with no
            // tracking and no Output assignment.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null Session and a Session holding some other type both leave token null
                    // and route to the else branch.
                    var token = Session.Get(context) as AzureConnectionToken;

                    if (token != null)
                    {
                        var vmName = VMName.Get(context);
                        var resourceGroup = ResourceGroup.Get(context);
                        // The id links this call to the callback's later tracking, value setting
                        // and resume calls, which do not use the context.
                        var bookmarkId = CreateBookmark(context);

                        // Deallocate is not captured here. The callback reads the property itself
                        // because it is a plain string, not a workflow argument.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                var AzureVM = new AzureVM(token);
                                // The power-off URL is the default. For subscription sub1, group
                                // rg1 and VM vm1 its path is
                                // /subscriptions/sub1/resourceGroups/rg1/providers/Microsoft.Compute/virtualMachines/vm1/powerOff.
                                var fullUrlForShutdown = "https://management.azure.com/subscriptions/" + token.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/virtualMachines/" + vmName + "/powerOff?api-version=2021-07-01";

                                // String.Equals is ordinal and case-sensitive, so only the exact
                                // text True switches to deallocate, and a value such as true still
                                // powers off. A null Deallocate throws here and ends in the catch
                                // with a false Output.
                                if (Deallocate.Equals(TrueFalseEditor.TrueFalse.True.ToString()))
                                {
                                    // Only the last path segment differs from the power-off URL.
                                    // The same client method is called for both operations.
                                    fullUrlForShutdown = "https://management.azure.com/subscriptions/" + token.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/virtualMachines/" + vmName + "/deallocate?api-version=2021-07-01";
                                }

                                // Result blocks until the request completes, and a faulted task is
                                // rethrown as an AggregateException into the catch below.
                                var success = AzureVM.ShutdownOrDeallocateVM(fullUrlForShutdown).Result;

                                // When TrackOutputs is Yes one message is recorded for either
                                // outcome. Output is written regardless of tracking.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success)
                                {
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did execute successfully. The vm was successfully shutdown/deallocated!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !success)
                                {
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did NOT execute successfully. The vm was not shutdown/deallocated!");
                                }

                                // Output must be set before the finally block resumes the
                                // bookmark, or the resumed workflow would not see this result.
                                BookmarkSetValue(bookmarkId, Output, success);
                            }
                            catch (Exception ep)
                            {
                                // The tracked text includes the exception's full string form,
                                // which makes it the main diagnostic for failed calls.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, $"{GetType().Name}: vm could not be shutdown/deallocated. Please check your input parameters! |Exception -> '{ep}'");
                                }
                                // Errors are reported through Output instead of faulting the
                                // workflow, so callers must test the flag.
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Resume runs on every path, success or exception, so the workflow
                                // does not stay idle on this bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // An invalid token sends no request and creates no bookmark. Only an
                        // optional error record is written, and Output stays unassigned.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only exceptions thrown synchronously in Execute arrive here. Errors inside
                    // the callback are already handled by its own catch.
                    ThrowException(context, ex, MethodBase.GetCurrentMethod()?.Name);
                }
            }
        }
    }
    
}
