/*
 * Changes the CPU and memory allocation settings, and optionally the name, of an existing VMware
 * resource pool that is identified by its managed-object ID. Execute first opens the connection
 * passed in from an earlier activity. It then reads four values from the pool's parent: the CPU
 * limit, the memory limit, the CPU shares and the memory shares. The requested values are checked
 * against these before anything is sent. Only the arguments the workflow actually binds are copied
 * into a ResourceConfigSpec, which then goes to the server in a single UpdateConfig call. Any
 * failure is reported through the base class's tracking and is rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Linq;
using System.Security.Principal;
using VimApi25;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

using System.Activities.Persistence;

using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Activities;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Workflow activity whose designer-visible string properties, such as the shares levels and
    /// expandable flags, are read directly in Execute, while the InArgument properties are resolved
    /// from the activity context.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Edit Resource Pool")]
    [CustomDescriptionAttribute("Edits the specified Resource Pool")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Resource Pool")]
    [ShowInToolbox(false)]
    [System.ComponentModel.Designer(typeof(VMEditResourcePoolDesigner))]
    public sealed class EditResourcePool : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public EditResourcePool()
            : base()
        {
        }

        #region _________Parameters_________



        /// <summary>
        /// Resolved twice in Execute: once through PersistanceConnectionCheck to get the live
        /// connection, and once more when that connection is handed to CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Passed as-is as the name argument of UpdateConfig; when unbound it resolves to null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Specify the new Name of the Resource Pool")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ResourcePoolName { get; set; }

        /// <summary>
        /// Used as the Value of a ManagedObjectReference of type "ResourcePool"; a null or empty
        /// value aborts Execute before any server call.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Resource Pool ID")]
        [Description("Specify the ID of the Resource Pool or bind this parameter with the output parameter from Get VM Resource Pool")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ResourcePoolID { get; set; }



        /// <summary>
        /// Assigned true only after UpdateConfig returns; on the error path no assignment is made
        /// here.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }


        /// <summary>
        /// Compared against the parent's CPU limit even when unbound, where it reads as 0; it is
        /// written to the spec only when an expression is bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("CPU Limit")]
        [Description("Limit the utilization of the resource pool,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of resource pools independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MHz ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> cpuLimit { get; set; }

        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("CPU Reservation")]
        [Description("Amount of resource that is guaranteed available to the resource pool. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MHz. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> cpuReservation { get; set; }


        /// <summary>
        /// Copied into the CPU SharesInfo only when cpuSharesLevel is non-empty and this argument
        /// is bound; it is also checked against the parent's CPU shares.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("CPU Shares")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> cpuShares { get; set; }


        /// <summary>
        /// Plain string set by the designer editor rather than an InArgument; Execute maps it to a
        /// SharesLevel, and any text other than custom, high or low becomes normal.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("CPU Shares Level")]
        [Description("Set the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map\r\nto a predefined size, then the level is set as custom.If custom\t-> Shares value is specified in the 'shares' parameter, if high\t->  Shares = 2000 * number of virtual CPUs,\r\nif low -> Shares = 500 * number of virtual CPUs, or if normal -> Shares = 1000 * number of virtual CPUs ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string cpuSharesLevel { get; set; }



        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Memory Limit")]
        [Description("Limit the utilization of the resource pool,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of resource pools independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MB ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> memoryLimit { get; set; }

        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Memory Reservation")]
        [Description("Amount of resource that is guaranteed available to the resource pool. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MB. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> memoryReservation { get; set; }


        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Memory Shares")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> memoryShares { get; set; }


        /// <summary>
        /// Same mapping as cpuSharesLevel, applied to the memory SharesInfo.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Memory Shares Level")]
        [Description("This is the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom. ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string memorySharesLevel { get; set; }


        /// <summary>
        /// Kept as text and parsed with Convert.ToBoolean; leaving it empty leaves
        /// expandableReservation unspecified in the request.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Expandable CPU Reservation")]
        [Description("In a resource pool with an expandable reservation, the reservation on a resource pool can grow beyond the specified value, if the parent resource pool has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string expandableReservationCPU { get; set; }

        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Expandable Memory Reservation")]
        [Description("In a resource pool with an expandable reservation, the reservation on a resource pool can grow beyond the specified value, if the parent resource pool has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string expandableReservationMemory { get; set; }





        #endregion


        /// <summary>
        /// The order is connect, validate the ID, read the parent's limits and shares, reject
        /// out-of-range values, build the CPU and memory allocations, update, then close. Because
        /// every check throws before UpdateConfig, a rejected request changes nothing on the
        /// server.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            #region _____________Execute_________________

            // When Enabled is anything but Yes the activity does nothing and sets no outputs.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    bool VMout = false;

                    DateTime dStart = DateTime.Now;

                    //*******************************************************
                    //  Extract Parameter Values
                    //**********************************************************/

                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));


                    // Rejecting the ID here avoids sending an empty managed-object reference to
                    // the property lookups that follow.
                    if (ResourcePoolID.Get(context) == null || ResourcePoolID.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Resource Pool ID is invalid.");
                    }

                    // A managed-object reference is built from just a type name and an ID string,
                    // so no lookup is needed to address the pool.
                    ManagedObjectReference poolMor = new ManagedObjectReference();
                    poolMor.type = "ResourcePool";
                    poolMor.Value = ResourcePoolID.Get(context);

                    ResourceConfigSpec rSpec = new ResourceConfigSpec();



                    ResourceAllocationInfo cpuResource = new ResourceAllocationInfo();

                    // The parent is fetched so the new values can be bounded by what the enclosing
                    // pool allows.
                    ManagedObjectReference resPoolParent = (ManagedObjectReference)VMwareSVC.getObjectProperty(conn, poolMor, "parent");

                    // Each helper casts the raw property value, so a missing or differently typed
                    // property throws and lands in the catch block below.
                    long cpuLimitParent = getParentResourcePoolCPULimit(conn, resPoolParent);
                    long memLimitParent = getParentResourcePoolMemLimit(conn, resPoolParent);

                    int cpuSharesParent = getParentResourcePoolCPUShares(conn, resPoolParent);
                    int memSharesParent = getParentResourcePoolMemShares(conn, resPoolParent);


                    // A parent limit of -1 means unlimited, so these checks are skipped. Example:
                    // with a parent limit of 4000 MHz, a cpuLimit of 5000 or a cpuReservation of
                    // 4500 is rejected, while an unbound cpuLimit reads as 0 and passes.
                    if (cpuLimitParent != -1)
                    {
                        if (cpuLimit.Get(context) > cpuLimitParent || cpuReservation.Get(context) > cpuLimitParent)
                        {
                            throw new Exception("The specified CPU Limit exceedes the available limit from the Parent Resource Pool");
                        }
                    }

                    if (memLimitParent != -1)
                    {
                        if (memoryLimit.Get(context) > memLimitParent || memoryReservation.Get(context) > memLimitParent)
                        {
                            throw new Exception("The specified Memory Limit exceedes the available limit from the Parent Resource Pool");
                        }
                    }

                    // Shares are compared with no -1 exemption. An unbound cpuShares reads as 0,
                    // so it passes against any non-negative parent value.
                    if (cpuShares.Get(context) > cpuSharesParent)
                    {
                        throw new Exception("The specified CPU Shares value exceedes the available limit from the Parent Resource Pool");
                    }

                    if (memoryShares.Get(context) > memSharesParent)
                    {
                        throw new Exception("The specified Memory Shares value exceedes the available limit from the Parent Resource Pool");
                    }



                    // Checking Expression instead of the value lets an explicit 0 be sent while an
                    // unbound argument stays out of the request; the Specified flag is what marks
                    // the value as present.
                    if (cpuReservation.Expression != null)
                    {
                        cpuResource.reservation = cpuReservation.Get(context);
                        cpuResource.reservationSpecified = true;
                    }

                    if (cpuLimit.Expression != null)
                    {
                        cpuResource.limit = cpuLimit.Get(context);
                        cpuResource.limitSpecified = true;
                    }


                    // A SharesInfo is attached only when a level is chosen, so the shares value on
                    // its own is never sent.
                    if (!string.IsNullOrEmpty(cpuSharesLevel))
                    {
                        SharesInfo cpuShare = new SharesInfo();

                        // Example: "high" gives SharesLevel.high, while "medium" or any other
                        // unmatched text falls through to SharesLevel.normal. The comparison is
                        // case-sensitive.
                        cpuShare.level = cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? SharesLevel.custom :
                                cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? SharesLevel.high :
                                    cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? SharesLevel.low : SharesLevel.normal;


                        // Without a bound value, shares keeps its default and only the level is
                        // meaningful to the server.
                        if (cpuShares.Expression != null)
                        {
                            cpuShare.shares = cpuShares.Get(context);
                        }

                        cpuResource.shares = cpuShare;
                    }


                    // The memory allocation is built the same way as the CPU one, after the parent
                    // checks have already passed.
                    ResourceAllocationInfo memResource = new ResourceAllocationInfo();

                    if (memoryReservation.Expression != null)
                    {
                        memResource.reservation = memoryReservation.Get(context);
                        memResource.reservationSpecified = true;
                    }

                    if (memoryLimit.Expression != null)
                    {
                        memResource.limit = memoryLimit.Get(context);
                        memResource.limitSpecified = true;
                    }

                    if (!string.IsNullOrEmpty(memorySharesLevel))
                    {
                        SharesInfo memShare = new SharesInfo();

                        memShare.level = memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? SharesLevel.custom :
                                memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? SharesLevel.high :
                                    memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? SharesLevel.low : SharesLevel.normal;

                        if (memoryShares.Expression != null)
                        {
                            memShare.shares = memoryShares.Get(context);
                        }

                        memResource.shares = memShare;
                    }


                    // Convert.ToBoolean accepts "True" or "False" in any case. Other text throws a
                    // FormatException, which is reported through the catch block.
                    if (!string.IsNullOrEmpty(expandableReservationCPU))
                    {
                        cpuResource.expandableReservation = System.Convert.ToBoolean(expandableReservationCPU);
                        cpuResource.expandableReservationSpecified = true;
                    }

                    if (!string.IsNullOrEmpty(expandableReservationMemory))
                    {
                        memResource.expandableReservation = System.Convert.ToBoolean(expandableReservationMemory);
                        memResource.expandableReservationSpecified = true;
                    }


                    // The modification time is set from the local clock and flagged as specified
                    // so that it is included in the spec.
                    rSpec.lastModified = System.DateTime.Now;
                    rSpec.lastModifiedSpecified = true;



                    // Both allocation objects are always attached, even when none of their fields
                    // are specified.
                    rSpec.cpuAllocation = cpuResource;
                    rSpec.memoryAllocation = memResource;


                    // One server call applies the name and both allocations together. Any SOAP
                    // fault it raises skips the output and the close below.
                    conn.service.UpdateConfig(poolMor, ResourcePoolName.Get(context), rSpec);

                    VMout = true;
                    OutputStatus.Set(context, VMout);
                    // The status is recorded as text only when output tracking is enabled.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                    }



                    DateTime dEnd = DateTime.Now;
                    // Adds the seconds and milliseconds components of the elapsed time. Example: 1
                    // s 250 ms gives 250 / 1000.0 + 1 = 1.25.
                    double tSpan = (dEnd - dStart).Milliseconds / 1000.0 + (dEnd - dStart).Seconds;

                    #region ___________Close connection____________

                    // The close step receives both the original connection argument and the live
                    // connection that was resolved from it.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);

                    #endregion

                }
                catch (Exception exc)
                {
                    // The inner exception's full ToString, including its stack, is appended so the
                    // tracked message keeps the underlying cause.
                    string errormessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errormessage = errormessage + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", errormessage, context);

                    // With StopOnError not set to Yes, the error is only tracked and the workflow
                    // continues with OutputStatus unassigned.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errormessage);
                    }


                }
            }
            #endregion
        }


        /// <summary>
        /// Each of the four helpers reads one property path of the given pool and unboxes it. The
        /// shares helpers return the raw shares number, not the level.
        /// </summary>
        private int getParentResourcePoolMemShares(VMwareSVC.Connect connObj, ManagedObjectReference objRef)
        {

            return (int)VMwareSVC.getObjectProperty(connObj, objRef, "config.memoryAllocation.shares.shares");
        }


        private int getParentResourcePoolCPUShares(VMwareSVC.Connect connObj, ManagedObjectReference objRef)
        {

            return (int)VMwareSVC.getObjectProperty(connObj, objRef, "config.cpuAllocation.shares.shares");
        }


        /// <summary>
        /// A limit of -1 from these helpers is treated by Execute as "no limit".
        /// </summary>
        private Int64 getParentResourcePoolMemLimit(VMwareSVC.Connect connObj, ManagedObjectReference objRef)
        {

            return (Int64)VMwareSVC.getObjectProperty(connObj, objRef, "config.memoryAllocation.limit");
        }

        private Int64 getParentResourcePoolCPULimit(VMwareSVC.Connect connObj, ManagedObjectReference objRef)
        {

            return (Int64)VMwareSVC.getObjectProperty(connObj, objRef, "config.cpuAllocation.limit");
        }
    }
}
