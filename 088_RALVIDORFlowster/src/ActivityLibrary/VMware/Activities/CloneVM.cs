/*
 * Workflow activity that clones an existing virtual machine over a vSphere connection and returns
 * the new machine's id. Execute reads the connection and inputs, then picks a destination folder:
 * the given folder id, or else the source VM's parent. It builds a clone spec whose relocation
 * pool is the resource pool of the compute resource that owns the source VM's current host.
 * Depending on Wait, it either polls the clone task until it ends or only starts it. It then scans
 * the destination folder for a VM with the requested name and sets Output to its id. Errors are
 * tracked, and they are rethrown only when StopOnError is Yes.
 */
#region
using System.Activities.Presentation.PropertyEditing;

using System;
using System.Activities;
using System.ComponentModel;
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
    [DisplayName("VM Clone")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescription(
        "Clones a virtual machine from a specified virtual machine on Host")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePath(
        "Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolbox(false)]
    [Designer(typeof (CloneVMDesigner))]
    public sealed class CloneVM : RALVIDORActivityBase
    {
        public CloneVM()
        {
            // Wait is an InArgument<string>, so the string is turned into a literal argument by
            // the implicit conversion. A new instance therefore waits for the task by default.
            Wait = "true";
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
        /// The value is compared after Trim and ToLower with "true", so " TRUE " waits. Any other
        /// text, including "yes", takes the branch that does not wait. An unset value makes Trim
        /// throw a NullReferenceException, which the catch block reports.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description(
            "If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        /// <summary>
        /// The same name is passed to CloneVM_Task and then compared, ignoring case, with each
        /// child's config.name to find the new VM.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New VM Name")]
        [Description("Specify a name for the new virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// When this is non-empty, it becomes the Value of a Folder reference as given. When it is
        /// null or empty, the source VM's parent property is used instead.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("LocationByID")]
        [Description(
            "Specify the ID of the folder where you want to place the new virtual machine. If no value is provided, the new VM will be created in the same location as the initial VM")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// The raw string goes through VMwareSVC.getVMidFromCustomString to become the managed
        /// object id of the source VM.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM")]
        [Description("Choose an input virtual machine to clone (enter the ID of the VM or the output from a VM Get activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Output stays unset when no VirtualMachine child of the destination folder matches the
        /// name. Tracking then records an empty string.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output VM id")]
        [Description("Outputs the new virtual machine ID")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Execute does nothing unless Enabled equals the Yes name: no output is set and
            // nothing is tracked.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var name = vmName.Get(context);

                    VMwareSVC.Connect svc = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // vmRef is only used to read the parent folder when no LocationID is given.
                    var vmRef = new ManagedObjectReference
                    {
                        type = "VirtualMachine",
                        Value = VMwareSVC.getVMidFromCustomString(VM.Get(context))
                    };


                    if (string.IsNullOrEmpty(VM.Get(context)))
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // This empty reference is filled in when LocationID is given. Otherwise it is
                    // replaced by the object returned for the parent property.
                    var destFolderValue = new ManagedObjectReference();
                    if (!string.IsNullOrEmpty(LocationID.Get(context)))
                    {
                        destFolderValue.type = "Folder";
                        destFolderValue.Value = LocationID.Get(context);
                    }
                    else
                    {
                        destFolderValue = (ManagedObjectReference) VMwareSVC.getObjectProperty(svc, vmRef, "parent");
                    }

                    // cloneThis carries the same id as vmRef. It is the object that gets cloned,
                    // and its config and runtime are read below.
                    var cloneThis = new ManagedObjectReference
                    {
                        type = "VirtualMachine",
                        Value = VMwareSVC.getVMidFromCustomString(VM.Get(context))
                    };

                    var cloneSpec = new VirtualMachineCloneSpec();
                    var spec = new VirtualMachineRelocateSpec();
                    VirtualMachineConfigInfo vmConfigInfo;
                    vmConfigInfo =
                        (VirtualMachineConfigInfo)
                            VMwareSVC.getObjectProperty(svc, cloneThis, "config");
                    ManagedObjectReference hostRef;
                    // The pool is found in three steps: the VM's runtime.host, then that host's
                    // parent, then the parent's resourcePool.
                    hostRef = ((VirtualMachineRuntimeInfo) VMwareSVC.getObjectProperty(svc, cloneThis, "runtime")).host;
                    if (hostRef == null)
                        throw (new Exception("Host not found for the template"));
                    ManagedObjectReference parent;
                    parent = (ManagedObjectReference) VMwareSVC.getObjectProperty(svc, hostRef, "parent");
                    // Only a ComputeResource or ClusterComputeResource parent is accepted. Any
                    // other type throws before the clone task starts.
                    if (parent.type.CompareTo("ComputeResource") == 0 ||
                        parent.type.CompareTo("ClusterComputeResource") == 0)
                    {
                        var pool = (ManagedObjectReference) VMwareSVC.getObjectProperty(svc, parent, "resourcePool");
                        if (pool == null)
                            throw (new Exception("Resource pool not found for the template"));
                        spec.pool = pool;
                    }
                    else
                        throw (new Exception("Parent of Host system was not of type ComputeResource"));

                    // Only the resource pool is set in the relocation spec. The clone is created
                    // powered off, as a normal VM rather than a template, with an empty config
                    // spec.
                    cloneSpec.location = spec;
                    cloneSpec.powerOn = false;
                    cloneSpec.template = false;

                    var vmCloneConfigSpec = new VirtualMachineConfigSpec();

                    cloneSpec.config = vmCloneConfigSpec;

                    TrackData("", "Cloning process is starting...", context);

                    // The task is started, then getTaskInfo is called again and again, with no
                    // delay, until the state is error or success. The seeded running state makes
                    // sure at least one poll happens. The outcome of the task is not inspected
                    // here.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        ManagedObjectReference cTask = svc.service.CloneVM_Task(cloneThis,
                            destFolderValue, name, cloneSpec);
                        var taskInfo = new TaskInfo
                        {
                            state = TaskInfoState.running
                        };

                        while (taskInfo.state != TaskInfoState.error && taskInfo.state != TaskInfoState.success)
                        {
                            taskInfo = VMwareSVC.getTaskInfo(svc, cTask);
                        }
                    }
                    else
                    {
                        // The task is only started. No task reference is kept, so nothing here
                        // follows the clone's progress.
                        svc.service.CloneVM_TaskAsync(cloneThis,
                            destFolderValue, name, cloneSpec);
                    }

                    TrackData("", "Cloning process completed.", context);

                    // Only the folder's direct children are searched, and only entries of type
                    // VirtualMachine. Element 0 of the returned properties is taken as the name.
                    // The first match, ignoring case, sets Output; for example "Web01" matches
                    // "web01".
                    var cynotec = (ManagedObjectReference[]) VMwareSVC.getObjectProperty(svc, destFolderValue,
                        "childEntity");
                    for (var v = 0; v < cynotec.Length; v++)
                    {
                        if (cynotec[v].type == "VirtualMachine")
                        {
                            if (VMwareSVC.getProperties(svc, cynotec[v], new[] {"config.name", "config.template"})[0]
                                .ToString()
                                .ToLower() ==
                                name.ToLower())
                            {
                                Output.Set(context, cynotec[v].Value);
                                break;
                            }
                        }
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output VM id",
                            Output.Get(context) ?? string.Empty, context);
                    }

                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), svc);
                }
                catch (Exception e)
                {
                    // The message holds the exception message and, when one exists, the full
                    // ToString of the inner exception. For example: An error has occurred. The
                    // error is "Host not found for the template".
                    var msg = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" +
                              e.InnerException + "\"";
                    }

                    TrackData("", msg, context);

                    // Errors are always tracked. When StopOnError is not Yes, Execute returns
                    // normally, and Output may still be unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
