/*
 * Reads the summary of one resource pool and flattens its CPU and memory allocation settings,
 * runtime usage and overall status into a collection of "Key:value" strings. Execute resolves the
 * connection, builds a ResourcePool reference from the given ID and fetches the summary property
 * once. It then appends 24 entries in a fixed order, sets Output and, when TrackOutputs is Yes,
 * tracks each entry. Any failure, including a null field inside the summary, is caught and
 * tracked, and is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using VimApi25;


namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    #region Attributies

    [DisplayName("Get Resource Pool Properties")]
    [CustomDescription("Retrieves all the runtime information for a resource pool")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Resource Pool")]
    [ShowInToolbox(false)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(GetResourcePoolPropertiesDesigner))]

    #endregion Attributies

    public sealed class GetResourcePoolProperties : RALVIDORActivityBase
    {
        public GetResourcePoolProperties()
        {
        }

        #region Parameters

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Managed object ID of the pool, not its display name; unlike the connection it is not
        /// marked required and Execute does not check it, so an empty value goes straight into the
        /// summary read.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Resource Pool ID")]
        [Description("Enter the ResourcePool ID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> ResourcePoolID { get; set; }

        #endregion Parameters

        #region Output
        /// <summary>
        /// Entries appear in the order they are added in Execute, so a consumer that reads by index
        /// depends on that order; each entry is the key text, a colon, then the value's ToString
        /// text.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bound to this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        #endregion Output

        protected override void Execute(NativeActivityContext context)
        {
            // With Enabled set to anything other than Yes, the activity returns without contacting
            // the server and Output stays unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Collection<string> PropertiesCollection = new Collection<string>();

                    VMwareSVC.Connect connection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    // Type and Value are enough to address the pool directly; no lookup by name is
                    // performed.
                    ManagedObjectReference resPoolRef = new ManagedObjectReference()
                    {
                        type = "ResourcePool",
                        Value = ResourcePoolID.Get(context)
                    };

                    // A single property read fetches everything the entries below need; the as
                    // cast yields null if the result is not a ResourcePoolSummary, and the next
                    // line then throws a NullReferenceException into the catch block.
                    ResourcePoolSummary rpSummary = VMwareSVC.getObjectProperty(connection, resPoolRef, "summary") as ResourcePoolSummary;
                    // Numbers, booleans and enums are rendered with ToString, so a CPU limit of
                    // 4000 becomes "CpuLimit:4000" and an expandable reservation becomes
                    // "CpuExpandableReservation:True"; any null nested object reached on these
                    // lines throws into the catch block.
                    PropertiesCollection.Add("name:" + rpSummary.name);
                    PropertiesCollection.Add("CPUmaxUsage:" + rpSummary.runtime.cpu.maxUsage.ToString());
                    PropertiesCollection.Add("CPUoverallUsage:" + rpSummary.runtime.cpu.overallUsage.ToString());
                    PropertiesCollection.Add("CPUreservationUsed:" + rpSummary.runtime.cpu.reservationUsed.ToString());
                    PropertiesCollection.Add("CPUreservationUsedforVm:" + rpSummary.runtime.cpu.reservationUsedForVm.ToString());
                    PropertiesCollection.Add("CPUunreservedForPool:" + rpSummary.runtime.cpu.unreservedForPool.ToString());
                    PropertiesCollection.Add("CPUunreservedforVm:" + rpSummary.runtime.cpu.unreservedForVm.ToString());
                    // Config entries describe the pool's allocation settings, while runtime
                    // entries describe current usage; all of them come from the same summary
                    // snapshot.
                    PropertiesCollection.Add("CpuSharesLevel:" + rpSummary.config.cpuAllocation.shares.level.ToString());
                    PropertiesCollection.Add("CpuShares:" + rpSummary.config.cpuAllocation.shares.shares.ToString());
                    PropertiesCollection.Add("CpuReservation:" + rpSummary.config.cpuAllocation.reservation.ToString());
                    PropertiesCollection.Add("CpuLimit:" + rpSummary.config.cpuAllocation.limit.ToString());
                    PropertiesCollection.Add("CpuExpandableReservation:" + rpSummary.config.cpuAllocation.expandableReservation.ToString());
                    PropertiesCollection.Add("MemoryExpandableReservation:" + rpSummary.config.memoryAllocation.expandableReservation.ToString());
                    PropertiesCollection.Add("MemoryLimit:" + rpSummary.config.memoryAllocation.limit.ToString());
                    PropertiesCollection.Add("MemoryMaxUsage:" + rpSummary.runtime.memory.maxUsage.ToString());
                    PropertiesCollection.Add("MemoryOverallUsage:" + rpSummary.runtime.memory.overallUsage.ToString());
                    PropertiesCollection.Add("MemoryReservation :" + rpSummary.config.memoryAllocation.reservation.ToString());
                    PropertiesCollection.Add("MemoryReservationUsed:" + rpSummary.runtime.memory.reservationUsed.ToString());
                    PropertiesCollection.Add("MemoryReservationUsedForVm:" + rpSummary.runtime.memory.reservationUsedForVm.ToString());
                    PropertiesCollection.Add("MemorySharesLevel:" + rpSummary.config.memoryAllocation.shares.level.ToString());
                    PropertiesCollection.Add("MemoryShares:" + rpSummary.config.memoryAllocation.shares.shares.ToString());
                    PropertiesCollection.Add("MemoryUnreservedForPool:" + rpSummary.runtime.memory.unreservedForPool.ToString());
                    PropertiesCollection.Add("MemoryUnreservedForVm:" + rpSummary.runtime.memory.unreservedForVm.ToString());
                    // The last entry is the pool's overall status, rendered with the enum's
                    // ToString.
                    PropertiesCollection.Add("Overall Health:" + rpSummary.runtime.overallStatus.ToString());

                    // The same collection instance is assigned to Output and then iterated for
                    // tracking.
                    Output.Set(context, PropertiesCollection);

                    // Each entry is tracked on its own with an empty label; the key is already
                    // part of the text.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string property in PropertiesCollection)
                        {
                            TrackData("", property, context);
                        }
                    }

                    // Reached only after every step above succeeded; the catch block does not call
                    // CloseConnection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception when there is one and is always
                    // tracked; it is rethrown as a new plain Exception only when StopOnError is
                    // Yes, otherwise the activity ends normally with Output possibly unset.
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage = exceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
