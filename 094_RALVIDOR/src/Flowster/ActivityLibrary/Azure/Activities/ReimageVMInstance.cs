/*
 * Requests a reimage of one role instance in a cloud service deployment as a workflow activity
 * step. The instance is selected by service DNS prefix, deployment slot and instance name. Execute
 * converts the slot string into the SDK's DeploymentSlot and calls the reimage operation through a
 * ComputeManagementClient built from the connection argument. It counts only an HTTP 200 reply as
 * success. The inherited Enabled, TrackOutputs and StopOnError settings govern whether it runs,
 * whether the outcome is recorded and whether a recorded failure is rethrown.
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
    /// Not listed in the toolbox; the attributes set its display name, Azure tree path, icon and
    /// designer.
    /// </summary>
    [DisplayName("Reimage VM Instance")]
    [CustomDescription("Requests a reimage of a role instance that is running in a deployment")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(ReimageVMInstanceDesigner))]
    public sealed class ReimageVMInstance : RALVIDORActivityBase
    {
        /// <summary>
        /// The slot defaults to the Production name, so an untouched activity reimages in
        /// Production and Execute never compares a null slot unless the property is cleared.
        /// </summary>
        public ReimageVMInstance()
            : base()
        {
            this.deploymentSlot = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DeploymentSlotEditor.DeploymentSlot.Production.ToString();
        }

        /// <summary>
        /// Connection object from an earlier step, used by Execute only when it is a
        /// SubscriptionCloudCredentials; the as cast gives null for any other type.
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
        /// Service name handed unchanged to the reimage call.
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
        /// Set at design time through the slot editor, since it is a plain string and not a
        /// workflow argument.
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
        /// Role instance name handed unchanged to the reimage call.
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
        /// Does nothing unless Enabled equals the text of YesNo.Yes; everything after that check is
        /// inside one try so that any failure reaches the shared catch.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //verify if the activity is enabled for execution
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Read only when the call returned normally, because a thrown exception skips
                    // straight to the catch.
                    bool result = false;
                    using (ComputeManagementClient computeClient = new ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {
                        // Case-sensitive: only the exact Production text gives Production, every
                        // other string gives Staging, and a null value throws into the catch.
                        DeploymentSlot deployment_Slot = this.deploymentSlot.Equals(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DeploymentSlotEditor.DeploymentSlot.Production.ToString()) ? DeploymentSlot.Production : DeploymentSlot.Staging;

                        OperationResponse response = computeClient.Deployments.ReimageRoleInstanceByDeploymentSlot(ServiceDNSPrefix.Get(context), deployment_Slot, this.InstanceNm.Get(context));
                        // A reply of 200 sets result true; any other status, for example 202, sets
                        // it false and leads to the failure message.
                        result = response.StatusCode.Equals(HttpStatusCode.OK) ? true : false;
                    }

                    //track meaningful values
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Nothing is recorded here unless TrackOutputs is Yes, so a non-OK status
                        // goes unreported when tracking is off.
                        if (result)
                            base.TrackData("", "VM instance reimage operation finished successfully", context);
                        else
                            base.TrackData("", "Reimage vm instance failed", context);
                    }
                }
                catch (Exception ex)
                {
                    // For an exception with Message Busy and no inner exception the text is: An
                    // error has occurred. The error is "Busy".
                    string errMesssage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // Appends the inner exception's ToString, which includes its type and
                        // stack trace, on a new line.
                        errMesssage = errMesssage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Tracked regardless of TrackOutputs, so errors are recorded even when outputs
                    // are not.
                    base.TrackData("", errMesssage, context);

                    //throw the error message only if the Stop on error field is set to Yes
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // With StopOnError not Yes the error is swallowed after tracking;
                        // otherwise a new Exception with only the composed message is thrown.
                        throw new Exception(errMesssage);
                    }
                }
            }
        }
    }
}
