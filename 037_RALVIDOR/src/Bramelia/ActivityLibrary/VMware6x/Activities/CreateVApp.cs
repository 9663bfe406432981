/*
 * Creates a VMware vApp through the vSphere API as a workflow activity. Execute reads the bound
 * arguments and chooses a parent: a resource pool with a target folder, or else an existing vApp.
 * It reads the parent's CPU and memory allocation and rejects requested limits, reservations or
 * shares that exceed it. It then asks the parent object to create the vApp, scans the parent's
 * child references for a VirtualApp with the same name, and writes that child's ID to Output. All
 * work is gated by the inherited Enabled flag, and failures become a tracked error message that is
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using VMware.Vim;



namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The attributes place the activity under the VMware6x virtual machine branch of the toolbox
    /// and bind it to CreateVAppDesigner, while its runtime behaviour lives in the Execute override
    /// below.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create VApp")]
    [CustomDescriptionAttribute("Creates a new vApp container")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateVAppDesigner))]

    public sealed class CreateVApp : RALVIDORActivityBase
    {
        public CreateVApp()
        // The constructor. You can add additional custom code here but please don't delete or modify existing code.
        {
            // Defaults are stored as the enum names' strings, so Execute's Convert.ToBoolean sees
            // "True" and both reservations start expandable; the string must stay parseable as a
            // Boolean or execution throws a FormatException, which the catch block turns into a
            // tracked error.
            this.expandableReservationCPU = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.expandableReservationMemory = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            // Both shares levels start as "normal"; Execute maps only the exact strings custom,
            // high and low to other levels, so normal is also the fallback for any unrecognised
            // value.
            this.cpuSharesLevel = VMSharesLevelEditor.SharesLevel.normal.ToString();
            this.memorySharesLevel = VMSharesLevelEditor.SharesLevel.normal.ToString();
            // The literal 0 is converted implicitly to an InArgument<long>, giving limits and
            // reservations of zero unless the workflow rebinds them; these zeros pass the parent
            // checks whenever the parent limit is zero or more.
            this.memoryLimit = 0;
            this.memoryReservation = 0;
            this.cpuLimit = 0;
            this.cpuReservation = 0;

        }


        #region properties


        /// <summary>
        /// Resolved through Utils.PersistanceConnectionCheck at the start of Execute and passed
        /// again to Utils.CloseConnection after the new vApp ID has been read.
        /// </summary>
        [DefaultValue(""), RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Checked first: when it holds any non-whitespace text the parent becomes a ResourcePool
        /// with this value, ParentVAppID is ignored, and a folder from LocationID or Location
        /// becomes mandatory.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parent Resource Pool ID")]
        [Description("Specify the ID for the ResourcePool where the vApp to be created. If this parameter is skipped you must enter a parent vApp ID. The ID of the Resource Pool or bind this parameter with the output parameter from Get VM Resource Pool")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourcePoolID { get; set; }

        /// <summary>
        /// Read only when ResourcePoolID is set and LocationID is blank; the path is passed
        /// untrimmed to VMwareSVC.findManagedObjectReferenceByPath to obtain the folder reference.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Specify the folder where you want to place the new vApp. This parameter is only needed when the new vApp won't be the child of another vApp. For example: root/folder/subfolder")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Takes precedence over Location; the value is trimmed and used directly as the Value of a
        /// Folder reference.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("LocationByID")]
        [Description("Specify the ID of the folder where you want to place the new vApp. If you enter a value for this parameter, the 'Location' parameter is ignored. This parameter is only needed when the new vApp won't be the child of another vApp.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Used only when ResourcePoolID is blank; the parent then becomes a VirtualApp reference
        /// and no folder is passed, so Location and LocationID have no effect.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Parent vApp ID")]
        [Description("Specify the parent entity of the new vApp. The ID of the vApp or bind this parameter with the output parameter from Get vApp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ParentVAppID { get; set; }


        /// <summary>
        /// Also used after creation to find the new vApp among the parent's children, compared by
        /// lower-casing both names; if two children share that name, the first one listed wins.
        /// </summary>
        [DefaultValue(""), RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New VApp Name")]
        [Description("Specify a Name for the new virtual application")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vAppName { get; set; }



        /// <summary>
        /// Compared with the parent's CPU limit in Execute: with a parent limit of 2000 MHz, a
        /// value of 2500 here throws. A parent limit of -1 skips the check.
        /// </summary>
        [DefaultValue(""), RequiredArgument]
        [Category("Resources")]
        [DisplayName("CPU Limit")]
        [Description("Limit the utilization of the vApp,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of resource pools independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MHz. E.g. 40 and this number should be higher than CPU reservation parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> cpuLimit { get; set; }


        /// <summary>
        /// Rejected when larger than the parent's CPU limit, unless that limit is -1; e.g. a parent
        /// limit of 1000 and a reservation of 1200 throws.
        /// </summary>
        [DefaultValue(""), RequiredArgument]
        [Category("Resources")]
        [DisplayName("CPU Reservation")]
        [Description("Amount of resource that is guaranteed available to the vApp. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MHz. E.g. 20 and this number should be lower than CPU Limit parameter. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> cpuReservation { get; set; }


        /// <summary>
        /// Compared with the parent's CPU share count on every run, whatever cpuSharesLevel says;
        /// e.g. parent shares 4000 and a value of 5000 throws. It is copied into the SharesInfo
        /// only when cpuSharesLevel is non-empty.
        /// </summary>
        [DefaultValue(""), Category("Resources")]
        [DisplayName("CPU Shares")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> cpuShares { get; set; }


        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed at design time and Execute
        /// reads it without the context.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Resources")]
        [DisplayName("CPU Shares Level")]
        [Description("Set the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom.If custom	-> Shares value is specified in the 'shares' parameter, if high	->  Shares = 2000 * number of virtual CPUs, if low -> Shares = 500 * number of virtual CPUs, or if normal -> Shares = 1000 * number of virtual CPUs ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string cpuSharesLevel { get; set; }


        /// <summary>
        /// Checked like cpuLimit, but against the parent's memory limit in MB, and skipped when
        /// that limit is -1.
        /// </summary>
        [DefaultValue(""), RequiredArgument]
        [Category("Resources")]
        [DisplayName("Memory Limit")]
        [Description("Limit the utilization of the vApp,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of vApps independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MB. E.g. 40 and this number should be higher than Memory reservation parameter. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> memoryLimit { get; set; }


        /// <summary>
        /// Bounded by the parent's memory limit in Execute; e.g. a parent limit of 4096 and a
        /// reservation of 5000 throws.
        /// </summary>
        [DefaultValue(""), RequiredArgument]
        [Category("Resources")]
        [DisplayName("Memory Reservation")]
        [Description("Amount of resource that is guaranteed available to the vApp. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MB. E.g. 20 and this number should be lower than Memory Limit parameter. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> memoryReservation { get; set; }


        /// <summary>
        /// Checked against the parent's memory share count regardless of memorySharesLevel, and
        /// copied into the memory SharesInfo only when that level string is non-empty.
        /// </summary>
        [DefaultValue(""), Category("Resources")]
        [DisplayName("Memory Shares")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> memoryShares { get; set; }


        /// <summary>
        /// Mapped in Execute by the same exact-string comparison as cpuSharesLevel.
        /// </summary>
        [DefaultValue(""), RequiredArgument]
        [Category("Resources")]
        [DisplayName("Memory Shares Level")]
        [Description("This is the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom. ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string memorySharesLevel { get; set; }

        /// <summary>
        /// Parsed with Convert.ToBoolean, so it must hold a True/False name; an empty string throws
        /// a FormatException inside Execute.
        /// </summary>
        [DefaultValue(""), RequiredArgument]
        [Category("Resources")]
        [DisplayName("Expandable CPU Reservation")]
        [Description("In a vApp with an expandable reservation, the reservation on a vApp can grow beyond the specified value, if its parent has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string expandableReservationCPU { get; set; }

        [DefaultValue(""), RequiredArgument]
        [Category("Resources")]
        [DisplayName("Expandable Memory Reservation")]
        [Description("In a resource pool with an expandable reservation, the reservation on a resource pool can grow beyond the specified value, if the parent resource pool has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string expandableReservationMemory { get; set; }


        /// <summary>
        /// Left unset when no VirtualApp child of the parent has the requested name after creation.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output vApp id")]
        [Description("Outputs the new vApp ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }





        #endregion


        /// <summary>
        /// Runs synchronously with every argument read from this context, and the order matters.
        /// Parent and folder are resolved first, then parent limits are checked, then the vApp is
        /// created, and only after that is its ID looked up by name.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            // The activity does nothing and sets no output unless the inherited Enabled value is
            // exactly the string form of YesNo.Yes.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string vAppName = this.vAppName.Get(context);

                    // The returned Connect object supplies the client used for the folder lookup,
                    // the view retrieval and the final close.
                    VMwareSVC.Connect  connectResults = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    // Starts empty and is given either a ResourcePool or a VirtualApp type and ID
                    // below; location stays null in the vApp branch.
                    ManagedObjectReference parentEntity = new ManagedObjectReference();

                    ManagedObjectReference location = null;

                    if (!string.IsNullOrWhiteSpace(ResourcePoolID.Get(context)))
                    {
                        parentEntity.Type = "ResourcePool";
                        parentEntity.Value = ResourcePoolID.Get(context);

                        // Replaced by the path lookup result when only Location is given.
                        location = new ManagedObjectReference();

                        if (!string.IsNullOrWhiteSpace(LocationID.Get(context)))
                        {
                            location.Type = "Folder";
                            location.Value = LocationID.Get(context).Trim();
                        }
                        else if (!string.IsNullOrWhiteSpace(Location.Get(context)))
                        {
                            location = VMwareSVC.findManagedObjectReferenceByPath(connectResults.client, Location.Get(context));
                        }
                        else
                        {
                            throw new System.Exception("Please specify a valid Location or Location ID");

                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(ParentVAppID.Get(context)))
                    {
                        parentEntity.Type = "VirtualApp";
                        parentEntity.Value = ParentVAppID.Get(context);
                    }
                    else
                    {

                        // Thrown when both ResourcePoolID and ParentVAppID are blank or
                        // whitespace; like every throw here, it lands in the catch block below.
                        throw new System.Exception("Please specify a valid parent Resource Pool or vAppName ID.");

                    }



                    VAppConfigSpec vAppConfigSpec = new VAppConfigSpec();
                    vAppConfigSpec.InstallBootRequired = true;
                    ResourceConfigSpec resSpec = new ResourceConfigSpec();

                    //Get Limits of existing session Parent Resource Pool
                    dynamic parentEnt = connectResults.client.GetView(parentEntity, null);

                    // The parent view is dynamic, so Config and its allocation members are bound
                    // at run time; the limits are read through .Value, and -1 means unlimited,
                    // which disables the matching checks below.
                    long parentLimitCPU = parentEnt.Config.CpuAllocation.Limit.Value;
                    long parentLimitMemory = parentEnt.Config.MemoryAllocation.Limit.Value;

                    // Share counts are read as ints and compared with cpuShares and memoryShares
                    // below, even when the requested level is not custom.
                    int parentSharesCPU = parentEnt.Config.CpuAllocation.Shares.Shares;
                    int parentSharesMemory = parentEnt.Config.MemoryAllocation.Shares.Shares;

                    //Check if parent limits are not exceeded
                    if (parentLimitCPU != -1)
                        if (cpuLimit.Get(context) > parentLimitCPU || cpuReservation.Get(context) > parentLimitCPU)
                            throw new System.Exception("The specified CPU Limit exceedes the available limit from the Parent Resource Pool or vApp");

                    // E.g. a parent memory limit of 8192 MB accepts a limit of 4096 but rejects a
                    // reservation of 9000.
                    if (parentLimitMemory != -1)
                        if (memoryLimit.Get(context) > parentLimitMemory || memoryReservation.Get(context) > parentLimitMemory)
                            throw new System.Exception("The specified Memory Limit exceedes the available limit from the Parent Resource Pool  or vApp");

                    if (cpuShares.Get(context) > parentSharesCPU)
                        throw new System.Exception("The specified CPU Shares value exceedes the available limit from the Parent Resource Pool  or vApp");

                    if (memoryShares.Get(context) > parentSharesMemory)
                        throw new System.Exception("The specified Memory Shares value exceedes the available limit from the Parent Resource Pool  or vApp");




                    //Create resources specifications

                    ResourceAllocationInfo cpuSpecs = new ResourceAllocationInfo();
                    // Values that passed the parent checks are copied unchanged into the CPU
                    // allocation.
                    cpuSpecs.Reservation = cpuReservation.Get(context);
                    cpuSpecs.Limit = cpuLimit.Get(context);


                    // An empty level string leaves Shares unset on this allocation.
                    if (!string.IsNullOrEmpty(this.cpuSharesLevel))
                    {

                        SharesInfo cpuShares = new SharesInfo();
                        // Exact, case-sensitive match against the editor's enum names: "high"
                        // gives SharesLevel.high, while "High" or any other text falls through to
                        // SharesLevel.normal.
                        cpuShares.Level = (this.cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? SharesLevel.custom : (this.cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? SharesLevel.high : (this.cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? SharesLevel.low : SharesLevel.normal)));
                        // The share count is assigned whenever the argument object exists,
                        // whatever level was chosen.
                        if (this.cpuShares != null)
                            cpuShares.Shares = this.cpuShares.Get(context);

                        cpuSpecs.Shares = cpuShares;
                    }


                    ResourceAllocationInfo memSpecs = new ResourceAllocationInfo();

                    memSpecs.Reservation = this.memoryReservation.Get(context);
                    memSpecs.Limit = this.memoryLimit.Get(context);


                    if (!string.IsNullOrEmpty(this.memorySharesLevel))
                    {

                        SharesInfo memShares = new SharesInfo();
                        // Uses the same exact-string mapping as the CPU level, with normal as the
                        // fallback.
                        memShares.Level = (this.memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? SharesLevel.custom : (this.memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? SharesLevel.high : (this.memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? SharesLevel.low : SharesLevel.normal)));

                        if (this.memoryShares != null)
                            memShares.Shares = this.memoryShares.Get(context);

                        memSpecs.Shares = memShares;
                    }

                    // Convert.ToBoolean accepts "True" or "False" in any casing; null yields false
                    // and other text throws.
                    memSpecs.ExpandableReservation = Convert.ToBoolean(this.expandableReservationMemory);
                    cpuSpecs.ExpandableReservation = Convert.ToBoolean(this.expandableReservationCPU);

                    resSpec.LastModified = DateTime.Now;
                    resSpec.CpuAllocation = cpuSpecs;
                    resSpec.MemoryAllocation = memSpecs;

                    // The call goes through the dynamic parent view, so it binds at run time to
                    // CreateVApp on the ResourcePool or VirtualApp object; location is null for a
                    // vApp parent.
                    parentEnt.CreateVApp(vAppName, new ResourceConfigSpec(), vAppConfigSpec, location);

                    //Get the new vAppID
                    ManagedObjectReference[] parentEntities = parentEnt.resourcePool;

                    // Scans the parent's child references; only VirtualApp entries are fetched as
                    // views, and the loop stops at the first name match.
                    for (int i = 0; i < parentEntities.Length; i++)
                    {
                        if (parentEntities[i].Type=="VirtualApp")
                            if (((ManagedEntity)(VirtualApp)connectResults.client.GetView(parentEntities[i], null)).Name.ToLower() == vAppName.ToLower())
                            {
                                this.Output.Set(context, parentEntities[i].Value);
                                break;
                            }
                    }

                    // Tracking reads the matched ID back from Output through the context.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output VM id", this.Output.Get(context).ToString(), context);

                    }

                    // Hands both the original connection argument and the Connect result to the
                    // shared close helper.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connectResults);

                }
                catch (Exception e)
                {

                    // Wraps e.Message in quotes and, when an inner exception exists, appends its
                    // full ToString text, including its stack trace, on a new line.
                    System.String err = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    // Tracked with an empty label so the error is recorded even when StopOnError
                    // is No; the activity then completes normally with Output possibly unset.
                    this.TrackData("", err, context);

                    // Rethrowing creates a new Exception holding only the composed text, so the
                    // original exception object and its stack trace are not carried along.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new System.Exception(err);
                }
            }

        }//end execute

    } //end class


}
