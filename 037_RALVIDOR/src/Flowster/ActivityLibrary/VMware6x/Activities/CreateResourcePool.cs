/*
 * Creates a VMware resource pool as a workflow activity, under either an existing resource pool or
 * a cluster's root pool. The designer-facing properties hold the connection, the name, the parent
 * and the CPU and memory settings. Execute reads them in one pass: it resolves the parent, checks
 * the requested values against the parent's limits and shares, and builds a ResourceConfigSpec. It
 * then calls CreateResourcePool on the parent view, writes the status and new pool ID to the
 * outputs, and closes the connection. Every failure is caught, tracked, and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Activities.Presentation;
using System.Activities.Validation;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;



using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    #region Designer
    //Implemented in VMCreateResourcePoolDesigner.cs - RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers
    #endregion
    /// Represents the CreateResourcePool Custom Activity
    [Designer(typeof(VMCreateResourcePoolDesigner))]
    [DisplayName("Create Resource Pool")]
    [CustomDescription("Creates a new Resource Pool on the existing Resource Pool or the specified Cluster")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Resource Pool")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class CreateResourcePool : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the designer-only string properties so a newly dropped activity has usable values;
        /// these strings are later compared by exact text in Execute.
        /// </summary>
        public CreateResourcePool()
        {
            // Both expandable flags start as the enum name "True", which Convert.ToBoolean in
            // Execute accepts; any text it cannot parse throws there and goes to the catch block.
            this.expandableReservationCPU = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.expandableReservationMemory = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            // Defaulting to ResourcePool means ParentID is read as a resource pool ID unless the
            // designer switches it to the cluster option.
            this.ParentType = VMResourcePoolParentTypeEditor.ParentType.ResourcePool.ToString();
            // Shares levels are stored as enum names; Execute maps them to SharesLevel by exact,
            // case-sensitive comparison, and any unmatched text becomes normal.
            this.cpuSharesLevel = VMSharesLevelEditor.SharesLevel.normal.ToString();
            this.memorySharesLevel = VMSharesLevelEditor.SharesLevel.normal.ToString();
        }
        /// Arguments - Inputs </summary>
        #region inputs
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Passed unchanged as the name argument to CreateResourcePool on the parent view.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Specify the Name of the new Resource Pool")]
        [RequiredArgument]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> ResourcePoolName { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time and cannot be
        /// bound to another activity's output.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Parent Type")]
        [Description("Specify the Parent Location Type for the new resource pool, whether it is an existing Resource Pool or a Cluster")]
        [Editor(typeof(VMResourcePoolParentTypeEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        public string ParentType { get; set; }

        /// <summary>
        /// Interpreted through ParentType: a resource pool ID is used directly, while a cluster ID
        /// is resolved to that cluster's root resource pool.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Parent ID")]
        [Description("Specify the ID of the Parent Location chosen where you wish to create the new Resource Pool (Enter the ID or bind this parameter with the output parameter from Get VM Resource Pool or Get VM Cluster)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        public InArgument<string> ParentID { get; set; }
        #endregion
        /// Arguments - Outputs </summary>
        #region outputs
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }

        /// <summary>
        /// Holds the new pool's ID on success, but a fixed error text when creation returns an
        /// unexpected reference, so consumers should check OutputStatus first.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the new created Resource Pool ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }
        #endregion
        // Arguments - Resources
        #region Resources
        [Category("Resources")]
        [DisplayName("CPU Limit")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Description("Limit the utilization of the resource pool,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of resource pools independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MHz. E.g. 40 and this number should be higher than CPU reservation parameter.")]
        [RequiredArgument]
        public InArgument<long> cpuLimit { get; set; }

        /// <summary>
        /// Checked against the parent's CPU limit and copied into the CPU allocation's Reservation.
        /// </summary>
        [Category("Resources")]
        [DisplayName("CPU Reservation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Description("Amount of resource that is guaranteed available to the resource pool. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MHz. E.g. 20 and this number should be lower than CPU Limit parameter. ")]
        public InArgument<long> cpuReservation { get; set; }

        /// <summary>
        /// Compared against the parent pool's CPU share count before creation, and copied into
        /// SharesInfo.Shares when the shares level is set.
        /// </summary>
        [Category("Resources")]
        [DisplayName("CPU Shares")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        public InArgument<System.Int32> cpuShares { get; set; }

        /// <summary>
        /// Left empty, the new pool's CPU allocation gets no SharesInfo at all; custom, high and
        /// low map directly, and anything else becomes normal.
        /// </summary>
        [Category("Resources")]
        [DisplayName("CPU Shares Level")]
        [Description("Set the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom.If custom\t-> Shares value is specified in the 'shares' parameter, if high\t->  Shares = 2000 * number of virtual CPUs, if low -> Shares = 500 * number of virtual CPUs, or if normal -> Shares = 1000 * number of virtual CPUs ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        public string cpuSharesLevel { get; set; }

        /// <summary>
        /// Compared against the parent's memory limit only when that limit is not -1.
        /// </summary>
        [Category("Resources")]
        [DisplayName("Memory Limit")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Description("Limit the utilization of the resource pool,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of resource pools independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MB. E.g. 40 and this number should be higher than Memory reservation parameter. ")]
        public InArgument<long> memoryLimit { get; set; }

        /// <summary>
        /// Copied into the memory allocation's Reservation after the parent-limit check.
        /// </summary>
        [Category("Resources")]
        [DisplayName("Memory Reservation")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Description("Amount of resource that is guaranteed available to the resource pool. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MB. E.g. 20 and this number should be lower than Memory Limit parameter. ")]
        public InArgument<long> memoryReservation { get; set; }

        /// <summary>
        /// Subject to the same parent-share comparison as cpuShares, but against the parent's
        /// memory share count.
        /// </summary>
        [Category("Resources")]
        [DisplayName("Memory Shares")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        public InArgument<System.Int32> memoryShares { get; set; }

        /// <summary>
        /// Same mapping as cpuSharesLevel: empty omits SharesInfo, and unmatched text falls back to
        /// normal.
        /// </summary>
        [Category("Resources")]
        [DisplayName("Memory Shares Level")]
        [Description("This is the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom. ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        public string memorySharesLevel { get; set; }

        /// <summary>
        /// Converted with Convert.ToBoolean, so only text parsing as true or false, in any letter
        /// case, is accepted.
        /// </summary>
        [Category("Resources")]
        [DisplayName("Expandable CPU Reservation")]
        [Description("In a resource pool with an expandable reservation, the reservation on a resource pool can grow beyond the specified value, if the parent resource pool has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        public string expandableReservationCPU { get; set; }
        /// <summary>
        /// Applied to the memory allocation in the same way as the CPU flag.
        /// </summary>
        [Category("Resources")]
        [DisplayName("Expandable Memory Reservation")]
        [Description("In a resource pool with an expandable reservation, the reservation on a resource pool can grow beyond the specified value, if the parent resource pool has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        public string expandableReservationMemory { get; set; }
        #endregion

        /// <summary>
        /// Runs the whole create operation synchronously within one call, with no bookmarks or
        /// child activities.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns at once, leaving both outputs unset and the connection
            // untouched.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;

            }

            // Everything below, including connection lookup and the remote calls, reports errors
            // through the single catch block.
            try
            {
                bool returnStatus = false;
                // Obtained from the connection argument; its client serves every GetView and the
                // creation call, and it is handed back to CloseConnection at the end.
                VMwareSVC.Connect conn;
                // Starts as an empty reference and is filled, and possibly replaced, by the
                // parent-type branch below.
                VMware.Vim.ManagedObjectReference parent = new VMware.Vim.ManagedObjectReference();

                //Check if the connection with the server is persisted
                conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                // An empty or missing parent ID is rejected before any server call.
                if (ParentID.Get(context) == null || ParentID.Get(context) == string.Empty)
                    throw new Exception("The specified Virtual Machine is invalid.");

                // Check if the parent location type was the Resource Pool then it assign the parent variable to it otherwise the parent will be the cluster resource pool
                if (ParentType.Equals(VMResourcePoolParentTypeEditor.ParentType.ResourcePool.ToString()))
                {
                    // The type string must be the vSphere managed object type name, since GetView
                    // resolves the reference by type and value.
                    parent.Type = "ResourcePool";
                    parent.Value = ParentID.Get(context);
                }
                else
                {
                    // A cluster cannot be the direct parent here, so its view is fetched only to
                    // read its root ResourcePool reference. Both branches therefore end with a
                    // resource pool reference in parent.
                    parent.Type = "ClusterComputeResource";
                    parent.Value = ParentID.Get(context);
                    // Get the properties view from ComputeResource and gets the ResourcePool
                    parent = ((VMware.Vim.ClusterComputeResource)conn.client.GetView(parent, null)).ResourcePool;
                }

                // Collects the CPU and memory allocations built below; it becomes the spec
                // argument of CreateResourcePool.
                VMware.Vim.ResourceConfigSpec spec = new VMware.Vim.ResourceConfigSpec();

                // The parent pool's view is used twice: its Config supplies the limits checked
                // below, and its CreateResourcePool method creates the child.
                object view = conn.client.GetView(parent, null);

                // Accessed through dynamic, so the member lookups bind at run time; a view lacking
                // these members throws and lands in the catch block.
                long resourcePoolLimitCPU = ((dynamic)view).Config.CpuAllocation.Limit;
                long resourcePoolLimitMemory = ((dynamic)view).Config.MemoryAllocation.Limit;
                // The parent's current share counts act as upper bounds for the requested shares
                // below.
                int resourceSharesCPU = ((dynamic)view).Config.CpuAllocation.Shares.Shares;
                int resourceSharesMemory = ((dynamic)view).Config.MemoryAllocation.Shares.Shares;


                // Check if the Parent Pool Limit RAM OR CPU is set to unlimited - in this case the specified Linmit can be any - unlimited
                if (resourcePoolLimitCPU != -1)
                {
                    // Example: with a parent CPU limit of 4000 MHz, a limit of 5000 or a
                    // reservation of 4500 throws. A requested limit of -1 is never greater than
                    // the parent's, so it passes this check.
                    if (this.cpuLimit.Get(context) > resourcePoolLimitCPU || this.cpuReservation.Get(context) > resourcePoolLimitCPU)
                        throw new Exception("The specified CPU Limit exceedes the available limit from the Parent Resource Pool");
                }
                // A parent limit of -1 means unlimited, so the memory comparison is skipped and
                // any requested value is allowed through.
                if (resourcePoolLimitMemory != -1)
                {

                    if (this.memoryLimit.Get(context) > resourcePoolLimitMemory || this.memoryReservation.Get(context) > resourcePoolLimitMemory)
                        throw new Exception("The specified Memory Limit exceedes the available limit from the Parent Resource Pool");
                }

                // Runs whatever the shares level is. Example: a parent with 4000 CPU shares
                // rejects a request of 8000 even if the level is high.
                if (this.cpuShares.Get(context) > resourceSharesCPU)
                    throw new Exception("The specified CPU Shares value exceedes the available limit from the Parent Resource Pool");

                if (this.memoryShares.Get(context) > resourceSharesMemory)
                    throw new Exception("The specified Memory Shares value exceedes the available limit from the Parent Resource Pool");

                // Create CPU Allocation
                VMware.Vim.ResourceAllocationInfo cpualloc = new VMware.Vim.ResourceAllocationInfo();
                // Reservation and limit are copied as given; their relative order is not checked
                // here.
                cpualloc.Reservation = this.cpuReservation.Get(context);
                cpualloc.Limit = this.cpuLimit.Get(context);

                // An empty level leaves cpualloc.Shares unset, so the server's default shares
                // apply.
                if (!string.IsNullOrEmpty(cpuSharesLevel))
                {
                    VMware.Vim.SharesInfo sharesCPU = new VMware.Vim.SharesInfo();
                    // Ternary chain: custom, then high, then low are tested, and every other
                    // string, including "normal", yields normal.
                    sharesCPU.Level = cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? VMware.Vim.SharesLevel.custom :
                                                    cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? VMware.Vim.SharesLevel.high :
                                                    cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? VMware.Vim.SharesLevel.low : VMware.Vim.SharesLevel.normal;

                    // Guards against an unbound argument object; the numeric value is used by the
                    // server only for the custom level.
                    if (this.cpuShares != null)
                        sharesCPU.Shares = this.cpuShares.Get(context);

                    cpualloc.Shares = sharesCPU;
                }

                // Create Memory Allocation
                VMware.Vim.ResourceAllocationInfo ramalloc = new VMware.Vim.ResourceAllocationInfo();
                // Built the same way as the CPU allocation, but from the memory arguments.
                ramalloc.Reservation = this.memoryReservation.Get(context);
                ramalloc.Limit = this.memoryLimit.Get(context);

                // As with CPU, an empty level means no SharesInfo is attached to the memory
                // allocation.
                if (!string.IsNullOrEmpty(memorySharesLevel))
                {
                    VMware.Vim.SharesInfo sharesMemory = new VMware.Vim.SharesInfo();
                    sharesMemory.Level = memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? VMware.Vim.SharesLevel.custom :
                                                        memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? VMware.Vim.SharesLevel.high :
                                                        memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? VMware.Vim.SharesLevel.low : VMware.Vim.SharesLevel.normal;
                    // The shares count is copied whenever the argument exists, whatever level was
                    // chosen.
                    if (this.memoryShares != null)
                        sharesMemory.Shares = this.memoryShares.Get(context);

                    ramalloc.Shares = sharesMemory;
                }

                // Both flags are parsed here, after the allocations are built; a parse failure
                // aborts before any creation call.
                ramalloc.ExpandableReservation = Convert.ToBoolean(expandableReservationMemory);
                cpualloc.ExpandableReservation = Convert.ToBoolean(expandableReservationCPU);

                // Assign the CPU and MEMORY allocation values to the ResourcePoolconfig placeholder
                spec.LastModified = DateTime.Now;
                // Both allocations go into the spec that CreateResourcePool receives.
                spec.CpuAllocation = cpualloc;
                spec.MemoryAllocation = ramalloc;

                // Pass the ResourcePool config and the Resource specs definition to the create resource pool function and it will return the managed object reference of the newly created resource pool
                VMware.Vim.ManagedObjectReference newPool = ((dynamic)view).CreateResourcePool(ResourcePoolName.Get(context), spec);

                // Success requires a non-empty ID whose type is ResourcePool; any other returned
                // reference gives a status of false.
                if (!string.IsNullOrEmpty(newPool.Value) && newPool.Type.Equals("ResourcePool"))
                    returnStatus = true;

                // OutputStatus is written before Output so both outputs are set before tracking
                // reads them back.
                OutputStatus.Set(context, returnStatus);

                if (returnStatus == false)
                {
                    // On failure Output receives a message rather than an ID.
                    Output.Set(context, "Failed to create Resource Pool");
                }
                else
                {
                    // The managed object ID of the created pool, for example to bind as ParentID
                    // of a later Create Resource Pool activity.
                    Output.Set(context, newPool.Value);
                }

                // Tracking is opt-in; when on, the just-written outputs are read back from the
                // context and recorded as strings.
                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    this.TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                    this.TrackData("Output", Output.Get(context).ToString(), context);
                }

                // Reached only after the outputs are set and tracked.
                Classes.Utils.CloseConnection(connection.Get(context), conn);

            }
            catch (Exception e)
            {
                // The message combines the exception text with the full inner-exception text when
                // there is one, so remote faults from the VMware client keep their details.
                string excepMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    excepMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }

                // The error is always tracked, under an empty key, whether or not it is rethrown.
                this.TrackData("", excepMessage, context);
                // With StopOnError not Yes the activity ends normally with its outputs unset, and
                // the workflow continues.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(excepMessage);
            }
        }

    }
}
