/*
 * Changes the configuration of an Azure cloud service deployment in either the production or
 * staging slot through the classic compute management client. Execute casts the session argument
 * to subscription credentials, maps the deploymentSlot string to a DeploymentSlot value, and sends
 * the configuration argument in a change-configuration request for the named service. The call is
 * synchronous; an OK or Created status counts as success and is tracked only when TrackOutputs is
 * "Yes". Any exception is turned into a message that is always tracked and rethrown when
 * StopOnError is "Yes".
 */
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Net;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute;
using Microsoft.WindowsAzure.Management.Compute.Models;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.ComponentModel;
using System;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [Designer(typeof(ChangeDeploymentConfigurationDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Change Deployment Configuration")]
    [CustomDescription("Initiates a change to the deployment configuration")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(false)]
    public sealed class ChangeDeploymentConfiguration : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of this activity to help with Serialization/Deserialization
        /// </summary>
        public ChangeDeploymentConfiguration() : base()
        {
            // The slot defaults to the editor's Production text, the one value Execute maps to
            // DeploymentSlot.Production.
            deploymentSlot = ParameterEditors.DeploymentSlotEditor.DeploymentSlot.Production.ToString();
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Service DNS Prefix")]
        [Description("The DNS prefix name of the Windows Azure cloud service")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServiceNm { get; set; }

        /// <summary>
        /// A plain string fixed at design time; only the exact Production text selects production,
        /// so any other value, including "", targets staging.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Deployment Slot")]
        [Description("The deployment slot for the deployment")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ParameterEditors.DeploymentSlotEditor), typeof(PropertyValueEditor))]
        public string deploymentSlot { get; set; }

        [Category("Parameters")]
        [DisplayName("Service Configuration File Path")]
        [Description("The path to the service configuration file for the deployment")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ConfigurationPath { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool result;
                    // The using block disposes the client before tracking runs, so the client is
                    // released on both the success and the exception path.
                    using (ComputeManagementClient computeClient = new ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {
                    
                        // For example, "Production" gives DeploymentSlot.Production, while
                        // "Staging" or an empty string gives DeploymentSlot.Staging.
                        DeploymentSlot ds = (deploymentSlot.Equals(ParameterEditors.DeploymentSlotEditor.DeploymentSlot.Production.ToString())) ? DeploymentSlot.Production : DeploymentSlot.Staging;

                        // The value passed as Configuration is whatever string the
                        // ConfigurationPath argument holds; it is placed in the request unchanged.
                        DeploymentChangeConfigurationParameters parms = new DeploymentChangeConfigurationParameters
                        {
                            Configuration = ConfigurationPath.Get(context)
                        };

                        // Only HttpStatusCode.OK and HttpStatusCode.Created set result to true;
                        // any other status code leaves it false without throwing.
                        OperationStatusResponse resp = computeClient.Deployments.ChangeConfigurationBySlot(ServiceNm.Get(context), ds, parms);

                        // Check for errors

                        if (resp.StatusCode.Equals(HttpStatusCode.OK) || resp.StatusCode.Equals(HttpStatusCode.Created))
                            result = true;
                        else
                            result = false;
                    }

                    // A false result produces no tracking entry at all, so an unsuccessful status
                    // is silent unless an exception was thrown.
                    if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (result)
                        {
                            TrackData("", "Deployment changed successfully", context);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The message quotes e.Message and, when an inner exception exists, appends
                    // its full ToString text on a new line.
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // Unlike the success message, the error is tracked regardless of the
                    // TrackOutputs setting.
                    TrackData("", error, context);

                    // When StopOnError is "Yes" the error is rethrown as a new Exception carrying
                    // only the composed message; otherwise the activity completes normally after
                    // tracking it.
                    if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }
        }
    }
}
