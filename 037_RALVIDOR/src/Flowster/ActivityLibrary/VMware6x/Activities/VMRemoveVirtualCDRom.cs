/*
 * Removes one virtual CD-ROM, identified by its device key, from a virtual machine, and reports
 * success in OutputStatus. Execute converts the connection and gets a VirtualMachine view for the
 * referenced VM. It looks up the CD-ROM with VMwareSVC.getVMvirtualCdRom and submits a
 * ReconfigVM_Task whose single device change is a remove of that CD-ROM. The task is then polled
 * through VMwareSVC.getTaskInfo until it reaches success or error. OutputStatus is true only for
 * success. With tracking on, the status and, on failure, the task's localized error message are
 * logged before the connection is closed.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("VM Remove Virtual CDRom")]
    [CustomDescriptionAttribute("Removes the desired Virtual CDRom from the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMRemoveVirtualCDRomDesigner))]
    public sealed class VMRemoveVirtualCDRom : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {

        /// <summary>
        /// Takes the connect activity's output as a plain Object. PersistanceConnectionCheck
        /// converts it to a VMwareSVC.Connect at run time.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Holds the VM ID text. Execute runs it through getVMidFromCustomString and throws if it
        /// is null or empty.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine from which you want to remove the desired CDRom Device (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }

        /// <summary>
        /// Device key matched by getVMvirtualCdRom. A key that finds no CD-ROM raises an exception
        /// instead of returning False.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device Key")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual CDRom activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int32> Key { get; set; }

        /// <summary>
        /// True only when the reconfigure task ends in the success state. It stays unset if an
        /// exception is thrown first.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }

        /// <summary>
        /// Work happens in order: resolve connection and VM, find the device, submit the remove,
        /// wait for the task, set the status, track, close.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Only the string "Yes" enables the activity; otherwise nothing is removed and
            // OutputStatus is not set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Defaults to false, so any final task state other than success reports False.
                    Boolean tmpStatus = false;
                    DateTime d0 = DateTime.Now;

                    VMwareSVC.Connect connect = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference currentVM = new ManagedObjectReference();
                    currentVM.Type = "VirtualMachine";
                    currentVM.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // The VirtualMachine view is needed because ReconfigVM_Task is called on it,
                    // not on the plain reference.
                    VirtualMachine VMMachine = (VirtualMachine)connect.client.GetView(currentVM, null);

                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // Looks up the CD-ROM device on this VM by the supplied key.
                    VirtualCdrom virtualCdRom = VMwareSVC.getVMvirtualCdRom(connect, currentVM, Key.Get(context));

                    if (virtualCdRom == null)
                    {
                        throw new Exception("The specified Virtual CDRom could not be found. Please check again the Device Key.");
                    }

                    VirtualMachineConfigSpec vmConfigSpec = new VirtualMachineConfigSpec();
                    // The config spec carries exactly one device change, a remove of the found
                    // CD-ROM, so no other VM setting is changed.
                    vmConfigSpec.DeviceChange = new VirtualDeviceConfigSpec[] { new VirtualDeviceConfigSpec { Operation = VirtualDeviceConfigSpecOperation.remove, Device = virtualCdRom } };
                    ManagedObjectReference mor = VMMachine.ReconfigVM_Task(vmConfigSpec);

                    // The local TaskInfo starts in the running state so the loop below runs at
                    // least once.
                    TaskInfo info = new TaskInfo();
                    info.State = TaskInfoState.running;
                    // Polls getTaskInfo with the task reference until its state is success or
                    // error. A task that never reaches either state keeps this loop running.
                    while (info.State != TaskInfoState.success && info.State != TaskInfoState.error)
                    {
                        info = VMwareSVC.getTaskInfo(connect, mor);
                    }
                    // Only the success state sets tmpStatus, so an error state leaves OutputStatus
                    // False.
                    if (info.State == TaskInfoState.success)
                    {
                        tmpStatus = true;
                    }
                    OutputStatus.Set(context, tmpStatus);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        // On failure, the error's localized message from the last polled TaskInfo
                        // is also tracked.
                        if (!tmpStatus)
                        {
                            base.TrackData("Remove Failed", info.Error.LocalizedMessage, context);
                        }
                    }

                    DateTime d1 = DateTime.Now;
                    TimeSpan r = (d1 - d0);
                    double s = ((r.Milliseconds / 1000.0) + r.Seconds);
                    // The original bound object and the converted Connect are both passed in, as
                    // in the other activities.
                    Classes.Utils.CloseConnection(connection.Get(context), connect);

                }
                catch (Exception e)
                {
                    // Builds the error text, adding the inner exception's full text when it is
                    // present and non-empty.
                    String errString = "An error has occurred. The error is \"" + (e.Message).ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errString = errString + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errString, context);
                    // If StopOnError is anything but Yes, the error is only tracked and the
                    // workflow carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(errString));
                    }
                }
            }
        }
    }
}
