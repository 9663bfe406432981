/*
 * Two workflow activities read resource pool data over a VMware connection and publish it as a
 * collection of strings. Each Execute runs only when Enabled is Yes. It resolves the connection
 * argument through Utils.PersistanceConnectionCheck, loads views with con.client.GetView, sets
 * Output, tracks each entry when TrackOutputs is Yes, and then calls Utils.CloseConnection.
 * GetResourcePoolProperties turns one pool's summary, found by ID, into labelled lines.
 * ListResourcePools builds an inventory path from datacenter, cluster and an optional sub-path,
 * and lists the names of that pool's child pools. In both, an exception is tracked as text and is
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Reads a single resource pool by its ID and outputs its summary as a list of "Label:value"
    /// strings.
    /// </summary>
    [DisplayName("Get Resource Pool Properties")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [CustomDescription("Retrieves all the runtime information for a resource pool")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Resource Pool")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetResourcePoolPropertiesDesigner))]
    public sealed class GetResourcePoolProperties : RALVIDORActivityBase
    {
        public GetResourcePoolProperties()
            : base()
        {

        }


        #region Parameters

        /// <summary>
        /// Typed as Object. It is only interpreted by PersistanceConnectionCheck and
        /// CloseConnection, so any value those helpers accept can be bound here.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        public InArgument<Object> connection
        { get; set; }

        /// <summary>
        /// Becomes the Value of a ResourcePool managed object reference, so it must hold the
        /// server-side object ID rather than the pool's display name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Resource Pool ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("Enter the ResourcePool ID")]

        #endregion
        [Browsable(true)]
        public InArgument<String> ResourcePoolID
        { get; set; }

        #region Output
        /// <summary>
        /// Entries come in a fixed order, from Name first to Overall Health last, so a reader can
        /// find a value by its label prefix. Labels must be matched exactly; the memory reservation
        /// label has a space before its colon.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Description("Outputs a collection of Properties and their corresponding values." +
            "To use the elements of the collection, use Get Element From Collection activity " +
            "where the Input Collection parameter should be bound to this parameter")]

        #endregion        
        public OutArgument<Collection<string>> Output
        { get; set; }

        #region Execute
        /// <summary>
        /// The steps run in this order: build a reference, load the pool view, read its Summary,
        /// fill the list, set Output, track, and close the connection.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string against the enum name "Yes". Any other value makes
            // the activity do nothing and leaves Output unassigned.
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    #region VMware Code

                    // Created before the connection is resolved and filled only after the summary
                    // has loaded, so a failed lookup never produces a partial Output.
                    Collection<string> ResourcePoolList = new Collection<string>();
                    // The raw connection argument is passed through
                    // Classes.Utils.PersistanceConnectionCheck before use. The same raw object is handed
                    // to Classes.Utils.CloseConnection at the end.
                    VMwareSVC.Connect con = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The reference is built by hand from the type name and the ID, so no
                    // inventory search takes place. The cast on the GetView result relies on the
                    // ID naming a resource pool. Any other object type throws an
                    // InvalidCastException, which ends up in the catch below.
                    ManagedObjectReference agent = new ManagedObjectReference();
                    agent.Type = "ResourcePool";
                    agent.Value = ResourcePoolID.Get(context);
                    // GetView is called with a null property filter, and only the Summary of the
                    // returned view is used.
                    ResourcePoolSummary resPoolSummary = ((ResourcePool)con.client.GetView(agent, null)).Summary;

                    // Each entry is a label, a colon and the field's ToString(). For example, a
                    // pool named "Prod" gives "Name:Prod". Runtime.* fields report current usage,
                    // and Config.* fields report the configured allocation.
                    ResourcePoolList.Add("Name:" + resPoolSummary.Name);
                    ResourcePoolList.Add("CPUmaxUsage:" + resPoolSummary.Runtime.Cpu.MaxUsage.ToString());
                    ResourcePoolList.Add("CPUoverallUsage:" + resPoolSummary.Runtime.Cpu.OverallUsage.ToString());
                    ResourcePoolList.Add("CPUreservationUsed:" + resPoolSummary.Runtime.Cpu.ReservationUsed.ToString());
                    ResourcePoolList.Add("CPUreservationUsedforVm:" + resPoolSummary.Runtime.Cpu.ReservationUsedForVm.ToString());
                    ResourcePoolList.Add("CPUunreservedForPool:" + resPoolSummary.Runtime.Cpu.UnreservedForPool.ToString());
                    ResourcePoolList.Add("CPUunreservedforVm:" + resPoolSummary.Runtime.Cpu.UnreservedForVm.ToString());
                    // Shares.Level is an enum, so ToString() yields its member name. Shares.Shares
                    // on the next line is the numeric share count.
                    ResourcePoolList.Add("CpuSharesLevel:" + resPoolSummary.Config.CpuAllocation.Shares.Level.ToString());
                    ResourcePoolList.Add("CpuShares:" + resPoolSummary.Config.CpuAllocation.Shares.Shares.ToString());
                    ResourcePoolList.Add("CpuReservation:" + resPoolSummary.Config.CpuAllocation.Reservation.ToString());
                    ResourcePoolList.Add("CpuLimit:" + resPoolSummary.Config.CpuAllocation.Limit.ToString());
                    ResourcePoolList.Add("CpuExpandableReservation:" + resPoolSummary.Config.CpuAllocation.ExpandableReservation.ToString());
                    ResourcePoolList.Add("MemoryExpandableReservation:" + resPoolSummary.Config.MemoryAllocation.ExpandableReservation.ToString());
                    ResourcePoolList.Add("MemoryLimit:" + resPoolSummary.Config.MemoryAllocation.Limit.ToString());
                    ResourcePoolList.Add("MemoryMaxUsage:" + resPoolSummary.Runtime.Memory.MaxUsage.ToString());
                    ResourcePoolList.Add("MemoryOverallUsage:" + resPoolSummary.Runtime.Memory.OverallUsage.ToString());
                    ResourcePoolList.Add("MemoryReservation :" + resPoolSummary.Config.MemoryAllocation.Reservation.ToString());
                    ResourcePoolList.Add("MemoryReservationUsed:" + resPoolSummary.Runtime.Memory.ReservationUsed.ToString());
                    ResourcePoolList.Add("MemoryReservationUsedForVm:" + resPoolSummary.Runtime.Memory.ReservationUsedForVm.ToString());
                    ResourcePoolList.Add("MemorySharesLevel:" + resPoolSummary.Config.MemoryAllocation.Shares.Level.ToString());
                    ResourcePoolList.Add("MemoryShares:" + resPoolSummary.Config.MemoryAllocation.Shares.Shares.ToString());
                    ResourcePoolList.Add("MemoryUnreservedForPool:" + resPoolSummary.Runtime.Memory.UnreservedForPool.ToString());
                    ResourcePoolList.Add("MemoryUnreservedForVm:" + resPoolSummary.Runtime.Memory.UnreservedForVm.ToString());
                    // OverallStatus is the pool's entity status, and its enum name becomes the
                    // text after the colon.
                    ResourcePoolList.Add("Overall Health:" + resPoolSummary.Runtime.OverallStatus.ToString());

                    // Output is assigned before tracking. If tracking then throws, the catch still
                    // runs, but Output keeps its value.
                    Output.Set(context, ResourcePoolList);

                    // The label argument is empty because each string already carries its own
                    // label.
                    if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        foreach (String str in ResourcePoolList)
                        {
                            TrackData("", str, context);

                        }
                    }
                    Classes.Utils.CloseConnection(connection.Get(context), con);

                    #endregion
                }
                #region Error handling

                catch (Exception e)
                {
                    // The outer message is quoted. If an inner exception exists, its full
                    // ToString(), including its type and stack trace, is added on a new line.
                    String errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    TrackData("", errorMessage, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues.
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                        throw (new Exception(errorMessage));
                }

                #endregion

            }
        }
        #endregion
    }
    /// <summary>
    /// Lists the names of the direct child pools under a cluster's root resource pool, or under a
    /// sub-path of it.
    /// </summary>
    [Designer(typeof(ListResourcePoolsDesigner))]
    [DisplayName("List Resource Pools")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [CustomDescription("Retrieves a list of all the resource pools")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Resource Pool")]
    [ShowInToolbox(true)]
    public sealed class ListResourcePools : RALVIDORActivityBase
    {
        public ListResourcePools()
            : base()
        {

        }
        #region Parameters

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        public InArgument<Object> connection
        { get; set; }

        /// <summary>
        /// Appended after "&lt;datacenter&gt;/host/&lt;cluster&gt;/Resources/". When null or empty,
        /// the cluster's root pool itself is searched.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("Specify the path where the desired Resource Pool is. If left empty it will return the Parent Resource Pool. For example: ResourcePoolName1/ResourcePoolName2/DesiredResourcePool")]
        [Browsable(true)]
        public InArgument<String> Path
        { get; set; }

        /// <summary>
        /// Checked for null or empty in Execute. It forms the segment between "host/" and
        /// "/Resources".
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("Enter the Name of the Cluster")]

        #endregion
        [Browsable(true)]
        public InArgument<String> ClusterName
        { get; set; }

        #region DatacenterName

        /// <summary>
        /// Checked for null or empty in Execute, and forms the first segment of the inventory path.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Description("Enter the Name of the Datacenter")]

        #endregion
        [Browsable(true)]
        public InArgument<String> DatacenterName
        { get; set; }

        #region Output
        /// <summary>
        /// Holds child pool names only, not IDs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Description("Outputs a collection of Resource Pools found on the specified path")]

        #endregion        
        public OutArgument<Collection<string>> Output
        { get; set; }

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    #region VMware Code

                    // Start time for the benchmark message that is tracked near the end of the try
                    // block.
                    DateTime start = DateTime.Now;
                    VMwareSVC.Connect con = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    String datacenterN = DatacenterName.Get(context);
                    String clusterN = ClusterName.Get(context);
                    // These checks run after PersistanceConnectionCheck, so a bad connection
                    // argument fails before an empty name is reported.
                    if (String.IsNullOrEmpty(datacenterN))
                    {
                        throw (new Exception("The specified Datacenter Name is invalid"));
                    }
                    if (String.IsNullOrEmpty(clusterN))
                    {
                        throw (new Exception("The specified Cluster Name is invalid"));
                    }
                    ManagedObjectReference mor = new ManagedObjectReference();

                    // Null and empty are treated the same way: both select the root pool path in
                    // the else branch.
                    if (Path.Get(context) != null && Path.Get(context) != String.Empty)
                    {
                        // For example, datacenter "DC1", cluster "C1" and path "Dev/Web" give
                        // "DC1/host/C1/Resources/Dev/Web".
                        mor = VMwareSVC.findManagedObjectReferenceByPath(con.client, (DatacenterName.Get(context) + "/host/" + ClusterName.Get(context) + "/Resources" + "/" + Path.Get(context)));

                    }
                    else
                    {

                        mor = VMwareSVC.findManagedObjectReferenceByPath(con.client, (DatacenterName.Get(context) + "/host/" + ClusterName.Get(context) + "/Resources"));

                    }
                    // A null result means the path did not resolve. It is tracked here and thrown,
                    // so the catch tracks a second, wrapped message as well.
                    if (mor == null)
                    {
                        TrackData("", "The specified Path was not found.", context);
                        throw (new Exception("The specified Path is invalid or it was not found."));
                    }

                    ResourcePool resPool = (ResourcePool)con.client.GetView(mor, null);
                    Collection<string> ResourcePoolList = new Collection<string>();
                    // Only direct children from resPool.resourcePool are listed, and not deeper
                    // descendants. Each child needs its own GetView call, so a pool with N
                    // children costs N extra calls.
                    foreach (ManagedObjectReference resourcePool in resPool.resourcePool)
                    {
                        ResourcePool resource = (ResourcePool)con.client.GetView(resourcePool, null);

                        ResourcePoolList.Add(resource.Name);
                    }
                    // An empty result is treated as an error rather than returned as an empty
                    // collection, so Output stays unassigned.
                    if (!ResourcePoolList.Any())
                    {
                        TrackData("", "No Resource Pools were found", context);
                        throw (new Exception("No Resource Pools were found"));
                    }

                    Output.Set(context, ResourcePoolList);

                    if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        for (int i = 0; i < ResourcePoolList.Count; i++)
                        {
                            // Labels are 1-based, so the first name is tracked as "Resource Pool
                            // [1]".
                            TrackData("Resource Pool [" + (i + 1).ToString() + "]", ResourcePoolList[i], context);
                        }
                    }

                    DateTime end = DateTime.Now;
                    // Milliseconds and Seconds are TimeSpan components, not totals, so the sum
                    // covers only the part below one minute. For example, 2.35 s gives 0.350 + 2 =
                    // 2.35.
                    Double endmili = (end - start).Milliseconds / 1000.000;
                    Double endsec = ((end - start).Seconds);
                    TrackData("", "benchmark: " + (endmili + endsec).ToString() + " seconds", context);
                    // Reached only after Output and tracking have succeeded.
                    Classes.Utils.CloseConnection(connection.Get(context), con);

                    #endregion
                }
                #region Error handling

                catch (Exception e)
                {
                    String errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    TrackData("", errorMessage, context);
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                        throw (new Exception(errorMessage));
                }

                #endregion

            }
        }
        #endregion
    }
}
