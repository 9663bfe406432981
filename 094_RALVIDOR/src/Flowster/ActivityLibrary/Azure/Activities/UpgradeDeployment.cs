/*
 * Starts an in-place upgrade of a cloud service deployment in one slot from a service package
 * stored in blob storage. Execute maps the string properties deploymentSlot and UpgradeType onto
 * the SDK's DeploymentSlot and DeploymentUpgradeMode enums, builds DeploymentUpgradeParameters
 * from the Label, RoleToUpgrade and ServicePackageURL arguments, and calls UpgradeBySlot for the
 * service named by ServiceNm. The HTTP status of the response sets bSuccess, which only decides
 * whether a success message is tracked. Exceptions are tracked as text and rethrown only when
 * StopOnError is "Yes".
 */
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute.Models;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;
using AzureDeploymentUpgradeMode = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.AzureDeploymentUpgradeModeEditor.AzureDeploymentUpgradeMode;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Hidden from the toolbox; all work happens synchronously in Execute, with no bookmark.
    /// </summary>
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.UpgradeDeploymentDesigner))]
    [Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Upgrade Deployment")]
    [Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Initiates an upgrade to a deployment")]
    [Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(false)]
    public sealed class UpgradeDeployment : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public UpgradeDeployment()
        {
            // With these defaults a fresh activity upgrades the Production slot in Auto mode until
            // the designer properties are changed.
            UpgradeType = AzureDeploymentUpgradeMode.Auto.ToString();
            deploymentSlot = Flowster.Common.ActivityLibrary.ParameterEditors.DeploymentSlotEditor.DeploymentSlot.Production.ToString();
        }

        #region » Properties / Parameters «
        /// <summary>
        /// Typed as object so any workflow value can be bound; Execute casts it to
        /// SubscriptionCloudCredentials when it builds the client.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]        
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Passed as the service name argument of UpgradeBySlot, selecting which cloud service's
        /// deployment is upgraded.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Service DNS Prefix")]
        [Description("The DNS prefix name of the Windows Azure cloud service.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServiceNm { get; set; }

        /// <summary>
        /// Only the exact text "Production" maps to the Production slot; every other string,
        /// including an empty one, maps to Staging.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Deployment Slot")]
        [Description("The deployment slot for the deployment")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DeploymentSlotEditor), typeof(PropertyValueEditor))]
        public string deploymentSlot { get; set; }

        /// <summary>
        /// Only the exact text "Auto" maps to DeploymentUpgradeMode.Auto; any other string maps to
        /// Manual.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Upgrade Type")]
        [Description("The deployment slot for the deployment")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.AzureDeploymentUpgradeModeEditor), typeof(PropertyValueEditor))]
        public string UpgradeType { get; set; }

        [Category("Parameters")]
        [DisplayName("Label")]
        [Description("A friendly name for the cloud service.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Label { get; set; }

        /// <summary>
        /// Copied straight into DeploymentUpgradeParameters.RoleToUpgrade without checks.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Role To Upgrade")]
        [Description("The name of the specific role to upgrade.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RoleToUpgrade { get; set; }

        /// <summary>
        /// Must be an absolute URI, because Execute wraps it in new Uri; an empty or relative value
        /// throws there and is handled by the catch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Service Package URL")]
        [Description("A URL that refers to the location of the service package in the Blob service. The service package can be located either in a storage account beneath the same subscription or a Shared Access Signature (SAS) URI from any storage account.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServicePackageURL { get; set; }

        #endregion

        #region » On Execute / Run «

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled must equal the exact text "Yes"; otherwise the activity completes without
            // calling the service.
            if (base.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // Starts false and stays false if anything throws before the status check.
                    var bSuccess = false;
                    // The client is disposed right after the upgrade call returns, before any
                    // tracking happens.
                    using (var computeClient = new Microsoft.WindowsAzure.Management.Compute.ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {
                        DeploymentSlot slot;
                        DeploymentUpgradeMode upgradeType;

                        // Example: "Production" gives DeploymentSlot.Production, while "Staging"
                        // or "" gives DeploymentSlot.Staging.
                        slot = deploymentSlot.Equals(Flowster.Common.ActivityLibrary.ParameterEditors.DeploymentSlotEditor.DeploymentSlot.Production.ToString()) ? DeploymentSlot.Production : DeploymentSlot.Staging;
                        upgradeType = UpgradeType.Equals(Flowster.Common.ActivityLibrary.ParameterEditors.AzureDeploymentUpgradeModeEditor.AzureDeploymentUpgradeMode.Auto.ToString()) ? DeploymentUpgradeMode.Auto : DeploymentUpgradeMode.Manual;

                        // PackageUri is built here, so a malformed URL fails before any request is
                        // sent.
                        var upgradeDeploymentParameters = new DeploymentUpgradeParameters
                        {
                            Mode = upgradeType,
                            Label = Label.Get(context),
                            PackageUri = new Uri(ServicePackageURL.Get(context)),
                            RoleToUpgrade = RoleToUpgrade.Get(context),
                        };

                        //upgrade the cloud service.    
                        var result = computeClient.Deployments.UpgradeBySlot(ServiceNm.Get(context), slot, upgradeDeploymentParameters);


                        // Only status 200 or 201 counts as success; any other status, such as 202,
                        // leaves bSuccess false without an exception.
                        bSuccess = !result.StatusCode.Equals(HttpStatusCode.OK) && !result.StatusCode.Equals(HttpStatusCode.Created) ? false : true;
                    }

                    if (base.TrackOutputs == YesNo.Yes.ToString())
                    {
                        // When bSuccess is false and nothing threw, nothing is tracked at all.
                        if (bSuccess)
                        {
                            base.TrackData("", "Deployment upgraded successfully", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Builds one text from the exception message plus the inner exception's full
                    // ToString when there is one.
                    String errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // Tracked whatever TrackOutputs says, unlike the success message.
                    base.TrackData("", errMsg, context);
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        // The rethrown Exception carries only the composed text, not the original
                        // exception type.
                        throw new Exception(errMsg);
                    }
                }
            }
        }

        #endregion
    }
}
