/*
 * Clones a VMware virtual machine as a workflow activity, only when Enabled is Yes. The VM
 * argument is resolved to a source VM, and a destination folder is chosen: the given LocationID,
 * or else the source's parent. The clone spec takes its relocate pool from the compute resource or
 * cluster that owns the source VM's host. The clone then runs either as a task that is polled
 * until success or error, or through the blocking call. Afterwards the new VM is looked up by name
 * in the destination folder to set Output. The connection is checked at the start and closed only
 * at the end of the try, and any exception is tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The attributes place this activity under the VMware6x Virtual Machine toolbox path and bind
    /// it to CloneVMDesigner for editing.
    /// </summary>
    [DisplayName("VM Clone")]
    [CustomDescription("Clones a virtual machine from a specified virtual machine on Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(CloneVMDesigner))]
    public sealed class CloneVM : RALVIDORActivityBase
    {
        #region Arguments

        /// <summary>
        /// Kept as object so it can take another activity's output; the same value goes to
        /// PersistanceConnectionCheck first and to CloseConnection last.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Only the text "true", after trimming and ignoring case, selects the task-and-poll path;
        /// any other text, such as "false" or "yes", runs the blocking CloneVM call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [DefaultValue("true")]
        public InArgument<string> Wait { get; set; }

        [Category("Parameters")]
        [DisplayName("New VM Name")]
        [Description("Specify a Name for the new virtual machine")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// Used as a Folder managed-object id exactly as entered, with no conversion; an empty or
        /// null value makes the clone land in the source VM's parent.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("LocationByID")]
        [Description("Specify the ID of the folder where you want to place the new virtual machine. If no value is provided, the new VM will be created in the same location as the initial VM")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [DefaultValue("")]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Passed through getVMidFromCustomString before use, so it may be a plain id or another
        /// activity's VM output; it is read and converted twice below.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VM")]
        [Description("Choose an input virtual machine to clone (enter the ID of the VM or the output from a VM Get activity)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Receives the managed-object value of the first VM in the destination folder whose name
        /// matches vmName, ignoring case.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output VM id")]
        [Description("Outputs the new virtual machine ID")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> Output { get; set; }

        #endregion Arguments

        public CloneVM()
        {
            // Matches the DefaultValue attribute, so a freshly dropped activity takes the
            // task-and-poll path.
            Wait = "true";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the enum member's name, so any other value skips all work
            // and leaves Output unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime startDT = DateTime.Now;
                    string vmname = vmName.Get(context);

                    // ----------------------- PERSISTANCE  & CONNECTION HANDLING -----------------------
                    VMwareSVC.Connect vmware = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    #region activity Specific Logic

                    // Defining the managed object references for the search index and virtual machine
                    ManagedObjectReference MOvm = new ManagedObjectReference();
                    var siref = vmware.sic.SearchIndex;
                    MOvm.Type = "VirtualMachine";
                    MOvm.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // This first view of the source is used only for its Parent when no LocationID
                    // is given.
                    VirtualMachine vm1 = (VirtualMachine)vmware.client.GetView(MOvm, null);

                    // ----------------------- Validations -----------------------

                    if (String.IsNullOrEmpty(VM.Get(context)))
                    {

                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // ----------------------- Activity logic -----------------------

                    // Value: This field specifies where to place the new virtual machine. This may be
                    // hosts folder( compute resource folder available ),
                    // datacenter VM folder , sub folder

                    ManagedObjectReference vmFolderMOR = new ManagedObjectReference();
                    // A non-empty LocationID is trusted as a Folder reference; no lookup checks it
                    // before the clone call.
                    if (!string.IsNullOrEmpty(LocationID.Get(context)))
                    {
                        vmFolderMOR.Type = "Folder";
                        vmFolderMOR.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // The source's parent folder; the lookup after cloning casts the
                        // destination view to Folder, so this parent is expected to be a folder.
                        vmFolderMOR = vm1.Parent;
                    }


                    ManagedObjectReference vmOri = new ManagedObjectReference();
                    vmOri.Type = "VirtualMachine";
                    vmOri.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    VirtualMachineCloneSpec cloneSpec = new VirtualMachineCloneSpec();
                    VirtualMachineRelocateSpec reloSpec = new VirtualMachineRelocateSpec();

                    // A second view of the same source VM, used for its runtime host and for the
                    // clone call itself.
                    VirtualMachine vm = (VirtualMachine)vmware.client.GetView(vmOri, null);
                    VirtualMachineConfigInfo vmConfigInfo = vm.Config;

                    // Value: This field specifies the host of the source virtual machine,
                    // whose resource pool is used for the new virtual machine
                    ManagedObjectReference hostMOR = null;
                    // Runtime.Host is the host the source VM currently runs on; its owning compute
                    // resource supplies the resource pool.
                    hostMOR = vm.Runtime.Host;
                    if (hostMOR == null)
                    {
                        throw new Exception("Host not found for the template");
                    }
                    else
                    {
                        HostSystem host = (HostSystem)vmware.client.GetView(hostMOR, null);
                        ManagedObjectReference ParentFoldrMOR = host.Parent;
                        // Only a standalone ComputeResource or a ClusterComputeResource parent is
                        // accepted; any other parent type ends in the exception below.
                        if ((ParentFoldrMOR.Type.CompareTo("ComputeResource") == 0) || (ParentFoldrMOR.Type.CompareTo("ClusterComputeResource") == 0))
                        {

                            // To extract the resource pool from compute resource or cluster
                            dynamic cmprsView = vmware.client.GetView(ParentFoldrMOR, null);
                            // The view is dynamic so the ResourcePool property can be read from
                            // either resource type without a cast.
                            ManagedObjectReference resPoolMOR = cmprsView.ResourcePool;
                            if (resPoolMOR == null)
                            {
                                throw new Exception("Resource pool not found for the template");
                            }
                            else
                            {
                                // Only the pool is set on the relocate spec; its other fields keep
                                // their defaults.
                                reloSpec.Pool = resPoolMOR;
                            }
                        }
                        else
                        {
                            throw new Exception("Parent of Host system was not of type ComputeResource");
                        }
                    }

                    // Fill the cloneSpec
                    cloneSpec.Location = reloSpec; // Relocation Spec
                    // The copy is created powered off and as an ordinary VM, not a template.
                    cloneSpec.PowerOn = false;
                    cloneSpec.Template = false;

                    // Empty configSpec
                    VirtualMachineConfigSpec configSpec = new VirtualMachineConfigSpec();
                    // An empty config spec changes no settings, so the copy keeps the source's
                    // configuration.
                    cloneSpec.Config = configSpec;

                    // Progress is reported before the clone starts.
                    base.TrackData("", "Cloning process is starting...", context);

                    // Create the clone of the virtual machine specified above.

                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // CloneVM_Task returns a task reference at once, so completion is found by
                        // polling.
                        ManagedObjectReference taskMOR = vm.CloneVM_Task(vmFolderMOR, vmname, cloneSpec);

                        // Loop on check if task executed
                        TaskInfo info = new TaskInfo();
                        info.State = TaskInfoState.running;
                        // Seeding the state with running forces at least one poll; the loop stops
                        // on success or error, and an error state does not throw here, so
                        // execution goes on to the name lookup.
                        while (info.State != TaskInfoState.success && info.State != TaskInfoState.error)
                        {
                            info = VMwareSVC.getTaskInfo(vmware, taskMOR);
                        }
                    }
                    else
                    {
                        // This call returns only when the clone has finished, so no polling is
                        // needed.
                        vm.CloneVM(vmFolderMOR, vmname, cloneSpec);
                    }

                    // Reported after either path, including when a polled task ended in the error
                    // state.
                    base.TrackData("", "Cloning process completed.", context);


                    // The destination folder's children are read after the clone so that the new
                    // VM is among them.
                    ManagedObjectReference[] tmp = ((Folder)vmware.client.GetView(vmFolderMOR, null)).ChildEntity;
                    for (int i = 0; i < tmp.Length; i++)
                    {
                        // The clone is found by a case-insensitive name match among the folder's
                        // child CynoTec, and the first match wins. With no match, Output stays unset.
                        if (tmp[i].Type == "VirtualMachine" && ((VirtualMachine)vmware.client.GetView(tmp[i], null)).Config.Name.ToString().ToLower() == vmname.ToLower())
                        {
                            // The VM's managed-object value, not its name, becomes the output id.
                            Output.Set(context, tmp[i].Value);
                            break;
                        }
                    }

                    // The output id is echoed to tracking only when TrackOutputs is Yes.
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output VM id", Output.Get(context).ToString(), context);
                    }
                    #endregion activity Specific Logic

                    // -----------------------  Execution Time  -----------------------
                    DateTime endDT = DateTime.Now;
                    TimeSpan diff = endDT - startDT;
                    double dblexecutionTime = diff.Milliseconds / 1000d;
                    int executionTime = diff.Seconds;

                    // ----------------------- PERSISTANCE & CONNECTION HANDLING -----------------------
                    Classes.Utils.CloseConnection(connection.Get(context), vmware);
                }
                catch (Exception ex)
                {
                    // 1) Track the exception details
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended only when one exists and its text is
                    // non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // The message is always tracked; it is rethrown as a new Exception only when
                    // StopOnError is Yes, otherwise the error is swallowed and the workflow
                    // continues.
                    base.TrackData("", message, context);

                    // 2) Rethrow in case the activity property StopOnError is set to Yes
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
            }
        }
    }
}
