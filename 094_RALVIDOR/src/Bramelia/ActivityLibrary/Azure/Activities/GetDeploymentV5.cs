/*
 * Reads one Azure Resource Manager deployment and returns its data as a string-to-object
 * dictionary, running the REST call on a background thread while the workflow waits on a bookmark.
 * Execute validates the connection token, reads the resource group and deployment name, creates a
 * bookmark, and passes a lambda to BookmarkThread. The lambda builds the deployment URL, blocks on
 * AzureDeployment.GetDeployment, optionally tracks the contents line by line, sets Output through
 * the bookmark and resumes it in a finally block. An empty dictionary in Output stands for a
 * missing deployment or a failed call.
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
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Design-time metadata that places the activity under the Deployment tree path and attaches
    /// GetDeploymentDesigner.
    /// </summary>
    [ShowInToolboxAttribute(true)]
    [DisplayName("Get Deployment")]
    [CustomDescription("Returns configuration information, status, and system properties for a specific deployment.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Deployment")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_save_16x16.png")]
    [Designer(typeof(GetDeploymentDesigner))]
    public sealed class GetDeploymentV5 : RALVIDORActivityBase
    {
        /// <summary>
        /// Accepts any object; only an AzureConnectionToken allows the request, supplying the
        /// subscription segment of the URL.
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
        /// Becomes the resourceGroups segment of the deployment URL.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the included resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ResourceGroup { get; set; }

        /// <summary>
        /// Becomes the final deployments segment of the URL.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Deployment Name")]
        [Description("The name of the deployment you want to get.")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        public InArgument<String> DeploymentName { get; set; }

        /// <summary>
        /// Receives the dictionary from GetDeployment, or a new empty dictionary after any
        /// exception; it stays unassigned when the activity is disabled or the token is invalid.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Deployment Information")]
        [Description("Outputs returns all information of the specified deployment as a Dictionary<string, object>.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<String, Object>> Output { get; set; }

        public GetDeploymentV5() : base()
        {
            // Set through base here, unlike the sibling activities, with the same effect: it
            // allows the bookmark that Execute creates.
            base._CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Anything other than the text of YesNo.Yes skips the activity entirely.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the connection token
                    AzureConnectionToken conData = null;
                    // The as cast gives null for an unbound value or a wrong type, which leads to
                    // the invalid-token branch.
                    conData = Session.Get(context) as AzureConnectionToken;

                    if (conData != null)
                    {
                        // Create input arguments
                        string deploymentName = DeploymentName.Get(context);
                        // Inputs are captured on the workflow thread because the lambda must not
                        // touch the context.
                        string resourceGroup = ResourceGroup.Get(context);

                        // The bookmark id is how the background lambda reports tracking, output
                        // and completion for this activity instance.
                        string bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                ////get deployment
                                IAzureDeployment instance = new AzureDeployment(conData);

                                // Deployments live under the Microsoft.Resources provider, so for
                                // group rg1 and deployment dep1 the path ends in
                                // resourceGroups/rg1/providers/Microsoft.Resources/deployments/dep1,
                                // plus a fixed api-version query.
                                var url = "https://management.azure.com/subscriptions/" + conData.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Resources/deployments/" + deploymentName + "?api-version=2021-04-01";

                                // Result blocks this background thread; a faulted task throws an
                                // AggregateException into the catch below.
                                Dictionary<String, Object> retVal = instance.GetDeployment(url).Result;

                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The success message is tracked whenever the call returns,
                                    // even if the dictionary turns out to be empty.
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully.");
                                    // An empty dictionary is read as a deployment that does not
                                    // exist.
                                    if (retVal.Count == 0)
                                    {
                                        BookmarkTrackData(bookmarkId, "This deployment does not exist.");
                                    }
                                    else
                                    {
                                        // Builds one line per entry for tracking; entries {name:
                                        // dep1, state: Succeeded} give "name: dep1\nstate:
                                        // Succeeded\n".
                                        StringBuilder sb = new StringBuilder();
                                        foreach (KeyValuePair<string, object> entry in retVal)
                                        {
                                            // The null-conditional call makes a null value print
                                            // as an empty string, so "key: " is still written.
                                            sb.Append(entry.Key + ": " + entry.Value?.ToString() + "\n");
                                        }
                                        BookmarkTrackData(bookmarkId, sb.ToString());
                                    }
                                    
                                }

                                // Output is set whether or not tracking is enabled, and is the
                                // dictionary returned by GetDeployment.
                                BookmarkSetValue(bookmarkId, Output, retVal);
                            }
                            catch (Exception ex)
                            {
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: deployment could not be returned. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                }

                                // A fresh empty dictionary is set on failure, so the output
                                // matches the not-found case.
                                BookmarkSetValue(bookmarkId, Output, new Dictionary<String, Object>());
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
                            // Tracked only when TrackOutputs is Yes; no exception is raised and
                            // Output stays unassigned.
                            TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Covers only errors raised before or while handing the work to
                    // BookmarkThread.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
