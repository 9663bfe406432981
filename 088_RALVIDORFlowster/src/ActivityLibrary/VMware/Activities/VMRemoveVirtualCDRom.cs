/*
 * Removes one virtual CD-ROM device from a VMware virtual machine as a workflow activity. Execute
 * resolves the connection input, builds a VirtualMachine reference from the VM argument and
 * fetches the CD-ROM that has the given device key. It then submits a reconfiguration whose single
 * device change is a remove, and polls the returned task until it reports success or error. The
 * outcome goes to OutputStatus, is optionally tracked, and the connection is closed. Any exception
 * becomes a tracked message and is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMwareSVCClass = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC;
using VimApi25;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Represents the activity's presentation
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("VM Remove Virtual CDRom")]
    [CustomDescription("Removes the desired Virtual CDRom from the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMRemoveVirtualCDRomDesigner))]
    public sealed class VMRemoveVirtualCDRom : RALVIDORActivityBase
    {
        ///<summary>
	    /// Default Constructor for the class
        ///</summary>
	    public VMRemoveVirtualCDRom()
        {
        }

        /// <summary>
        /// VMware Host connection. The output from Connect to host activity should be used as input here
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Specify the virtual machine from which you want to remove the desired CDRom Device (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine from which you want to remove the desired CDRom Device (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual CDRom activity
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device Key")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual CDRom activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Key { get; set; }

        /// <summary>
        /// Outputs True if the operation succeeded otherwise False
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }

        /// <summary>
        /// Execute
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs and no output is set unless the inherited Enabled setting equals the
            // string form of YesNo.Yes. TrackOutputs and StopOnError are compared the same way.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString()) // Start of: Error managing and KeyResult preparing section
            {
                try
                {
                    // Stays false unless the task is seen in the success state, so a task that
                    // ends in error yields False rather than an exception.
                    Boolean status = false;

                    // The connection input is typed as object and is turned into a Connect through
                    // Utils.PersistanceConnectionCheck. Both the raw input and this result are
                    // handed to CloseConnection at the end of the try block.
                    VMwareSVCClass.Connect connection00 = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The managed object reference is built locally. Its type is fixed to
                    // "VirtualMachine" and its value is the identifier that
                    // getVMidFromCustomString extracts from the VM string.
                    VimApi25.ManagedObjectReference VirtualMachine = new VimApi25.ManagedObjectReference();
                    VirtualMachine.type = "VirtualMachine";
                    VirtualMachine.Value = VMwareSVCClass.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM string is rejected here. The exception flows into the
                    // catch block like any other failure.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // The key identifies the device within this virtual machine. A null result
                    // means no CD-ROM with that key was found, and that is raised as an error
                    // rather than reported as a False status.
                    VimApi25.VirtualCdrom vrtCdrom = VMwareSVCClass.getVMvirtualCdRom(connection00, VirtualMachine, Key.Get(context));

                    if (vrtCdrom == null)
                    {
                        throw new Exception("The specified Virtual CDRom could not be found. Please check again the Device Key.");
                    }

                    // The config spec carries exactly one device change: removing the CD-ROM
                    // object just fetched. operationSpecified must be true, or the SOAP serializer
                    // omits the operation field.
                    VimApi25.VirtualMachineConfigSpec spec = new VimApi25.VirtualMachineConfigSpec();
                    VimApi25.VirtualDeviceConfigSpec deviceSpec = new VimApi25.VirtualDeviceConfigSpec();
                    deviceSpec.operation = VimApi25.VirtualDeviceConfigSpecOperation.remove;
                    deviceSpec.operationSpecified = true;
                    deviceSpec.device = vrtCdrom;
                    spec.deviceChange = new VimApi25.VirtualDeviceConfigSpec[] { deviceSpec };

                    // ReconfigVM_Task returns a task reference, and the change itself is carried
                    // out on the server. The outcome therefore has to be read from that task.
                    VimApi25.ManagedObjectReference rTask = connection00.service.ReconfigVM_Task(VirtualMachine, spec);
                    // The local TaskInfo starts as running only so that the loop is entered. It is
                    // replaced on each pass by the task info the server returns.
                    VimApi25.TaskInfo vmTask = new VimApi25.TaskInfo();
                    vmTask.state = VimApi25.TaskInfoState.running;

                    // The loop ends only when the task reaches error or success. Any other state,
                    // such as queued or running, leads to another getTaskInfo call.
                    while ((vmTask.state != VimApi25.TaskInfoState.error) && (vmTask.state != VimApi25.TaskInfoState.success))
                    {
                        vmTask = VMwareSVCClass.getTaskInfo(connection00, rTask);
                    }

                    if (vmTask.state == VimApi25.TaskInfoState.success)
                    {
                        status = true;
                    }

                    // OutputStatus is set first, and the tracked value is read back from it. On
                    // failure the task's localized error message is tracked as well.
                    OutputStatus.Set(context, status);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        if (!status)
                        {
                            TrackData("Remove Failed", vmTask.error.localizedMessage, context);
                        }
                    }

                    // Close connection to VSphere
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), connection00);
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception text, plus the full inner exception
                    // text when there is one. That message is always tracked under an empty key.
                    // It is thrown again as a new Exception only when StopOnError is Yes;
                    // otherwise the activity completes without rethrowing.
                    String result = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        result = result + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", result, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(result);
                    }
                }
            } // End of: Error managing and KeyResult preparing section
        }
    }
}
