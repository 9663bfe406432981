/*
 * Walks one upgrade domain of an Azure cloud service deployment through the classic Compute
 * management client. Execute builds a ComputeManagementClient from the session credentials and
 * maps the deploymentSlot string to Production or Staging. It sends the upgrade domain number with
 * WalkUpgradeDomainByDeploymentSlot and treats an OK or Created status as success. Success is
 * tracked only when TrackOutputs is Yes, while any exception is tracked as an error message and
 * rethrown only when StopOnError is Yes. The activity has no output argument.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Net;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute;
using Microsoft.WindowsAzure.Management.Compute.Models;
using DeploymentSlot = Microsoft.WindowsAzure.Management.Compute.Models.DeploymentSlot;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities.VirtualMachineManagement
{
   /// <summary>
   /// This Activity will walk upgrade a specified upgrade domain of a vm. Walking an upgrade domain applies any changes specified by the upgrade to the next upgrade domain.
   /// </summary>
   [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
   [DisplayName("Walk Upgrade Domain")]
   [CustomDescriptionAttribute("Specifies the next upgrade domain to be walked during manual in-place upgrade or configuration change")]
   [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
   [ShowInToolboxAttribute(false)]
   [Designer(typeof(WalkUpgradeDomainDesigner))]
    public sealed class WalkUpgradeDomain: RALVIDORActivityBase
   {
      /// <summary>
      /// Defaults the slot to Production, so an activity whose slot is never edited targets the
      /// production deployment.
      /// </summary>
      public WalkUpgradeDomain()
      {
         deploymentSlot = DeploymentSlotEditor.DeploymentSlot.Production.ToString();
      }

      [Category("Parameters")]
      [DisplayName("Connection")]
      [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
      [DefaultValue("")]
      [RequiredArgument]
      [Browsable(true)]
      [ShowDropDown(true)]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<object> session { get; set; }

      [Category("Parameters")]
      [DisplayName("Service DNS Prefix")]
      [Description("The DNS prefix name of the Windows Azure cloud service.")]
      [DefaultValue("")]
      [RequiredArgument]
      [Browsable(true)]
      [ShowDropDown(true)]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<string> ServiceNm { get; set; }

      /// <summary>
      /// A plain string rather than an argument, so it is fixed at design time; Execute compares it
      /// only against the Production name.
      /// </summary>
      [Category("Parameters")]
      [DisplayName("Deployment Slot")]
      [Description("The deployment slot for the deployment")]
      [DefaultValue("")]
      [RequiredArgument]
      [Browsable(true)]
      [Editor(typeof(DeploymentSlotEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
      public string deploymentSlot { get; set; }

      /// <summary>
      /// Example: a value of 2 is sent as UpgradeDomain 2 in the walk parameters.
      /// </summary>
      [Category("Parameters")]
      [DisplayName("Domain ID to Upgrade")]
      [Description("A value that identifies the upgrade domain to walk")]
      [DefaultValue("")]
      [RequiredArgument]
      [Browsable(true)]
      [ShowDropDown(true)]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<int> DomainIDToUpgrade { get; set; }

      /// <summary>
      /// Contains the code for the Activity
      /// </summary>
      /// <param name="context"></param>
      protected override void Execute(NativeActivityContext context)
      {
         if (Enabled == YesNoEditor.YesNo.Yes.ToString())
         {
            try
            {
               bool deploymentUpgrade;
               // The session value is cast to SubscriptionCloudCredentials with as, and the using
               // block disposes the client before any tracking runs.
               using (var client = new ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
               {
                  // Any value other than the editor's Production name, Staging or an empty string
                  // alike, maps to DeploymentSlot.Staging.
                  DeploymentSlot deploymentSlt = deploymentSlot.Equals(DeploymentSlotEditor.DeploymentSlot.Production.ToString()) == true ? DeploymentSlot.Production : DeploymentSlot.Staging;
                  DeploymentWalkUpgradeDomainParameters parms = new DeploymentWalkUpgradeDomainParameters
                  {

                     UpgradeDomain = DomainIDToUpgrade.Get(context)
                  };
                  // The call is synchronous, and ServiceNm is passed as the cloud service name
                  // exactly as given.
                  var response = client.Deployments.WalkUpgradeDomainByDeploymentSlot(ServiceNm.Get(context), deploymentSlt, parms);
                  // Any other status, Accepted for example, leaves deploymentUpgrade false without
                  // raising an error.
                  deploymentUpgrade = ((response.StatusCode.Equals(HttpStatusCode.OK) || response.StatusCode.Equals((HttpStatusCode.Created))) == true) ? true : false;
               }

               if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
               {
                  // A false result records no message, so an unsuccessful status passes silently.
                  if (deploymentUpgrade == true)
                  {
                     TrackData("", "Deployment upgraded successfully", context);
                  }
               }
            }
            catch (Exception ex)
            {
               // Builds one message from the exception text, adding the inner exception's full
               // text when there is one.
               string Msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
               if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
               {
                  Msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
               }

               // Tracked regardless of TrackOutputs, unlike the success message above.
               TrackData("", Msg, context);
               // When StopOnError is not Yes, the error ends here after tracking and the workflow
               // continues.
               if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
               {
                  // The new exception carries only the message string, not the original exception
                  // object.
                  throw new Exception(Msg);
               }
            }
         }
      }
   }
}
