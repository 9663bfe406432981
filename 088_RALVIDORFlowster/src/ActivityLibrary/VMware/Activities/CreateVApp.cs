/*
 * Creates a VMware vApp under either a resource pool or a parent vApp and returns the new vApp's
 * managed object ID as a workflow activity. Designer-bound properties supply the connection,
 * parent, folder, name and CPU and memory allocation settings, and the constructor sets defaults
 * for the allocation. Execute builds the parent reference and target folder, then reads the
 * parent's limits and shares through four small property getters. It rejects requests above those
 * values, builds the resource spec and calls CreateVApp. It then finds the new child by name among
 * the parent's resource pools. Failures are logged through TrackData and rethrown only when
 * StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    #region Using Directives

    using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.ComponentModel;

    #endregion

    /// <summary>
    /// Hidden from the toolbox but placed in the activity tree under the VMware virtual machine
    /// path; CreateVAppDesigner supplies its designer surface.
    /// </summary>
    [ShowInToolbox(false)]
    [Designer(typeof(CreateVAppDesigner))]
    [CustomDescription("Creates a new vApp container")]
    [DisplayName("Create VApp")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    public sealed class CreateVApp : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets the designer defaults: both reservations expandable, both share levels normal, and
        /// the four limit and reservation arguments bound to literal 0. No arguments are created
        /// here for the two share counts, so cpuShares and memoryShares stay null until the
        /// designer or a workflow sets them.
        /// </summary>
        public CreateVApp()
        {
            this.expandableReservationCPU = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.expandableReservationMemory = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.cpuSharesLevel = VMSharesLevelEditor.SharesLevel.normal.ToString();
            this.memorySharesLevel = VMSharesLevelEditor.SharesLevel.normal.ToString();
            this.memoryLimit = new InArgument<long>() { Expression = 0 };
            this.memoryReservation = new InArgument<long>() { Expression = 0 };
            this.cpuLimit = new InArgument<long>() { Expression = 0 };
            this.cpuReservation = new InArgument<long>() { Expression = 0 };
        }

        #region Inputs

        /// <summary>
        /// Passed to Utils.PersistanceConnectionCheck to obtain the VMwareSVC.Connect used for
        /// every server call, and later handed to Utils.CloseConnection together with that object.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// When non-blank this wins over ParentVAppID: the parent becomes a ResourcePool reference
        /// holding this value as given, without trimming, and a LocationID or Location then becomes
        /// mandatory.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [Description("Specify the ID for the ResourcePool where the vApp to be created. If this parameter is skipped you must enter a parent vApp ID. The ID of the Resource Pool or bind this parameter with the output parameter from Get VM Resource Pool")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [DisplayName("Parent Resource Pool ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourcePoolID { get; set; }

        /// <summary>
        /// Read only when ResourcePoolID is set and LocationID is blank; the path is resolved to a
        /// folder reference through FindByInventoryPath on the connection's search index.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [Description("Specify the folder where you want to place the new vApp. This parameter is only needed when the new vApp won't be the child of another vApp. For example: root/folder/subfolder")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [DisplayName("Location")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Checked before Location; when non-blank its trimmed value becomes a Folder reference
        /// directly, with no server lookup before CreateVApp uses it.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [Description("Specify the ID of the folder where you want to place the new vApp. If you enter a value for this parameter, the 'Location' parameter is ignored. This parameter is only needed when the new vApp won't be the child of another vApp.")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [DisplayName("LocationByID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Used only when ResourcePoolID is blank; the parent becomes a VirtualApp reference and
        /// the folder passed to CreateVApp stays null.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [Description("Specify the parent entity of the new vApp. The ID of the vApp or bind this parameter with the output parameter from Get vApp")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [DisplayName("Parent vApp ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ParentVAppID { get; set; }

        /// <summary>
        /// Also used after creation to find the new vApp among the parent's children by lowercase
        /// comparison, so names that differ only in case are treated as the same.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [Description("Specify a name for the new virtual application")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DisplayName("New VApp Name")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vAppName { get; set; }

        /// <summary>
        /// Rejected in Execute when above the parent's CPU limit, unless that limit is -1. For
        /// example, a parent limit of 1000 MHz turns a request of 1200 into an exception, while a
        /// parent at -1 accepts any value.
        /// </summary>
        [Category("Resources")]
        [Browsable(true)]
        [Description("Limit the utilization of the vApp,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of resource pools independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MHz. E.g. 40 and this number should be higher than CPU reservation parameter.")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DisplayName("CPU Limit")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> cpuLimit { get; set; }

        /// <summary>
        /// Compared with the parent's CPU limit, not with the parent's reservation; a reservation
        /// of 1500 under a parent limit of 1000 is rejected.
        /// </summary>
        [Category("Resources")]
        [Browsable(true)]
        [Description("Amount of resource that is guaranteed available to the vApp. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MHz. E.g. 20 and this number should be lower than CPU Limit parameter. ")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DisplayName("CPU Reservation")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> cpuReservation { get; set; }

        /// <summary>
        /// Compared directly with the parent's CPU share count, with no unlimited case. It is
        /// copied into the shares info whenever the argument object exists, whatever level is
        /// chosen.
        /// </summary>
        [Category("Resources")]
        [Browsable(true)]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [DisplayName("CPU Shares")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> cpuShares { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time. Execute maps the
        /// exact, case-sensitive names custom, high and low, and treats any other non-empty text as
        /// normal. An empty string leaves the CPU allocation without shares info.
        /// </summary>
        [Category("Resources")]
        [Browsable(true)]
        [Description("Set the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom." +
                    "If custom\t-> Shares value is specified in the 'shares' parameter, " +
                    "if high\t->  Shares = 2000 * number of virtual CPUs, " +
                    "if low -> Shares = 500 * number of virtual CPUs, " +
                    "or if normal -> Shares = 1000 * number of virtual CPUs ")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("CPU Shares Level")]
        [Editor(typeof(VMSharesLevelEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String cpuSharesLevel { get; set; }

        /// <summary>
        /// Checked against the parent's memory limit the same way as the CPU limit, with -1 on the
        /// parent skipping the check.
        /// </summary>
        [Category("Resources")]
        [Browsable(true)]
        [Description("Limit the utilization of the vApp,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of vApps independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MB. E.g. 40 and this number should be higher than Memory reservation parameter. ")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DisplayName("Memory Limit")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> memoryLimit { get; set; }

        /// <summary>
        /// Also checked against the parent's memory limit rather than the parent's reservation.
        /// </summary>
        [Category("Resources")]
        [Browsable(true)]
        [Description("Amount of resource that is guaranteed available to the vApp. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MB. E.g. 20 and this number should be lower than Memory Limit parameter. ")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DisplayName("Memory Reservation")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<long> memoryReservation { get; set; }

        /// <summary>
        /// Compared with the parent's memory share count and attached to the memory shares info
        /// whenever the argument object exists.
        /// </summary>
        [Category("Resources")]
        [Browsable(true)]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [DisplayName("Memory Shares")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> memoryShares { get; set; }

        /// <summary>
        /// Mapped to the API level exactly like the CPU level; an empty string leaves the memory
        /// allocation without shares info.
        /// </summary>
        [Category("Resources")]
        [Browsable(true)]
        [Description("This is the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom. ")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Memory Shares Level")]
        [Editor(typeof(VMSharesLevelEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String memorySharesLevel { get; set; }

        /// <summary>
        /// Parsed with Convert.ToBoolean, so only text reading true or false, in any case, is
        /// accepted; other text throws a FormatException that the catch block reports.
        /// </summary>
        [Category("Resources")]
        [Browsable(true)]
        [Description("In a vApp with an expandable reservation, the reservation on a vApp can grow beyond the specified value, if its parent has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Expandable CPU Reservation")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String expandableReservationCPU { get; set; }

        /// <summary>
        /// Parsed the same way as the CPU flag and sent as the memory allocation's
        /// expandableReservation.
        /// </summary>
        [Category("Resources")]
        [Browsable(true)]
        [Description("In a resource pool with an expandable reservation, the reservation on a resource pool can grow beyond the specified value, if the parent resource pool has unreserved resources. A non-expandable reservation is called a fixed reservation. ")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Expandable Memory Reservation")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String expandableReservationMemory { get; set; }

        /// <summary>
        /// Set only when a VirtualApp child of the parent matches the requested name; otherwise it
        /// is left unset.
        /// </summary>
        [Category("Read-Only Output")]
        [Description("Outputs the new vApp ID")]
        [ShowDropDown(true)]
        [DisplayName("Output vApp id")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        #region Executing

        /// <summary>
        /// Does nothing unless Enabled equals the Yes value. The order of steps matters: the parent
        /// reference must exist before the getters read its config, and the checks must pass before
        /// the spec is built. CreateVApp must also finish before the parent's resourcePool list can
        /// contain the new child.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // If enabled is set to false skip the activity.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Every failure inside lands in the single catch below, including the explicit
                // validation exceptions, so their messages reach the log wrapped in the same error
                // text.
                try
                {
                    //Get the vApp name
                    String vAppName = this.vAppName.Get(context);
                    //Get the connection information
                    VMwareSVC.Connect connObj = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    // The freshly allocated reference is replaced at once; only the search index
                    // from the connection is used, and only for the inventory path lookup.
                    VimApi25.ManagedObjectReference instanceUUIDRef = new VimApi25.ManagedObjectReference();
                    instanceUUIDRef = connObj.sic.searchIndex;

                    // locRef stays null when the parent is a vApp, and that null is what
                    // CreateVApp receives in that case.
                    VimApi25.ManagedObjectReference objRef = new VimApi25.ManagedObjectReference();
                    VimApi25.ManagedObjectReference locRef = null;

                    // A blank or whitespace value falls through to ParentVAppID; the argument is
                    // read again from the context for the assignment below.
                    if (String.IsNullOrWhiteSpace(this.ResourcePoolID.Get(context)) == false)
                    {
                        objRef.type = "ResourcePool";
                        objRef.Value = this.ResourcePoolID.Get(context);

                        locRef = new VimApi25.ManagedObjectReference();

                        if (!String.IsNullOrWhiteSpace(LocationID.Get(context)))
                        {
                            locRef.type = "Folder";
                            locRef.Value = LocationID.Get(context).Trim();
                        }
                        else if (!String.IsNullOrWhiteSpace(Location.Get(context)))
                        {
                            locRef = connObj.service.FindByInventoryPath(instanceUUIDRef, Location.Get(context));
                        }
                        else
                        {
                            // A resource pool parent without a folder is refused here, before any
                            // server call is made.
                            throw new Exception("Please specify a valid Location or Location ID");
                        }
                    }
                    else if (!String.IsNullOrWhiteSpace(this.ParentVAppID.Get(context)))
                    {
                        objRef.type = "VirtualApp";
                        objRef.Value = this.ParentVAppID.Get(context);
                    }
                    else
                    {
                        throw new Exception("Please specify a valid parent Resource Pool or vAppName ID.");
                    }

                    VimApi25.VAppConfigSpec vcConfig = new VimApi25.VAppConfigSpec();
                    // installBootRequired is the only VAppConfigSpec field filled, and it is
                    // always requested.
                    vcConfig.installBootRequired = true;

                    VimApi25.ResourceConfigSpec resSpec = new VimApi25.ResourceConfigSpec();

                    // Must know the limits of the parent when creating the sub vApp container
                    #region Get resource pool params

                    Int64 cpuParentResourcePoolLimit = getParentResourcePoolCPULimit(connObj, objRef);
                    // Each getter makes a separate property read against the parent, which may be
                    // a ResourcePool or a VirtualApp reference; the values returned must match the
                    // casts in the getters.
                    Int64 memParentResourcePoolLimit = getParentResourcePoolMemLimit(connObj, objRef);
                    Int32 cpuParentResourcePoolShares = getParentResourcePoolCPUShares(connObj, objRef);
                    Int32 memParentResourcePoolShares = getParentResourcePoolMemShares(connObj, objRef);

                    #endregion

                    #region Check parameters against parent

                    // -1 marks an unlimited parent, so the check is skipped. Any other value,
                    // including 0, bounds both limit and reservation; a parent at 0 rejects any
                    // positive request.
                    if (cpuParentResourcePoolLimit != -1)
                    {
                        if ((cpuLimit.Get(context) > cpuParentResourcePoolLimit)
                            || (cpuReservation.Get(context) > cpuParentResourcePoolLimit))
                        {
                            throw new Exception("The specified CPU Limit exceedes the available limit from the Parent Resource Pool or vApp");
                        }
                    }

                    if (memParentResourcePoolLimit != -1)
                    {
                        if ((memoryLimit.Get(context) > memParentResourcePoolLimit)
                            || (memoryReservation.Get(context) > memParentResourcePoolLimit))
                        {
                            throw new Exception("The specified Memory Limit exceedes the available limit from the Parent Resource Pool  or vApp");
                        }
                    }

                    // Check available shares
                    if (cpuShares.Get(context) > cpuParentResourcePoolShares)
                    {
                        throw new Exception("The specified CPU Shares value exceedes the available limit from the Parent Resource Pool  or vApp");
                    }

                    // Unlike the limits, shares have no unlimited value here; a requested count
                    // above the parent's count is rejected, e.g. 4000 against a parent at 2000.
                    if (memoryShares.Get(context) > memParentResourcePoolShares)
                    {
                        throw new Exception("The specified Memory Shares value exceedes the available limit from the Parent Resource Pool  or vApp");
                    }

                    #endregion

                    #region Resource stuff

                    // Set CPU allocation
                    VimApi25.ResourceAllocationInfo cpuAllocInfo = new VimApi25.ResourceAllocationInfo();
                    cpuAllocInfo.reservation = cpuReservation.Get(context);
                    // A long always formats to a non-empty string, so both Specified flags end up
                    // true, and the default 0 values are sent as explicit settings.
                    cpuAllocInfo.reservationSpecified = (string.IsNullOrEmpty(cpuReservation.Get(context).ToString()) == false);
                    cpuAllocInfo.limit = cpuLimit.Get(context);
                    cpuAllocInfo.limitSpecified = (string.IsNullOrEmpty(cpuLimit.Get(context).ToString()) == false);


                    if (!String.IsNullOrEmpty(cpuSharesLevel))
                    {
                        VimApi25.SharesInfo SharesInfoCPU = new VimApi25.SharesInfo();

                        // Nested conditionals map the editor names onto the API enum with custom
                        // tested first; a value such as High with a capital letter falls to
                        // normal.
                        SharesInfoCPU.level = cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? VimApi25.SharesLevel.custom : cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? VimApi25.SharesLevel.high : cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? VimApi25.SharesLevel.low : VimApi25.SharesLevel.normal;
                        // The shares number is attached even when the level is not custom.
                        if (cpuShares != null)
                        {
                            SharesInfoCPU.shares = cpuShares.Get(context);
                        }

                        cpuAllocInfo.shares = SharesInfoCPU;
                    }

                    // Set Memory allocation
                    VimApi25.ResourceAllocationInfo memAllocInfo = new VimApi25.ResourceAllocationInfo();
                    memAllocInfo.reservation = memoryReservation.Get(context);
                    // As for CPU, both memory Specified flags end up true whatever the values are.
                    memAllocInfo.reservationSpecified = (string.IsNullOrEmpty(memoryReservation.Get(context).ToString()) == false);
                    memAllocInfo.limit = memoryLimit.Get(context);
                    memAllocInfo.limitSpecified = (string.IsNullOrEmpty(memoryLimit.Get(context).ToString()) == false);

                    if (!String.IsNullOrEmpty(memorySharesLevel))
                    {
                        VimApi25.SharesInfo SharesInfoMem = new VimApi25.SharesInfo();
                        SharesInfoMem.level = memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? VimApi25.SharesLevel.custom : memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? VimApi25.SharesLevel.high : memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? VimApi25.SharesLevel.low : VimApi25.SharesLevel.normal;
                        if (memoryShares != null)
                        {
                            SharesInfoMem.shares = memoryShares.Get(context);
                        }

                        memAllocInfo.shares = SharesInfoMem;
                    }

                    //Expandable
                    memAllocInfo.expandableReservation = Convert.ToBoolean(this.expandableReservationMemory);
                    cpuAllocInfo.expandableReservation = Convert.ToBoolean(this.expandableReservationCPU);
                    // The serializer sends expandableReservation only when its Specified flag is
                    // true, so both flags are forced on and a false value is still transmitted.
                    memAllocInfo.expandableReservationSpecified = cpuAllocInfo.expandableReservationSpecified = true;

                    // Stamped with the local time of the machine running the workflow.
                    resSpec.lastModified = DateTime.Now;
                    resSpec.lastModifiedSpecified = true;
                    resSpec.cpuAllocation = cpuAllocInfo;
                    resSpec.memoryAllocation = memAllocInfo;

                    #endregion

                    //Create the vApp
                    connObj.service.CreateVApp(objRef, vAppName, resSpec, vcConfig, locRef);
                    // The parent's resourcePool property lists its child pools and vApps. The loop
                    // takes the first VirtualApp whose name matches vAppName ignoring case, so a
                    // request for 'Web' also matches a child named 'WEB'. Non-vApp entries are
                    // skipped before any name is read, because the && short-circuits.
                    var resourcePoolsList = (VimApi25.ManagedObjectReference[])RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getObjectProperty(connObj, objRef, "resourcePool");
                    for (int rpLIndex = 0; rpLIndex < resourcePoolsList.Length; rpLIndex++)
                    {
                        if ((resourcePoolsList[rpLIndex].type == "VirtualApp")
                           && (RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getProperties(connObj, resourcePoolsList[rpLIndex], new string[] { "name" })[0].ToString().ToLower() == vAppName.ToLower()))
                        {
                            // The managed object ID of the matched vApp becomes the activity
                            // output, and the loop stops at the first match.
                            Output.Set(context, resourcePoolsList[rpLIndex].Value);
                            break;
                        }
                    }

                    //TrackData
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Logged under the key 'Output VM id' only when TrackOutputs is Yes.
                        TrackData("Output VM id", Output.Get(context).ToString(), context);
                    }

                    //close connection
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), connObj);

                }
                catch (Exception ex)
                {
                    // Only the outer exception's Message is quoted here; when an inner exception
                    // exists, its full text is appended, including its type and stack trace.
                    String strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    //get additional error info
                    if ((ex.InnerException != null)
                        && (ex.InnerException.ToString().Length > 0))
                    {
                        strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Logged with an empty key whether or not the error is rethrown afterwards.
                    base.TrackData("", strError, context);

                    // When StopOnError is not Yes, the exception is swallowed and the workflow
                    // continues with Output possibly unset. Otherwise, a new plain Exception
                    // carrying only the text is thrown.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }
            }
        }

        #region Get vApp resource pool properties

        /// <summary>
        /// Reads the parent's memory share count; the unboxing cast needs the property to come back
        /// as a boxed Int32, otherwise it throws InvalidCastException.
        /// </summary>
        private Int32 getParentResourcePoolMemShares(VMwareSVC.Connect connObj, VimApi25.ManagedObjectReference objRef)
        {
            return (Int32)(RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getObjectProperty(connObj, objRef, "config.memoryAllocation.shares.shares"));
        }

        /// <summary>
        /// Reads the parent's CPU share count, with the same requirement that the returned object
        /// is a boxed Int32.
        /// </summary>
        private Int32 getParentResourcePoolCPUShares(VMwareSVC.Connect connObj, VimApi25.ManagedObjectReference objRef)
        {
            return (Int32)(RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getObjectProperty(connObj, objRef, "config.cpuAllocation.shares.shares"));
        }

        /// <summary>
        /// Reads the parent's memory limit, where -1 means unlimited to the caller; the value must
        /// come back as a boxed Int64 for the cast to succeed.
        /// </summary>
        private Int64 getParentResourcePoolMemLimit(VMwareSVC.Connect connObj, VimApi25.ManagedObjectReference objRef)
        {
            return (Int64)(RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getObjectProperty(connObj, objRef, "config.memoryAllocation.limit"));
        }

        /// <summary>
        /// Reads the parent's CPU limit, where -1 means unlimited to the caller; the value must
        /// come back as a boxed Int64 for the cast to succeed.
        /// </summary>
        private Int64 getParentResourcePoolCPULimit(VMwareSVC.Connect connObj, VimApi25.ManagedObjectReference objRef)
        {
            return (Int64)(RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getObjectProperty(connObj, objRef, "config.cpuAllocation.limit"));
        }

        #endregion

        #endregion
    }
}
