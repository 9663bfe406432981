/*
 * Deletes one Azure deployment from a workflow and reports whether the delete succeeded. Execute
 * acts only when the activity is enabled and the Session argument holds an AzureConnectionToken.
 * It reads the resource group and deployment name, creates a bookmark, and passes a callback to
 * BookmarkThread. The callback builds the management URL, waits on
 * AzureDeployment.DeleteDeployment and reports through the bookmark id. It writes Output before
 * resuming the bookmark, whether the delete worked or failed. An exception inside the callback
 * becomes a false Output, not a workflow fault.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete Deployment")]
    [CustomDescription("Deletes a specific deployment.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Deployment")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteDeploymentDesigner))]
    public sealed class DeleteDeploymentV5 : RALVIDORActivityBase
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
        ///     The name of the deployment you want to delete.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Deployment Name")]
        [Description("The name of the deployment you want to delete.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> DeploymentName { get; set; }

        /// <summary>
        ///     Outputs 'True' if the virtual machine was deleted successfully, otherwise it will return 'False'.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the virtual machine was deleted successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Execute creates a bookmark, and a native activity that creates bookmarks must declare
        /// that it can induce idle, so this flag is set before the activity runs.
        /// </summary>
        public DeleteDeploymentV5()
        {
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name, so any other value, including null,
            // skips the whole activity. On that path nothing is tracked and Output is never
            // written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The as-cast yields null both when Session is unbound and when it holds an
                    // object of another type, and both cases fall to the else branch below.
                    var token = Session.Get(context) as AzureConnectionToken;

                    if (token != null)
                    {
                        var deploymentName = DeploymentName.Get(context);
                        var resourceGroup = ResourceGroup.Get(context);
                        // Every later step refers to the bookmark through this id. That includes
                        // tracking, setting Output and resuming, so the callback needs no access
                        // to the context.
                        var bookmarkId = CreateBookmark(context);

                        // The callback captures only locals and the token, never the context. Its
                        // inner try/catch/finally makes sure every outcome sets Output and resumes
                        // the bookmark.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                var azureDeployment = new AzureDeployment(token);
                                // Names are concatenated without encoding. For subscription sub1,
                                // group rg1 and deployment dep1 the path becomes
                                // /subscriptions/sub1/resourceGroups/rg1/providers/Microsoft.Resources/deployments/dep1,
                                // followed by the fixed api-version query.
                                var fullUrlForDelete = "https://management.azure.com/subscriptions/" + token.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Resources/deployments/" + deploymentName + "?api-version=2021-04-01";
                                // Result blocks this thread until the request finishes. A failure
                                // in the task surfaces here as an AggregateException and is
                                // handled by the catch below.
                                var deleted = azureDeployment.DeleteDeployment(fullUrlForDelete).Result;

                                // Tracking is optional, and exactly one of the two messages is
                                // recorded when TrackOutputs is Yes. Output is set either way.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && deleted)
                                {
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did execute successfully. The deployment was successfully deleted!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !deleted)
                                {
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did NOT execute successfully. The deployment was not deleted!");
                                }

                                // The value is recorded against the bookmark before the finally
                                // block resumes it, so the result is in place when the workflow
                                // continues.
                                BookmarkSetValue(bookmarkId, Output, deleted);
                            }
                            catch (Exception ep)
                            {
                                // Any exception from the client, the URL build or the wait lands
                                // here. Its full text, including the stack trace, goes into the
                                // tracked message.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, $"{GetType().Name}: deployment could not be deleted. Please check your input parameters! |Exception -> '{ep}'");
                                }
                                // Failure is reported as false instead of rethrown, so the
                                // workflow carries on and must check Output itself.
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Resuming in finally means the workflow is never left waiting on
                                // this bookmark, whether the callback succeeded or threw.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // With no usable token no bookmark is created and no request is sent.
                        // Output is left unassigned and only an optional error record is written.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch covers only the synchronous part, meaning argument reads,
                    // bookmark creation and handing off the callback. The method name passed is
                    // that of Execute.
                    ThrowException(context, ex, MethodBase.GetCurrentMethod()?.Name);
                }
            }
        }
    }
}
