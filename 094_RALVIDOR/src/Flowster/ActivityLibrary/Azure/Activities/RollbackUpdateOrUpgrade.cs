/*
 * Requests a rollback of an update or upgrade on the deployment in one slot of an Azure cloud
 * service, as a workflow activity step. Three string properties set at design time drive the
 * request. Execute maps the slot string to DeploymentSlot, parses the force flag as a Boolean and
 * maps the mode string to Auto or Manual. It then sends them in one
 * DeploymentRollbackUpdateOrUpgradeParameters through a ComputeManagementClient built from the
 * connection argument. Only an HTTP 200 reply counts as success. The inherited Enabled,
 * TrackOutputs and StopOnError settings control whether it runs, whether outcomes are tracked and
 * whether a tracked failure is rethrown.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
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
    /// Hidden from the toolbox; the attributes give its name, description, Azure tree path, icon
    /// and designer.
    /// </summary>
    [DisplayName("Rollback update or upgrade")]
    [CustomDescription("Requests a rollback of an update or upgrade")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(RollbackUpdateOrUpgradeDesigner))]
    public sealed class RollbackUpdateOrUpgrade : RALVIDORActivityBase
    {
        /// <summary>
        /// Gives all three design-time strings valid starting values, so Execute can map and parse
        /// them even if the user never opens their editors.
        /// </summary>
        public RollbackUpdateOrUpgrade()
            : base()
        {
            this.deploymentSlot = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DeploymentSlotEditor.DeploymentSlot.Production.ToString();
            // Uses the enum name True, which Boolean.Parse in Execute reads as true.
            this.ForceRollback = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            // Uses the enum name Auto, which is the one value Execute maps to
            // RollbackUpdateOrUpgradeMode.Auto.
            this.RollbackMode = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.AzureRollbackModeEditor.AzureRollbackMode.Auto.ToString();
        }

        /// <summary>
        /// Connection object from a prior step; Execute's as cast keeps it only if it is a
        /// SubscriptionCloudCredentials and yields null otherwise.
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
        /// Service name passed unchanged to the rollback call.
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
        /// Plain string set through the slot editor; Execute compares it case-sensitively with the
        /// Production name.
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
        /// Parsed with Boolean.Parse, which accepts True or False in any letter case with
        /// surrounding spaces; any other text, or null, throws and is handled by the catch in
        /// Execute.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Force Rollback")]
        [Description("Specifies whether the rollback should proceed even when it will cause local data to be lost from some role instances")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String ForceRollback { get; set; }

        /// <summary>
        /// Only the exact Auto text selects automatic mode; any other string, such as auto in lower
        /// case, selects Manual.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Rollback Mode")]
        [Description("Specifies whether the rollback should proceed automatically")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.AzureRollbackModeEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String RollbackMode { get; set; }

        /// <summary>
        /// Runs only when Enabled equals the text of YesNo.Yes; mapping, parsing, the remote call
        /// and tracking all share one try.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //verify if the activity is enabled for execution
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Read only after a normal return, because any exception jumps to the catch
                    // before tracking.
                    bool result = false;
                    using (ComputeManagementClient computeClient = new ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {
                        // Exact Production text gives Production, every other value gives Staging,
                        // and a null slot throws here.
                        DeploymentSlot deployment_Slot = this.deploymentSlot.Equals(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DeploymentSlotEditor.DeploymentSlot.Production.ToString()) ? DeploymentSlot.Production : DeploymentSlot.Staging;

                        // Collects the force flag and mode into the single parameters object the
                        // rollback call takes.
                        DeploymentRollbackUpdateOrUpgradeParameters rollback_parameters = new DeploymentRollbackUpdateOrUpgradeParameters();
                        // With the default True this sets Force to true; a value such as Yes
                        // throws a FormatException before any remote call is made.
                        rollback_parameters.Force = Boolean.Parse(this.ForceRollback);
                        // With RollbackMode set to Auto this gives Auto; with Manual, or any other
                        // text, it gives Manual.
                        rollback_parameters.Mode = this.RollbackMode.Equals(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.AzureRollbackModeEditor.AzureRollbackMode.Auto.ToString()) ? RollbackUpdateOrUpgradeMode.Auto : RollbackUpdateOrUpgradeMode.Manual;

                        // No instance name is involved: the request names only the service and the
                        // slot.
                        var response = computeClient.Deployments.RollbackUpdateOrUpgradeByDeploymentSlot(ServiceDNSPrefix.Get(context), deployment_Slot, rollback_parameters);
                        // A status of 200 makes result true; any other status, for example 202,
                        // makes it false.
                        result = response.StatusCode.Equals(HttpStatusCode.OK) ? true : false;
                    }

                    //track meaningful values
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Recorded only when TrackOutputs is Yes, so with tracking off a non-OK
                        // reply leaves no trace.
                        if (result)
                            base.TrackData("", "Rollback operation finished successfully", context);
                        else
                            base.TrackData("", "Rollback operation failed", context);
                    }
                }
                catch (Exception ex)
                {
                    // An exception with Message Conflict and no inner exception produces: An error
                    // has occurred. The error is "Conflict".
                    string errMesssage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // Adds the inner exception's ToString, with its type and stack trace, on a
                        // new line.
                        errMesssage = errMesssage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is tracked even when TrackOutputs is not Yes.
                    base.TrackData("", errMesssage, context);

                    //throw the error message only if the Stop on error field is set to Yes
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only when StopOnError is Yes does the workflow see the failure, as a new
                        // Exception holding just the composed text; otherwise execution continues.
                        throw new Exception(errMesssage);
                    }
                }
            }
        }
    }
}
