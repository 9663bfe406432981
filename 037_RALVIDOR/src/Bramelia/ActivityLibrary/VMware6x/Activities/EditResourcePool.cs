/*
 * Defines a workflow activity that reconfigures an existing vSphere resource pool identified by
 * its managed-object ID. At run time Execute resolves the connection through Utils and loads both
 * the pool and its parent as views. It rejects requested limits, reservations and share counts
 * that exceed the parent's values. It then fills a ResourceConfigSpec with only the CPU and memory
 * settings the designer supplied and sends it, with the new name, through UpdateConfig. Success
 * sets OutputStatus to true. Any exception is tracked through TrackData and rethrown only when
 * StopOnError is Yes.
 */
#region

using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The designer attributes place the activity under the Resource Pool branch of the toolbox and
    /// bind it to VMEditResourcePoolDesigner. Enabled, TrackOutputs and StopOnError are inherited
    /// from RALVIDORActivityBase.
    /// </summary>
    [CustomDescription("Edits the specified Resource Pool")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Resource Pool")]
    [DisplayName("Edit Resource Pool")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMEditResourcePoolDesigner))]
    public sealed class EditResourcePool : RALVIDORActivityBase
    {
        public EditResourcePool()
        {
        }

        #region Activity Parameters

        /// <summary>
        /// An opaque connection object. It is handed to Utils.PersistanceConnectionCheck to obtain
        /// a VMwareSVC.Connect, and passed again to Utils.CloseConnection after a successful
        /// update.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// The new name, passed as the first argument of UpdateConfig. Execute does not validate
        /// it.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Specify the new Name of the Resource Pool")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourcePoolName { get; set; }

        /// <summary>
        /// The managed-object ID, wrapped in a ManagedObjectReference of type ResourcePool. Execute
        /// throws when it is null or empty. GetResourcePool's Output produces a value of this form.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Resource Pool ID")]
        [Description("Specify the ID of the Resource Pool or bind this parameter with the output parameter from Get VM Resource Pool")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourcePoolID { get; set; }
   

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }
        #endregion
        #region resources
        /// <summary>
        /// Copied into the spec only when bound to an expression. It is still compared against the
        /// parent's CPU limit on every run.
        /// </summary>
        [Category("Resources")]
        [DisplayName("CPU Limit")]
        [Description("Limit the utilization of the resource pool,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of resource pools independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MHz ")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> cpuLimit { get; set; }

        [Category("Resources")]
        [DisplayName("CPU Reservation")]
        [Description("Amount of resource that is guaranteed available to the resource pool. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MHz. ")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> cpuReservation { get; set; }

        /// <summary>
        /// Sent only when cpuSharesLevel is non-empty and this argument is bound. The comparison
        /// against the parent's share count runs whatever level is chosen.
        /// </summary>
        [Category("Resources")]
        [DisplayName("CPU Shares")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> cpuShares { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed in the designer and cannot be
        /// bound to workflow data. Execute maps it to SharesLevel by exact, case-sensitive name.
        /// </summary>
        [Category("Resources")]
        [DisplayName("CPU Shares Level")]
        [Description("Set the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map\r\nto a predefined size, then the level is set as custom.If custom	-> Shares value is specified in the 'shares' parameter, if high	->  Shares = 2000 * number of virtual CPUs,\r\nif low -> Shares = 500 * number of virtual CPUs, or if normal -> Shares = 1000 * number of virtual CPUs ")]
        [DefaultValue("")]
        [Editor(typeof(VMSharesLevelEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string cpuSharesLevel { get; set; }




        [Category("Resources")]
        [DisplayName("Memory Limit")]
        [Description("Limit the utilization of the resource pool,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of resource pools independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MB ")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> memoryLimit { get; set; }

        [Category("Resources")]
        [DisplayName("Memory Reservation")]
        [Description("Amount of resource that is guaranteed available to the resource pool. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MB. ")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> memoryReservation { get; set; }

        [Category("Resources")]
        [DisplayName("Memory Shares")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> memoryShares { get; set; }

        /// <summary>
        /// Same handling as cpuSharesLevel, applied to the memory allocation.
        /// </summary>
        [Category("Resources")]
        [DisplayName("Memory Shares Level")]
        [Description(
            "This is the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom. ")]
        [DefaultValue("")]
        [Editor(typeof(VMSharesLevelEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string memorySharesLevel { get; set; }

        /// <summary>
        /// Parsed with Convert.ToBoolean, so only true or false text, in any letter case, is
        /// accepted. An empty string leaves ExpandableReservation unset in the spec.
        /// </summary>
        [Category("Resources")]
        [DisplayName("Expandable CPU Reservation")]
        [Description("In a resource pool with an expandable reservation, the reservation on a resource pool can grow beyond the specified value, if the parent resource pool has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [DefaultValue("")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string expandableReservationCPU { get; set; }

        [Category("Resources")]
        [DisplayName("Expandable Memory Reservation")]
        [Description("In a resource pool with an expandable reservation, the reservation on a resource pool can grow beyond the specified value, if the parent resource pool has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [DefaultValue("")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string expandableReservationMemory { get; set; }
        #endregion
        #endregion

        #region Activity Execution

        /// <summary>
        /// Returns at once, without contacting the server or setting OutputStatus, unless Enabled
        /// is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            #region Activity Run-Time Logic
            try
            {
                #region Implementation
                bool opStatus = false;
                DateTime t1 = DateTime.Now;
                // Turns the designer's connection argument into a VMwareSVC.Connect whose client
                // serves every server call below.
                VMwareSVC.Connect connex = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                // Validation happens after the connection is resolved, so a missing ID is reported
                // through the catch block like any server error.
                if (ResourcePoolID.Get(context) == null || ResourcePoolID.Get(context) == string.Empty)
                {
                    throw new Exception("The specified Resource Pool ID is invalid.");
                }
                // The ID alone is enough to address the pool. Typing the reference as ResourcePool
                // lets GetView return a view that can be cast directly.
                ManagedObjectReference rootRp = new ManagedObjectReference();
                rootRp.Type = "ResourcePool";
                rootRp.Value = ResourcePoolID.Get(context);
                ResourcePool rp = (ResourcePool) connex.client.GetView(rootRp,null);
                ResourceConfigSpec rcp = new ResourceConfigSpec();
                ResourceAllocationInfo cpuAlloc = new ResourceAllocationInfo();
                // The parent is also loaded as a ResourcePool, because its configured limits and
                // share counts act as the ceiling for the checks below.
                ResourcePool parentRp =
                    (ResourcePool)connex.client.GetView(rp.Parent,null);
                // A limit of -1 means unlimited, as the parameter descriptions state, and such a
                // limit is excluded from the comparison.
                long cpuLimitval = parentRp.Config.CpuAllocation.Limit.Value;
                long memLimitval = parentRp.Config.MemoryAllocation.Limit.Value;
                int cpuShareval = parentRp.Config.CpuAllocation.Shares.Shares;
                int memShareval = parentRp.Config.MemoryAllocation.Shares.Shares;
                // Example: with a parent CPU limit of 4000 MHz, a requested limit of 3000 and a
                // reservation of 5000, the reservation exceeds 4000, so the activity throws before
                // any change is sent.
                if (cpuLimitval != -1)
                {
                    if (cpuLimit.Get(context) > cpuLimitval ||
                        cpuReservation.Get(context) > cpuLimitval)
                    {
                        throw new Exception(
                            "The specified CPU Limit exceedes the available limit from the Parent Resource Pool");
                    }
                }

                if (memLimitval != -1)
                {
                    if (memoryLimit.Get(context) > memLimitval ||
                        memoryReservation.Get(context) > memLimitval)
                    {
                        throw new Exception(
                            "The specified Memory Limit exceedes the available limit from the Parent Resource Pool");
                    }
                }

                // Share counts are compared against the parent's numeric share value even when the
                // chosen level is not custom.
                if (cpuShares.Get(context) > cpuShareval)
                {
                    throw new Exception(
                        "The specified CPU Shares value exceedes the available limit from the Parent Resource Pool");
                }

                if (memoryShares.Get(context) > memShareval)
                {
                    throw new Exception(
                        "The specified Memory Shares value exceedes the available limit from the Parent Resource Pool");
                }
                // Testing Expression instead of the value separates "not supplied" from an
                // explicit 0. An unbound argument leaves Reservation and Limit unset in the spec.
                if (cpuReservation.Expression != null)
                {
                    cpuAlloc.Reservation = cpuReservation.Get(context);
                }
                if (cpuLimit.Expression != null)
                {
                    cpuAlloc.Limit = cpuLimit.Get(context);
                }
                // A SharesInfo is built only when a level is chosen. A shares value given without
                // a level is not sent at all.
                if (!string.IsNullOrEmpty(cpuSharesLevel))
                {
                    SharesInfo cpuShareInfo = new SharesInfo();
                    // String.Equals compares ordinally and case-sensitively, and any text other
                    // than the custom, high or low names falls through to normal. For example,
                    // "High" or "medium" both become SharesLevel.normal.
                    cpuShareInfo.Level = cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString())
                        ? SharesLevel.custom
                        : cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString())
                            ? SharesLevel.high
                            : cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString())
                                ? SharesLevel.low
                                : SharesLevel.normal;
                    // The explicit count is attached only when the argument is bound. Otherwise
                    // the SharesInfo carries the level alone.
                    if (cpuShares.Expression != null)
                    {
                        cpuShareInfo.Shares = cpuShares.Get(context);
                    }

                    cpuAlloc.Shares = cpuShareInfo;
                }
                // The memory allocation follows the same rules as CPU: only bound values and a
                // non-empty level are copied.
                ResourceAllocationInfo memAlloc = new ResourceAllocationInfo();
                if (memoryReservation.Expression != null)
                {
                    memAlloc.Reservation = memoryReservation.Get(context);
                }
                if (memoryLimit.Expression != null)
                {
                    memAlloc.Limit = memoryLimit.Get(context);
                }
                if (!string.IsNullOrEmpty(memorySharesLevel))
                { 
                    SharesInfo memShareInfo = new SharesInfo();
                    memShareInfo.Level = memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString())
                        ? SharesLevel.custom
                        : memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString())
                            ? SharesLevel.high
                            : memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString())
                                ? SharesLevel.low
                                : SharesLevel.normal;
                    if (memoryShares.Expression != null)
                    {
                        memShareInfo.Shares = memoryShares.Get(context);
                    }

                    memAlloc.Shares = memShareInfo;

                }
                // Convert.ToBoolean throws FormatException for text other than true or false. The
                // catch block reports that like any other failure.
                if (!string.IsNullOrEmpty(expandableReservationCPU))
                {
                    cpuAlloc.ExpandableReservation = Convert.ToBoolean(expandableReservationCPU);
                }
                if (!string.IsNullOrEmpty(expandableReservationMemory))
                {
                    memAlloc.ExpandableReservation = Convert.ToBoolean(expandableReservationMemory);
                }

                // Both allocation objects are attached even when nothing in them was set, so the
                // spec always carries a CpuAllocation and a MemoryAllocation.
                rcp.LastModified = DateTime.Now;
                rcp.CpuAllocation = cpuAlloc;
                rcp.MemoryAllocation = memAlloc;

                // The name and the spec are sent in one call. opStatus becomes true only if this
                // call returns without throwing.
                rp.UpdateConfig(ResourcePoolName.Get(context),rcp);
                opStatus = true;

                OutputStatus.Set(context,opStatus);
                // The status is written to the tracking log only when TrackOutputs is Yes. The
                // output argument itself is set on every successful run.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                DateTime t2 = DateTime.Now;
                double elapsedMs = (t2 - t1).Milliseconds / 1000.0;
                int elapsedSec = (t2 - t1).Seconds;
                Classes.Utils.CloseConnection(connection.Get(context), connex);
                #endregion
            }
            #endregion
            catch (Exception ex)
            {
                #region exception handling
                // The outer exception contributes only its Message. The inner exception is
                // appended via its full ToString, so its type and stack trace appear in the
                // tracked text.
                var message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                // Every failure is tracked. When StopOnError is not Yes, the exception is
                // swallowed, OutputStatus is left unset and the workflow continues.
                TrackData("", message, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // The new exception carries only the composed text and does not hold the
                    // caught exception as its InnerException.
                    throw new Exception(message);
                }
                #endregion
            }
        }
        #endregion
    }
}
