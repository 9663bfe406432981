/*
 * Creates a VMware resource pool under either an existing resource pool or the root resource pool
 * of a cluster, as a workflow activity. Execute resolves the connection and builds a managed
 * object reference for the parent. It reads the parent's CPU and memory limits and share counts
 * through the private helpers, and rejects requested values that exceed them. It then assembles a
 * ResourceConfigSpec from the activity's arguments and design-time strings and calls
 * CreateResourcePool on the connection's service. The outcome goes to OutputStatus and Output, and
 * any exception becomes a tracked message that is rethrown only when StopOnError is Yes.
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
using VimApi25;
using static RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// The activity is hidden from the toolbox and edited through VMCreateResourcePoolDesigner;
    /// several settings are plain strings fixed at design time, and Execute compares them against
    /// editor enum names rather than reading them from the workflow context.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Resource Pool")]
    [CustomDescriptionAttribute("Creates a new Resource Pool on the existing Resource Pool or the specified Cluster")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Resource Pool")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMCreateResourcePoolDesigner))]
    public sealed class CreateResourcePool : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// Execute passes the bound value to Utils.PersistanceConnectionCheck to obtain the
        /// VMwareSVC.Connect it uses. At the end it hands both the raw value and that Connect to
        /// Utils.CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Passed unchanged as the name argument of CreateResourcePool; Execute does no validation
        /// of its own on it.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Specify the Name of the new Resource Pool")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourcePoolName { get; set; }

        /// <summary>
        /// Only the exact name of the ResourcePool enum member selects the resource pool branch in
        /// Execute; any other string, including an empty one, is treated as a cluster.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Parent Type")]
        [Description("Specify the Parent Location Type for the new resource pool, whether it is an existing Resource Pool or a Cluster")]
        [Editor(typeof(VMResourcePoolParentTypeEditor), typeof(PropertyValueEditor))]
        public string ParentType { get; set; }

        /// <summary>
        /// Null or empty throws before any parent lookup. For the ResourcePool type it becomes the
        /// parent reference directly; for a cluster it is the cluster's ID, from which the root
        /// pool is looked up.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Parent ID")]
        [Description("Specify the ID of the Parent Location chosen where you wish to create the new Resource Pool (Enter the ID or bind this parameter with the output parameter from Get VM Resource Pool or Get VM Cluster)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ParentID { get; set; }


        #endregion Parameters

        #region OUTPUT_Parameters

        /// <summary>
        /// Set to true only when the returned reference has a non-empty Value and type
        /// "ResourcePool". When an exception is caught it is never set.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        /// <summary>
        /// Holds the new pool's reference Value on success, otherwise the fixed text "Failed to
        /// create Resource Pool".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the new created Resource Pool ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion OUTPUT_Parameters

        #region Optional_Resource_Parameters

        /// <summary>
        /// Checked against the parent's CPU limit unless that limit is -1. For example, with a
        /// parent limit of 1000, a value of 1200 throws. A child value of -1 always passes the
        /// check, since -1 is never greater than a real limit.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [Category("Resources")]
        [DisplayName("CPU Limit")]
        [Description("Limit the utilization of the resource pool,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of resource pools independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MHz. E.g. 40 and this number should be higher than CPU reservation parameter.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> cpuLimit { get; set; }

        /// <summary>
        /// Compared with the parent's CPU limit, not the parent's reservation, in the same check as
        /// cpuLimit. With a parent limit of 1000, a reservation of 1500 throws even if the limit
        /// itself is 800.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Resources")]
        [RequiredArgument]
        [DisplayName("CPU Reservation")]
        [Description("Amount of resource that is guaranteed available to the resource pool. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MHz. E.g. 20 and this number should be lower than CPU Limit parameter. ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> cpuReservation { get; set; }

        /// <summary>
        /// The comparison with the parent's CPU share count runs whatever the level is, so a value
        /// above the parent's shares throws even when the level is not custom.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Resources")]
        [DisplayName("CPU Shares")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> cpuShares { get; set; }

        /// <summary>
        /// Matched by exact name against custom, high and low; any other non-empty string maps to
        /// normal. When empty, no SharesInfo is attached to the CPU allocation.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [Category("Resources")]
        [DisplayName("CPU Shares Level")]
        [Description("Set the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom." +
            "If custom	-> Shares value is specified in the 'shares' parameter, " +
            "if high	->  Shares = 2000 * number of virtual CPUs, " +
            "if low -> Shares = 500 * number of virtual CPUs, or " +
            "if normal -> Shares = 1000 * number of virtual CPUs ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(PropertyValueEditor))]
        public string cpuSharesLevel { get; set; }

        /// <summary>
        /// Same parent-limit rule as cpuLimit, applied to the parent's memory limit, and copied to
        /// memAllocationInfo.limit.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Resources")]
        [RequiredArgument]
        [DisplayName("Memory Limit")]
        [Description("Limit the utilization of the resource pool,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of resource pools independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MB. E.g. 40 and this number should be higher than Memory reservation parameter. ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> memoryLimit { get; set; }

        /// <summary>
        /// Compared with the parent's memory limit, not its reservation, in the same check as
        /// memoryLimit.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Resources")]
        [RequiredArgument]
        [DisplayName("Memory Reservation")]
        [Description("Amount of resource that is guaranteed available to the resource pool. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MB. E.g. 20 and this number should be lower than Memory Limit parameter. ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> memoryReservation { get; set; }

        /// <summary>
        /// Compared with the parent's memory share count at every level, and copied into the memory
        /// SharesInfo when the level string is non-empty and the argument is bound.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Resources")]
        [DisplayName("Memory Shares")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> memoryShares { get; set; }

        /// <summary>
        /// Mapped to a VimApi25 SharesLevel the same way as cpuSharesLevel; when empty, the memory
        /// allocation carries no shares.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Resources")]
        [RequiredArgument]
        [DisplayName("Memory Shares Level")]
        [Description("This is the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom. ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(PropertyValueEditor))]
        public string memorySharesLevel { get; set; }

        /// <summary>
        /// Parsed with Convert.ToBoolean, so "True" and "False" in any case work. Null yields
        /// false, and any other text throws a FormatException that Execute's catch block reports.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Resources")]
        [RequiredArgument]
        [DisplayName("Expandable CPU Reservation")]
        [Description("In a resource pool with an expandable reservation, the reservation on a resource pool can grow beyond the specified value, if the parent resource pool has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string expandableReservationCPU { get; set; }

        /// <summary>
        /// Parsed the same way as expandableReservationCPU and written to the memory allocation.
        /// </summary>
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Resources")]
        [RequiredArgument]
        [DisplayName("Expandable Memory Reservation")]
        [Description("In a resource pool with an expandable reservation, the reservation on a resource pool can grow beyond the specified value, if the parent resource pool has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string expandableReservationMemory { get; set; }

        #endregion Optional_Resource_Parameters  

        /// <summary>
        /// Sets the defaults a newly placed activity starts with: a resource pool parent, normal
        /// share levels for CPU and memory, and expandable reservations on for both.
        /// </summary>
        public CreateResourcePool()
        {
            this.expandableReservationCPU = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.expandableReservationMemory = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.ParentType = VMResourcePoolParentTypeEditor.ParentType.ResourcePool.ToString();
            this.cpuSharesLevel = VMSharesLevelEditor.SharesLevel.normal.ToString();
            this.memorySharesLevel = VMSharesLevelEditor.SharesLevel.normal.ToString();
        }

        /// <summary>
        /// When Enabled is not Yes the whole body is skipped, so no server call is made and neither
        /// output argument is assigned.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Stays false unless the server returns a reference that looks like a resource
                    // pool; it drives both output arguments.
                    bool bitSucceeded = false;
                    VimApi25.ManagedObjectReference parentRoot = new VimApi25.ManagedObjectReference();
                    // The connection is resolved before ParentID is checked, so a bad connection
                    // surfaces as an error even when ParentID is also missing.
                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    // Rejecting a missing ID here keeps an empty reference from reaching the
                    // property reads below.
                    if (this.ParentID.Get(context) == null || this.ParentID.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // The parent type is a design-time string, so it is compared against the enum
                    // member's name rather than read through the context.
                    if (this.ParentType.Equals(VMResourcePoolParentTypeEditor.ParentType.ResourcePool.ToString()))
                    {
                        parentRoot.type = "ResourcePool";
                        parentRoot.Value = this.ParentID.Get(context);
                    }
                    else
                    {
                        // A cluster cannot be the parent passed to CreateResourcePool here; the
                        // reference is first built from the cluster ID.
                        parentRoot.type = "ClusterComputeResource";
                        parentRoot.Value = this.ParentID.Get(context);
                        // It is then replaced by the cluster's resourcePool property, the
                        // cluster's root pool. As a result, all later limit reads and the creation
                        // call target a ResourcePool in both branches.
                        parentRoot = (VimApi25.ManagedObjectReference)getObjectProperty(conn, parentRoot, "resourcePool");
                    }

                    VimApi25.ResourceConfigSpec resourceConfig = new VimApi25.ResourceConfigSpec();
                    // Each value is a separate server property read on the resolved parent pool,
                    // and a cast in the helpers throws if the returned type differs.
                    long parentCPULimit = getParentResourcePoolCPULimit(conn, parentRoot);
                    long parentMemLimit = getParentResourcePoolMemLimit(conn, parentRoot);
                    int parentCPUShares = getParentResourcePoolCPUShares(conn, parentRoot);
                    int parentMemShares = getParentResourcePoolMemShares(conn, parentRoot);

                    // A limit of -1 on the parent means unlimited, so the CPU comparison is
                    // skipped entirely in that case.
                    if (parentCPULimit != -1)
                    {
                        if (this.cpuLimit.Get(context) > parentCPULimit || this.cpuReservation.Get(context) > parentCPULimit)
                        {
                            throw new Exception("The specified CPU Limit exceedes the available limit from the Parent Resource Pool");
                        }
                    }
                    // Same rule for memory: a parent memory limit of -1 skips the check; otherwise
                    // both the limit and the reservation must not exceed it.
                    if (parentMemLimit != -1)
                    {
                        if (this.memoryLimit.Get(context) > parentMemLimit || this.memoryReservation.Get(context) > parentMemLimit)
                        {
                            throw new Exception("The specified Memory Limit exceedes the available limit from the Parent Resource Pool");
                        }
                    }
                    // With parent CPU shares of 4000, a requested 5000 throws and 4000 passes;
                    // equal values are allowed.
                    if (this.cpuShares.Get(context) > parentCPUShares)
                    {
                        throw new Exception("The specified CPU Shares value exceedes the available limit from the Parent Resource Pool");
                    }
                    if (this.memoryShares.Get(context) > parentMemShares)
                    {
                        throw new Exception("The specified Memory Shares value exceedes the available limit from the Parent Resource Pool");
                    }

                    // A long's ToString is never empty, so each Specified flag below ends up true
                    // for every value, including 0. Reservation and limit are therefore always
                    // sent.
                    VimApi25.ResourceAllocationInfo cpuAllocationInfo = new VimApi25.ResourceAllocationInfo();
                    cpuAllocationInfo.reservation = this.cpuReservation.Get(context);
                    cpuAllocationInfo.reservationSpecified = !String.IsNullOrEmpty(this.cpuReservation.Get(context).ToString());
                    cpuAllocationInfo.limit = this.cpuLimit.Get(context);
                    cpuAllocationInfo.limitSpecified = !String.IsNullOrEmpty(this.cpuLimit.Get(context).ToString());

                    // The ternary chain falls through to normal for any unrecognized level name,
                    // so a typo silently becomes normal rather than failing.
                    if (!String.IsNullOrEmpty(this.cpuSharesLevel))
                    {
                        VimApi25.SharesInfo cpuSharesInfo = new VimApi25.SharesInfo();
                        cpuSharesInfo.level =
                            this.cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? VimApi25.SharesLevel.custom :
                            this.cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? VimApi25.SharesLevel.high :
                            this.cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? VimApi25.SharesLevel.low :
                            VimApi25.SharesLevel.normal;
                        // When the argument is not bound, shares keeps the SharesInfo default
                        // value of 0.
                        if (this.cpuShares != null)
                        {
                            cpuSharesInfo.shares = this.cpuShares.Get(context);
                        }
                        cpuAllocationInfo.shares = cpuSharesInfo;
                    }

                    // Built the same way as the CPU allocation, from the memory arguments, with
                    // the same always-true Specified flags.
                    VimApi25.ResourceAllocationInfo memAllocationInfo = new VimApi25.ResourceAllocationInfo();
                    memAllocationInfo.reservation = this.memoryReservation.Get(context);
                    memAllocationInfo.reservationSpecified = !String.IsNullOrEmpty(this.memoryReservation.Get(context).ToString());
                    memAllocationInfo.limit = this.memoryLimit.Get(context);
                    memAllocationInfo.limitSpecified = !String.IsNullOrEmpty(this.memoryLimit.Get(context).ToString());

                    if (!String.IsNullOrEmpty(this.memorySharesLevel))
                    {
                        VimApi25.SharesInfo memSharesInfo = new VimApi25.SharesInfo();
                        memSharesInfo.level =
                            this.memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? VimApi25.SharesLevel.custom :
                            this.memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? VimApi25.SharesLevel.high :
                            this.memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? VimApi25.SharesLevel.low :
                            VimApi25.SharesLevel.normal;
                        if (this.memoryShares != null)
                        {
                            memSharesInfo.shares = this.memoryShares.Get(context);
                        }
                        memAllocationInfo.shares = memSharesInfo;
                    }
                    // Both booleans come from design-time strings, so a value that
                    // Convert.ToBoolean cannot parse throws here and is reported by the catch
                    // block.
                    memAllocationInfo.expandableReservation = (Convert.ToBoolean(this.expandableReservationMemory));
                    cpuAllocationInfo.expandableReservation = (Convert.ToBoolean(this.expandableReservationCPU));
                    // Setting the Specified companions tells the SOAP serializer to send
                    // expandableReservation. Without them, the field would be left out of the
                    // request.
                    cpuAllocationInfo.expandableReservationSpecified = memAllocationInfo.expandableReservationSpecified = true;

                    // Stamped with local machine time before the spec is sent.
                    resourceConfig.lastModified = DateTime.Now;
                    resourceConfig.lastModifiedSpecified = true;
                    resourceConfig.cpuAllocation = cpuAllocationInfo;
                    resourceConfig.memoryAllocation = memAllocationInfo;
                    // Sends the parent reference, name and assembled spec in one call; the
                    // returned reference identifies the new pool.
                    VimApi25.ManagedObjectReference newResourceObj = conn.service.CreateResourcePool(parentRoot, this.ResourcePoolName.Get(context), resourceConfig);
                    // Success requires both a non-empty Value and the exact type string
                    // "ResourcePool"; a reference of any other type counts as failure.
                    if (!String.IsNullOrEmpty(newResourceObj.Value) && newResourceObj.type.Equals("ResourcePool")) { bitSucceeded = true; }
                    this.OutputStatus.Set(context, bitSucceeded);
                    if (!bitSucceeded)
                    {
                        this.Output.Set(context, "Failed to create Resource Pool");
                    }
                    else
                    {
                        this.Output.Set(context, newResourceObj.Value);
                    }

                    // Tracking reads the outputs back from the context, so it must come after both
                    // Set calls above.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        this.TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    // Runs only when everything above succeeded.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), conn);
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception text and, when present, the inner
                    // exception's full ToString output on a new line in quotes.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    { errMsg = errMsg + "\nAdditional error info: " + "\"" + ex.InnerException.ToString() + "\""; }
                    // Tracked with an empty key, so the error is always recorded even when the
                    // exception is not rethrown.
                    this.TrackData("", errMsg, context);
                    // With StopOnError anything other than Yes, the error is swallowed and the
                    // workflow continues with the outputs unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    { throw (new Exception(errMsg)); }
                }
            }

        }

        /// <summary>
        /// Each helper unboxes the object returned by getObjectProperty for a fixed property path;
        /// a boxed value of another type or null throws, and Execute's catch block reports it.
        /// </summary>
        private int getParentResourcePoolMemShares(VMwareSVC.Connect connObj, VimApi25.ManagedObjectReference objRef)
        {
            return (int)getObjectProperty(connObj, objRef, "config.memoryAllocation.shares.shares");
        }
        /// <summary>
        /// Reads the parent's CPU share count, which Execute uses as the upper bound for cpuShares.
        /// </summary>
        private int getParentResourcePoolCPUShares(VMwareSVC.Connect connObj, VimApi25.ManagedObjectReference objRef)
        {
            return (int)getObjectProperty(connObj, objRef, "config.cpuAllocation.shares.shares");
        }
        /// <summary>
        /// Reads the parent's memory limit, where -1 makes Execute skip the memory comparison.
        /// </summary>
        private long getParentResourcePoolMemLimit(VMwareSVC.Connect connObj, VimApi25.ManagedObjectReference objRef)
        {
            return (long)getObjectProperty(connObj, objRef, "config.memoryAllocation.limit");
        }
        /// <summary>
        /// Reads the parent's CPU limit, where -1 makes Execute skip the CPU comparison.
        /// </summary>
        private long getParentResourcePoolCPULimit(VMwareSVC.Connect connObj, VimApi25.ManagedObjectReference objRef)
        {
            return (long)getObjectProperty(connObj, objRef, "config.cpuAllocation.limit");
        }
    }
}
