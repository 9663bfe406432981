/*
 * Deletes an Azure Compute image through the Azure Resource Manager REST endpoint, as a workflow
 * activity whose network call runs off the workflow thread. Execute reads the connection token and
 * the two names, creates a bookmark, and passes a lambda to BookmarkThread. The lambda builds the
 * image resource URL, waits for AzureDeployment.DeleteImage, records tracking text and the Success
 * output against the bookmark, and resumes the bookmark in a finally block. Because the workflow
 * waits on that bookmark, the constructor marks the activity as able to induce idle. A disabled
 * activity, or a connection that is not an AzureConnectionToken, returns without calling Azure.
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
    /// These attributes affect design time only: they place the activity in the toolbox tree under
    /// the given path and attach DeleteImageDesigner as its design surface.
    /// </summary>
    [ShowInToolboxAttribute(true)]
    [DisplayName("Delete Images")]
    [CustomDescription("Deletes the specified image.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Deployment")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteImageDesigner))]
    public sealed class DeleteImageV5 : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object so any workflow variable can be bound; Execute proceeds only when the
        /// runtime value is an AzureConnectionToken, whose SubscriptionId forms part of the request
        /// URL.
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
        /// Becomes the last path segment of the image resource URL.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Image Name")]
        [Description("The name of the image you want to add.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<String> ImageName { get; set; }

        /// <summary>
        /// Becomes the resourceGroups segment of the URL, so the group must already contain the
        /// image.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ResourceGroup { get; set; }

        /// <summary>
        /// True only when DeleteImage returns true; false when it returns false or anything in the
        /// lambda throws; left unassigned when the activity is disabled or the token is invalid.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the image was deleted successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        public DeleteImageV5() : base()
        {
            // Execute waits on a bookmark, and Windows Workflow only lets an activity create
            // bookmarks if it reports that it can induce idle.
            this._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string, so any value other than the text of YesNo.Yes skips
            // the whole activity and leaves Output unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the connection token
                    AzureConnectionToken conData = null;
                    // The as cast yields null for a missing value or any other type, which sends
                    // execution to the invalid-token branch.
                    conData = Session.Get(context) as AzureConnectionToken;

                    if (conData != null)
                    {
                        // Create input arguments
                        string imageName = ImageName.Get(context);
                        // Arguments are read here on the workflow thread because the context must
                        // not be used inside the background lambda.
                        string resourceGroup = ResourceGroup.Get(context);

                        // The bookmark id ties the background result, tracking text and resume
                        // call back to this activity instance.
                        string bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                ////delete image
                                IAzureDeployment instance = new AzureDeployment(conData);

                                // Assembles subscription, resource group and image name into the
                                // resource path; for group rg1 and image img1 the path ends in
                                // resourceGroups/rg1/providers/Microsoft.Compute/images/img1, plus
                                // a fixed api-version query.
                                var url = "https://management.azure.com/subscriptions/" + conData.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/images/" + imageName + "?api-version=2021-07-01";

                                // Result blocks this background thread until the delete task
                                // finishes; a faulted task throws an AggregateException, which the
                                // catch below turns into a false Output.
                                bool retVal = instance.DeleteImage(url).Result;

                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && retVal == true)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The image was successfully deleted!");
                                }
                                else if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && retVal == false)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The image was not deleted!");
                                }

                                // The value is stored through the bookmark rather than the
                                // context, which is not available on this thread.
                                BookmarkSetValue(bookmarkId, Output, retVal);
                            }
                            catch (Exception ex)
                            {
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: image could not be deleted. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                }

                                // Any failure, including a rejected request or a bad token inside
                                // AzureDeployment, is reported as false instead of ending the
                                // workflow.
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Runs on every path through the lambda so the idle workflow is
                                // resumed even after an exception.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // An invalid token is only tracked, never thrown, so the workflow
                        // continues with Output unassigned.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only failures raised before or while starting the background work reach
                    // here; errors inside the lambda are handled by its own catch.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
