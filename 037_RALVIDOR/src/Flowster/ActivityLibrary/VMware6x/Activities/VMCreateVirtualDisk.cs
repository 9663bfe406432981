/*
 * Adds a new virtual disk to a VMware virtual machine as a workflow activity. Execute opens or
 * reuses a host connection, builds a VirtualDisk with a flat version 2 backing from the
 * design-time flags, and resolves the target datastore. The datastore is found by name, or through
 * a storage pod whose emptiest member is chosen. After checking the requested capacity it builds
 * the vmdk path and passes the disk to startReconfig, which starts a ReconfigVM_Task. Execute then
 * polls that task to a final state and writes OutputStatus and Output. Failures are logged through
 * TrackData and rethrown only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.ComponentModel;
using System.Windows.Markup;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using VMware.Vim;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;



namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The input arguments are evaluated on each run through the activity context, while the
    /// boolean flag strings and diskMode are plain properties fixed in the designer.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("VM Create Virtual Disk")]
    [CustomDescription("Creates a new Virtual Disk on the specified virtual machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMCreateVirtualDiskDesigner))]
    public sealed class VMCreateVirtualDisk : RALVIDORActivityBase
    {
        //Input properties
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// The string is passed through getVMidFromCustomString to get the managed object value,
        /// and Execute rejects it when it is null or empty.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine on which you want the new Virtual Disk to be created (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }

        /// <summary>
        /// Execute first looks this up as a datastore and, if none matches, as a storage pod whose
        /// member datastore with the most free space is then used.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datastore Name")]
        [Description("Specify the Name of the Datastore on which you want to create the Virtual Disk or bind it to the output parameter collection 'Output' from VM List Datastores activity ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> DatastoreName { get; set; }

       

        //Properties      
        [DefaultValue("")]
        [Category("Properties")]
        [RequiredArgument]
        [DisplayName("Controller Key")]
        [Description("Enter the Object key that denotes the controller object for this device. You need a 'VirtualLsiLogicSASController' type Key. To obtain the controller key please use the output collection named ControllerKeys from the 'VMListControllers' activity  ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> controllerKey { get; set; }

        /// <summary>
        /// Execute rejects values below 1024 and values above the Uncommitted figure from the
        /// chosen datastore's summary.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [RequiredArgument]
        [DisplayName("Capacity In KB")]
        [Description("Enter the disk size in kilobytes to allocate to the virtual machine disk ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<long> capacityInKB { get; set; }


        /// <summary>
        /// Becomes the file part of the backing path "[datastore]vmName/DiskName.vmdk".
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Disk Name")]
        [Description("Specify the Name of the Disk ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> DiskName { get; set; }

        /// <summary>
        /// An empty string leaves the backing's Split flag unset; any other value goes through
        /// Convert.ToBoolean, so text other than true or false (any case) raises a FormatException
        /// that Execute's catch block handles.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Split")]
        [Description("Specify the type of virtual disk file: split or monolithic. If true, the virtual disk is stored in multiple files, each 2GB. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String split { get; set; }

        /// <summary>
        /// Same handling as split: empty leaves ThinProvisioned unset, otherwise it is parsed as a
        /// boolean.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Thin Provisioned")]
        [Description("Specify to the underlying filesystem, whether the virtual disk backing file should be allocated lazily (using thin provisioning). This flag is only used for file systems that support configuring the provisioning policy on a per file basis, such as VMFS3 ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String thinProvisioned { get; set; }

        /// <summary>
        /// Same handling as split, applied to the backing's WriteThrough flag.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Write Through")]
        [Description("Specify whether writes should go directly to the file system or should be buffered.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String writeThrough { get; set; }

        /// <summary>
        /// Same handling as split, applied to the backing's EagerlyScrub flag.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Eagerly Scrub")]
        [Description("Specify to the underlying filesystem whether the virtual disk backing file should be scrubbed completely at this time.Virtual disks on some filesystems like VMFS3 are zeroed-out lazily so that disk creation time doesn't take too long. However, clustering applications and features like Fault Tolerance require that the virtual disk be completely scrubbed. This setting allows controlling the scrubbing policy on a per-disk basis.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String eagerlyScrub { get; set; }

        /// <summary>
        /// Copied as text into the backing's DiskMode; the constructor seeds it with the persistent
        /// value of VMDiskTypeEditor.DiskType.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [RequiredArgument]
        [DisplayName("Disk Mode")]
        [Description("Specify the disk persistence mode. Valid modes are: \r\n        persistent->Changes are immediately and permanently written to the virtual disk,\r\n        independent_nonpersistent->Same as nonpersistent, but not affected by snapshots,\r\n        independent_persistent->Same as persistent, but not affected by snapshots.")]
        [Editor(typeof(VMDiskTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))] 
        [Browsable(true)]
        public String diskMode { get; set; }

        //Output properties
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }

        /// <summary>
        /// Holds "Completed" on success, or the task error's localized message when the reconfigure
        /// task ends in error.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }
     
        public VMCreateVirtualDisk()
        {
            // Gives the required disk mode a value before the designer or the user sets one.
            diskMode = VMDiskTypeEditor.DiskType.persistent.ToString();
        }

  
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes the activity does nothing, and neither output argument is
            // set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try {
                    // Stays false unless the reconfigure task reaches the success state.
                    bool vdReconfigured = false;

                    // The connection argument and the resulting context are later both passed to
                    // CloseConnection at the end of the try block.
                    VMwareSVC.Connect vmContext = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // Get VM MOR ref
                    ManagedObjectReference vmRef = new ManagedObjectReference();
                    vmRef.Type = "VirtualMachine";
                    // The VM string is converted by getVMidFromCustomString into the value of a
                    // VirtualMachine managed object reference.
                    vmRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // The view fetched here supplies vm.Name for the file path and is the target
                    // of ReconfigVM_Task in startReconfig.
                    VirtualMachine vm = (VirtualMachine)vmContext.client.GetView(vmRef, null);
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty) throw new Exception("The specified Virtual Machine is invalid.");

                    // setup virtual disk
                    VirtualDisk vd = new VirtualDisk();
                    // Each optional flag below is assigned only when its string is non-empty, so
                    // unspecified flags stay unset on the backing.
                    VirtualDiskFlatVer2BackingInfo vdBacking = new VirtualDiskFlatVer2BackingInfo();
                   
                    // Property setup - Virtual Disk backing info
                    if (!string.IsNullOrEmpty(split)) vdBacking.Split = Convert.ToBoolean(split);
                    if (!string.IsNullOrEmpty(thinProvisioned)) vdBacking.ThinProvisioned = Convert.ToBoolean(thinProvisioned);
                    vdBacking.DiskMode = diskMode.ToString();
                    if (!string.IsNullOrEmpty(writeThrough)) vdBacking.WriteThrough = Convert.ToBoolean(writeThrough);
                    if (!string.IsNullOrEmpty(eagerlyScrub)) vdBacking.EagerlyScrub = Convert.ToBoolean(eagerlyScrub);
                    // A null result means no datastore carries this name, which triggers the
                    // storage-pod lookup below.
                    Datastore selectedDS = VMWareRepo.getDatastoreFromName(vmContext, DatastoreName.Get(context));
                    if (selectedDS != null) vdBacking.Datastore = selectedDS.MoRef;


                    // determine datastore path from the datastore string
                    string theDS = DatastoreName.Get(context);
                    // Runs only when the direct datastore lookup failed and a name was actually
                    // given.
                    if (vdBacking.Datastore == null && !string.IsNullOrEmpty(theDS))
                    {
                        // means either the name is incorrect or its a storage pods name
                        StoragePod mySP = VMWareRepo.getStoragePodFromName(vmContext, theDS);
                        if (mySP != null)
                        {
                            // Picks the pod member with the largest Info.FreeSpace; for example,
                            // members with 50 GB and 200 GB free yield the 200 GB one. theDS is
                            // then replaced by that datastore's own name, so the file path names a
                            // real datastore rather than the pod.
                            Datastore selectDS = VMWareRepo.getAllDatastores(vmContext, mySP.MoRef).OrderByDescending(o => o.Info.FreeSpace).FirstOrDefault();
                            vdBacking.Datastore = selectDS.MoRef;
                            theDS = selectDS.Summary.Name;
                        }                  
                    }

                    // invalid datastore check
                    if (vdBacking.Datastore == null) throw new Exception("The specified Datastore could not be found");
                    // check on capacity, must be >0 (no <0 numbers) and smaller than whats avaible
                    if (capacityInKB.Get(context) < 1024) throw new Exception("The minimum allowed capacity is 1 MB (1024 KB)");
                    // Fetches the chosen datastore's view to read Summary.Uncommitted. The next
                    // check compares the requested capacity against that number and quotes it in
                    // the error message.
                    long vdDSfreeSpace = ((Datastore)(vmContext.client.GetView(vdBacking.Datastore, null))).Summary.Uncommitted.Value;
                    if (capacityInKB.Get(context) > vdDSfreeSpace)
                        throw new Exception("The maximum allowed capacity is " + vdDSfreeSpace.ToString() + " KB");

                    // setup file
                    vdBacking.FileName = "[" + theDS + "]" + vm.Name + "/" + DiskName.Get(context) + ".vmdk";

                    // A negative key marks the device as new in the config spec, so the server
                    // assigns its real key.
                    vd.Key = -1;
                    // The unit number is left at -1 rather than set to a chosen slot on the
                    // controller.
                    vd.UnitNumber = -1;
                    vd.CapacityInKB = capacityInKB.Get(context);
                    vd.Backing = vdBacking;

                    // Attaches the disk to the controller whose key was given, such as one listed
                    // by the VMListControllers activity.
                    vd.ControllerKey = controllerKey.Get(context);
                    vd.Backing = vdBacking;

                    // CALL OUR STARTRECONFIG FUNCTION         
                    ManagedObjectReference tmr = startReconfig(vd, vm);

                    // Seeding the state with running makes the loop query the task at least once.
                    TaskInfo taskInfo = new TaskInfo();
                    taskInfo.State = TaskInfoState.running;
                    // Keeps calling getTaskInfo while the task is queued or running, and leaves
                    // only when it reports success or error.
                    while (taskInfo.State != TaskInfoState.success && taskInfo.State != TaskInfoState.error)
                    {
                        taskInfo = VMwareSVC.getTaskInfo(vmContext, tmr);
                    }

                    // show end result
                    if (taskInfo.State == TaskInfoState.success)
                    {
                        vdReconfigured = true;
                    }

                    // The status is set before the message, and both are set on the success and
                    // task-error paths alike.
                    OutputStatus.Set(context, vdReconfigured);
                    if (!vdReconfigured)
                    {
                        // Reached only when the loop ended in the error state, where
                        // taskInfo.Error carries the server's description.
                        Output.Set(context, taskInfo.Error.LocalizedMessage);
                    }
                    else
                    {
                        Output.Set(context, "Completed");
                    }

                    // When TrackOutputs is Yes, both outputs are logged as strings under their own
                    // names.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    // Runs only on the success path; an exception raised earlier goes straight to
                    // the catch block.
                    Classes.Utils.CloseConnection(connection.Get(context), vmContext);

                 
                }
                catch (Exception ex)
                {
                    // The message wraps the exception text in quotes; when an inner exception
                    // exists, its full ToString output is appended on a new line.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Logs the error under an empty key whatever the StopOnError setting is.
                    TrackData("", errorMessage, context);
                    // When StopOnError is not Yes the error is only logged, and OutputStatus and
                    // Output keep whatever values they held before the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }

                }
            }
        }
   

        /// <summary>
        /// Wraps the disk in one device change whose operation is add and whose file operation is
        /// create, so the server both attaches the device and creates its vmdk file. It returns the
        /// task reference at once, without waiting, and throws if the disk is null.
        /// </summary>
        private ManagedObjectReference startReconfig(VirtualDisk vd, VirtualMachine vm)
        {
            VirtualMachineConfigSpec vmConfigSpec = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec vdConfigSpec = new VirtualDeviceConfigSpec();
            vdConfigSpec.FileOperation = VirtualDeviceConfigSpecFileOperation.create;
            vdConfigSpec.Operation = VirtualDeviceConfigSpecOperation.add;
            //check for vd existence
            if (vd != null)
            {
                vdConfigSpec.Device = vd;
                vmConfigSpec.DeviceChange = new VirtualDeviceConfigSpec[] { vdConfigSpec };
                return vm.ReconfigVM_Task(vmConfigSpec);
            }
            else { throw new Exception("The Virtual Disk could not be created"); }
        }

    }


}
