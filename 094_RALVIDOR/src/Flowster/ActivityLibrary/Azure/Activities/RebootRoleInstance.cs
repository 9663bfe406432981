/*
 * Asks Azure to reboot one role instance of a cloud service deployment as a workflow activity
 * step. The instance is picked by service DNS prefix, deployment slot and instance name. Execute
 * maps the slot string to the SDK's DeploymentSlot, sends the reboot through a
 * ComputeManagementClient built from the connection argument, and turns the HTTP status of the
 * response into a success flag. The inherited Enabled, TrackOutputs and StopOnError settings
 * decide whether it runs, whether the outcome is recorded and whether a failure is rethrown once
 * recorded.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute;
using Microsoft.WindowsAzure.Management.Compute.Models;
using System.Net;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Hidden from the toolbox; the attributes place it under the Azure infrastructure path of the
    /// activity tree with its own designer.
    /// </summary>
    [DisplayName("Reboot Role Instance")]
    [CustomDescription("Requests a reboot of a role instance that is running in a deployment")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(RebootRoleInstanceDesigner))]
    public sealed class RebootRoleInstance : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts the slot at the Production name, so a new activity maps to
        /// DeploymentSlot.Production in Execute, and the Equals call there has a non-null string to
        /// work on.
        /// </summary>
        public RebootRoleInstance()
            : base()
        {
            this.deploymentSlot = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DeploymentSlotEditor.DeploymentSlot.Production.ToString();
        }

        /// <summary>
        /// The connection from an earlier step; only a SubscriptionCloudCredentials object survives
        /// the as cast in Execute, and anything else becomes null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Passed unchanged as the service name of the reboot call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Service DNS Prefix")]
        [Description("The DNS prefix name of the Windows Azure cloud service")]
        [DefaultValue("")]
        [RequiredArgument()]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ServiceDNSPrefix { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is set through the slot editor and
        /// cannot be bound to a workflow expression.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Deployment Slot")]
        [Description("The deployment slot for the deployment")]
        [DefaultValue("")]
        [RequiredArgument()]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DeploymentSlotEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String deploymentSlot { get; set; }

        /// <summary>
        /// Passed unchanged as the role instance name of the reboot call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Instance Name")]
        [Description("The name of the role instance")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> InstanceNm { get; set; }

        /// <summary>
        /// Runs only when Enabled equals the text of YesNo.Yes; the slot mapping, the remote call
        /// and the tracking all sit inside one try.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //verify if the activity is enabled for execution
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // If the call throws, the catch runs instead of the tracking below, so this
                    // flag is only read when a response came back.
                    bool result = false;
                    using (ComputeManagementClient computeClient = new ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {
                        // Only the exact Production text selects Production; any other value,
                        // including one that differs in case, selects Staging, and a null slot
                        // throws here into the catch.
                        DeploymentSlot deployment_Slot = this.deploymentSlot.Equals(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DeploymentSlotEditor.DeploymentSlot.Production.ToString()) ? DeploymentSlot.Production : DeploymentSlot.Staging;

                        OperationResponse response = computeClient.Deployments.RebootRoleInstanceByDeploymentSlot(ServiceDNSPrefix.Get(context), deployment_Slot, this.InstanceNm.Get(context));
                        // Only status 200 counts as success: a response carrying, say, 202
                        // Accepted leaves result false, and the failure message is tracked.
                        result = response.StatusCode.Equals(HttpStatusCode.OK) ? true : false;
                    }

                    //track meaningful values
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reported only when TrackOutputs is Yes; with it off, a non-OK status
                        // passes without any record.
                        if (result)
                            base.TrackData("", "Role instance rebooted successfully", context);
                        else
                            base.TrackData("", "Role instance reboot failed", context);
                    }
                }
                catch (Exception ex)
                {
                    // An exception with Message Timeout and no inner exception yields: An error
                    // has occurred. The error is "Timeout".
                    string errMesssage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's full ToString, with its type and stack trace, is
                        // appended on a new line.
                        errMesssage = errMesssage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Errors are always tracked, whether or not TrackOutputs is Yes.
                    base.TrackData("", errMesssage, context);

                    //throw the error message only if the Stop on error field is set to Yes
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Without StopOnError set to Yes the error ends here and the workflow
                        // continues; the rethrown Exception keeps only the composed text.
                        throw new Exception(errMesssage);
                    }
                }
            }
        }
    }
}
