/*
 * Edits an existing virtual CD-ROM on a VMware virtual machine as a workflow activity. Execute
 * gets a connection, builds a reference to the virtual machine and looks up the CD-ROM by its
 * device key. It can then swap the device's backing according to DeviceType, and it always
 * replaces the device's connect info with one built from the string flags. startReconfig submits
 * the changed device as an edit reconfigure task, and Execute polls that task until it ends, then
 * sets OutputStatus and Output. Any exception is turned into a tracked message and is rethrown
 * only when StopOnError is Yes.
 */
using System;
using VMware.Vim;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [Designer(typeof(VMEditVirtualCDRomDesigner))]
    [DisplayName("VM Edit CDRom")]
    [CustomDescription("Edits the specified Virtual CDRom on the virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ShowInToolbox(true)]
    public sealed class VMEditVirtualCDRom : RALVIDORActivityBase
    {
        public VMEditVirtualCDRom()
        {
        }

        #region Activity Inputs
        /// <summary>
        /// Goes to Utils.PersistanceConnectionCheck to get the Connect object used for view lookups
        /// and task polling, and is passed again to Utils.CloseConnection with that object.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DefaultValue("")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ShowDropDown(true)]
        [DisplayName("Connection")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Goes through VMwareSVC.getVMidFromCustomString to become the Value of a "VirtualMachine"
        /// reference; a null or empty value raises an exception that the catch block turns into the
        /// error message.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DefaultValue("")]
        [Description("Specify the virtual machine on which you want to edit the desired CDRom Device (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [ShowDropDown(true)]
        [DisplayName("VirtualMachine ID")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Passed to VMwareSVC.getVMvirtualCdRom to find the device; when no CD-ROM matches,
        /// Execute stops with a "could not be found" error.
        /// </summary>
        [Category("Properties")]
        [RequiredArgument]
        [DefaultValue("")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual CDRom activity")]
        [ShowDropDown(true)]
        [DisplayName("Device Key")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Key { get; set; }

        /// <summary>
        /// Set to true only when the reconfigure task ends in the success state; when an exception
        /// is caught, it is never set.
        /// </summary>
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [DisplayName("Output Status")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        /// <summary>
        /// Holds "Completed" on success, otherwise the task error's LocalizedMessage.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [Description("Outputs the result message")]
        [DisplayName("Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Only "ClientDevice", "HostDevice" and "ISODevice" are matched, exactly and
        /// case-sensitively; null or any other value leaves the device's current backing as it is.
        /// </summary>
        [Category("Properties")]
        [DefaultValue("")]
        [Description("Choose the type of the CDRom")]
        [Editor(typeof(VMCDRomDeviceTypeEditor), typeof(PropertyValueEditor))]
        [DisplayName("Device Type")]
        [Browsable(true)]
        public string DeviceType { get; set; }

        /// <summary>
        /// Read only in the "ISODevice" branch, where it becomes the whole ISO backing.
        /// </summary>
        [Category("Properties")]
        [Description("Specify the Datastore ISO File. Set this parameter only for the ISO CDRom Device type")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("ISO File Path")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> FileName { get; set; }

        /// <summary>
        /// Like the other flag strings, an empty value leaves the property unset on the new connect
        /// info; otherwise Convert.ToBoolean parses it, which throws for any text other than "True"
        /// or "False" (any case, surrounding whitespace allowed), and the catch block reports that.
        /// </summary>
        [Category("Properties")]
        [DefaultValue("")]
        [Description("Allow the guest to control whether the connectable device is connected")]
        [DisplayName("Allow Guest Control")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string AllowGuestControl { get; set; }

        [Category("Properties")]
        [DefaultValue("")]
        [Description("Flag indicating the device is currently connected. Valid only while the virtual machine is running")]
        [DisplayName("Connected")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string Connected { get; set; }

        [Category("Properties")]
        [DefaultValue("")]
        [Description("Flag to specify whether or not to connect the device when the virtual machine starts. ")]
        [DisplayName("Start Connected")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string StartConnected { get; set; }

        /// <summary>
        /// Applied in both the "ClientDevice" and "HostDevice" branches and ignored for ISO
        /// backing.
        /// </summary>
        [Category("Properties")]
        [DefaultValue("")]
        [Description("Flag to indicate whether the Network should be auto detected instead of directly specified. Set this parameter only for Client Device and Host Device types.")]
        [DisplayName("Use AutoDetect")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string UseAutoDetect { get; set; }

        /// <summary>
        /// Applied only in the "ClientDevice" branch.
        /// </summary>
        [Category("Properties")]
        [DefaultValue("")]
        [Description("Specify whether or not the virtual machine has exclusive access to the CD-ROM device. Set this parameter only for Client Device type.")]
        [DisplayName("Exclusive access")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string Exclusive { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled holds the enum's integer as a string, for example "1" if Yes is 1; any other
            // value skips the whole body and leaves the outputs unset.
            if (this.Enabled == ((int)YesNoEditor.YesNo.Yes).ToString())
            {
                bool _outputStatus = false;

                try
                {
                    Classes.VMwareSVC.Connect v = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference VMmMor = new ManagedObjectReference
                    {
                        Type = "VirtualMachine",
                        Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context))
                    };

                    // The view is fetched with no property filter and is used here only to call
                    // ReconfigVM_Task in startReconfig.
                    VirtualMachine vm = (VirtualMachine)v.client.GetView(VMmMor, null);

                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    if (Key == null)
                    {
                        throw new Exception("The specified CDRom key is not valid.");
                    }

                    // Device lookup goes through the shared VMwareSVC helper with the same
                    // reference, so the key must belong to this virtual machine.
                    VirtualCdrom existingCD = VMwareSVC.getVMvirtualCdRom(v, VMmMor, this.Key.Get(context));

                    if (existingCD == null)
                    {
                        throw new Exception("The specified Virtual CDRom could not be found. Please check again the Device Key.");
                    }

                    if (DeviceType != null)
                    {
                        if (DeviceType == "ClientDevice")
                        {
                            // Remote passthrough backing takes its device name from the existing
                            // device's label, so the device keeps its label while its backing
                            // changes.
                            VirtualCdromRemotePassthroughBackingInfo rbacking = new VirtualCdromRemotePassthroughBackingInfo();
                            rbacking.DeviceName = existingCD.DeviceInfo.Label;
                            if (!string.IsNullOrEmpty(Exclusive))
                            {
                                rbacking.Exclusive = Convert.ToBoolean(Exclusive);
                            }
                            if (!string.IsNullOrEmpty(UseAutoDetect))
                            {
                                rbacking.UseAutoDetect = Convert.ToBoolean(UseAutoDetect);
                            }
                            existingCD.Backing = rbacking;
                        }
                        else if (DeviceType == "HostDevice")
                        {
                            // ATAPI host backing is built the same way as the client backing, but
                            // has no Exclusive setting.
                            VirtualCdromAtapiBackingInfo ahbacking = new VirtualCdromAtapiBackingInfo();
                            ahbacking.DeviceName = existingCD.DeviceInfo.Label;
                            if (!string.IsNullOrEmpty(UseAutoDetect))
                            {
                                ahbacking.UseAutoDetect = Convert.ToBoolean(UseAutoDetect);
                            }
                            existingCD.Backing = ahbacking;
                        }
                        else if (DeviceType == "ISODevice")
                        {
                            // A fresh ISO backing carries only the file name; if FileName is
                            // unbound or empty, that is what goes to the server.
                            VirtualCdromIsoBackingInfo isobacking = new VirtualCdromIsoBackingInfo();
                            isobacking.FileName = FileName.Get(context);
                            existingCD.Backing = isobacking;
                        }
                    }

                    // A new connect info replaces the device's current one, so any flag left empty
                    // here stays at the value of a newly built object instead of keeping the
                    // device's current setting.
                    VirtualDeviceConnectInfo connectable = new VirtualDeviceConnectInfo();
                    if (!string.IsNullOrEmpty(AllowGuestControl))
                    {
                        connectable.AllowGuestControl = Convert.ToBoolean(AllowGuestControl);
                    }
                    if (!string.IsNullOrEmpty(Connected))
                    {
                        connectable.Connected = Convert.ToBoolean(Connected);

                    }
                    if (!string.IsNullOrEmpty(StartConnected))
                    {
                        connectable.StartConnected = Convert.ToBoolean(StartConnected);

                    }
                    existingCD.Connectable = connectable;

                    // The whole device object, including unchanged fields from the lookup, is sent
                    // as an edit of that device.
                    ManagedObjectReference task = startReconfig(existingCD, vm);

                    // Starting in the running state makes the loop run at least once; it then
                    // keeps calling getTaskInfo until the server reports success or error.
                    TaskInfo info = new TaskInfo
                    {
                        State = TaskInfoState.running
                    };
                    while (info.State != TaskInfoState.success && info.State != TaskInfoState.error)
                    {
                        info = VMwareSVC.getTaskInfo(v, task);
                    }
                    if (info.State == TaskInfoState.success)
                    {
                        _outputStatus = true;
                    }

                    this.OutputStatus.Set(context, _outputStatus);

                    if (!_outputStatus)
                    {
                        // Reached only when the task ended in error, so info.Error comes from the
                        // server's reply rather than from the seeded TaskInfo.
                        this.Output.Set(context, info.Error.LocalizedMessage);
                    }
                    else
                    {
                        this.Output.Set(context, "Completed");
                    }

                    // TrackOutputs uses the same Yes-as-integer-string comparison as Enabled; each
                    // output is tracked under its property name.
                    if (this.TrackOutputs == ((int)YesNoEditor.YesNo.Yes).ToString())
                    {
                        TrackData("OutputStatus", this.OutputStatus.Get(context).ToString(), context);
                        TrackData("Output", this.Output.Get(context).ToString(), context);
                    }

                    // Runs only when every earlier step in the try block succeeded.
                    Classes.Utils.CloseConnection(this.connection.Get(context), v);
                }
                catch (Exception ex)
                {
                    // For example, an exception with message "boom" and no inner exception gives:
                    // An error has occurred. The error is "boom". The inner exception's full
                    // ToString text is added on a new line when present.
                    String message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is tracked under an empty key, whether or not it is rethrown.
                    TrackData("", message, context);

                    // With StopOnError set to Yes, a new exception carrying only the built message
                    // is thrown. Otherwise the error is not rethrown and OutputStatus and Output
                    // stay unset.
                    if (this.StopOnError == ((int)YesNoEditor.YesNo.Yes).ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the device in a config spec whose DeviceChange list has one edit entry, starts
        /// ReconfigVM_Task on the virtual machine and returns the task reference for polling. A
        /// null device throws instead of submitting anything.
        /// </summary>
        private ManagedObjectReference startReconfig(VirtualCdrom vd, VirtualMachine vm)
        {
            VirtualMachineConfigSpec _setting = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec device = new VirtualDeviceConfigSpec();

            // Edit keeps the device's key, so the server changes the existing CD-ROM rather than
            // adding a new one.
            device.Operation = VirtualDeviceConfigSpecOperation.edit;

            if (vd != null)
            {
                device.Device = vd;

                VirtualDeviceConfigSpec[] changes = new VirtualDeviceConfigSpec[] { device };
                _setting.DeviceChange = changes;

                ManagedObjectReference task = vm.ReconfigVM_Task(_setting);

                return task;
            }
            throw new Exception("The Virtual CDRom could not be found");
        }
    }
}
