/*
 * Reconfigures one existing virtual CD-ROM on a VMware virtual machine as a workflow activity.
 * Execute resolves the host connection, looks up the device by its key, and replaces its backing
 * when DeviceType matches a known type. It always replaces the device's connect settings, then
 * hands the edited device to startReconfig, which submits a reconfigure task. Execute polls that
 * task until it succeeds or fails, writes the status and message to the output arguments, and
 * closes the connection. Errors are caught and tracked, and are rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management.Automation;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using VimApi25;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Inputs are split between bound arguments (connection, VM, Key, FileName), read at run time,
    /// and plain string properties (DeviceType and the flag strings), fixed in the designer.
    /// </summary>
    [CustomDescription("Edits the specified Virtual CDRom on the virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")] /*Treeview category path*/
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")] /*Treeview activity icon*/
    [ShowInToolbox(false)]
    [DisplayName("VM Edit CDRom")]    /*Activity title*/
    [Designer(typeof(VMEditVirtualCDRomDesigner))] /*Designer type*/
    public sealed class VMEditVirtualCDRom : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<object> connection { get; set; } /*Activity properties*/

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine on which you want to edit the desired CDRom Device (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Matched against the device key on the VM by getVMvirtualCdRom; this class does no range
        /// check on the int.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")] //The value in Category attribute load the value in category's textbox             
        [DisplayName("Device Key")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual CDRom activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<int> Key { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Compared exactly and case-sensitively with "ClientDevice", "HostDevice" and "ISODevice"
        /// in Execute; any other value, including the default empty string, leaves the existing
        /// backing untouched.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Device Type")]
        [Description("Choose the type of the CDRom")]
        [Editor(typeof(VMCDRomDeviceTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Category("Properties")]
        [Browsable(true)]
        public string DeviceType { get; set; }

        /// <summary>
        /// Read only in the ISODevice branch; the other device types ignore it.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("ISO File Path")]
        [Description("Specify the Datastore ISO File. Set this parameter only for the ISO CDRom Device type")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> FileName { get; set; }

        /// <summary>
        /// Flag strings are parsed with Convert.ToBoolean, so only "True" or "False" are accepted,
        /// in any case and with surrounding whitespace allowed; anything else throws
        /// FormatException, which lands in the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [DisplayName("Allow Guest Control")]
        [Description("Allow the guest to control whether the connectable device is connected")]
        [Browsable(true)]
        public string AllowGuestControl { get; set; }

        /// <summary>
        /// An empty value here means false on the edited device, because Execute builds the connect
        /// info from scratch rather than merging it with the current one.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [DisplayName("Connected")]
        [Description("Flag indicating the device is currently connected. Valid only while the virtual machine is running")]
        [Browsable(true)]
        public string Connected { get; set; }

        [DefaultValue("")]
        [Category("Properties")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [DisplayName("Start Connected")]
        [Description("Flag to specify whether or not to connect the device when the virtual machine starts. ")]
        [Browsable(true)]
        public string StartConnected { get; set; }

        /// <summary>
        /// Applied to both ClientDevice and HostDevice backings; ignored for ISODevice.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [DisplayName("Use AutoDetect")]
        [Description("Flag to indicate whether the network should be auto detected instead of directly specified. Set this parameter only for Client Device and Host Device types.")]
        [Browsable(true)]
        public string UseAutoDetect { get; set; }

        /// <summary>
        /// Applied only in the ClientDevice branch.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [DisplayName("Exclusive access")]
        [Description("Specify whether or not the virtual machine has exclusive access to the CD-ROM device. Set this parameter only for Client Device type.")]
        [Browsable(true)]
        public string Exclusive { get; set; }

        protected override void Execute(NativeActivityContext context) /*Activity code*/
        {
            // When the activity is disabled nothing runs and the output arguments are left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Boolean result = false;

                    // Resolves the connection argument into a live connection object; the same
                    // argument and object are passed to CloseConnection at the end of the path
                    // without errors.
                    VMwareSVC.Connect connObj = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference vmRef = new ManagedObjectReference();
                    // The type must be "VirtualMachine" so the server resolves Value, extracted
                    // from the user-supplied string, as a VM managed object ID.
                    vmRef.type = "VirtualMachine";
                    vmRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM string raises an exception that the catch below handles
                    // like any other failure.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // This tests the argument object, not its value, so a bound Key of 0 passes
                    // and is looked up as is.
                    if (Key == null)
                    {
                        throw new Exception("The specified CDRom key is not valid.");
                    }

                    // Fetches the current device so the edit starts from its existing key and
                    // properties; only the backing and connect info are replaced below.
                    VirtualCdrom vd = VMwareSVC.getVMvirtualCdRom(connObj, vmRef, Key.Get(context));

                    if (vd == null)
                    {
                        throw new Exception("The specified Virtual CDRom could not be found. Please check again the Device Key.");
                    }

                    if (DeviceType != null)
                    {
                        switch (DeviceType)
                        {
                            case "ClientDevice":
                                // Client device backing passes through a CD drive of the client
                                // machine; deviceName reuses the current device label.
                                VirtualCdromRemotePassthroughBackingInfo remotePassthroughBacking = new VirtualCdromRemotePassthroughBackingInfo();
                                remotePassthroughBacking.deviceName = vd.deviceInfo.label;
                                if (!string.IsNullOrEmpty(Exclusive))
                                {
                                    remotePassthroughBacking.exclusive = Convert.ToBoolean(Exclusive);
                                }
                                if (!string.IsNullOrEmpty(UseAutoDetect))
                                {
                                    remotePassthroughBacking.useAutoDetect = Convert.ToBoolean(UseAutoDetect);
                                    // The generated proxy sends a value-type field only when its
                                    // Specified companion is true, so setting useAutoDetect alone
                                    // would not reach the server.
                                    remotePassthroughBacking.useAutoDetectSpecified = true;
                                }
                                vd.backing = remotePassthroughBacking as VirtualDeviceBackingInfo;
                                break;
                            case "HostDevice":
                                // Host device backing maps to an ATAPI drive on the host, again
                                // named after the current device label.
                                VirtualCdromAtapiBackingInfo devicebacking = new VirtualCdromAtapiBackingInfo();
                                devicebacking.deviceName = vd.deviceInfo.label;
                                if (!string.IsNullOrEmpty(UseAutoDetect))
                                {
                                    devicebacking.useAutoDetect = Convert.ToBoolean(UseAutoDetect);
                                    devicebacking.useAutoDetectSpecified = true;
                                }
                                vd.backing = devicebacking as VirtualDeviceBackingInfo;
                                break;
                            case "ISODevice":
                                var isobacking = new VirtualCdromIsoBackingInfo();
                                // FileName is passed as given; a null or empty path is not checked
                                // here.
                                isobacking.fileName = FileName.Get(context);
                                vd.backing = isobacking as VirtualDeviceBackingInfo;
                                break;
                        }

                    }

                    // A new connect info replaces the device's whole connectable object, so any
                    // flag left empty is sent with its default. For example, with Connected "True"
                    // and the other two empty, allowGuestControl and startConnected both go out as
                    // false.
                    VirtualDeviceConnectInfo cInfo = new VirtualDeviceConnectInfo();
                    if (!string.IsNullOrEmpty(AllowGuestControl))
                    {
                        cInfo.allowGuestControl = Convert.ToBoolean(AllowGuestControl);
                    }
                    if (!string.IsNullOrEmpty(Connected))
                    {
                        cInfo.connected = Convert.ToBoolean(Connected);
                    }
                    if (!string.IsNullOrEmpty(StartConnected))
                    {
                        cInfo.startConnected = Convert.ToBoolean(StartConnected);
                    }

                    vd.connectable = cInfo;                   

                    // Submits the edit and returns the reference to the server-side reconfigure
                    // task.
                    ManagedObjectReference ahah = startReconfig(connObj, vd, vmRef);

                    TaskInfo info = new TaskInfo();

                    // Seeding the state as running forces at least one poll.
                    info.state = TaskInfoState.running;

                    // Polls with no delay between calls until the task reaches success or error;
                    // queued or running states keep the loop going.
                    while (info.state != TaskInfoState.success &&
                        info.state != TaskInfoState.error)
                    {
                        info = VMwareSVC.getTaskInfo(connObj, ahah);
                    }
                    if (info.state == TaskInfoState.success)
                    {
                        result = true;
                    }

                    OutputStatus.Set(context, result);
                    if (!result)
                    {
                        // On a task error, the server's localized message becomes the Output text.
                        Output.Set(context, info.error.localizedMessage);
                    }
                    else
                    {
                        Output.Set(context, "Completed");
                    }
                    // Outputs are tracked only when TrackOutputs is Yes, after both have been set
                    // above.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    // Reached only when nothing threw; any earlier failure jumps to the catch
                    // block and skips this call.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), connObj);

                }
                catch (Exception ex)
                {
                    // Combines the exception message with the full text of any inner exception,
                    // giving for example An error has occurred. The error is "..." followed by an
                    // additional-info line.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMsg, context);
                    // With StopOnError set to No, the failure is only tracked and the workflow
                    // continues; the outputs keep whatever was set before the failure, usually
                    // nothing.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }

        }

        /// <summary>
        /// Wraps the device in a single-entry edit change list and starts ReconfigVM_Task on the
        /// VM, returning the task reference for Execute to poll.
        /// </summary>
        private ManagedObjectReference startReconfig(VMwareSVC.Connect connObj, VirtualCdrom vd, ManagedObjectReference vmRef)
        {
            VirtualMachineConfigSpec vmConfigSpec = new VirtualMachineConfigSpec();

            VirtualDeviceConfigSpec spec = new VirtualDeviceConfigSpec();
            spec.operation = VirtualDeviceConfigSpecOperation.edit;
            // operationSpecified must be true for the edit operation to be serialized into the
            // request.
            spec.operationSpecified = true;

            // Execute already throws on a missing device before calling, so this branch matters
            // only for other callers.
            if (vd != null)
            {

                spec.device = vd as VirtualDevice;
                VirtualDeviceConfigSpec[] devConfigSpec = { spec };
                vmConfigSpec.deviceChange = devConfigSpec;

                return connObj.service.ReconfigVM_Task(vmRef, vmConfigSpec);
            }
            else
            {
                throw new Exception("The Virtual CDRom could not be found");
            }
        }
    }
}
