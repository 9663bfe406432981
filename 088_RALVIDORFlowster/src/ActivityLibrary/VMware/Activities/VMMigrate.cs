/*
 * Relocates a virtual machine through the VMware API. Execute builds a VirtualMachineRelocateSpec
 * from the activity's inputs and submits it as a relocate task. It turns the connection input into
 * a live connection and converts each optional ID into a typed managed object reference. The
 * migration type then decides which of those references go into the spec, and for a combined move
 * it fills any missing pool or datastore from the destination host's own properties. Depending on
 * Wait, the task is either polled until it ends or only started. Any exception is reported through
 * TrackData and rethrown only when StopOnError is Yes.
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
using System.Linq;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.folder_16x16.png")]
    [DisplayName("VM Migrate")]
    [CustomDescriptionAttribute("Moves the specified virtual machine to another host and/or to another datastore")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMMigrateDesigner))]
    public sealed class VMMigrate : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets the designer defaults: waiting on, default task priority and a host-only move.
        /// These strings must match the literals Execute compares against, since Wait is tested
        /// against TrueFalse.True and MigrationType against the switch's case labels.
        /// </summary>
        public VMMigrate()
        {
            Wait = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            Priority = VMwarePriorityEditor.PriorityType.Default.ToString();
            MigrationType = "Change host";
        }
        /// <summary>
        /// Handed to Utils.PersistanceConnectionCheck at the start of Execute, and again to
        /// Utils.CloseConnection at the end of a run that threw nothing.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// The value is not used directly as the reference value; Execute passes it through
        /// VMwareSVC.getVMidFromCustomString first.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine that you want to move(Enter the ID of the virtual machine or bind this parameter with the output parameter from 'Get VM' activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed at design time and cannot be
        /// bound to another activity's output.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String Wait { get; set; }


        /// <summary>
        /// Only 'Change host', 'Change datastore' and 'Change both' are acted on; any other value
        /// matches no case and leaves the relocate spec empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Migration Type")]
        [Description("Specify the migration type, in order to change the virtual machine's host, datastore or both")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(VMwareMigrationTypeEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> MigrationType { get; set; }

        /// <summary>
        /// Execute maps this text: Low and High select the matching VMware priority, and every
        /// other text, including Default, falls back to defaultPriority.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Priority")]
        [Description("Specify the priority of the task that moves a virtual machine from one host to another or one storage location to another. Note this priority can affect both the source and target hosts")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(VMwarePriorityEditor), typeof(PropertyValueEditor))]
        public String Priority { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Host ID")]
        [Description("Enter the destination host ID where you want to move the VM or bind this parameter with the output parameter from 'Get Host' activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> HostID { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datastore ID")]
        [Description("Enter the datastore ID where the virtual machine should be located or bind this parameter with the output parameter from 'Get Datastore' activity. If not specified, the current datastore is used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DatastoreID { get; set; }

        /// <summary>
        /// Read in Execute for every migration type, but only the 'Change both' case puts it into
        /// the spec.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("ResourcePool ID")]
        [Description("Enter the resource pool ID to which this virtual machine should be attached or bind this parameter with the output parameter from 'Get ResourcePool' activity. This parameter will not be considered if the 'Host ID' is not specified")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ResourcePoolID { get; set; }


        /// <summary>
        /// Does nothing unless Enabled is Yes. Everything runs inside one try block, so input
        /// validation failures and VMware faults both end in the catch below.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Start of the interval reported as the benchmark line after the task call.
                    DateTime beginTime = DateTime.Now;
                    VMwareSVC.Connect cn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference root = cn.sic.searchIndex;


                    ManagedObjectReference vmMor = new ManagedObjectReference();
                    vmMor.type = "VirtualMachine";
                    vmMor.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // The raw input is tested after conversion; a null or empty value still throws
                    // here before any request is sent.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    var priority = VirtualMachineMovePriority.defaultPriority;
                    if (Priority == VMwarePriorityEditor.PriorityType.Low.ToString())
                        priority = VirtualMachineMovePriority.lowPriority;
                    else if (Priority == VMwarePriorityEditor.PriorityType.High.ToString())
                        priority = VirtualMachineMovePriority.highPriority;

                    ManagedObjectReference hostMor = null;
                    // Each optional ID yields a reference only when it has non-whitespace text;
                    // otherwise it stays null, which the switch below treats as not given.
                    if (!String.IsNullOrWhiteSpace(HostID.Get(context)))
                    {
                        hostMor = new ManagedObjectReference();
                        hostMor.type = "HostSystem";
                        hostMor.Value = HostID.Get(context);
                    }

                    ManagedObjectReference dsMor = null;
                    if (!String.IsNullOrWhiteSpace(DatastoreID.Get(context)))
                    {
                        dsMor = new ManagedObjectReference();
                        dsMor.type = "Datastore";
                        dsMor.Value = DatastoreID.Get(context);
                    }

                    ManagedObjectReference rpMor = null;
                    if (!String.IsNullOrWhiteSpace(ResourcePoolID.Get(context)))
                    {
                        rpMor = new ManagedObjectReference();
                        rpMor.type = "ResourcePool";
                        rpMor.Value = ResourcePoolID.Get(context);
                    }

                    VirtualMachineRelocateSpec spec = new VirtualMachineRelocateSpec();

                    // Example: 'Change datastore' with a DatastoreID sets only spec.datastore and
                    // leaves host and pool unset; 'Change host' likewise sets only spec.host.
                    switch (MigrationType.Get(context))
                    {
                        case "Change host":
                                if (hostMor == null)
                                    throw new Exception("Please specify a valid Destination Host");
                            spec.host = hostMor;
                            break;
                        case "Change datastore":
                                if (dsMor == null)
                                    throw new Exception("Please specify a valid Datastore");
                            spec.datastore = dsMor;
                            break;
                        case "Change both":
                                if (hostMor == null)
                                    throw new Exception("Please specify a valid Destination Host");
                            spec.host = hostMor;
                            // With no pool given, the pool is read as the resourcePool property of
                            // the destination host's parent object, which takes two property
                            // fetches.
                            if (rpMor == null)
                            {
                                var parent = (ManagedObjectReference)VMwareSVC.getObjectProperty(cn, hostMor, "parent");
                                rpMor = (ManagedObjectReference)VMwareSVC.getObjectProperty(cn, parent, "resourcePool");
                                spec.pool = rpMor;
                            }
                            else
                                spec.pool = rpMor;
                            // With no datastore given, the first entry of the host's datastore
                            // list is used; an empty list throws the same message as a missing
                            // Datastore ID.
                            if (dsMor == null)
                            {
                                var datastores = (ManagedObjectReference[])VMwareSVC.getObjectProperty(cn, hostMor, "datastore");
                                if (datastores.Count() > 0)
                                    spec.datastore = datastores[0];
                                else
                                    throw new Exception("Please specify a valid Datastore");
                            }
                            else
                                spec.datastore = dsMor;
                            break;
                    }
                 

                    // Only the exact text of TrueFalse.True selects waiting; any other Wait value
                    // takes the asynchronous branch.
                    if (Wait == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                    {
                        ManagedObjectReference task = cn.service.RelocateVM_Task(vmMor, spec, priority, true);
                        TaskInfo ts = new TaskInfo();
                        // Seeding the state as running makes the loop below fetch the task info at
                        // least once.
                        ts.state = TaskInfoState.running;

                        // Calls getTaskInfo repeatedly, back to back, until the task reports
                        // success or error.
                        while (ts.state != TaskInfoState.success && ts.state != TaskInfoState.error)
                        {
                            ts = VMwareSVC.getTaskInfo(cn, task);
                        }
                        // A task error is rethrown with VMware's localized message, so it reaches
                        // the catch below and is wrapped like any other failure.
                        if (ts.error != null)
                        {
                            throw new System.Exception(ts.error.localizedMessage);
                        }
                        else if (ts.state == TaskInfoState.success)
                        {
                            if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.TrackData("", "The VM migration succeeded", context);
                            }
                        }
                    }
                    else
                    {
                        // The task is only submitted here; its outcome is not observed, which is
                        // why the tracked message says the migration has started.
                        cn.service.RelocateVM_TaskAsync(vmMor, spec, priority, true);
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", "The VM migration has started", context);
                        }
                    }
                    // The benchmark is tracked whether or not TrackOutputs is Yes; in the
                    // asynchronous branch it measures only the time taken to submit the task.
                    DateTime endTime = DateTime.Now;
                    double seconds = (endTime - beginTime).TotalSeconds;
                    base.TrackData("", "benchmark: " + seconds.ToString() + " seconds", context);
                    // Reached only when nothing above threw; the catch block does not call
                    // CloseConnection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), cn);
                }
                catch (Exception ex)
                {
                    // Example: ex.Message 'Please specify a valid Datastore' becomes: An error has
                    // occurred. The error is "Please specify a valid Datastore". When an inner
                    // exception exists, its full ToString text is appended on a new line.
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errorMessage, context);
                    // When StopOnError is not Yes, the failure is only tracked and the workflow
                    // continues past this activity.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
