/*
 * Changes the backing settings, and optionally the capacity, of one existing virtual disk on a
 * VMware virtual machine, as a workflow activity. Execute gets a connection object from the
 * connection argument, builds a VirtualMachine reference from the VM argument and fetches the disk
 * by its device key. It then fills a new flat version 2 backing from the string properties,
 * copying the disk's current values for some of them. startReconfig wraps the changed disk in a
 * single edit device change and starts a reconfigure task, which Execute polls until it reports
 * success or error. The result goes to OutputStatus and Output, and any exception is tracked and
 * rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    #region Using Directives

    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Linq;
    using System.Management.Automation;
    using System.Security;
    using System.Xml.Serialization;
    using ActivityLibrary.VMware6x.Classes;
    using Common.ActivityLibrary.Attributes;
    using Common.ActivityLibrary.Classes;
    using Common.ActivityLibrary.ParameterEditors;
    using Designers;
    using VMware.Vim;
    using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;

    #endregion Using Directives

    /// <summary>
    /// The designer shows required in-arguments under Parameters, results under Read-Only Output,
    /// and optional disk settings under Properties; Execute reads all of them in one pass.
    /// </summary>
    [CustomDescription("Edits the specified Virtual Disk on the virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("VM Edit Virtual Disk")]
    [Designer(typeof(VMEditVirtualDiskDesigner))]
    public sealed class VMEditVirtualDisk : RALVIDORActivityBase
    {
        #region Constructors

        public VMEditVirtualDisk()
        {
            
        }

        #endregion Constructors

        #region Arguments

        #region In-Arguments

        /// <summary>
        /// Held as object and passed to VMC().GetConnection twice: once to open the working
        /// connection and once to close it at the end.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        public InArgument<object> connection
        { get; set; }


        /// <summary>
        /// The text is turned into the managed-object ID by VMwareSVC.getVMidFromCustomString; null
        /// or empty text leads to an "invalid" exception inside the try block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to edit (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        public InArgument<string> VM
        { get; set; }

        /// <summary>
        /// VMwareSVC.getVMvirtualDisk uses this key to pick the disk; if no disk matches, execution
        /// fails with a not-found message.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Device Key")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual Disk activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        public InArgument<int> Key
        { get; set; }

        #endregion In-Arguments

        #region Out-Arguments

        /// <summary>
        /// Set to true only when the reconfigure task ends in the success state.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus
        { get; set; }

        /// <summary>
        /// Receives "Completed" on success, or the task error's localized message when the task
        /// ends in error.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output
        { get; set; }

        #endregion Out-Arguments

        #region Properties

        /// <summary>
        /// Applied only when an expression is bound to the argument; otherwise the disk keeps the
        /// capacity it already reports.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Capacity In KB")]
        [Description("Enter the Capacity of the virtual disk. " )]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        public InArgument<long> capacityInKB
        { get; set; }

        /// <summary>
        /// Parsed with Convert.ToBoolean when not null or empty, so text other than True or False
        /// in any case throws a FormatException, which Execute catches. When empty, Split is left
        /// unset on the new backing rather than copied from the disk.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Split")]
        [Description("Specify the type of virtual disk file: split or monolithic. If true, the virtual disk is stored in multiple files, each 2GB. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        public string split
        { get; set; }

        /// <summary>
        /// When empty, Execute copies the disk's current thin provisioning value into the new
        /// backing.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Thin Provisioned")]
        [Description("Specify to the underlying filesystem, whether the virtual disk backing file should be allocated lazily (using thin provisioning). This flag is only used for file systems that support configuring the provisioning policy on a per file basis, such as VMFS3 ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        public string thinProvisioned
        { get; set; }

        /// <summary>
        /// When empty, WriteThrough is left unset on the new backing.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Write Through")]
        [Description("Specify whether writes should go directly to the file system or should be buffered.")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        public string writeThrough
        { get; set; }

        /// <summary>
        /// When empty, EagerlyScrub is left unset on the new backing.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Eagerly Scrub")]
        [Description("Specify to the underlying filesystem whether the virtual disk backing file should be scrubbed completely at this time.Virtual disks on some filesystems like VMFS3 are zeroed-out lazily so that disk creation time doesn't take too long. However, clustering applications and features like Fault Tolerance require that the virtual disk be completely scrubbed. This setting allows controlling the scrubbing policy on a per-disk basis.")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        public string eagerlyScrub
        { get; set; }

        /// <summary>
        /// Only a null value falls back to the disk's current mode; any non-null string, including
        /// an empty one, is assigned to the new backing as given.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Disk Mode")]
        [Description("Specify the disk persistence mode. Valid modes are: \r\n        persistent->Changes are immediately and permanently written to the virtual disk,\r\n        independent_nonpersistent->Same as nonpersistent, but not affected by snapshots,\r\n        independent_persistent->Same as persistent, but not affected by snapshots.")]
        
        [Editor(typeof(VMDiskTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        public string diskMode
        { get; set; }

        #endregion Properties
        
        #endregion Arguments

        #region Protected Methods

        /// <summary>
        /// Called when the activity is executed.
        /// Implements the RALVIDORActivityBase.Execute abstract method.
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, the whole body is skipped and no output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Stays false unless the polled task reaches the success state.
                    Boolean opStatus = false;

                    // Start time of the work; it is read again after the task finishes.
                    DateTime activityStartTime = System.DateTime.Now;

                    //Create connection object
                    VMwareSVC.Connect _connectionObject = Classes.Utils.PersistanceConnectionCheck(new VMware6x.Classes.VMC().GetConnection(connection.Get(context)));

                    // Reference to the target VM, used both to fetch the disk and to start the
                    // reconfigure task.
                    ManagedObjectReference vmRef = new ManagedObjectReference();
                    vmRef.Type = "VirtualMachine";
                    vmRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // Argument Validation
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");

                    // The fetched device object is edited in place and later sent as the device in
                    // the edit spec.
                    VirtualDisk virtualDisk = VMwareSVC.getVMvirtualDisk(_connectionObject, vmRef, Key.Get(context));
                    if (virtualDisk == null)
                        throw new Exception("The specified Virtual Disk could not be found. Please check again the Device Key.");

                    //Reconfigure
                    VirtualDiskFlatVer2BackingInfo newBackingInfo = new VirtualDiskFlatVer2BackingInfo();
                    //Assign the new data
                    if (!String.IsNullOrEmpty(split))
                        newBackingInfo.Split = Convert.ToBoolean(split);
                       
                    // The casts here and below assume the existing backing is a
                    // VirtualDiskFlatVer2BackingInfo; any other backing type throws
                    // InvalidCastException, which goes to the catch block.
                    if (!String.IsNullOrEmpty(thinProvisioned))
                        newBackingInfo.ThinProvisioned = Convert.ToBoolean(thinProvisioned);
                    else
                        newBackingInfo.ThinProvisioned = ((VirtualDiskFlatVer2BackingInfo)virtualDisk.Backing).ThinProvisioned;
                    if (diskMode != null)
                        newBackingInfo.DiskMode = diskMode.ToString();
                    else
                        newBackingInfo.DiskMode = ((VirtualDiskFlatVer2BackingInfo)virtualDisk.Backing).DiskMode;
                    if (!String.IsNullOrEmpty(writeThrough))
                        newBackingInfo.WriteThrough = Convert.ToBoolean(writeThrough);
                    if (!String.IsNullOrEmpty(eagerlyScrub))
                        newBackingInfo.EagerlyScrub = Convert.ToBoolean(eagerlyScrub);

                    // fields below here are populated by the VMware Gui
                    // write these exact values back to the object
                    VirtualDiskFlatVer2BackingInfo vdFlatInfo1 = (VirtualDiskFlatVer2BackingInfo)virtualDisk.Backing;
                    // FileName is copied so the new backing still points at the same disk file.
                    newBackingInfo.FileName = vdFlatInfo1.FileName;
                    // A null Expression means nothing is bound, so the current capacity is kept.
                    if (capacityInKB.Expression != null)
                    {
                        //Process the new Capacity
                        virtualDisk.CapacityInKB = capacityInKB.Get(context);
                    }

                    // Replacing the whole backing sends only the fields set above; any field that
                    // was not assigned keeps its type default in the new object.
                    virtualDisk.Backing = newBackingInfo;

                    //Reconfigure!
                    ManagedObjectReference startReconfigTaskReference = startReconfig(_connectionObject, virtualDisk, vmRef);
                    //Get the Reconfiguration task progress and information(status)
                    TaskInfo info = new TaskInfo();
                    // Seeding the state as queued makes the loop fetch task info at least once.
                    info.State = TaskInfoState.queued;

                    // Calls getTaskInfo over and over with no delay until the task reports error
                    // or success.
                    while (info.State != TaskInfoState.error && info.State != TaskInfoState.success)
                    {
                        // Each call replaces info with the latest task state from the server.
                        info = VMwareSVC.getTaskInfo(_connectionObject, startReconfigTaskReference);
                    }               
                    if (info.State == TaskInfoState.success)
                    {
                        opStatus = true;
                    }
                    //Out Arguments
                    OutputStatus.Set(context, opStatus);
                    if (opStatus == false)
                    {
                        // Reached when the task ended in error, so the text comes from the task's
                        // error object.
                        Output.Set(context, info.Error.LocalizedMessage);
                    }
                    else
                    {
                        // Fixed success text, which callers can compare against.
                        Output.Set(context,"Completed");
                    }
                    // Tracking reads the values back from the context, so it reflects what was
                    // just set.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    DateTime activityFinishTime = System.DateTime.Now;
                    // This takes only the millisecond component of the elapsed time; for example,
                    // 2.5 s elapsed gives Milliseconds 0.5 and Seconds 2.
                    double Milliseconds = (activityFinishTime - activityStartTime).Milliseconds / 1000d;
                    int Seconds = (activityFinishTime - activityStartTime).Seconds;

                    // Closes the connection resolved again from the same argument together with
                    // _connectionObject. It runs only when no exception was thrown before it.
                    Classes.Utils.CloseConnection(new VMware6x.Classes.VMC().GetConnection(connection.Get(context)), _connectionObject);
                    //End of the activity execution

                }
                catch (Exception ex)
                {
                    // Combines the exception message with the full text of the inner exception, if
                    // there is one, into one string.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Tracked with an empty key, so the error is recorded whether or not it is
                    // rethrown.
                    TrackData("", message, context);

                    // When StopOnError is not Yes, the error is only tracked and the activity ends
                    // normally without setting its outputs.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }

        }

        #endregion Protected Methods
        /// <summary>
        /// Starts the reconfigure and returns the task reference without waiting for it; Execute
        /// does the polling.
        /// </summary>
        private ManagedObjectReference startReconfig(VMwareSVC.Connect connObj, VirtualDisk vd, ManagedObjectReference vmRef)
        {
            VirtualMachineConfigSpec vmcs = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec vdev = new VirtualDeviceConfigSpec();
            // The edit operation tells vSphere to change the existing device whose key matches the
            // device's key, not to add a new one.
            vdev.Operation = VirtualDeviceConfigSpecOperation.edit;

            //assign device (HDD)

            if (vd != null)
            {
                vdev.Device = vd;
            }
            else
            {
                // Execute checks for a null disk before calling this method, so this branch only
                // guards other callers.
                throw new Exception("The Virtual Disk could not be found");
            }

            // The spec holds exactly one device change, so only this disk is touched by the
            // reconfigure.
            VirtualDeviceConfigSpec[] vmConfig = { vdev };
            vmcs.DeviceChange = vmConfig;

            // GetView is called with a null property filter and its result is cast to
            // VirtualMachine; ReconfigVM_Task returns the reference of the server-side task.
            return ((VirtualMachine)connObj.client.GetView(vmRef, null)).ReconfigVM_Task(vmcs);
        }

    }
}
