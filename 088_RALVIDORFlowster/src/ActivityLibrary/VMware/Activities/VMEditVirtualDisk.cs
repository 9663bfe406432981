/*
 * Edits one existing virtual disk on a VMware virtual machine from a workflow. Execute resolves a
 * host connection and a VirtualMachine reference, then fetches the disk by its device key. It
 * builds a new flat version 2 backing from the optional string flags, falling back to the disk's
 * current thin provisioning and disk mode, and keeps the same backing file. It may also set a new
 * capacity, then passes the changed disk to startReconfig, which submits an edit reconfiguration
 * task. Execute polls that task until it reports success or error, writes the status and message
 * outputs, and closes the connection; exceptions become a tracked message that is rethrown only
 * when StopOnError is Yes.
 */
#region NAMESPACE

using System;

using System.ComponentModel;
using System.Linq;

using System.Activities;
using System.Activities.Validation;
using System.Activities.XamlIntegration;
using System.Activities.Expressions;

using FE = RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;


using VimApi25;



#endregion NAMESPACE


namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    #region ACTIVITY ATTRIBUTES
    // These attributes place the activity in the designer tree under the virtual devices path,
    // hide it from the toolbox and bind its custom designer.
    [FE.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Edit Virtual Disk")]
    [FE.CustomDescription("Edits the specified Virtual Disk on the virtual machine")]
    [FE.ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [FE.ShowInToolbox(false)]
    [Designer(typeof(VMEditVirtualDiskDesigner))]
    #endregion ACTIVITY ATTRIBUTES


    public sealed class VMEditVirtualDisk : RALVIDORActivityBase
    {

        /// <summary>
        /// Empty constructor; all working values come from the argument and string properties set
        /// on the instance.
        /// </summary>
        public VMEditVirtualDisk()
        {

        }


        #region INPUT PARAMETERS
        /// <summary>
        /// Passed to Utils.PersistanceConnectionCheck to get the VMwareSVC.Connect used for every
        /// service call, and later to Utils.CloseConnection together with that object.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [FE.ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// Turned by getVMidFromCustomString into the managed object id of a VirtualMachine
        /// reference; a null or empty value makes Execute throw.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to edit (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [FE.ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }


        /// <summary>
        /// Device key passed to getVMvirtualDisk; when no disk comes back, Execute throws the
        /// "could not be found" message.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device Key")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual Disk activity")]
        [Browsable(true)]
        [FE.ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Key { get; set; }
        #endregion INPUT PARAMETERS



        #region RESULT PARAMETERS
        #region OUTPUTSTATUS
        /// <summary>
        /// Set to true only when the polled reconfiguration task ends in the success state.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [FE.ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }
        #endregion OUTPUTSTATUS

        #region OUTPUT
        /// <summary>
        /// Holds "Completed" on success, otherwise the localized message of the task's error.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result message")]
        [FE.ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }
        #endregion OUTPUT
        #endregion RESULT PARAMETERS

        #region OPTIONAL PARAMETERS
        /// <summary>
        /// Applied to the disk only when the argument has an expression; otherwise the disk keeps
        /// the capacity value it was read with.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Capacity In KB")]
        [Description("Enter the Capacity of the virtual disk. ")]
        [Browsable(true)]
        [FE.ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> capacityInKB { get; set; }


        /// <summary>
        /// Parsed with Convert.ToBoolean when non-empty, so "True" sets split and splitSpecified;
        /// an empty value leaves split unspecified in the new backing, and text such as "yes" makes
        /// Convert.ToBoolean throw into the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Split")]
        [Description("Specify the type of virtual disk file: split or monolithic. If true, the virtual disk is stored in multiple files, each 2GB. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string split { get; set; }

        /// <summary>
        /// Unlike split, an empty value is not left unspecified: Execute copies the flag from the
        /// disk's existing backing so the edit keeps it.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Thin Provisioned")]
        [Description("Specify to the underlying filesystem, whether the virtual disk backing file should be allocated lazily (using thin provisioning). This flag is only used for file systems that support configuring the provisioning policy on a per file basis, such as VMFS3 ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string thinProvisioned { get; set; }

        /// <summary>
        /// Sent only when non-empty; otherwise writeThroughSpecified stays false and the value is
        /// left out of the new backing.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Write Through")]
        [Description("Specify whether writes should go directly to the file system or should be buffered.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string writeThrough { get; set; }


        /// <summary>
        /// Same pattern as writeThrough: parsed as a boolean and marked specified only when the
        /// string is non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Eagerly Scrub")]
        [Description("Specify to the underlying filesystem whether the virtual disk backing file should be scrubbed completely at this time.Virtual disks on some filesystems like VMFS3 are zeroed-out lazily so that disk creation time doesn't take too long. However, clustering applications and features like Fault Tolerance require that the virtual disk be completely scrubbed. This setting allows controlling the scrubbing policy on a per-disk basis.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string eagerlyScrub { get; set; }


        /// <summary>
        /// Checked against null rather than empty, so an empty string is sent as the disk mode,
        /// while null copies the current mode from the disk.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Disk Mode")]
        [Description("Specify the disk persistence mode. Valid modes are: \r\n        persistent->Changes are immediately and permanently written to the virtual disk,\r\n        independent_nonpersistent->Same as nonpersistent, but not affected by snapshots,\r\n        independent_persistent->Same as persistent, but not affected by snapshots.")]
        [Editor(typeof(VMDiskTypeEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string diskMode { get; set; }






        #endregion OPTIONAL PARAMETERS



        /// <summary>
        /// Runs the edit only when Enabled equals the string form of YesNo.Yes; otherwise it
        /// returns without setting any output.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region RESULT VARIABLES
                    // Starts false and becomes true only when the task reaches the success state.
                    bool status = false;

                    #endregion RESULT VARIABLES

                    #region PERFORMANCE CHECK VARIABLES
                    // Start time for the elapsed-time values worked out after the outputs are set.
                    DateTime start = System.DateTime.Now;
                    #endregion PERFORMANCE CHECK VARIABLES



                    #region ACTIVITY LOGIC

                    // Resolves the bound connection value into the live connection object used for
                    // the disk lookup, the reconfiguration and task polling.
                    VMwareSVC.Connect connObj = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The reference needs type "VirtualMachine" and the converted id so the
                    // service calls can address the machine.
                    ManagedObjectReference vmRef = new ManagedObjectReference { type = "VirtualMachine", Value = VMwareSVC.getVMidFromCustomString(VM.Get(context)) };



                    if ((VM.Get(context) == null) || (VM.Get(context) == String.Empty))
                        throw new Exception("The specified Virtual Machine is invalid.");


                    // Looks the disk up on the machine by its device key; the returned object is
                    // changed in place and sent back as the edited device.
                    VirtualDisk vd = VMwareSVC.getVMvirtualDisk(connObj, vmRef, Key.Get(context));

                    if (vd == null)
                        throw new Exception("The specified Virtual Disk could not be found. Please check again the Device Key.");


                    // A fresh backing replaces the disk's backing, so any field not set below goes
                    // out unspecified instead of being copied, except thinProvisioned, diskMode
                    // and fileName.
                    VirtualDiskFlatVer2BackingInfo newDiskInfo = new VirtualDiskFlatVer2BackingInfo();


                    if (!string.IsNullOrEmpty(split))
                    {
                        newDiskInfo.split = Convert.ToBoolean(split);
                        newDiskInfo.splitSpecified = true;
                    }


                    if (!string.IsNullOrEmpty(thinProvisioned))
                    {
                        newDiskInfo.thinProvisioned = Convert.ToBoolean(thinProvisioned);
                        newDiskInfo.thinProvisionedSpecified = true;
                    }
                    else
                    {
                        // The cast needs the existing backing to be a
                        // VirtualDiskFlatVer2BackingInfo; any other backing type throws
                        // InvalidCastException, which the catch block reports.
                        newDiskInfo.thinProvisioned = ((VirtualDiskFlatVer2BackingInfo)vd.backing).thinProvisioned;
                        newDiskInfo.thinProvisionedSpecified = true;
                    }


                    if (diskMode != null)
                    {
                        newDiskInfo.diskMode = diskMode.ToString();
                    }
                    else
                    {
                        // Keeps the disk's current persistence mode when none was chosen.
                        newDiskInfo.diskMode = ((VirtualDiskFlatVer2BackingInfo)vd.backing).diskMode;
                    }


                    if (!string.IsNullOrEmpty(writeThrough))
                    {
                        newDiskInfo.writeThrough = Convert.ToBoolean(writeThrough);
                        newDiskInfo.writeThroughSpecified = true;
                    }




                    if (!string.IsNullOrEmpty(eagerlyScrub))
                    {
                        newDiskInfo.eagerlyScrub = Convert.ToBoolean(eagerlyScrub);
                        newDiskInfo.eagerlyScrubSpecified = true;
                    }



                    // Copying the file name makes the new backing point at the same disk file, so
                    // the edit changes settings rather than the file.
                    VirtualDiskFlatVer2BackingInfo backinginfo = (VirtualDiskFlatVer2BackingInfo)vd.backing;
                    newDiskInfo.fileName = backinginfo.fileName;

                    // A null Expression means nothing was bound to the argument, so the capacity
                    // is not touched.
                    if (capacityInKB.Expression != null)
                    {
                        vd.capacityInKB = capacityInKB.Get(context);
                    }


                    // The disk now carries the new backing and any new capacity and is what
                    // startReconfig sends.
                    vd.backing = newDiskInfo;

                    // Returns the reference of the reconfiguration task that is polled below.
                    ManagedObjectReference ret_task = this.startReconfig(connObj, vd, vmRef);

                    // Seeding the state with running makes the loop query at least once; it calls
                    // getTaskInfo again with no delay until the state is error or success.
                    TaskInfo tinfo = new TaskInfo();
                    tinfo.state = TaskInfoState.running;
                    while (tinfo.state != TaskInfoState.error && tinfo.state != TaskInfoState.success)
                    {
                        tinfo = VMwareSVC.getTaskInfo(connObj, ret_task);
                    }
                    // Only success sets the status; the loop ends on error or success.
                    if (tinfo.state == TaskInfoState.success)
                        status = true;


                    #endregion ACTIVITY LOGIC

                    #region OUTPUT
                    OutputStatus.Set(context, status);

                    // On failure the message comes from tinfo.error, which the error state
                    // carries.
                    if (!status)
                        Output.Set(context, tinfo.error.localizedMessage);
                    else
                        Output.Set(context, "Completed");

                    // When TrackOutputs is Yes, both outputs are read back and sent to the
                    // tracking store under their property names.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        base.TrackData("Output", Output.Get(context).ToString(), context);
                    }
                    #endregion OUTPUT

                    #region PERFORMANCE CHECK
                    // End time; sec and min are taken from the Milliseconds and Seconds parts of
                    // the elapsed TimeSpan.
                    DateTime stop = System.DateTime.Now;
                    double sec = ((stop - start).Milliseconds) / 1000.00;
                    double min = (stop - start).Seconds;

                    #endregion PERFORMANCE CHECK
                    // Closes the connection using both the bound value and the resolved object; it
                    // runs only if nothing earlier in the try block threw.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), connObj);
                }
                catch (Exception ex)
                {
                    // Wraps the message in quotes and appends the inner exception's full text when
                    // there is one.
                    string ex_mes = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ex_mes += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    }
                    // The error is tracked under an empty key whether or not it is rethrown.
                    base.TrackData("", ex_mes, context);

                    // Rethrows a new Exception carrying only the built message; when StopOnError
                    // is not Yes the error is swallowed and no outputs are set.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(ex_mes);
                    }
                }
            }//end enabled
        }

        /// <summary>
        /// Wraps the single disk in a VirtualDeviceConfigSpec with the edit operation, puts it as
        /// the only entry in deviceChange and calls ReconfigVM_Task, returning the task reference;
        /// a null disk throws.
        /// </summary>
        private ManagedObjectReference startReconfig(VMwareSVC.Connect connObj, VirtualDisk vd, ManagedObjectReference vmRef)
        {
            VirtualMachineConfigSpec vmConfigSpec = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec vdConfigSpec = new VirtualDeviceConfigSpec();
            // Setting operationSpecified is needed for the operation value to be serialized into
            // the request.
            vdConfigSpec.operation = VirtualDeviceConfigSpecOperation.edit;
            vdConfigSpec.operationSpecified = true;
            if (vd != null)
            {
                vdConfigSpec.device = vd;
                VirtualDeviceConfigSpec[] vdSpecs = { vdConfigSpec };
                vmConfigSpec.deviceChange = vdSpecs;
                return connObj.service.ReconfigVM_Task(vmRef, vmConfigSpec);
            }
            throw new Exception("The Virtual Disk could not be found");

        }
    }
}
