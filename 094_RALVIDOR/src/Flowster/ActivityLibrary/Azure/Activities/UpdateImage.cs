/*
 * Updates the label and language of an existing image in the image repository through the
 * Microsoft.WindowsAzure.Management.Compute client. Execute opens a ComputeManagementClient from
 * the credentials passed in the session argument, then picks the VM-image or the OS-image update
 * call according to the ImageType string, feeding both the same Name, Label and Language inputs.
 * The call runs synchronously inside Execute, with no bookmark. A success message is tracked only
 * when TrackOutputs is "Yes"; any exception becomes a text message that is tracked in every case
 * and rethrown as a plain Exception only when StopOnError is "Yes".
 */
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute;
using Microsoft.WindowsAzure.Management.Compute.Models;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;
using AzureDeploymentUpgradeMode = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.AzureDeploymentUpgradeModeEditor.AzureDeploymentUpgradeMode;
using AzureImageType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.AzureImageTypeEditor.AzureImageType;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Hidden from the toolbox by ShowInToolbox(false); designer, icon and tree path are set
    /// through the attributes as for the other Azure activities.
    /// </summary>
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.UpdateImageDesigner))]
    [Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Update Image")]
    [Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Updates an OS or VM image that is in your image repository")]
    [Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(false)]
    public sealed class UpdateImage : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public UpdateImage()
        {
            // Defaults to the VM name, so a freshly dropped activity takes the VM-image branch;
            // any other value, including an unrecognised one, takes the OS-image branch.
            ImageType = AzureImageType.VM.ToString();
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
        /// Identifies the existing image to change; it is passed as the key to Update, not as a new
        /// value.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Specify a name for the operating system image that Windows Azure uses to identify the image when creating one or more virtual machines.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// Sent as the new label in both the VM-image and the OS-image branch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Label")]
        [Description("Specify the friendly name of the image.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Label { get; set; }

        /// <summary>
        /// Sent as the new language in both branches, alongside Label.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Language")]
        [Description("Specify the language for the operating system image. ")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Language { get; set; }

        /// <summary>
        /// A plain string, not an argument, so it is fixed at design time and compared by exact,
        /// case-sensitive equality with the VM enum name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Image type")]
        [Description("Specify the image type")]
        [DefaultValue("")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.AzureImageTypeEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [Browsable(true)]
        public String ImageType { get; set; }

        #endregion

        #region » On Execute / Run «

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled must equal the exact text "Yes"; otherwise the activity completes without
            // calling the service or tracking anything.
            if (base.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // The using block disposes the client as soon as the update returns, before
                    // the success message is tracked.
                    using (var computeClient = new ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {
                        if(ImageType.Equals(AzureImageType.VM.ToString()))
                        {
                            // VM images and OS images take different parameter types, so each
                            // branch builds its own instance from the same inputs.
                            var parameters = new VirtualMachineVMImageUpdateParameters();
                            parameters.Label = Label.Get(context);
                            parameters.Language = Language.Get(context);

                            // Synchronous call; a rejected request throws, skips the success
                            // message and lands in the catch below.
                            computeClient.VirtualMachineVMImages.Update(Name.Get(context), parameters);
                        }
                        else
                        {
                            var parameters = new VirtualMachineOSImageUpdateParameters();
                            parameters.Label = Label.Get(context);
                            parameters.Language = Language.Get(context);

                            computeClient.VirtualMachineOSImages.Update(Name.Get(context), parameters);
                        }

                     
                    }

                    // Reached only when the update returned without throwing.
                    if (base.TrackOutputs == YesNo.Yes.ToString())
                    {
                        base.TrackData("", "Image updated successfully", context);
                    }
                }
                catch (Exception ex)
                {
                    // For message "Not found" with an inner exception the text reads: An error has
                    // occurred. The error is "Not found", then a new line with Additional error
                    // info and the inner exception's full ToString, including its type and stack.
                    String errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // The error is tracked whatever TrackOutputs says, unlike the success message.
                    base.TrackData("", errMsg, context);
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        // The new Exception carries only the composed text, so callers see the
                        // original failure as message content rather than as its own type.
                        throw new Exception(errMsg);
                    }
                }
            }
        }

        #endregion
        #region helpers

        /// <summary>
        ///   Method to create a deployment in Azure by "giving" the vhd
        /// </summary>
        /// <param name="credentials"> The authentication credentials for Windows Azure. /param>
        /// <param name="cloudServiceName"> The name of the cloud service. </param>
        /// <param name="deploymentName"> The name of the VM deployment. </param>
        /// <param name="roleList"> The roles to be deployed </param>
        /// <param name="slot"> To specify whether to deploy to staging or prod </param>        
        public void CreateVMDeployment(SubscriptionCloudCredentials credentials, String cloudServiceName, String deploymentName, List<Role> roleList, DeploymentSlot slot = DeploymentSlot.Production)
        {
            try
            {

                var createVMDeploymentParameters = new VirtualMachineCreateDeploymentParameters
                {
                    Name = deploymentName,
                    Label = cloudServiceName,
                    Roles = roleList,
                    DeploymentSlot = slot
                };


                using (var client = new ComputeManagementClient(credentials))
                {
                    client.VirtualMachines.CreateDeployment(cloudServiceName, createVMDeploymentParameters);

                }
            }
            catch (CloudException e)
            {
                throw e;
            }
        }

        private Uri GetVhdUri(string blobcontainerAddress, string cloudServiceName, string vmName, bool cacheDisk = false, bool https = false)
        {
            var utc = DateTime.UtcNow;
            var date = utc.Year.ToString() + "-" + utc.Month.ToString() + "-" + utc.Day.ToString();

            return new Uri(string.Format("http{0}://{1}/{2}-{3}-{4}-{5}-650.vhd", https ? "s" : string.Empty, blobcontainerAddress, cloudServiceName, vmName, cacheDisk ? "-CacheDisk" : string.Empty, date));
        }

        #endregion
    }
}
