/*
 * Workflow activity that adds a new flat virtual disk to an existing virtual machine and reports
 * whether the reconfiguration succeeded. Execute resolves the VM and the datastore through the
 * connection. It fills a VirtualDiskFlatVer2BackingInfo from the optional true/false properties
 * and the disk mode. It checks the requested capacity against a 1024 KB floor and the datastore's
 * summary.uncommitted value, and builds the .vmdk path from the datastore name, the VM's name and
 * DiskName. startReconfig wraps the disk in an add/create device change and starts
 * ReconfigVM_Task, which Execute polls until it reaches success or error. OutputStatus and Output
 * carry the result; exceptions are tracked and rethrown only when StopOnError is Yes.
 */
#region
using System.Activities.Presentation.PropertyEditing;

using System;
using System.Activities;
using System.ComponentModel;
using System.Web.Services.Protocols;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VimApi25;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon(
        "TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("VM Create Virtual Disk")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescription(
        "Creates a new Virtual Disk on the specified virtual machine")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePath(
        "Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolbox(false)]
    [Designer(typeof (VMCreateVirtualDiskDesigner))]
    public sealed class VMCreateVirtualDisk : RALVIDORActivityBase
    {
        public VMCreateVirtualDisk()
        {
            // diskMode is a plain string set from the enum name, so a new instance defaults to
            // persistent. Execute copies it unchanged into the backing.
            diskMode = VMDiskTypeEditor.DiskType.persistent.ToString();
        }


        /// <summary>
        /// Utils.PersistanceConnectionCheck turns this value into the VMwareSVC.Connect used for
        /// every call, and Utils.CloseConnection receives it again after the outputs are set.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// The string goes through VMwareSVC.getVMidFromCustomString to form the VirtualMachine
        /// reference used for the datastore lookup, the name lookup and ReconfigVM_Task.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description(
            "Specify the virtual machine on which you want the new Virtual Disk to be created (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// The name is used twice: getVMDatastore uses it to find the datastore reference for the
        /// VM, and it is also placed as given inside the square brackets of the .vmdk path.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datastore Name")]
        [Description(
            "Specify the Name of the Datastore on which you want to create the Virtual Disk or bind it to the output parameter collection 'Output' from VM List Datastores activity ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> DatastoreName { get; set; }

        /// <summary>
        /// This is true only when the reconfigure task ends in success. It is not set at all when
        /// an exception is thrown earlier.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }


        /// <summary>
        /// This holds either "Completed" or the task error's localizedMessage.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output message")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// The value is copied into VirtualDisk.controllerKey with controllerKeySpecified set, so
        /// it is sent even when it is 0.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [RequiredArgument]
        [DisplayName("Controller Key")]
        [Description(
            "Enter the Object key that denotes the controller object for this device. You need a 'VirtualLsiLogicSASController' type Key. To obtain the controller key please use the output collection named ControllerKeys from the 'VMListControllers' activity  ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<int> controllerKey { get; set; }

        /// <summary>
        /// Execute checks this value. Below 1024 it throws. It also throws when the value is
        /// greater than the number read from the datastore's summary.uncommitted. For example, 512
        /// is rejected, while 2097152 passes if that number is at least 2097152.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [RequiredArgument]
        [DisplayName("Capacity In KB")]
        [Description("Enter the disk size in kilobytes to allocate to the virtual machine disk ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<long> capacityInKB { get; set; }


        /// <summary>
        /// DiskName forms the file part of the path as "[" + datastore + "]" + VM name + "/" +
        /// DiskName + ".vmdk". For example "[ds1]web01/data.vmdk", with no space after the bracket.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Disk Name")]
        [Description("Specify the name of the Disk ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> DiskName { get; set; }

        /// <summary>
        /// When this is empty, the backing flag stays unspecified. Any other text goes through
        /// Convert.ToBoolean, so only "true" or "false" in any case is accepted. Other text throws
        /// a FormatException, which Execute's catch block reports.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Split")]
        [Description(
            "Specify the type of virtual disk file: split or monolithic. If true, the virtual disk is stored in multiple files, each 2GB. ")]
        [Browsable(true)]
        [Editor(typeof (TrueFalseWithoutTextBoxEditor), typeof (PropertyValueEditor))]
        public string split { get; set; }

        /// <summary>
        /// This has the same empty-or-Convert.ToBoolean handling as split, and it controls
        /// thinProvisioned and thinProvisionedSpecified.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Thin Provisioned")]
        [Description(
            "Specify to the underlying filesystem, whether the virtual disk backing file should be allocated lazily (using thin provisioning). This flag is only used for file systems that support configuring the provisioning policy on a per file basis, such as VMFS3 ")]
        [Browsable(true)]
        [Editor(typeof (TrueFalseWithoutTextBoxEditor), typeof (PropertyValueEditor))]
        public string thinProvisioned { get; set; }

        /// <summary>
        /// This has the same empty-or-Convert.ToBoolean handling as split, and it controls
        /// writeThrough and writeThroughSpecified.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Write Through")]
        [Description("Specify whether writes should go directly to the file system or should be buffered.")]
        [Browsable(true)]
        [Editor(typeof (TrueFalseWithoutTextBoxEditor), typeof (PropertyValueEditor))]
        public string writeThrough { get; set; }


        /// <summary>
        /// This has the same empty-or-Convert.ToBoolean handling as split, and it controls
        /// eagerlyScrub and eagerlyScrubSpecified.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Eagerly Scrub")]
        [Description(
            "Specify to the underlying filesystem whether the virtual disk backing file should be scrubbed completely at this time.Virtual disks on some filesystems like VMFS3 are zeroed-out lazily so that disk creation time doesn't take too long. However, clustering applications and features like Fault Tolerance require that the virtual disk be completely scrubbed. This setting allows controlling the scrubbing policy on a per-disk basis.")]
        [Browsable(true)]
        [Editor(typeof (TrueFalseWithoutTextBoxEditor), typeof (PropertyValueEditor))]
        public string eagerlyScrub { get; set; }

        /// <summary>
        /// Unlike the true/false properties, this is always written to the backing. It has no
        /// Specified companion and no check on its value.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [RequiredArgument]
        [DisplayName("Disk Mode")]
        [Description("Specify the disk persistence mode. Valid modes are: \r\n" +
        "        persistent->Changes are immediately and permanently written to the virtual disk,\r\n" +
        "        independent_nonpersistent->Same as nonpersistent, but not affected by snapshots,\r\n" +
        "        independent_persistent->Same as persistent, but not affected by snapshots.")]
        [Editor(typeof (VMDiskTypeEditor), typeof (PropertyValueEditor))]
        [Browsable(true)]
        public string diskMode { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Execute does nothing unless Enabled equals the Yes name: no output is set and
            // nothing is tracked.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // success stays false unless the polled task state is success.
                    var success = false;

                    VMwareSVC.Connect svc = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    var vmRef = new ManagedObjectReference
                    {
                        type = "VirtualMachine",
                        Value =
                            VMwareSVC.getVMidFromCustomString(VM.Get(context))
                    };

                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    var virtualDisk = new VirtualDisk();

                    var diskFileBacking = new VirtualDiskFlatVer2BackingInfo();


                    // Each flag sets both its value and its Specified companion.
                    // XmlSerializer-generated SOAP proxies send a value-type field only when that
                    // companion is true, so a skipped flag is left out of the request.
                    if (!String.IsNullOrEmpty(split))
                    {
                        diskFileBacking.split = Convert.ToBoolean(split);
                        diskFileBacking.splitSpecified = true;
                    }
                    if (!String.IsNullOrEmpty(thinProvisioned))
                    {
                        diskFileBacking.thinProvisioned = Convert.ToBoolean(thinProvisioned);
                        diskFileBacking.thinProvisionedSpecified = true;
                    }
                    diskFileBacking.diskMode = diskMode.ToString();
                    if (!String.IsNullOrEmpty(writeThrough))
                    {
                        diskFileBacking.writeThrough = Convert.ToBoolean(writeThrough);
                        diskFileBacking.writeThroughSpecified = true;
                    }
                    if (!String.IsNullOrEmpty(eagerlyScrub))
                    {
                        diskFileBacking.eagerlyScrub = Convert.ToBoolean(eagerlyScrub);
                        diskFileBacking.eagerlyScrubSpecified = true;
                    }

                    // The datastore is found by name for this VM. A null result stops the run
                    // before any size check.
                    diskFileBacking.datastore = VMwareSVC.getVMDatastore(svc, vmRef, DatastoreName.Get(context));
                    if (diskFileBacking.datastore == null)
                    {
                        throw new Exception("The specified Datastore could not be found");
                    }

                    // The size checks come after the datastore lookup because the upper bound is
                    // read from the datastore.
                    if (capacityInKB.Get(context) < 1024)
                    {
                        throw new Exception("The minimum allowed capacity is 1 MB (1024 KB)");
                    }

                    // The property value is unboxed straight to long and compared with
                    // capacityInKB without any unit conversion.
                    var v = (long) VMwareSVC.getObjectProperty(svc,
                        diskFileBacking.datastore, "summary.uncommitted");

                    if (capacityInKB.Get(context) > v)
                    {
                        throw new Exception("The maximum allowed capacity is " +
                                            v + " KB");
                    }

                    // Element 0 of the VM info for "name" is the folder part of the path, so the
                    // disk file is placed under the VM's name on the chosen datastore.
                    diskFileBacking.fileName = "[" + DatastoreName.Get(context) + "]" +
                                               VMwareSVC.getVMInfo(svc, vmRef, new[] {"name"})[0] + "/" +
                                               DiskName.Get(context) + ".vmdk";

                    // A negative key and unitNumber are the vSphere convention for a device being
                    // added, leaving the real values to the server. unitNumberSpecified makes sure
                    // -1 is actually sent.
                    virtualDisk.key = -1;
                    virtualDisk.unitNumber = -1;
                    virtualDisk.unitNumberSpecified = true;
                    virtualDisk.capacityInKB = capacityInKB.Get(context);
                    virtualDisk.backing = diskFileBacking;
                    virtualDisk.controllerKey = controllerKey.Get(context);
                    virtualDisk.controllerKeySpecified = true;

                    virtualDisk.backing = diskFileBacking;

                    // startReconfig only starts the task; the task reference it returns is what
                    // the loop below polls.
                    ManagedObjectReference jobTask = startReconfig(svc, virtualDisk, vmRef);

                    var taskInfo = new TaskInfo
                    {
                        state = TaskInfoState.running
                    };

                    // The loop calls getTaskInfo again and again, with no delay, until the state
                    // is error or success. The seeded running state makes sure at least one poll
                    // happens.
                    while (taskInfo.state != TaskInfoState.error && taskInfo.state != TaskInfoState.success)
                    {
                        taskInfo = VMwareSVC.getTaskInfo(svc, jobTask);
                    }
                    if (taskInfo.state == TaskInfoState.success)
                        success = true;

                    OutputStatus.Set(context, success);
                    if (!success)
                    {
                        // taskInfo.error is read only in this branch, where the state is error.
                        Output.Set(context, taskInfo.error.localizedMessage);
                    }
                    else
                    {
                        Output.Set(context, "Completed");
                    }

                    // ToString on Output is reached only after Output was set in one of the
                    // branches above.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData(
                            "OutputStatus",
                            OutputStatus.Get(context).ToString(), context);
                        TrackData("Output",
                            Output.Get(context).ToString(), context);
                    }

                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), svc);
                }
                catch (Exception e)
                {
                    // The message holds the exception message and, when one exists, the full
                    // ToString of the inner exception. For example: An error has occurred. The
                    // error is "The specified Datastore could not be found".
                    var msg = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" +
                              e.InnerException + "\"";
                    }

                    TrackData("", msg, context);

                    // Errors are always tracked. When StopOnError is not Yes, Execute returns
                    // normally, and OutputStatus and Output may be unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }


        /// <summary>
        /// The disk is wrapped in a single device change with operation add and fileOperation
        /// create, so the reconfigure both attaches the device and creates its backing file. The
        /// method returns the ReconfigVM_Task reference without waiting. A null disk throws before
        /// any call is made, although Execute always passes a constructed one.
        /// </summary>
        private ManagedObjectReference startReconfig(VMwareSVC.Connect connObj, VirtualDisk vd, ManagedObjectReference vmRef
            )
        {
            var vmConfigSpec = new VirtualMachineConfigSpec();

            var diskSpec = new VirtualDeviceConfigSpec
            {
                fileOperation = VirtualDeviceConfigSpecFileOperation.create,
                fileOperationSpecified = true,
                operation = VirtualDeviceConfigSpecOperation.add,
                operationSpecified = true
            };

            if (vd != null)
            {
                diskSpec.device = vd;

                var deviceConfigSpecs = new[] {diskSpec};

                vmConfigSpec.deviceChange = deviceConfigSpecs;
            }
            else
            {
                throw new Exception("The Virtual Disk could not be created");
            }

            return connObj.service.ReconfigVM_Task(vmRef, vmConfigSpec);
        }
    }
}
