/*
 * Adds a CD-ROM device, backed by a device on the remote system, to a VMware virtual machine as a
 * workflow activity. Execute resolves the bound connection, turns the VM input into a
 * VirtualMachine reference and builds a VirtualCdrom from the designer inputs and the string
 * true/false properties. It then hands the device to startReconfig, which wraps it in an
 * add-operation config spec and starts ReconfigVM_Task. Execute polls the returned task until it
 * reaches success or error, sets OutputStatus and Output, optionally tracks them and passes the
 * connection to Utils.CloseConnection. Exceptions are caught and tracked as a message, and
 * rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [DisplayName("VM Create CDRom")]
    [Designer(typeof(VMCreateVirtualCDRomDesigner))]
    [CustomDescription("Creates a new Virtual CDRom on the specified virtual machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [ShowInToolbox(false)]
    public sealed class VMCreateVirtualCDRom : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds all five true/false string properties with the enum member name "False", so
        /// Convert.ToBoolean in Execute gets a string it can parse even if the designer never
        /// touches them.
        /// </summary>
        public VMCreateVirtualCDRom()
        {
            AllowGuestControl = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            Connected = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            StartConnected = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            UseAutoDetect = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            Exclusive = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Untyped connection that Utils.PersistanceConnectionCheck resolves into the
        /// VMwareSVC.Connect used for the service calls; the same value is passed again to
        /// Utils.CloseConnection at the end.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Category("Parameters")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Not used directly as the reference value: Execute passes it through
        /// VMwareSVC.getVMidFromCustomString first.
        /// </summary>
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("VirtualMachine ID")]
        [Category("Parameters")]
        [Description("Specify the virtual machine on which you want to create the Virtual CDRom (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        #region "Output properties"
        /// <summary>
        /// True only when the reconfigure task ends in the success state.
        /// </summary>
        [DisplayName("Output Status")]
        [Category("Read-Only Output")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<bool> OutputStatus { get; set; }

        /// <summary>
        /// Holds "Completed" on success, or the task error's localized message otherwise.
        /// </summary>
        [DisplayName("Output")]
        [Category("Read-Only Output")]
        [Description("Output message")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> Output { get; set; }
        #endregion

        // All activity input arguments are located in the code below

        #region "Input Properties"
        [DisplayName("Controller Key")]
        [Category("Properties")]
        [Description("Enter the Object key that denotes the controller object for this device. You need a 'VirtualIDEController' type Key. To obtain the controller key please use the output collection named ControllerKeys from the 'VMListControllers' activity ")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [DefaultValue("")]
        public InArgument<int> controllerKey { get; set; }

        /// <summary>
        /// Copied unchanged into the deviceName of the remote passthrough backing.
        /// </summary>
        [DisplayName("Device Name")]
        [Category("Properties")]
        [Description("Specify the name of the device on the remote system.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Browsable(true)]
        [DefaultValue("")]
        public InArgument<string> DeviceName { get; set; }

        /// <summary>
        /// These flags are plain string properties, not InArguments, so they are fixed at design
        /// time. Execute lowercases them and parses them with Convert.ToBoolean, and any text other
        /// than true or false makes the parse throw into the catch block.
        /// </summary>
        [DisplayName("Allow Guest Control")]
        [Category("Properties")]
        [Description("Allow the guest to control whether the connectable device is connected.")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [RequiredArgument]
        [DefaultValue("")]
        public String AllowGuestControl { get; set; }

        [DisplayName("Connected")]
        [Category("Properties")]
        [Description("Flag indicating the device is currently connected. Valid only while the virtual machine is running. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [RequiredArgument]
        [DefaultValue("")]
        public String Connected { get; set; }

        [DisplayName("Start Connected")]
        [Category("Properties")]
        [Description("Flag to specify whether or not to connect the device when the virtual machine starts. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [RequiredArgument]
        [DefaultValue("")]
        public String StartConnected { get; set; }

        /// <summary>
        /// Parsed without lowercasing, which still works because Convert.ToBoolean ignores case;
        /// for example "False" gives false.
        /// </summary>
        [DisplayName("Use AutoDetect")]
        [Category("Properties")]
        [Description("Flag to indicate whether the network should be auto detected instead of directly specified.")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [RequiredArgument]
        [DefaultValue("")]
        public String UseAutoDetect { get; set; }

        /// <summary>
        /// Has no RequiredArgument, but the constructor default keeps it parsable.
        /// </summary>
        [DisplayName("Exclusive access")]
        [Category("Properties")]
        [Description("Specify whether or not the virtual machine has exclusive access to the CD-ROM device.")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [DefaultValue("")]
        public String Exclusive { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the string Yes, the whole body is skipped and the outputs stay
            // unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool resultOut = false;

                    // Every later service call goes through connObj, so it must be resolved first.
                    VMwareSVC.Connect connObj = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference virtualMachine = new ManagedObjectReference();
                    virtualMachine.type = "VirtualMachine";
                    // The reference type must be "VirtualMachine" for the server to resolve the ID
                    // as a VM.
                    virtualMachine.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM input becomes an exception, which the catch block turns
                    // into a tracked message.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw (new Exception("The specified Virtual Machine is invalid."));
                    }

                    VirtualCdrom virtualDevice = new VirtualCdrom();

                    // Connect settings come from the lowercased flags; for example,
                    // AllowGuestControl "True" becomes "true" and parses to true.
                    VirtualDeviceConnectInfo vdci = new VirtualDeviceConnectInfo();
                    vdci.allowGuestControl = Convert.ToBoolean(AllowGuestControl.ToLower());
                    vdci.connected = Convert.ToBoolean(Connected.ToLower());
                    vdci.startConnected = Convert.ToBoolean(StartConnected.ToLower());

                    // The VirtualCdromRemotePassthroughBackingInfo type ties the CD-ROM to the
                    // device named by DeviceName.
                    VirtualCdromRemotePassthroughBackingInfo virtualDeviceRemoteBacking = new VirtualCdromRemotePassthroughBackingInfo();
                    virtualDeviceRemoteBacking.deviceName = DeviceName.Get(context);
                    virtualDeviceRemoteBacking.exclusive = Convert.ToBoolean(Exclusive);
                    virtualDeviceRemoteBacking.useAutoDetect = Convert.ToBoolean(UseAutoDetect);
                    // The *Specified flags tell the generated SOAP serializer to include the
                    // matching value types; without them useAutoDetect and controllerKey would not
                    // be sent.
                    virtualDeviceRemoteBacking.useAutoDetectSpecified = true;

                    // controllerKey has no RequiredArgument, so when it is left unbound this reads
                    // default(int), which is 0.
                    virtualDevice.controllerKey = controllerKey.Get(context);
                    virtualDevice.controllerKeySpecified = true;
                    virtualDevice.backing = virtualDeviceRemoteBacking;


                    virtualDevice.connectable = vdci;

                    // Only starts the reconfiguration; the device exists once the returned task
                    // completes.
                    ManagedObjectReference task = startReconfig(connObj, virtualDevice, virtualMachine);

                    // Priming the state as running makes the loop run at least once, and each pass
                    // replaces ti with fresh task info until the state is error or success.
                    TaskInfo ti = new TaskInfo();
                    ti.state = TaskInfoState.running;
                    while (ti.state != TaskInfoState.error && ti.state != TaskInfoState.success)
                    {
                        ti = VMwareSVC.getTaskInfo(connObj, task);
                    }

                    // Any final state other than success leaves resultOut false.
                    if (ti.state == TaskInfoState.success)
                    {
                        resultOut = true;
                    }

                    // Outputs

                    OutputStatus.Set(context, resultOut);

                    if (!resultOut)
                    {
                        // ti here is the last info fetched, whose error carries the failure text.
                        Output.Set(context, ti.error.localizedMessage);
                    }
                    else
                    {
                        Output.Set(context, "Completed");
                    }

                    // Tracking reads back the values that were just set, so it must follow the Set
                    // calls.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    // Receives both the original argument and the resolved connection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), connObj);

                }
                catch (Exception ex)
                {
                    // Builds the message from the exception and, when present, the full ToString
                    // text of its inner exception.
                    String errmsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errmsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errmsg, context);
                    // When StopOnError is not Yes, the error is only tracked and the activity
                    // completes normally.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(errmsg));
                    }
                }
            }
        }

        
        /// <summary>
        /// Wraps the device in a single add-operation VirtualDeviceConfigSpec inside a
        /// VirtualMachineConfigSpec, calls ReconfigVM_Task on the VM reference and returns the task
        /// reference for Execute to poll.
        /// </summary>
        private ManagedObjectReference startReconfig(VMwareSVC.Connect connObj, VirtualCdrom vd, ManagedObjectReference vmRef)
        {
            VirtualMachineConfigSpec vmConfSpec = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec vdConfSpecAdd = new VirtualDeviceConfigSpec();

            // The operation must be marked as specified, or the serializer omits it and the change
            // has no operation.
            vdConfSpecAdd.operation = VirtualDeviceConfigSpecOperation.add;
            vdConfSpecAdd.operationSpecified = true;

            if(vd!=null)
            { 
                vdConfSpecAdd.device = vd;
                VirtualDeviceConfigSpec[] vdConfSpecArr = { vdConfSpecAdd };

                vmConfSpec.deviceChange = vdConfSpecArr;


                return (connObj.service.ReconfigVM_Task(vmRef, vmConfSpec));
            }
            else
            {
                // A null device throws here instead of sending a config change with no device.
                throw (new Exception("The Virtual CDRom could not be created"));
            }
                      
        }
    }
}
