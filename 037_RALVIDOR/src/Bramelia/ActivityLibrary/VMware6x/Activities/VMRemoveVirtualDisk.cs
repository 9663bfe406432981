/*
 * Removes one virtual disk from a VMware virtual machine inside a workflow. Execute turns the
 * connection input into a live client and builds a managed-object reference for the VM. It looks
 * up the disk by its device key, submits a reconfigure request with a single remove change, and
 * polls the returned task until the server reports success or error. That outcome goes to
 * OutputStatus. Any exception inside the try block, including a missing VM or disk, reaches one
 * catch block, which tracks the message and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using VMware.Vim;

using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("VM Remove Virtual Disk")]
    [CustomDescription("Removes the desired Virtual Disk from the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMRemoveVirtualDiskDesigner))]
    public sealed class VMRemoveVirtualDisk : RALVIDORActivityBase
    {
        public VMRemoveVirtualDisk()
        {

        }

        #region Arguments
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Passed through VMwareSVC.getVMidFromCustomString before use, which turns the bound value
        /// into the id placed in the managed-object reference.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine which contains the Virtual Disk that you want to remove (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Matched by VMwareSVC.getVMvirtualDisk against the VM's disks; a key with no match yields
        /// null and the activity fails with the 'could not be found' error.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device Key")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual Disk activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> Key { get; set; }


        /// <summary>
        /// Written only after the reconfigure task is polled; it is never assigned when the
        /// activity is disabled or an exception occurs before that point.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        #endregion
        protected override void Execute(NativeActivityContext context)
        {
            
            // Enabled is a string compared with the enum name, so anything other than exactly Yes
            // skips the activity without touching any output.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                Boolean result = false;
                // The connection input holds what Connect to host output (a Connection or a
                // PersistanceConnection); Utils turns it into the VMwareSVC.Connect used for every
                // server call below.
                VMwareSVC.Connect client = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                ManagedObjectReference virtualMachine = new ManagedObjectReference();
                // "VirtualMachine" is the vSphere managed object type name; the reference is only
                // a type plus id, and GetView fetches the proxy on which ReconfigVM_Task is
                // invoked.
                virtualMachine.Type = "VirtualMachine";
                virtualMachine.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                VirtualMachine vm = (VirtualMachine)client.client.GetView(virtualMachine, null);
                // Turns a null or empty VM input into a readable error that the catch block
                // reports.
                if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                {
                    throw new Exception("The specified Virtual Machine is invalid.");
                }
                VirtualDisk vd = VMwareSVC.getVMvirtualDisk(client, virtualMachine, Key.Get(context));
                if (vd == null)
                {
                    throw new Exception("The specified Virtual Disk could not be found. Please check again the Device Key.");
                }
                VirtualMachineConfigSpec vmConfigSpec = new VirtualMachineConfigSpec();
                VirtualDeviceConfigSpec vmVirtualHdDiskRemoveDiskDriveDeviceConfigSpec = new VirtualDeviceConfigSpec();
                // Only Operation and Device are set; with no FileOperation the vSphere API
                // detaches the disk from the VM without deleting its backing file.
                vmVirtualHdDiskRemoveDiskDriveDeviceConfigSpec.Operation = VirtualDeviceConfigSpecOperation.remove;
                vmVirtualHdDiskRemoveDiskDriveDeviceConfigSpec.Device = vd;
                vmConfigSpec.DeviceChange = new VirtualDeviceConfigSpec[] { vmVirtualHdDiskRemoveDiskDriveDeviceConfigSpec };

                ManagedObjectReference mor = vm.ReconfigVM_Task(vmConfigSpec);
                // A fresh TaskInfo seeded as running forces the loop to query the server at least
                // once; the loop has no timeout and ends only on success or error.
                TaskInfo taskMoRef = new TaskInfo();
                taskMoRef.State = TaskInfoState.running;
                while (taskMoRef.State != TaskInfoState.success && taskMoRef.State != TaskInfoState.error)
                {
                    taskMoRef = VMwareSVC.getTaskInfo(client, mor);
                }

                if (taskMoRef.State == TaskInfoState.success)
                {
                    result = true;
                }

                OutputStatus.Set(context, result);

                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                    if (!result)
                    {
                        // Reached only when tracking is on and the task ended in error, in which
                        // case the server's TaskInfo carries the Error whose localized text is
                        // logged.
                        TrackData("Remove Failed", taskMoRef.Error.LocalizedMessage, context);
                    }
                }
                
                // Receives both the original connection input and the client built from it, once
                // status and tracking are done.
                Classes.Utils.CloseConnection(connection.Get(context), client);
            }
            catch (Exception ex)
            {
                string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                TrackData("", error, context);

                // With StopOnError other than Yes the error is only tracked and the workflow
                // continues, and OutputStatus is not written if the failure came before it.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(error);
                }
            }
        }
    }
}
