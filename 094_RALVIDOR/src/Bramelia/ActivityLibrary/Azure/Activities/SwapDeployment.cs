/*
 * Swaps the staging and production deployments of a classic Azure cloud service through the
 * Service Management ComputeManagementClient, synchronously on the workflow thread. Execute casts
 * the connection to SubscriptionCloudCredentials, creates a client, sends a swap request naming
 * the source deployment for the given service, and counts the swap as successful only on an HTTP
 * 200 reply. Success is tracked when TrackOutputs is Yes; failures are always tracked and are
 * rethrown only when StopOnError is Yes. The activity has no output argument and is hidden from
 * the toolbox.
 */
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute;
using Microsoft.WindowsAzure.Management.Compute.Models;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// ShowInToolbox false keeps the activity off the toolbox while its designer and metadata
    /// remain defined.
    /// </summary>
    [ShowInToolboxAttribute(false)]
    [DisplayName("Swap Deployment")]
    [CustomDescription("Swaps between the staging and production deployment environments for a service.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [Designer(typeof(SwapDeploymentDesigner))]
    public sealed class SwapDeployment : RALVIDORActivityBase
    {
        public SwapDeployment()
            : base()
        {
        }

        /// <summary>
        /// Expects SubscriptionCloudCredentials from the connect activity, unlike the V5
        /// activities, which expect an AzureConnectionToken.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// Passed to Swap as the cloud service name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Service DNS Prefix")]
        [Description("The DNS prefix name of the Windows Azure cloud service.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ServiceNm { get; set; }

        /// <summary>
        /// Sent as the SourceDeployment of the swap request.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Deployment Name")]
        [Description("The name of the deployment")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> deploymentNm { get; set; }

        /// <summary>
        /// Runs without a bookmark, so the workflow thread waits for the swap call to finish.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Get Connection Info 
                    SubscriptionCloudCredentials subs = session.Get(context) as SubscriptionCloudCredentials;
                    // Assigned only inside the using block; any exception there skips straight to
                    // the catch.
                    bool SwapResult;

                    // The using block disposes the client once the swap call returns or throws.
                    using (ComputeManagementClient cpClient = new ComputeManagementClient(subs))
                    {
                        DeploymentSwapParameters swapDeploymentNames = new DeploymentSwapParameters()
                        {
                            SourceDeployment = deploymentNm.Get(context)
                        };

                        // Any status other than 200 OK yields false, which is never tracked or
                        // thrown.
                        SwapResult = (cpClient.Deployments.Swap(ServiceNm.Get(context), swapDeploymentNames).StatusCode.Equals(HttpStatusCode.OK)) ? true : false;
                    }

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (SwapResult)
                        {
                            // Only a successful swap is tracked, and only when TrackOutputs is
                            // Yes.
                            TrackData("", "Deployment swaped successfully", context);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Builds the error text from the exception message; for message "Conflict" it
                    // starts as: An error has occurred. The error is "Conflict".
                    var _strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception's full text, including its stack trace, is added only
                    // when one exists and renders as a non-empty string.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        _strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Errors are tracked regardless of TrackOutputs.
                    TrackData("", _strError, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // With StopOnError other than Yes the exception is swallowed and the
                        // workflow continues after tracking it.
                        throw new Exception(_strError);
                    }
                }
            }

        }
    }
}
