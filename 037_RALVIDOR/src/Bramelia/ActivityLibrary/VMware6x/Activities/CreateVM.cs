/*
 * Creates a virtual machine on a chosen ESXi host through the vSphere API and returns the new
 * machine's managed object ID. Execute resolves, in order, the datacenter, the target VM folder,
 * the host, the host's compute resource, a network, a datastore and a resource pool. It then
 * builds a VirtualMachineConfigSpec with a SCSI controller, floppy, new disk, NIC and, when the
 * host offers an IDE controller, a CD-ROM. It creates the VM in the folder and looks the VM up
 * again by name. GetHostItem is the recursive name search used when the host is not given as an
 * IPv4 address.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using VSphere = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC;
using VMware.Vim;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Workflow activity whose designer-facing inputs are all string or object InArguments; every
    /// numeric input is parsed inside Execute, so a bad number only fails at run time and is
    /// handled by the activity's error handling.
    /// </summary>
    [CustomDescriptionAttribute("Creates a new virtual machine on Host")] 
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers.CreateVMDesigner))]
    [DisplayName("VM Create")]
    public sealed class CreateVM : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// InArgument&lt;string&gt; converts implicitly from a literal, so these are the designer
        /// defaults. "Thin Provision" matches no case in the provisioning switch and lands in its
        /// thin default.
        /// </summary>
        public CreateVM()
        {
            Wait = "true";
            ProvisionType = "Thin Provision";
        }

        #region InputArguments
        /// <summary>
        /// Passed to Utils.PersistanceConnectionCheck to get the live Connect object, and later to
        /// Utils.CloseConnection together with that object on the success path.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Host")]
        [Description("Specify the host on which you want to create the new virtual machine. Enter the dns name or ip of the host.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Host { get; set; }
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("New VM Name")]
        [Description("Specify a Name for the new virtual machine. If you are registering or cloning an existing virtual machine, this parameter is not mandatory")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }
        /// <summary>
        /// Matched by exact, case-sensitive string in Execute: only "Thick Provision Lazy Zeroed"
        /// and "Thick Provision Eager Zeroed" give thick disks; any other value, including empty,
        /// gives a thin disk.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Disk Provisioning")]
        [Description("Specify the virtual disk provisioning mode")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(VMProvisioningEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ProvisionType { get; set; }
        /// <summary>
        /// Parsed with Convert.ToInt64 after trimming and multiplied by 1024 to set the disk
        /// capacity in KB, so it must be a whole number.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("DiskMB")]
        [Description("Enter the size in MB of the disks that you want to create and add to the new virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DiskMB { get; set; }
        /// <summary>
        /// Parsed with Convert.ToInt32 after trimming and used as the VM memory size in MB.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("MemoryMB")]
        [Description("Enter the memory size in MB of the new virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MemoryMB { get; set; }
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("VM Description")]
        [Description("Enter a description of the new virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmDescription { get; set; }
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Location")]
        [Description("Specify the folder where you want to place the new virtual machine.For example: root/folder/subfolder")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }
        /// <summary>
        /// A non-empty value is trimmed and used directly as the Value of a Folder reference; it is
        /// not checked against the server before GetView.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("LocationByID")]
        [Description("Specify the ID of the folder where you want to place the new virtual machine. If you enter a value for this parameter, the 'Location' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Datastore")]
        [Description("Enter the Datastore Name where you want to place the new virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Datastore { get; set; }
        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Datacenter")]
        [Description("Enter the datacenter root Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> datacenter { get; set; }
        /// <summary>
        /// Parsed with Convert.ToInt32 after trimming and written to NumCPUs.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("NumCpu")]
        [Description("Enter the number of the virtual CPUs of the new virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NumCpu { get; set; }
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("GuestId")]
        [Description("Enter the guest operating system id of the new virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GuestId { get; set; }
        /// <summary>
        /// Compared case-insensitively with "true" after trimming; any other text takes the
        /// non-polling creation branch. A null value makes Trim throw, which the catch block
        /// handles.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("true")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }
        #endregion
        #region Output Arguments
        /// <summary>
        /// Set first to the host's ID once the host is found, then overwritten with the VM's ID if
        /// a VM of the requested name is found in the target folder afterwards.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the new virtual machine ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// The whole run is skipped when Enabled is not "Yes". Every failure inside is funnelled to
        /// the single catch at the end.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Classes.VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    string dcname = datacenter.Get(context);
                    // Datacenter is resolved by inventory path; a null result stops the run before
                    // any other lookup.
                    ManagedObjectReference DataCenterMOR = VSphere.findManagedObjectReferenceByPath(connObj.client, dcname);
                    string ds1 = Datastore.Get(context);
                    ManagedObjectReference datastoreRef = null, morpool = null;
                    string net = null;
                    VirtualDevice[] defaultDevice = null;
                    if (DataCenterMOR == null)
                    {
                        throw new Exception("The specified datacenter is not found");
                    }

                    Datacenter DC = (Datacenter)connObj.client.GetView(DataCenterMOR, null);
                    ManagedObjectReference vmFolder = new ManagedObjectReference(); 
                    // Folder choice has a fixed priority: LocationID, then the Location path, then
                    // the datacenter's default VM folder. Location is consulted only when
                    // LocationID is null or empty.
                    if (LocationID.Get(context) != null && (LocationID.Get(context) != string.Empty))
                    {
                        vmFolder.Type = "Folder";
                        vmFolder.Value = LocationID.Get(context).Trim();
                    }
                    else if (Location.Get(context) != null && (Location.Get(context) != string.Empty))
                    {
                        vmFolder = VSphere.findManagedObjectReferenceByPath(connObj.client, Location.Get(context));
                    }
                    else
                    {
                        vmFolder = DC.VmFolder;
                    }

                    // This Folder view is the object CreateVM is later called on, so vmFolder must
                    // point at a real Folder.
                    Folder folder = (Folder)connObj.client.GetView(vmFolder, null);

                    string host = Host.Get(context); 

                    System.Text.RegularExpressions.Regex ipRegex = new System.Text.RegularExpressions.Regex("^((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");

                    bool isIp = false;
                    // Matches(...)[0] throws when there is no match (and Matches throws on a null
                    // host); the empty catch turns both cases into isIp = false, so the name
                    // search is used.
                    try
                    {
                        isIp = ipRegex.Matches(host)[0].Success;
                    }
                    catch { }

                    HostSystem hostSystem = null;

                    if (isIp)
                    {
                        ManagedObjectReference hostRef = VSphere.findByIp(connObj.client, DataCenterMOR, Host.Get(context), false);
                        hostSystem = (HostSystem)connObj.client.GetView(hostRef, null); 
                    }
                    else
                    {
                        // For a name, the search starts at the datacenter's host folder and
                        // descends through folders and compute resources via GetHostItem.
                        ManagedObjectReference hostFolder = ((Datacenter)connObj.client.GetView(DataCenterMOR, null)).HostFolder;
                        ManagedObjectReference[] children = ((Folder)connObj.client.GetView(hostFolder, null)).ChildEntity;
                        if (children == null)
                        {
                            throw new Exception("Host " + Host.Get(context) + " not found");
                        }
                        ManagedObjectReference mor = children[0];
                        hostSystem = GetHostItem(connObj, Host.Get(context), children);
                    }
                    // Both branches can end with a null host (no IP match or no name match); that
                    // case is tracked and raised here.
                    if (hostSystem == null)
                    {
                        TrackData("", "The specified Host was not found.", context);
                        throw new Exception("The specified Host was not found.");
                    }
                    else
                    {
                        Output.Set(context, hostSystem.MoRef.Value);
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", hostSystem.MoRef.Value, context);
                    }
                    // The host's parent must be a standalone or clustered compute resource, since
                    // that object supplies the environment browser and the resource pool.
                    ManagedObjectReference parent = hostSystem.Parent;
                    if (parent.Type.CompareTo("ComputeResource") == 0 || parent.Type.CompareTo("ClusterComputeResource") == 0)
                    {
                        // dynamic lets the same code read EnvironmentBrowser and ResourcePool
                        // whichever of the two compute resource types the parent is.
                        dynamic computeresource = connObj.client.GetView(parent, null);
                        EnvironmentBrowser environmentBrowser = (EnvironmentBrowser)connObj.client.GetView((ManagedObjectReference)computeresource.EnvironmentBrowser, null);
                        // QueryConfigTarget lists the networks and datastores this host can use;
                        // QueryConfigOption supplies the default devices, searched below for an
                        // IDE controller.
                        ConfigTarget configTarget = environmentBrowser.QueryConfigTarget(hostSystem.MoRef);
                        VirtualMachineConfigOption configOption = environmentBrowser.QueryConfigOption(null, hostSystem.MoRef);
                        if (configOption == null)
                        {
                            throw new Exception("No VirtualHardwareInfo found in ComputeResource");
                        }
                        defaultDevice = configOption.DefaultDevice;
                        // Takes the first network reported as accessible; if none is, net stays
                        // null and the NIC later gets the "dummy" device name.
                        if (configTarget.Network != null)
                        {
                            for (int i = 0; i < configTarget.Network.Length; i++)
                            {
                                NetworkSummary netSum = configTarget.Network[i].Network;
                                if (netSum.Accessible)
                                {
                                    net = netSum.Name;
                                    break;
                                }
                            }
                        }

                        // flag records that a datastore was chosen. With no Datastore input, the
                        // first accessible one is taken; with a name, only an accessible datastore
                        // of exactly that name counts.
                        bool flag = false;
                        foreach (VirtualMachineDatastoreInfo dsInfo in configTarget.Datastore)
                        {
                            if (string.IsNullOrEmpty(ds1))
                            {
                                DatastoreSummary dsSum = dsInfo.Datastore;
                                if (!dsSum.Accessible)
                                {
                                    continue;
                                }
                                ds1 = dsSum.Name;
                                datastoreRef = dsSum.Datastore;
                                flag = true;
                                break;
                            }
                            else
                            {
                                if (dsInfo.Name.Equals(ds1))
                                {
                                    DatastoreSummary dsSum = dsInfo.Datastore;
                                    if (dsSum.Accessible)
                                    {
                                        ds1 = dsSum.Name;
                                        datastoreRef = dsSum.Datastore;
                                        flag = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // A name that matched no datastore is tried as a storage pod name. From
                        // the pod, the datastore with the most free space is used: with members at
                        // 100 GB and 250 GB free, the 250 GB one is picked.
                        if (datastoreRef == null && !string.IsNullOrEmpty(ds1))
                        {
                            StoragePod storagePod = Classes.VMWareRepo.getStoragePodFromName(connObj, ds1, null);
                            if (storagePod != null)
                            {
                                var ds = Classes.VMWareRepo.getAllDatastores(connObj, storagePod.MoRef).OrderByDescending(o => o.Info.FreeSpace).FirstOrDefault();
                                ds1 = ds.Summary.Name;
                                datastoreRef = ds.MoRef;
                                flag = true;
                            }
                        }
                        // Reached both when no datastore name matched and when no accessible
                        // datastore existed at all.
                        if (!flag)
                        {
                            throw new Exception("No Datastore found on host");
                        }
                        // The compute resource's root resource pool is where the VM is placed;
                        // CreateVM needs it as the pool argument.
                        morpool = computeresource.ResourcePool; 
                        if (morpool == null)
                        {
                            throw new Exception("Resource pool not found");
                        }
                    }
                    else
                    {
                        throw new Exception("Parent of Host system was not of type ComputeResource");
                    }

                    VirtualMachineConfigSpec vmSpec = new VirtualMachineConfigSpec();

                    // Only the datastore is given in bracket form, e.g. "[ds01]", as the VM's file
                    // location; the same string is reused for the disk file and the CD-ROM image
                    // path.
                    string vmFileInfo = "[" + ds1 + "]";

                    VirtualMachineFileInfo fileInfo = new VirtualMachineFileInfo();
                    fileInfo.VmPathName = vmFileInfo;
                    vmSpec.Files = fileInfo;

                    // k is the device key of the new SCSI controller; the new disk refers to it
                    // through ControllerKey, so the two must stay equal.
                    int k = 1;

                    VirtualDeviceConfigSpec scsiSpec = new VirtualDeviceConfigSpec();
                    scsiSpec.Operation = VirtualDeviceConfigSpecOperation.add;
                    VirtualLsiLogicController scsiCtrl = new VirtualLsiLogicController();
                    scsiCtrl.BusNumber = 0;
                    scsiSpec.Device = scsiCtrl;
                    scsiCtrl.Key = k;
                    scsiCtrl.SharedBus = VirtualSCSISharing.noSharing;

                    VirtualDevice ide = null;

                    // The IDE controller is found by the runtime type name of each default device;
                    // it is needed only to attach the CD-ROM.
                    for (int i = 0; i < defaultDevice.Length; i++)
                    {
                        if (defaultDevice[i].GetType().Name.Equals("VirtualIDEController"))
                        {
                            ide = defaultDevice[i];
                            break;
                        }
                    }

                    // Despite its name, diskSpec adds a floppy drive (key 3) backed by a host
                    // device name; the actual disk is diskSpecvRep below.
                    VirtualDeviceConfigSpec diskSpec = new VirtualDeviceConfigSpec();
                    diskSpec.Operation = VirtualDeviceConfigSpecOperation.add;
                    VirtualFloppy floppy = new VirtualFloppy();
                    VirtualFloppyDeviceBackingInfo flpBacking = new VirtualFloppyDeviceBackingInfo();
                    flpBacking.DeviceName = "/dev/fd0";
                    floppy.Backing = flpBacking;
                    floppy.Key = 3;
                    diskSpec.Device = floppy;

                    VirtualDeviceConfigSpec cdSpec = null;

                    // The CD-ROM is created only when an IDE controller exists, attached at unit 0
                    // of that controller with an ISO backing on the chosen datastore.
                    if (ide != null)
                    {
                        cdSpec = new VirtualDeviceConfigSpec();
                        cdSpec.Operation = VirtualDeviceConfigSpecOperation.add;

                        VirtualCdrom cdrom = new VirtualCdrom();

                        VirtualCdromIsoBackingInfo cdInfo = new VirtualCdromIsoBackingInfo();
                        cdInfo.Datastore = datastoreRef;
                        cdInfo.FileName = vmFileInfo + "testcd.iso";
                        cdrom.Backing = cdInfo;

                        cdrom.Key = 20;
                        cdrom.ControllerKey = ide.Key;

                        cdrom.UnitNumber = 0;
                        cdSpec.Device = cdrom;
                    }

                    // The disk file name carries only the datastore, like the VM path, and
                    // FileOperation create makes the server create a new disk file.
                    string datastorename = "[" + ds1 + "]";
                    VirtualDeviceConfigSpec diskSpecvRep = new VirtualDeviceConfigSpec();
                    diskSpecvRep.FileOperation = VirtualDeviceConfigSpecFileOperation.create;
                    diskSpecvRep.Operation = VirtualDeviceConfigSpecOperation.add;

                    VirtualDisk disk = new VirtualDisk();
                    VirtualDiskFlatVer2BackingInfo diskfileBacking = new VirtualDiskFlatVer2BackingInfo();
                    diskfileBacking.FileName = datastorename;
                    diskfileBacking.DiskMode = "persistent";


                    string provisionType = ProvisionType.Get(context);
                    // Lazy zeroed sets thin off and eager scrub off; eager zeroed sets thin off
                    // and eager scrub on; the default sets only thin on and leaves EagerlyScrub
                    // unset.
                    switch (provisionType)
                    {
                        case "Thick Provision Lazy Zeroed":
                            {
                                diskfileBacking.ThinProvisioned = false; // thick 
                                diskfileBacking.EagerlyScrub = false;
                                break;
                            }
                        case "Thick Provision Eager Zeroed":
                            {
                                diskfileBacking.ThinProvisioned = false; // thick 
                                diskfileBacking.EagerlyScrub = true; // eager zero 
                                break;
                            }
                        default:
                            {
                                diskfileBacking.ThinProvisioned = true; // thin
                                break;
                            }
                    }


                    // Disk sits at unit 0 of the SCSI controller with key k. Capacity example:
                    // DiskMB "20480" gives 20480 * 1024 = 20971520 KB; a non-numeric value throws
                    // FormatException here.
                    disk.Key = 0;
                    disk.ControllerKey = k;
                    disk.UnitNumber = 0;
                    disk.Backing = diskfileBacking;
                    disk.CapacityInKB = Convert.ToInt64(DiskMB.Get(context).Trim()) * 1024;
                    diskSpecvRep.Device = disk;


                    VirtualDeviceConfigSpec nic1Spec = new VirtualDeviceConfigSpec();

                    // Both branches add the same E1000 card with a generated MAC and key 4; they
                    // differ only in the backing device name, the found network or "dummy".
                    if (net != null)
                    {
                        nic1Spec.Operation = VirtualDeviceConfigSpecOperation.add;
                        VirtualEthernetCard nic1Card = new VirtualE1000();
                        VirtualEthernetCardNetworkBackingInfo nic1Backing = new VirtualEthernetCardNetworkBackingInfo();
                        nic1Backing.DeviceName = net;
                        nic1Card.AddressType = "generated";
                        nic1Card.Backing = nic1Backing;
                        nic1Card.Key = 4;
                        nic1Spec.Device = nic1Card;
                    }
                    else
                    {
                        nic1Spec.Operation = VirtualDeviceConfigSpecOperation.add;
                        VirtualEthernetCard nic1Card = new VirtualE1000();
                        VirtualEthernetCardNetworkBackingInfo nic1Backing = new VirtualEthernetCardNetworkBackingInfo();
                        nic1Backing.DeviceName = "dummy";
                        nic1Card.AddressType = "generated";
                        nic1Card.Backing = nic1Backing;
                        nic1Card.Key = 4;
                        nic1Spec.Device = nic1Card;
                    }

                    // Fixed slots: 0 SCSI controller, 1 floppy, 2 disk, then CD-ROM at 3 and NIC
                    // at 4 when an IDE controller was found, otherwise NIC at 3. The array length
                    // must match so no slot is left null.
                    VirtualDeviceConfigSpec[] deviceArray = null;

                    if (ide != null)
                    {
                        deviceArray = new VirtualDeviceConfigSpec[5];
                        deviceArray[3] = cdSpec;
                        deviceArray[4] = nic1Spec;
                    }
                    else
                    {
                        deviceArray = new VirtualDeviceConfigSpec[4];
                        deviceArray[3] = nic1Spec;
                    }
                    deviceArray[0] = scsiSpec;
                    deviceArray[1] = diskSpec;
                    deviceArray[2] = diskSpecvRep;
                    vmSpec.DeviceChange = deviceArray;
                    // vmName and vmDescription are passed as given, possibly null; vmName is also
                    // used afterwards to find the new VM.
                    vmSpec.Name = vmName.Get(context);
                    vmSpec.Annotation = vmDescription.Get(context);
                    vmSpec.MemoryMB = Convert.ToInt32(MemoryMB.Get(context).Trim());
                    vmSpec.NumCPUs = Convert.ToInt32(NumCpu.Get(context).Trim());
                    vmSpec.GuestId = GuestId.Get(context);

                    // With Wait true, the task is polled by calling getTaskInfo repeatedly until
                    // its state is success or error.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        ManagedObjectReference task = folder.CreateVM_Task(vmSpec, morpool, null);

                        // A fresh TaskInfo is primed as running so the loop runs at least once
                        // before the first real state is read.
                        TaskInfo taskInfo = new TaskInfo();

                        taskInfo.State = TaskInfoState.running;

                        while (taskInfo.State != TaskInfoState.success && taskInfo.State != TaskInfoState.error)
                        {
                            taskInfo = VSphere.getTaskInfo(connObj, task);
                        }

                        // A task ending in error carries its error here; its localized message
                        // becomes the exception text passed to the catch block.
                        if (taskInfo.Error != null)
                        {
                            throw new Exception(taskInfo.Error.LocalizedMessage);
                        }
                    }
                    else
                    {
                        folder.CreateVM(vmSpec, morpool, null);
                    }

                    // The folder view is fetched again because the earlier view was read before
                    // the VM existed and its ChildEntity list would not include it.
                    folder = (Folder)connObj.client.GetView(vmFolder, null);
                    ManagedObjectReference[] morarray = folder.ChildEntity;

                    // Only VirtualMachine children are compared, and by name case-insensitively;
                    // the first match sets Output. If none matches, Output keeps the host ID set
                    // earlier.
                    for (int j = 0; j < morarray.Length; j++)
                    {
                        if (morarray[j].Type == "VirtualMachine")
                        {
                            VirtualMachine childVm = (VirtualMachine)connObj.client.GetView(morarray[j], null);
                            if (childVm.Name.ToLower() == vmName.Get(context).ToLower())
                            {
                                Output.Set(context, morarray[j].Value);
                                break;
                            }
                        }
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", Output.Get(context), context);
                    }

                    // Reached only when every step above succeeded.
                    RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.CloseConnection(connection.Get(context), connObj);
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception's full text when there is one, so
                    // server-side fault details reach the tracked output.
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString = errorString + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorString, context);
                    // The error is always tracked, but it stops the workflow only when StopOnError
                    // is "Yes"; otherwise the activity ends normally with Output possibly unset or
                    // holding the host ID.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Depth-first search of an inventory child list for a host whose Name equals hostNm
        /// exactly (case-sensitive). Compute resources are searched through their Host lists,
        /// direct HostSystem entries are compared, and folders are searched recursively. The first
        /// match in list order wins, and null is returned when nothing matches.
        /// </summary>
        private static HostSystem GetHostItem(Classes.VMwareSVC.Connect connObj, string hostNm, ManagedObjectReference[] children)
        {
            HostSystem hostFound;

            foreach (ManagedObjectReference child in children)
            {
                if (child.Type.Equals("ClusterComputeResource") || child.Type.Equals("ComputeResource"))
                {
                    // Every host of the compute resource is fetched as a view before comparing
                    // names; Count and FirstOrDefault each enumerate the Select again, repeating
                    // the GetView calls.
                    var hosts = ((ComputeResource)connObj.client.GetView(child, null)).Host.Select(x => (HostSystem)connObj.client.GetView(x, null));
                    if (hosts.Count() != 0)
                    {
                        hostFound = hosts.FirstOrDefault(x => x.Name == hostNm);
                        if (hostFound != null)
                            return hostFound;
                    }
                }
                else if (child.Type.Equals("HostSystem"))
                {
                    HostSystem Host = (HostSystem)connObj.client.GetView(child, null);
                    if (Host.Name == hostNm)
                    {
                        return Host;
                    }
                }
                else if (child.Type.Equals("Folder"))
                {
                    ManagedObjectReference[] morChilds = ((Folder)connObj.client.GetView(child, null)).ChildEntity;
                    // The recursive result is returned only when non-null, so a miss in one folder
                    // lets the search continue with the next sibling.
                    hostFound = GetHostItem(connObj, hostNm, morChilds);
                    if (hostFound != null)
                    {
                        return hostFound;
                    }
                }
            }
            return null;
        }
    }
}
