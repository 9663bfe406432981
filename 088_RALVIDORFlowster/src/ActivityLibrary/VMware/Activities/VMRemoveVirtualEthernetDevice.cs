/*
 * Removes one virtual network adapter, picked by its device key, from a virtual machine. Execute
 * resolves the connection and finds the device through VMwareSVC.getVMVirtualEthernetDevice. It
 * then submits a reconfiguration whose single device change is a remove of that device. It polls
 * the returned task until it succeeds or fails and publishes the outcome as OutputStatus. Empty
 * input or a device that is not found raises an exception, which the shared catch block reports,
 * and StopOnError decides whether the workflow stops.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using VimApi25;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Placed under Virtual Devices in the activity tree but kept out of the toolbox.
    /// </summary>
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("VM Remove Virtual Ethernet Device")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(VMRemoveVirtualEthernetDeviceDesigner))]
    [CustomDescription("Removes the desired Virtual Ethernet Device from the specified virtual machine")]        
    public sealed class VMRemoveVirtualEthernetDevice : RALVIDORActivityBase
    {
        public VMRemoveVirtualEthernetDevice()
            : base()
        {

        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Passed through VMwareSVC.getVMidFromCustomString before it is used as the value of the
        /// VirtualMachine reference.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine which contains the Ethernet Device that you want to remove (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Matched against the VM's adapters by getVMVirtualEthernetDevice; a key with no match
        /// gives null, which leads to the not-found exception.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device Key")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual Ethernet Device activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> Key { get; set; }

        /// <summary>
        /// True only when the reconfigure task ends in success; it stays unset when an exception is
        /// thrown before the task finishes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Starts as false and is replaced according to the final task state.
                    Boolean Status = false;

                    VMwareSVC.Connect ic = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference vm = new ManagedObjectReference();
                    vm.type = "VirtualMachine";
                    vm.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // Null or empty input is rejected before any device lookup or change is made.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");                   

                    // Returns the device object itself, which the change spec below carries to
                    // identify what to remove.
                    VirtualDevice device = VMwareSVC.getVMVirtualEthernetDevice(ic, vm, Key.Get(context));

                    if (device == null)
                        throw new Exception("The specified Virtual Ethernet Device could not be found. Please check again the Device Key.");                    

                    VirtualMachineConfigSpec configSpec = new VirtualMachineConfigSpec();
                    VirtualDeviceConfigSpec devSpec = new VirtualDeviceConfigSpec();
                    devSpec.operation = VirtualDeviceConfigSpecOperation.remove;
                    // With the XmlSerializer pattern the generated types follow, operation is sent
                    // in the request only while operationSpecified is true.
                    devSpec.operationSpecified = true;
                    devSpec.device = device;

                    // The spec carries this single remove and nothing else in deviceChange.
                    configSpec.deviceChange = new VirtualDeviceConfigSpec[] { devSpec };
                    // Returns a task reference at once, and the change is then followed by polling
                    // that task.
                    ManagedObjectReference tr = ic.service.ReconfigVM_Task(vm, configSpec);

                    TaskInfo info = new TaskInfo();
                    // Seeded as running so that the loop queries the task at least once.
                    info.state = TaskInfoState.running;

                    while (info.state != TaskInfoState.success && info.state != TaskInfoState.error)
                    {
                        info = VMwareSVC.getTaskInfo(ic, tr);
                    }

                    // Any end state other than success counts as a failure.
                    if (info.state == TaskInfoState.success)
                        Status = true;
                    else
                        Status = false;

                    OutputStatus.Set(context, Status);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracked as True or False through the bool's ToString.
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);

                        if (!Status)
                        {
                            // On failure the task's localized error message is tracked as well.
                            TrackData("Remove Failed", info.error.localizedMessage, context);
                        }
                    }

                    // Runs only on the normal path; an exception skips it.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), ic);
                }
                catch (Exception e)
                {
                    // Same reporting as the other activities: the message is quoted, the inner
                    // exception is appended, and it is rethrown only when StopOnError is Yes.
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }

        }
    }
}
