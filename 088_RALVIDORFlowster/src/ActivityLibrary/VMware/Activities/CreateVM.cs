/*
 * Defines a workflow activity that builds a vSphere VirtualMachineConfigSpec from its string
 * arguments and submits CreateVM_Task through an existing connection object. Execute resolves
 * inventory references in a fixed order: the datacenter by inventory path, the target folder, the
 * host by IP, the host's parent compute resource, that resource's environment browser (networks,
 * datastores, default devices), and finally its resource pool. It then assembles a device list (an
 * LSI Logic SCSI controller, a new disk, an optional CD-ROM on the default IDE controller and an
 * E1000 NIC), sets memory, CPUs and guest id, and either waits for the task or starts it
 * asynchronously. Afterwards it scans the folder's children for a VM with the requested name and
 * writes that VM's reference value to Output. Any failure becomes one message that is tracked, and
 * it is rethrown only when StopOnError is Yes.
 */
using System.Activities;
using System.ComponentModel;
using System;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System.Xml.Serialization;
using System.Linq;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    #region Using Directives

    using System;
    using System.Activities;
    using System.ComponentModel;
  
    using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    #endregion

    /// <summary>
    /// The activity is kept out of the toolbox and is edited through CreateVMDesigner; the
    /// attributes only drive designer display and placement, not execution.
    /// </summary>
    [ActivityTreeIcon(
        "TalveNix.Common.Resources.Images.vm_add_16x16.png")
       ]
    [DisplayName("VM Create")]
    [CustomDescription("Creates a new virtual machine on Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(CreateVMDesigner))]

    public sealed class CreateVM : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds Wait with "true" and ProvisionType with "Thin Provision" as literal arguments, so
        /// a freshly dropped activity waits for the task and takes the thin-provisioning branch of
        /// the switch in Execute unless the user changes them.
        /// </summary>
        public CreateVM()
        {
                Wait = "true";
                ProvisionType = "Thin Provision";
        }
        #region Parameter properties
        
        /// <summary>
        /// Holds the connection object from a connect activity; Execute passes it to
        /// PersistanceConnectionCheck to obtain the live VMwareSVC.Connect and passes it again to
        /// CloseConnection after a successful run.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.Object> connection { get; set; }

        /// <summary>
        /// Matched against hosts with FindByIp inside the resolved datacenter, so it must be an IP
        /// address the server knows for the host; no match raises "Host ... not found".
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Host")]
        [Description("Specify the host on which you want to create the new virtual machine")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> Host { get; set; }

        /// <summary>
        /// Becomes vmSpec.name and is also the key for finding the created VM afterwards: folder
        /// children are compared to it case-insensitively, so with no match Output stays unset.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("New VM Name")]
        [Description("Specify a name for the new virtual machine. If you are registering or cloning an existing virtual machine, this parameter is not mandatory")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> vmName { get; set; }

        /// <summary>
        /// Only two strings are recognised explicitly, "Thick Provision Lazy Zeroed" and "Thick
        /// Provision Eager Zeroed"; any other value, including the constructor's "Thin Provision",
        /// takes the thin-provisioned default branch.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Disk Provisioning")]
        [Description("Specify the virtual disk provisioning mode")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(VMProvisioningEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> ProvisionType { get; set; }

        /// <summary>
        /// Parsed with Convert.ToInt32 after trimming and multiplied by 1024 to give capacityInKB,
        /// so it must be a whole number; text such as "20GB" throws and ends up in the catch block.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("DiskMB")]
        [Description("Enter the size in MB of the disks that you want to create and add to the new virtual machine")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> DiskMB { get; set; }

        /// <summary>
        /// Parsed with Convert.ToInt32 after trimming and sent unchanged as vmSpec.memoryMB, for
        /// example "4096 " becomes 4096.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("MemoryMB")]
        [Description("Enter the memory size in MB of the new virtual machine")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> MemoryMB { get; set; }

        /// <summary>
        /// Copied as-is into vmSpec.annotation; an empty value simply sends an empty annotation.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM Description")]
        [Description("Enter a description of the new virtual machine")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> vmDescription { get; set; }

        /// <summary>
        /// Used only when LocationID is null or empty, and then looked up with FindByInventoryPath,
        /// so it has to be a full inventory path the server resolves to a folder.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Specify the folder where you want to place the new virtual machine.For example: root/folder/subfolder")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> Location { get; set; }

        /// <summary>
        /// Takes precedence over Location: when non-empty it is trimmed and used directly as the
        /// value of a Folder reference, with no lookup to confirm such a folder exists.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("LocationByID")]
        [Description("Specify the ID of the folder where you want to place the new virtual machine. If you enter a value for this parameter, the 'Location' parameter is ignored")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> LocationID { get; set; }

        /// <summary>
        /// Compared with Equals against each datastore the host can see, so the match is exact and
        /// case-sensitive; when left empty, the first accessible datastore is taken instead.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datastore")]
        [Description("Enter the datastore name where you want to place the new virtual machine")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> Datastore { get; set; }

        /// <summary>
        /// Resolved with FindByInventoryPath; its hostFolder, vmFolder and the host search all hang
        /// off the reference found here.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter")]
        [Description("Enter the datacenter root name")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> datacenter { get; set; }

        /// <summary>
        /// Parsed with Convert.ToInt32 after trimming and sent as vmSpec.numCPUs.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("NumCpu")]
        [Description("Enter the number of the virtual CPUs of the new virtual machine")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> NumCpu { get; set; }

        /// <summary>
        /// Passed unchanged to vmSpec.guestId; the activity does not check it against the config
        /// options it queried.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("GuestId")]
        [Description("Enter the guest operating system id of the new virtual machine")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> GuestId { get; set; }

        /// <summary>
        /// Compared after Trim and ToLower, so "True" or " TRUE " also mean wait; any other text
        /// sends the task without waiting.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> Wait { get; set; }
        #endregion

        #region Output properties

        /// <summary>
        /// Receives the Value of the matched VirtualMachine reference, found after creation by
        /// scanning the target folder for the requested name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the new virtual machine ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.String> Output { get; set; }
        #endregion 

        /// <summary>
        /// Runs the whole create sequence synchronously on the workflow thread; every lookup feeds
        /// the next, so a later step cannot be moved above the reference it consumes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {


            // When the activity is disabled, Execute does nothing at all, so Output is never set
            // and no connection is touched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Obtains the live connection; every service call below goes through
                    // vmwareconn.service using the references gathered step by step.
                    VMwareSVC.Connect vmwareconn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    VimApi25.ManagedObjectReference rootFolderMor = new VimApi25.ManagedObjectReference();
                    // Despite its name, the variable holds the service's search index reference,
                    // which is what FindByInventoryPath and FindByIp take as their first argument.
                    rootFolderMor = vmwareconn.sic.searchIndex;
                    string datacentername = datacenter.Get(context);
                    VimApi25.ManagedObjectReference datacenterMor = vmwareconn.service.FindByInventoryPath(rootFolderMor, datacentername);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("datacenter found", datacenterMor.Value, context);
                    }

                    string datastorename = Datastore.Get(context);
                    VimApi25.ManagedObjectReference datastoreToUse = null;
                    VimApi25.ManagedObjectReference rspMor = null;
                    string networkName = null;
                    VimApi25.VirtualDevice[] defaultDevices = null;

                    // A missing datacenter stops the run here; the message reaches the user
                    // through the catch block's wrapping.
                    if (datacenterMor == null)
                    {
                        throw new Exception("The specified datacenter is not found");
                    }

                    // The datacenter's hostFolder is read and tracked, but the host lookup below
                    // searches by IP from the datacenter instead of walking this folder.
                    VimApi25.ManagedObjectReference hostFolder = (VimApi25.ManagedObjectReference)VMwareSVC.getObjectProperty(vmwareconn, datacenterMor, "hostFolder");
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("hostFolder found", hostFolder.Value, context);
                    }

                    VimApi25.ManagedObjectReference vmFolder = new VimApi25.ManagedObjectReference();
                    // Folder choice has three tiers: an explicit LocationID, then a Location path,
                    // then the datacenter's default vmFolder, so leaving both parameters empty
                    // places the VM at the datacenter's top VM folder.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        vmFolder.type = "Folder";
                        vmFolder.Value = LocationID.Get(context).Trim();

                    }
                    else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                    {
                        // FindByInventoryPath returns a folder reference; the VM is later searched
                        // among this folder's children to fill Output.
                        vmFolder = vmwareconn.service.FindByInventoryPath(rootFolderMor, Location.Get(context));
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("vmFolder found", vmFolder.Value, context);
                        }
                    }
                    else
                    {
                        vmFolder = (VimApi25.ManagedObjectReference)VMwareSVC.getObjectProperty(vmwareconn, datacenterMor, "vmFolder");
                    }

                    // The Host value is searched as an IP address within the chosen datacenter,
                    // and the false argument restricts the search to host systems rather than CynoTec.
                    VimApi25.ManagedObjectReference hostMor = vmwareconn.service.FindByIp(rootFolderMor, datacenterMor, Host.Get(context), false);
                    if (hostMor == null)
                    {
                        throw new Exception("Host " + Host.Get(context) + " not found");
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("host found", hostMor.Value, context);
                    }

                    // A standalone host's parent is a ComputeResource and a clustered host's is a
                    // ClusterComputeResource; both carry the environmentBrowser and resourcePool
                    // properties read below, so any other parent type is rejected.
                    VimApi25.ManagedObjectReference computeResource = (VimApi25.ManagedObjectReference)VMwareSVC.getObjectProperty(vmwareconn, hostMor, "parent");
                    if (computeResource.type.CompareTo("ComputeResource") == 0 || computeResource.type.CompareTo("ClusterComputeResource") == 0)
                    {
                        VimApi25.ManagedObjectReference environmentBrowser = (VimApi25.ManagedObjectReference)VMwareSVC.getObjectProperty(vmwareconn, computeResource, "environmentBrowser");
                        // The config target lists the networks and datastores this host can reach,
                        // and the config option supplies the default virtual devices; both are
                        // specific to the host passed in.
                        VimApi25.ConfigTarget configTarget = vmwareconn.service.QueryConfigTarget(environmentBrowser, hostMor);
                        VimApi25.VirtualMachineConfigOption configOption = vmwareconn.service.QueryConfigOption(environmentBrowser, null, hostMor);

                        // Without config options there are no default devices, and the IDE
                        // controller search later would have nothing to scan, so the run stops
                        // here.
                        if (configOption == null) { throw new Exception("No VirtualHardwareInfo found in ComputeResource"); }
                        defaultDevices = configOption.defaultDevice;

                        // Only the first accessible network is kept; if none is accessible,
                        // networkName stays null and the NIC is given the placeholder backing name
                        // further down.
                        if (configTarget.network != null)
                        {
                            for (int i = 0; i < configTarget.network.Length; i++)
                            {
                                VimApi25.NetworkSummary netSummary = configTarget.network[i].network;
                                if (netSummary.accessible == true)
                                {
                                    networkName = netSummary.name;
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        TrackData("network found", networkName, context);
                                    }
                                    break;
                                }
                            }
                        }

                        bool datastoreFound = false;
                        // Both branches require the datastore to be accessible. With no name
                        // given, the first accessible entry wins; with a name given, an
                        // inaccessible exact match is skipped and the loop moves on, usually
                        // ending in the "No Datastore found" error.
                        foreach (VimApi25.VirtualMachineDatastoreInfo vmDsInfo in configTarget.datastore)
                        {
                            // In case if datastore name is not given, datastore which is already present will be used
                            if (String.IsNullOrEmpty(datastorename))
                            {
                                VimApi25.DatastoreSummary NewVMDSSummary = vmDsInfo.datastore;
                                if (!NewVMDSSummary.accessible)
                                {
                                    continue;
                                }

                                // Records both the name (for the bracketed path strings) and the
                                // datastore reference (for the CD-ROM ISO backing).
                                datastorename = NewVMDSSummary.name;
                                datastoreToUse = NewVMDSSummary.datastore;
                                datastoreFound = true;
                                break;

                            }
                            // Otherwise, datastore which is given by the user will be used.
                            else
                            {
                                if (vmDsInfo.name.Equals(datastorename))
                                {
                                    VimApi25.DatastoreSummary NewVMDSSummary = vmDsInfo.datastore;
                                    if (NewVMDSSummary.accessible)
                                    {
                                        datastorename = NewVMDSSummary.name;
                                        datastoreToUse = NewVMDSSummary.datastore;
                                        datastoreFound = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!datastoreFound)
                        {
                            throw new Exception("No Datastore found on host");
                        }
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("datastore found", datastorename, context);
                        }
                        // The compute resource's root resource pool is the pool CreateVM_Task
                        // places the new VM in.
                        rspMor = (VimApi25.ManagedObjectReference)VMwareSVC.getObjectProperty(vmwareconn, computeResource, "resourcePool");

                        if (rspMor == null)
                        {
                            throw new Exception("Resource pool not found");
                        }

                    }
                    else
                    {

                        throw new Exception("Parent of Host system was not of type ComputeResource");
                    }


                    VimApi25.VirtualMachineConfigSpec vmSpec = new VimApi25.VirtualMachineConfigSpec();
                    // Wraps the name in square brackets, for example "ds1" becomes "[ds1]"; the VM
                    // path carries only the datastore, with no folder or file part.
                    String datastoreName = "[" + datastorename + "]";
                    VimApi25.VirtualMachineFileInfo vmFileInfo = new VimApi25.VirtualMachineFileInfo();
                    vmFileInfo.vmPathName = datastoreName;
                    vmSpec.files = vmFileInfo;
                    // Key 1 ties the SCSI controller to the disk: the disk's controllerKey is set
                    // to the same cKey, so changing one without the other detaches the disk.
                    int cKey = 1;
                    VimApi25.VirtualDeviceConfigSpec scsiControllerSpec = new VimApi25.VirtualDeviceConfigSpec();
                    scsiControllerSpec.operation = VimApi25.VirtualDeviceConfigSpecOperation.add;
                    scsiControllerSpec.operationSpecified = true;
                    VimApi25.VirtualLsiLogicController scsiController = new VimApi25.VirtualLsiLogicController();
                    scsiController.busNumber = 0;
                    scsiControllerSpec.device = scsiController;
                    scsiController.key = cKey;
                    scsiController.sharedBus = VimApi25.VirtualSCSISharing.noSharing;
                    VimApi25.VirtualDevice ideController = null;
                    // Finds the host's default IDE controller by exact runtime type name; only a
                    // device whose class is exactly VirtualIDEController matches, and the first
                    // one found is used.
                    for (int di = 0; di < defaultDevices.Length; di++)
                    {
                        if ((defaultDevices[di]).GetType().Name.Equals("VirtualIDEController"))
                        {
                            ideController = defaultDevices[di];
                            break;
                        }
                    }
                    VimApi25.VirtualDeviceConfigSpec vmDevSpec = null;
                    // The CD-ROM is added only when an IDE controller exists, because its
                    // controllerKey must point at that controller's key.
                    if (ideController != null)
                    {
                        vmDevSpec = new VimApi25.VirtualDeviceConfigSpec();
                        vmDevSpec.operation = VimApi25.VirtualDeviceConfigSpecOperation.add;
                        vmDevSpec.operationSpecified = true;
                        VimApi25.VirtualCdrom cdRom = new VimApi25.VirtualCdrom();
                        VimApi25.VirtualCdromIsoBackingInfo isoInfo = new VimApi25.VirtualCdromIsoBackingInfo();
                        isoInfo.datastore = datastoreToUse;
                        // The ISO path is the bracketed datastore followed directly by the file
                        // name, for example "[ds1]testcd.iso".
                        isoInfo.fileName = datastoreName + "testcd.iso";
                        cdRom.backing = isoInfo;
                        // Key 20 and unit 0 place the CD-ROM on the first slot of the IDE
                        // controller; the key only has to differ from the other new devices' keys
                        // (0, 1 and 4).
                        cdRom.key = 20;
                        cdRom.controllerKey = ideController.key;
                        cdRom.controllerKeySpecified = true;
                        cdRom.unitNumberSpecified = true;
                        cdRom.unitNumber = 0;
                        vmDevSpec.device = cdRom;
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("IDEController found", ideController.key.ToString(), context);
                        }
                    }
                    String dsName = "[" + datastorename + "]";
                    VimApi25.VirtualDeviceConfigSpec diskSpec = new VimApi25.VirtualDeviceConfigSpec();
                    // fileOperation create asks the server to create a new disk file, and a file
                    // name of only "[ds1]" leaves the file name and folder to the server.
                    diskSpec.fileOperation = VimApi25.VirtualDeviceConfigSpecFileOperation.create;
                    diskSpec.fileOperationSpecified = true;
                    diskSpec.operation = VimApi25.VirtualDeviceConfigSpecOperation.add;
                    diskSpec.operationSpecified = true;
                    VimApi25.VirtualDisk disk = new VimApi25.VirtualDisk();
                    VimApi25.VirtualDiskFlatVer2BackingInfo diskfileBacking = new VimApi25.VirtualDiskFlatVer2BackingInfo();
                    diskfileBacking.fileName = dsName;
                    diskfileBacking.diskMode = "persistent";
                    // A null ProvisionType also falls to default, since a C# switch on a null
                    // string matches no case label.
                    switch (ProvisionType.Get(context))
                    {
                        case "Thick Provision Lazy Zeroed":
                            diskfileBacking.thinProvisioned = false;
                            diskfileBacking.thinProvisionedSpecified = true;
                            diskfileBacking.eagerlyScrub = false;
                            diskfileBacking.eagerlyScrubSpecified = true;
                            break;
                        case "Thick Provision Eager Zeroed":
                            diskfileBacking.thinProvisioned = false;
                            diskfileBacking.thinProvisionedSpecified = true;
                            diskfileBacking.eagerlyScrub = true;
                            diskfileBacking.eagerlyScrubSpecified = true;
                            break;
                        // The thin branch sets only thinProvisioned and leaves eagerlyScrub
                        // unspecified, so that flag is not sent at all.
                        default:
                            diskfileBacking.thinProvisioned = true;
                            diskfileBacking.thinProvisionedSpecified = true;
                            break;
                    }
                    disk.key = 0;
                    disk.controllerKey = cKey;
                    disk.unitNumber = 0;
                    disk.backing = diskfileBacking;
                    // The MB value is multiplied as a long, so large sizes don't overflow Int32:
                    // "2048" gives 2048 * 1024 = 2,097,152 KB, and 3,000,000 MB gives
                    // 3,072,000,000 KB, which is past Int32's maximum.
                    disk.capacityInKB = Convert.ToInt32(DiskMB.Get(context).Trim()) * (long)1024;
                    disk.controllerKeySpecified = true;
                    disk.unitNumberSpecified = true;
                    diskSpec.device = disk;
                    VimApi25.VirtualDeviceConfigSpec nicSpec = new VimApi25.VirtualDeviceConfigSpec();

                    // Both branches build the same E1000 card with a server-generated MAC and key
                    // 4; they differ only in the backing device name.
                    if (networkName != null)
                    {
                        nicSpec.operation = VimApi25.VirtualDeviceConfigSpecOperation.add;
                        nicSpec.operationSpecified = true;
                        VimApi25.VirtualEthernetCard nic = new VimApi25.VirtualE1000();
                        VimApi25.VirtualEthernetCardNetworkBackingInfo nicBacking = new VimApi25.VirtualEthernetCardNetworkBackingInfo();
                        nicBacking.deviceName = networkName;
                        nic.addressType = "generated";
                        nic.backing = nicBacking;
                        nic.key = 4;
                        nicSpec.device = nic;
                    }
                    else
                    {
                        nicSpec.operation = VimApi25.VirtualDeviceConfigSpecOperation.add;
                        nicSpec.operationSpecified = true;
                        VimApi25.VirtualEthernetCard nic = new VimApi25.VirtualE1000();
                        VimApi25.VirtualEthernetCardNetworkBackingInfo nicBacking = new VimApi25.VirtualEthernetCardNetworkBackingInfo();
                        nicBacking.deviceName = "dummy";
                        nic.addressType = "generated";
                        nic.backing = nicBacking;
                        nic.key = 4;
                        nicSpec.device = nic;
                    }

                    // Array order is fixed: slot 0 the SCSI controller, slot 1 the disk, then the
                    // CD-ROM when present, and the NIC last; the length is 4 with an IDE
                    // controller and 3 without, so every slot is filled.
                    VimApi25.VirtualDeviceConfigSpec[] deviceConfigSpec = null;
                    if (ideController != null)
                    {
                        deviceConfigSpec = new VimApi25.VirtualDeviceConfigSpec[4];
                        deviceConfigSpec[2] = vmDevSpec;
                        deviceConfigSpec[3] = nicSpec;
                    }
                    else
                    {
                        deviceConfigSpec = new VimApi25.VirtualDeviceConfigSpec[3];
                        deviceConfigSpec[2] = nicSpec;
                    }
                    deviceConfigSpec[0] = scsiControllerSpec;
                    deviceConfigSpec[1] = diskSpec;
                    vmSpec.deviceChange = deviceConfigSpec;

                    vmSpec.name = vmName.Get(context);
                    vmSpec.annotation = vmDescription.Get(context);
                    // Memory and CPU parsing happens only here, after all lookups, so a bad number
                    // is reported only once the server queries have already succeeded.
                    vmSpec.memoryMB =  Convert.ToInt32(MemoryMB.Get(context).Trim());
                    vmSpec.memoryMBSpecified = true;
                    vmSpec.numCPUs =  Convert.ToInt32(NumCpu.Get(context).Trim());
                    vmSpec.numCPUsSpecified = true;
                    vmSpec.guestId = GuestId.Get(context);

                    if (Wait.Get(context).Trim().ToLower() == "true")//complete operation and wait
                    {

                        // Creates the VM in the chosen folder and resource pool without a specific
                        // host argument; the task reference is then polled for completion.
                        VimApi25.ManagedObjectReference taskMor = vmwareconn.service.CreateVM_Task(vmFolder, vmSpec, rspMor, null);
                        VimApi25.TaskInfo info = new VimApi25.TaskInfo();
                        info.state = VimApi25.TaskInfoState.running;
                        // The state is seeded as running, so the loop always fetches task info at
                        // least once and stops as soon as the server reports either error or
                        // success.
                        while (info.state != VimApi25.TaskInfoState.error && info.state != VimApi25.TaskInfoState.success)
                        {
                            info = VMwareSVC.getTaskInfo(vmwareconn, taskMor);
                        }

                        // A task that ended in error carries the server's localized message, which
                        // is thrown and then wrapped by the catch block.
                        if (info.error != null)
                        {
                            throw new Exception(info.error.localizedMessage);
                        }
                        else
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("vm created", "", context);
                            }
                        }
                    }
                    else//only send the task
                    {
                        // The asynchronous SOAP call starts the request and returns immediately;
                        // the task's outcome is not checked on this path.
                        vmwareconn.service.CreateVM_TaskAsync(vmFolder, vmSpec, rspMor, null);
                    }

                    // Lists every direct child of the target folder; non-VM entries such as
                    // subfolders are skipped by the type check below.
                    VimApi25.ManagedObjectReference[] vmArr = (VimApi25.ManagedObjectReference[])VMwareSVC.getObjectProperty(vmwareconn, vmFolder, "childEntity");
                    
                    for (int v = 0; v < vmArr.Length; v++)
                    {
                        if (vmArr[v].type == "VirtualMachine")
                        {
                            // Fetches config.name and config.template together; only index 0, the
                            // name, is compared, and the comparison ignores case, so "Web01"
                            // matches "web01".
                            object[] name = VMwareSVC.getProperties(vmwareconn, vmArr[v], new string[] { "config.name", "config.template" });
                            if (name[0].ToString().ToLower() == vmName.Get(context).ToLower())
                            {
                                // Takes the first matching VM; if several VMs in the folder share
                                // the name ignoring case, Output gets whichever the server lists
                                // first.
                                Output.Set(context, vmArr[v].Value);
                                break;
                            }

                        }
                    }


                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", Output.Get(context), context);
                    }
                    // Releases the connection through the shared helper only at the end of a
                    // successful run.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), vmwareconn);
                }
                catch (Exception e)
                {

                    // Builds one message that quotes the exception text, for example: An error has
                    // occurred. The error is "Resource pool not found". The inner exception's full
                    // ToString is appended when present.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked, with an empty label, whether or not it is
                    // rethrown.
                    TrackData("", errorMessage, context);

                    // With StopOnError not set to Yes, the activity completes normally after
                    // tracking the error, and Output keeps whatever value it had.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(errorMessage));
                    }
                }

            }
        }
    }
}
