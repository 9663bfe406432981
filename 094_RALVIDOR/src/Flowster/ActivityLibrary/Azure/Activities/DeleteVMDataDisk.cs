/*
 * Removes a data disk, chosen by its logical unit number, from a virtual machine in an Azure cloud
 * service as one workflow activity step. Execute first looks up the deployment by service and
 * deployment name. It then deletes the disk from that deployment's first role, using one
 * ComputeManagementClient built from the connection argument. The inherited Enabled, TrackOutputs
 * and StopOnError settings are each compared with the text of YesNo.Yes. They decide whether
 * anything runs, whether success is recorded and whether a failure is rethrown after it is
 * recorded.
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

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Kept out of the toolbox by ShowInToolbox(false); the remaining attributes give the activity
    /// tree its name, description, path, icon and designer.
    /// </summary>
    [DisplayName("Delete VM Data Disk")]
    [CustomDescription("Removes the specified data disk from a virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(DeleteVMDataDiskDesigner))]
    public sealed class DeleteVMDataDisk : RALVIDORActivityBase
    {
        public DeleteVMDataDisk()
            : base()
        { }

        /// <summary>
        /// Holds the connection object produced by an earlier step; Execute uses it only as
        /// SubscriptionCloudCredentials, and the as cast turns any other object into null.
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
        /// Read twice in Execute: once for the deployment lookup and again as the service name of
        /// the delete call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VM Service Name")]
        [Description("The cloud service to remove the data disk from")]
        [DefaultValue("")]
        [RequiredArgument()]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ServiceName { get; set; }

        /// <summary>
        /// Used only to find the deployment; the delete call passes the Name that the lookup
        /// returned, not this value.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VM Deployment Name")]
        [Description("The deployment to remove the data disk from")]
        [DefaultValue("")]
        [RequiredArgument()]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DeploymentName { get; set; }

        [Category("Parameters")]
        [DisplayName("VM Instance Name")]
        [Description("The virtual machine to remove the data disk from")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> InstanceName { get; set; }

        /// <summary>
        /// This class does not check the 0 to 15 range named in the description; the value goes
        /// straight into the delete call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Logical Unit Number")]
        [Description("The Logical Unit Number (LUN) of the disk. Valid values are: from 0 to 15")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int32> LUN { get; set; }

        /// <summary>
        /// Does nothing at all, not even tracking, unless Enabled equals the text of YesNo.Yes;
        /// otherwise client creation, both remote calls and tracking share one try, so every
        /// failure goes through the same catch.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //verify if the activity is enabled for execution
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The client is disposed when the using block ends, so it lives only for the
                    // lookup and the delete.
                    using (ComputeManagementClient computeClient = new ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {
                        DeploymentGetResponse d = computeClient.Deployments.GetByName(ServiceName.Get(context), DeploymentName.Get(context));
                        // Only the first role of the deployment is targeted, and the final true
                        // asks the service to remove the disk from storage as well as detach it;
                        // an empty role list throws here and lands in the catch.
                        var response = computeClient.VirtualMachineDisks.DeleteDataDisk(ServiceName.Get(context), d.Name, d.Roles[0].RoleName, this.LUN.Get(context), true);
                    }

                    //track meaningful values
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reached only when both calls returned without throwing, and recorded
                        // only when TrackOutputs is Yes.
                        base.TrackData("", "VM Data Disk deleted successfully", context);
                    }
                }
                catch (Exception ex)
                {
                    // For an exception whose Message is Disk missing and that has no inner
                    // exception, this yields: An error has occurred. The error is "Disk missing".
                    string errMesssage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's ToString adds its type, message and stack trace,
                        // on a new line after the outer message.
                        errMesssage = errMesssage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Failures are tracked whatever TrackOutputs says, unlike the success message.
                    base.TrackData("", errMesssage, context);

                    //throw the error message only if the Stop on error field is set to Yes
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // When StopOnError is not Yes the exception is swallowed and the workflow
                        // goes on; when rethrown, the new Exception carries only the composed
                        // text, not the original exception object.
                        throw new Exception(errMesssage);
                    }
                }
            }
        }
    }
}
