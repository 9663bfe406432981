/*
 * Adds a new virtual CD-ROM device, backed by a remote passthrough drive, to an existing virtual
 * machine, and reports whether the reconfiguration task succeeded. The constructor sets the five
 * True/False string flags to True. Execute parses those flags with Convert.ToBoolean into the
 * device's connect info and backing, attaches the controller key and device name, and hands the
 * finished VirtualCdrom to startReconfig. startReconfig wraps the device as a single add operation
 * and starts ReconfigVM_Task. Execute then polls the returned task reference through
 * VMwareSVC.getTaskInfo until the task ends. OutputStatus and Output carry the result, and errors
 * follow the same track-and-optionally-rethrow path as in GetVApp.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("VM Create CDRom")]
    [CustomDescription("Creates a new Virtual CDRom on the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMCreateVirtualCDRomDesigner))]
    public sealed class VMCreateVirtualCDRom : RALVIDORActivityBase
    {
        /// <summary>
        /// The five flags are plain string properties, not workflow arguments, so these values are
        /// what Execute parses unless the designer changes them. Each one holds the text produced
        /// by TrueFalse.True.ToString(), which Convert.ToBoolean reads as true.
        /// </summary>
        public VMCreateVirtualCDRom() : base()
        {
            
                AllowGuestControl = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                Connected = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                StartConnected = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                UseAutoDetect= TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                Exclusive = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        #region Properties

        //INPUT

        /// <summary>
        /// Input param : Server connection
        /// </summary>
        /// <remarks>Type : object - REQUIRED - Public -Designer</remarks>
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
        /// Input param : VirtualMachine ID
        /// </summary>
        /// <remarks>Type : string- REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine on which you want to create the Virtual CDRom " +
            "(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }


        //OUTPUT

        /// <summary>
        /// Output param : result if the operation succeeded
        /// </summary>
        /// <remarks>Type : bool -OPTIONAL - Public -Designer</remarks>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }


        /// <summary>
        /// Output param : Output message
        /// </summary>
        /// <remarks>Type : string -OPTIONAL - Public -Designer</remarks>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Input Param: Controller key
        /// </summary>
        /// <remarks>Type : int- OPTIONAL - Public -Designer</remarks>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Controller Key")]
        [Description("Enter the Object key that denotes the controller object for this device. You need a 'VirtualIDEController' type Key." +
                            " To obtain the controller key please use the output collection named ControllerKeys from the 'VMListControllers' activity ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> controllerKey { get; set; }



        /// <summary>
        /// Input param : Device Name
        /// </summary>
        /// <remarks>Type : string - REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Device Name")]
        [Description("Specify the Name of the device on the remote system.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DeviceName { get; set; }

        /// <summary>
        /// Input param : Allow Guest Control
        /// </summary>
        /// <remarks>Type : string - REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Allow Guest Control")]
        [Description("Allow the guest to control whether the connectable device is connected.")]
        [Browsable(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor),
            typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string AllowGuestControl { get; set; }

        /// <summary>
        /// Input param : Connected
        /// </summary>
        /// <remarks>Type : string - REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Connected")]
        [Description("Flag indicating the device is currently connected. Valid only while the virtual machine is running. ")]
        [Browsable(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Connected { get; set; }

        /// <summary>
        /// Input param : StartConnected
        /// </summary>
        /// <remarks>Type : string - REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Start Connected")]
        [Description("Flag to specify whether or not to connect the device when the virtual machine starts. ")]
        [Browsable(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string StartConnected { get; set; }

        /// <summary>
        /// Input param : UseAutoDetect
        /// </summary>
        /// <remarks>Type : string - REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Use AutoDetect")]
        [Description("Flag to indicate whether the Network should be auto detected instead of directly specified.")]
        [Browsable(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string UseAutoDetect { get; set; }

        /// <summary>
        /// Input param : Exclusive
        /// </summary>
        /// <remarks>Type : string - REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Exclusive access")]
        [Description("Specify whether or not the virtual machine has exclusive access to the CD-ROM device.")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string Exclusive { get; set; }
        #endregion




        /////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Executes internal logic
        /// </summary>
        /// <param name="context">Contains the runtime environment</param>
        /////////////////////////////////////////////////////////////////////////////////////////////////////
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with YesNo.Yes. Any other value skips the body entirely,
            // so no device is added and neither output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    #region "Parameters Check"
                    // Stays false unless the polled task reaches the success state; it becomes
                    // OutputStatus and selects which Output text is written.
                    bool result = false;
                    #endregion


                    //we handle persistant connection
                    Classes.VMwareSVC.Connect vsConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    //we get the VM based on the second parameter

                    ManagedObjectReference vm_mor = new ManagedObjectReference();
                    // The reference is built locally instead of being searched for; its Type tells
                    // GetView which managed object kind the value names.
                    vm_mor.Type = "VirtualMachine";
                    // getVMidFromCustomString maps the VM input to the server-side identifier used
                    // as the reference value.
                    vm_mor.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // The view is cast to VirtualMachine so that startReconfig can call
                    // ReconfigVM_Task on it; a view of another kind would make this cast throw
                    // into the catch block.
                    VirtualMachine targetvm = (VirtualMachine)vsConnection.client.GetView(vm_mor, null);
                    

                    // Rejects a null or empty VM input with a message that the catch block formats
                    // and tracks.
                    if (null == VM.Get(context) || VM.Get(context).Equals(String.Empty))
                        throw new Exception("The specified Virtual Machine is invalid.");
                    //create the vitraul Cdrom
                    VirtualCdrom vd = new VirtualCdrom();
                    // Connect info comes from three of the string flags. Convert.ToBoolean accepts
                    // only true or false text, so any other value throws a FormatException that
                    // ends in the catch block.
                    VirtualDeviceConnectInfo vdConnect = new VirtualDeviceConnectInfo();
                    vdConnect.AllowGuestControl = Convert.ToBoolean(this.AllowGuestControl.ToLower());
                    vdConnect.Connected = Convert.ToBoolean(this.Connected.ToLower());
                    vdConnect.StartConnected = Convert.ToBoolean(this.StartConnected.ToLower());

                    // Remote passthrough backing ties the CD-ROM to the drive named by DeviceName.
                    // Exclusive and UseAutoDetect are parsed without ToLower, which makes no
                    // difference because Convert.ToBoolean ignores case.
                    VirtualCdromRemotePassthroughBackingInfo vdRemotePass = new VirtualCdromRemotePassthroughBackingInfo();
                    
                    vdRemotePass.DeviceName = DeviceName.Get(context);
                    vdRemotePass.Exclusive = Convert.ToBoolean(this.Exclusive);
                    vdRemotePass.UseAutoDetect = Convert.ToBoolean(this.UseAutoDetect);
                    
                    // The controller key links the new device to an existing controller on the VM;
                    // the device, its backing and its connect info are all set before the spec is
                    // built.
                    vd.ControllerKey = controllerKey.Get(context);
                    vd.Backing = vdRemotePass;
                    vd.Connectable = vdConnect;

                    //now we start the reconfig
                    ManagedObjectReference retVal = startReconfig(vd, targetvm);
                    // This placeholder TaskInfo starts in the running state only so that the
                    // polling loop body runs at least once.
                    TaskInfo taskInfo = new TaskInfo();
                    taskInfo.State = TaskInfoState.running;

                    // Each pass replaces taskInfo with fresh state for the reconfigure task. Any
                    // state other than success or error, such as queued or running, repeats the
                    // query, so Execute returns only after the task has ended.
                    while (taskInfo.State != TaskInfoState.success && taskInfo.State != TaskInfoState.error)
                    {
                        taskInfo = Classes.VMwareSVC.getTaskInfo(vsConnection, retVal);
                    }

                    // Only the success state sets result; the error state leaves it false.
                    if (taskInfo.State == TaskInfoState.success)
                    {
                        result = true;
                    }

                    OutputStatus.Set(context, result);
                    if (!result)
                    {
                        // In the error state, taskInfo.Error supplies the server's localized
                        // message, which becomes Output alongside an OutputStatus of False.
                        Output.Set(context, taskInfo.Error.LocalizedMessage);
                    }
                    else
                    {
                        Output.Set(context, "Completed");
                    }
                    //OUTPUTS
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Both values are read back from the context just written, so the tracked
                        // text matches what the workflow receives, for example "True" and
                        // "Completed".
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    // Reached only after the task has ended and the outputs are set; an exception
                    // anywhere above skips this call.
                    Classes.Utils.CloseConnection(connection.Get(context), vsConnection);
                }
                catch (System.Exception ex)
                {
                    // The message quotes ex.Message and, when an inner exception exists with
                    // non-empty text, appends its full ToString output on a new line.
                    string strException = @"An error has occurred. The error is """ + ex.Message.ToString() + @"""";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strException += "\n" + @"Additional error info: """ + ex.InnerException.ToString() + @"""";
                    }

                    TrackData("", strException, context);

                    // With StopOnError not Yes, the failure is only tracked and both outputs keep
                    // whatever was set before the exception, which may be nothing.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(strException);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a VirtualMachineConfigSpec whose DeviceChange holds exactly one add operation for
        /// vd, then starts the reconfigure on vm. It returns the task reference without waiting;
        /// Execute does the polling.
        /// </summary>
        private ManagedObjectReference startReconfig(VirtualCdrom vd, VirtualMachine vm)
        {
            VirtualMachineConfigSpec vmConfigSpecRecon = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec vdConfigSpec = new VirtualDeviceConfigSpec();
            vdConfigSpec.Operation = VirtualDeviceConfigSpecOperation.add;

            // A null device throws before any reconfigure call, and Execute's catch block then
            // tracks that message.
            if (null != vd)
            {
                vdConfigSpec.Device = vd;
            }
            else
                throw new Exception("The Virtual CDRom could not be created");
            
            VirtualDeviceConfigSpec[] vdConfigSpecArray = { vdConfigSpec };
            vmConfigSpecRecon.DeviceChange = vdConfigSpecArray;
            // ReconfigVM_Task returns a managed object reference to the server task, which Execute
            // passes to getTaskInfo on each poll.
            return vm.ReconfigVM_Task(vmConfigSpecRecon);
        }


    }

}
