/*
 * Workflow activity that relocates a vSphere virtual machine to another host, another datastore,
 * or both. Execute first builds optional HostSystem, Datastore and ResourcePool references from
 * the ID arguments. The MigrationType text then decides which of them go into a
 * VirtualMachineRelocateSpec and which are required; in the "Change both" case a missing pool or
 * datastore is filled in from the destination host. Priority is mapped to a
 * VirtualMachineMovePriority, and Wait chooses between starting RelocateVM_Task and polling it to
 * an end state, or calling RelocateVM and reporting a start. After that, the elapsed time is
 * tracked as a benchmark and the connection is handed to Classes.Utils.CloseConnection; failures
 * are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Activities;
using VMware.Vim;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Move a virtual machine from one host to another or one storage location to another. See VirtualMachine.RelocateVM_Task:
    /// http://www.vmware.com/support/developer/vc-sdk/visdk41pubs/ApiReference/DataObjects/VirtualMachineRelocateSpec.html
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.folder_16x16.png")]
    [DisplayName("VM Migrate")]
    [CustomDescriptionAttribute("Moves the specified virtual machine to the selected destination")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMMigrateDesigner))]
    public sealed class VMMigrate : RALVIDORActivityBase
    {

        // Constructor of activity
        public VMMigrate()
        {
            // Wait and Priority are plain string properties filled from the editors' enum text, so
            // they are fixed at design time and compared as strings in Execute; MigrationType is
            // an InArgument and can come from a workflow expression.
            Wait = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            Priority = VMwarePriorityEditor.PriorityType.Default.ToString();
            // The default "Change host" must match a switch case in Execute exactly, and with it
            // HostID becomes required at run time.
            MigrationType = (InArgument<string>)"Change host";
        }

        #region Activity Arguments

        /// <summary>
        /// VMware Host connection.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Only connection and VM are marked required; HostID, DatastoreID and ResourcePoolID are
        /// checked at run time according to MigrationType.
        /// </summary>
        [RequiredArgument]
        /// <summary>
        /// Virtual machine ID 
        /// </summary>
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine that you want to move(Enter the ID of the virtual machine or bind this parameter with the output parameter from 'Get VM' activity)")]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// If the parameter is set to yes, the activity part will wait for the execution to finish
        /// </summary>
        [DefaultValue("true")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Wait { get; set; }

        /// <summary>
        /// The Migration Type
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Migration Type")]
        [Description("Specify the migration type, in order to change the virtual machine's host, datastore or both")]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(VMwareMigrationTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> MigrationType { get; set; }

        /// <summary>
        /// The changes applied to virtual machine runtime priority level
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Priority")]
        [Description("Specify the priority of the task that moves a virtual machine from one host to another or one storage location to another. Note this priority can affect both the source and target hosts")]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(VMwarePriorityEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Priority { get; set; }

        /// <summary>
        /// The destionation host where we want to copy/move the source VM
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Host ID")]
        [Description("Enter the destination host ID where you want to move the VM or bind this parameter with the output parameter from 'Get Host' activity")]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> HostID { get; set; }

        /// <summary>
        /// The destinaion datastore where we want to copy/move the source VM
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Datastore ID")]
        [Description("Enter the datastore ID where the virtual machine should be located or bind this parameter with the output parameter from 'Get Datastore' activity. If not specified, the current datastore is used")]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatastoreID { get; set; }

        
        /// <summary>
        /// The destination resource pool, in order to copy/move the source VM there
        /// </summary>
        [DefaultValue("")]
        [DisplayName("ResourcePool ID")]
        [Description("Enter the resource pool ID to which this virtual machine should be attached or bind this parameter with the output parameter from 'Get ResourcePool' activity. This parameter will not be considered if the 'Host ID' is not specified")]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ResourcePoolID { get; set; }

        #endregion

        /// <summary>
        /// Execute method that it is called when the activity starts
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Nothing below runs unless the inherited Enabled flag equals the text "Yes".
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // One try covers all steps, so argument checks, server calls and task errors all
                // end in the catch at the bottom.
                try
                {
                    // Start of the interval reported by the benchmark line near the end.
                    DateTime startTime = DateTime.Now;
                    /// checkhing the persistance connection
                    VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    /// retrieving VM & search index & search managed object
                    ManagedObjectReference rootRef = new ManagedObjectReference();
                    ManagedObjectReference searchIndex = conn.sic.SearchIndex;
                    ManagedObjectReference vmObj = new ManagedObjectReference();
                    vmObj.Type = "VirtualMachine";
                    // As in the other VM activities, the VM text passes through
                    // VMwareSVC.getVMidFromCustomString before it is used as the reference value.
                    vmObj.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));
                    // A null or empty VM argument throws and is reported through the catch block.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // The VM view is fetched before any destination check below, so it is
                    // requested even when one of those checks then throws.
                    VirtualMachine vm = (VirtualMachine)conn.client.GetView(vmObj, null);
                    ///getting priority & datastore & host & resource pool
                    string prio = this.Priority;
                    VirtualMachineMovePriority priority;
                    // Only the exact texts of High and Low select those priorities; Default, any
                    // other text and null all fall through to defaultPriority.
                    if (prio == VMwarePriorityEditor.PriorityType.High.ToString())
                    {
                        priority = VirtualMachineMovePriority.highPriority;
                    }
                    else if (prio == VMwarePriorityEditor.PriorityType.Low.ToString())
                    {
                        priority = VirtualMachineMovePriority.lowPriority;
                    }
                    else
                    {
                        priority = VirtualMachineMovePriority.defaultPriority;
                    }

                    ManagedObjectReference hostObj = null;
                    // An empty or whitespace-only ID leaves the reference null, which the switch
                    // treats as not given; a non-empty ID is used verbatim, with no
                    // getVMidFromCustomString step.
                    if (!string.IsNullOrWhiteSpace(HostID.Get(context)))
                    {
                        hostObj = new ManagedObjectReference();
                        hostObj.Type = "HostSystem";
                        hostObj.Value = HostID.Get(context);
                    }

                    ManagedObjectReference datastoreObj = null;
                    // Same rule as HostID: a blank DatastoreID leaves datastoreObj null.
                    if (!string.IsNullOrWhiteSpace(DatastoreID.Get(context)))
                    {
                        datastoreObj = new ManagedObjectReference();
                        datastoreObj.Type = "Datastore";
                        datastoreObj.Value = DatastoreID.Get(context);
                    }

                    ManagedObjectReference poolObj = null;
                    // The pool reference is read only in the "Change both" case; for the other
                    // migration types a ResourcePoolID has no effect.
                    if (!string.IsNullOrWhiteSpace(ResourcePoolID.Get(context)))
                    {
                        poolObj = new ManagedObjectReference();
                        poolObj.Type = "ResourcePool";
                        poolObj.Value = ResourcePoolID.Get(context);
                    }


                    // Each switch case fills only the spec fields for its migration type, and any
                    // field it does not set stays null in the spec sent with the relocation.
                    VirtualMachineRelocateSpec relocationSpec = new VirtualMachineRelocateSpec();
                    // The match is exact and case-sensitive against three texts; a value matching
                    // none of them runs no case, so the spec goes out with no host, datastore or
                    // pool set.
                    switch (this.MigrationType.Get(context))
                    {
                        case "Change host":
                            // Changing host requires HostID; DatastoreID and ResourcePoolID are
                            // not used in this case.
                            if (hostObj == null)
                            {
                                throw new Exception("Please specify a valid Destination Host");
                            }
                            relocationSpec.Host = hostObj;
                            break;
                        // Changing datastore requires DatastoreID and leaves the host unset.
                        case "Change datastore":
                            if (datastoreObj == null)
                            {
                                throw new Exception("Please specify a valid Datastore");
                            }
                            relocationSpec.Datastore = datastoreObj;
                            break;
                        // Only HostID is required here; pool and datastore are derived from the
                        // host when they are not given.
                        case "Change both":
                            if (hostObj == null)
                            {
                                throw new Exception("Please specify a valid Destination Host");
                            }
                            relocationSpec.Host = hostObj;
                            // The host view supplies the parent reference and the datastore list
                            // used as fallbacks below.
                            HostSystem host = (HostSystem)conn.client.GetView(hostObj, null);
                            if (poolObj == null)
                            {
                                // With no pool given, the root ResourcePool of the host's parent
                                // is used, and the cast assumes that parent is a ComputeResource.
                                ManagedObjectReference computeResource = host.Parent;
                                ComputeResource ces = (ComputeResource)conn.client.GetView(computeResource, null);
                                relocationSpec.Pool = ces.ResourcePool;
                            }
                            else
                            {
                                relocationSpec.Pool = poolObj;
                            }
                            if (datastoreObj == null)
                            {
                                // With no datastore given, the first entry of the host's datastore
                                // list is chosen; for a host listing two datastores, the first one
                                // listed wins, and an empty list throws the same message as a
                                // missing DatastoreID.
                                ManagedObjectReference[] datastores = host.Datastore;
                                if (datastores.Count() > 0)
                                {
                                    relocationSpec.Datastore = datastores[0];
                                }
                                else
                                {
                                    throw new Exception("Please specify a valid Datastore");
                                }
                            }
                            else
                            {
                                relocationSpec.Datastore = datastoreObj;
                            }
                            
                            break;
                    }

                    // invoking the relocage task
                    if (this.Wait == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                    {
                        // With Wait equal to the True text, the asynchronous relocation is started
                        // and its task reference is polled; any other Wait text takes the else
                        // branch.
                        ManagedObjectReference task = vm.RelocateVM_Task(relocationSpec, priority);
                        TaskInfo info = new TaskInfo();
                        // The local TaskInfo is seeded as running only so that the loop condition
                        // holds and the first poll always happens.
                        info.State = TaskInfoState.running;
                        // VMwareSVC.getTaskInfo is called again on each pass with no delay, until
                        // the state is error or success; any other state, such as queued or
                        // running, keeps the loop going.
                        while (info.State != TaskInfoState.error && info.State != TaskInfoState.success) 
                        {          
                               info = VMwareSVC.getTaskInfo(conn, task);
                        }
                        // A task error is rethrown with the server's localized message, so it
                        // reaches the caller through the catch block.
                        if (info.Error != null)
                        {
                            throw new Exception(info.Error.LocalizedMessage);
                        }
                        else if (info.State == TaskInfoState.success)
                        {
                            // The success message is tracked only when TrackOutputs is Yes.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "The VM migration succeeded", context);
                            }
                        }
                    }
                    else 
                    {
                       // This path calls RelocateVM instead of the _Task method and checks no task
                       // state here before tracking the start message.
                       vm.RelocateVM(relocationSpec, priority);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "The VM migration has started", context);
                        }
                    }
                    
                    // computing the execution time
                    DateTime endTime = System.DateTime.Now;
                    long lSec, lMs;

                    // Milliseconds is the 0 to 999 component and TotalSeconds is truncated to
                    // whole seconds, so together they give the elapsed time to the millisecond;
                    // for example, 75.25 s elapsed gives lSec 75, lMs 250 and deltaTime 75.25.
                    lMs = (endTime - startTime).Milliseconds;
                    lSec = (long)(endTime - startTime).TotalSeconds;

                    double deltaTime = lSec + lMs / 1000.0;

                    // The benchmark is tracked on every successful run, independent of
                    // TrackOutputs.
                    TrackData("", "benchmark: " + deltaTime.ToString() + " seconds", context);

                    // Reached only when relocation and tracking completed without an exception.
                    Classes.Utils.CloseConnection(this.connection.Get(context), conn);
                }
                catch (Exception Ex)
                {
                    // The composed message is built as in the other VM activities: the outer
                    // message in quotes, plus the inner exception's full ToString() after a
                    // newline when there is one.
                    string ae = string.Concat("An error has occurred. The error is \"", Ex.Message.ToString(), "\"");
                    if (Ex.InnerException != null && Ex.InnerException.ToString().Length > 0)
                    {
                        ae = string.Concat(ae, "\nAdditional error info: \"", Ex.InnerException.ToString(), "\"");
                    }
                    // The error is always tracked before the decision to rethrow.
                    TrackData("", ae, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new Exception with only the composed text faults the workflow; without
                        // StopOnError the activity ends normally after tracking.
                        throw new Exception(ae);
                    }
                }
            }
        }


    }
}
