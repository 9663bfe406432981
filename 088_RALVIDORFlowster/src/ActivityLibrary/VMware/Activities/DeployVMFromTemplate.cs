/*
 * Clones a template virtual machine into a new VM through the vSphere API, as a workflow activity
 * that finishes its work on a background thread. Execute reads the arguments and resolves a target
 * host from a cluster, a host address or ID, or the template's own host. It also resolves a
 * folder, resource pool, datastore, disk transformation, optional customization and, when the
 * template has no adapter, a new network adapter, and packs them into a clone spec. It then
 * creates a bookmark and hands the spec to DeployVMThread through BookmarkThread. That thread runs
 * the clone, optionally waits for it, sets Output to the new VM's ID, resumes the bookmark and
 * closes the connection.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Deploys a new VM from an existing template
    /// </summary>
    [Designer(typeof(DeployVMFromTemplateDesigner))]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("VM Deploy")]
    [CustomDescription("Deploys a new VM from an existing template")]

    public sealed class DeployVMFromTemplate : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults are to wait for the clone task, keep the source disk format, and add an E1000
        /// adapter when the template has none. _CanInduceIdle is set because Execute ends with a
        /// bookmark still open while the clone runs on another thread.
        /// </summary>
        public DeployVMFromTemplate()
        {
            _CanInduceIdle = true;
            Wait = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            // diskMode is an InArgument<string>, so assigning a string creates a literal argument
            // through the implicit conversion. 'Same as source' leaves the relocate transform
            // unset in Execute.
            diskMode = "Same as source";
            NetworkType = "E1000";
        }

        /// <summary>
        /// The connection for this activity
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// The Wait argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [DefaultValue("true")]
        public string Wait { get; set; }

        /// <summary>
        /// The name IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("New VM Name")]
        [Description("Specify a name for the new virtual machine")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// The NetworkType IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VM Network Type")]
        [Description("Choose the network adapter type for the virtual machine")]
        [RequiredArgument]
        [Editor(typeof(VMNetworkTypeEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [DefaultValue("")]
        public string NetworkType { get; set; }

        /// <summary>
        /// The NetworkName IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Network Name")]
        [Description("Enter the Network Name for the Ethernet Device. If left empty it will set the first network found in the current environment. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> NetworkName { get; set; }

        /// <summary>
        /// The PortGroupKey IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Port Group Key")]
        [Description("Specify the Port Group Key ID of the network adapter which you want to set for the new virtual machine. Only needed when dvPortGroup network type is selected. (Optional) Bind the value to the output 'PortGroupKey' from 'GetNetworkAdapterProperties' activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> PortGroupKey { get; set; }

        /// <summary>
        /// The locationID IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Folder ID")]
        [Description("Specify the ID of the folder where you want to place the new virtual machine. If no value is provided for both 'Folder ID' and 'Folder Fullpath' parameters, the new VM will be created in the same location as the initial Template")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> LocationID { get; set; }
        
        /// <summary>
        /// The customizationName IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Customization name")]
        [Description("Name of the customization you wish to apply (optional)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> customizationName { get; set; }
        
        /// <summary>
        /// The Host IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Host")]
        [Description("Specify the Host ip address or the Host ID where you want to create the new virtual machine  (optional)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> Host { get; set; }
        
        /// <summary>
        /// The datastore IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Datastore name")]
        [Description("Specify the Datastore name (optional)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> datastoreName { get; set; }
        
        /// <summary>
        /// The datacenterName IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Specify the datacenter name when using Host and Network Name parameters if a different network adapter is desired than the one from the template")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> datacenterName { get; set; }
        /// <summary>
        /// When non-empty, this wins over Host. Execute looks the cluster up under the datacenter
        /// path given by datacenterName and takes that cluster's first host.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [Description("Enter the name of the Cluster (only necessary if 'Host' parameter is empty)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> ClusterName { get; set; }
        /// <summary>
        /// The diskMode IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Disk Mode")]
        [Description("Choose from the drop down list the Disk Mode")]
        [Browsable(true)]
        [Editor(typeof(VMDiskModeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        public InArgument<string> diskMode { get; set; }

        /// <summary>
        /// The VM IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VM")]
        [Description("Choose an input template virtual machine (enter the ID of the VM or the output from a VM Get activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> VM { get; set; }
        
        /// <summary>
        /// The Location IN argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Folder Fullpath")]
        [Description("Specify the folder where you want to place the new virtual machine; 'Folder ID' parameter takes precedence over this parameter. If no value is provided for both 'Folder ID' and 'Folder Fullpath' parameters, the new VM will be created in the same location as the initial Template")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// The output argument for this activity
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output VM id")]
        [Description("Outputs the new virtual machine ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]

        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Execute the activity
        /// </summary>
        /// <param name="context">The activity context</param>
        /// <exception cref="Exception">Throws exception</exception>
        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns before any bookmark is created, so the workflow
            // continues at once and Output is left unset.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            string bookmarkId;
            // Any exception raised while preparing the spec lands in the catch at the end. That
            // catch drops the bookmark and either rethrows or only tracks the error, depending on
            // StopOnError.
            try
            {
                // The bookmark is created first. The background thread later reports through it
                // and resumes it, and the catch block removes it if preparation fails.
                bookmarkId = CreateBookmark(context);

                DateTime startCount = DateTime.Now;

                // Argument values are read here with the context because DeployVMThread receives
                // only plain values, never the context.
                string clonedName = vmName.Get(context);

                // Set only when the template lacks an adapter of the recognised kinds. It later
                // decides whether the clone spec carries the new NIC.
                bool addedNewNetworkAdapter = false;
                
                // connObj is the checked connection used for all calls. The raw input object is
                // kept separately because RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection needs both when the thread
                // finishes.
                VMwareSVC.Connect connObj = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                object connectionObj = connection.Get(context);
                ManagedObjectReference searchIndex = new ManagedObjectReference();
                // The search index from the connection's service content backs every
                // FindByInventoryPath and FindByIp call below.
                searchIndex = connObj.sic.searchIndex;

                TrackData("", "connection init complete", context);

                //validate and setup vm
                var vmRef = new ManagedObjectReference();
                vmRef.type = "VirtualMachine";
                // The VM input goes through getVMidFromCustomString to become the reference value.
                // A null or empty input then stops execution with the 'invalid' exception below.
                vmRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                {
                    throw new Exception("The specified Virtual Machine is invalid.");
                }
                TrackData("", "VM used for deploying: " + vmRef.Value, context);

                // Stays null unless ClusterName or Host resolve a host; in that case the
                // template's current host is used further down.
                ManagedObjectReference computedVMHost = null;

                // datacenterName is used as an inventory path to the datacenter. Its hostFolder
                // children are scanned for a ClusterComputeResource whose name equals ClusterName
                // exactly, case included.
                if (!String.IsNullOrEmpty(ClusterName.Get(context)))
                {
                    try
                    {
                        ManagedObjectReference datacenterInput = connObj.service.FindByInventoryPath(searchIndex, datacenterName.Get(context));
                        ManagedObjectReference hostFolder = (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, datacenterInput, "hostFolder");
                        ManagedObjectReference[] childEntities = (ManagedObjectReference[])VMwareSVC.getObjectProperty(connObj, hostFolder, "childEntity");
                        ManagedObjectReference Cluster = null;
                        foreach (ManagedObjectReference potentialCluster in childEntities)
                        {
                            if (potentialCluster.type.Equals("ClusterComputeResource"))
                            {
                                if (((string)VMwareSVC.getObjectProperty(connObj, potentialCluster, "name")).Equals(ClusterName.Get(context)))
                                {
                                    Cluster = potentialCluster;
                                    break;
                                }
                            }
                        }

                        // The cluster's first host is chosen: for a cluster holding hosts h1 and
                        // h2, h1 becomes the target. Any exception in this block, such as one from
                        // an empty host array, is replaced by the generic message below, and the
                        // original detail is lost.
                        computedVMHost = ((ManagedObjectReference[])VMwareSVC.getObjectProperty(connObj, Cluster, "host"))[0];
                        TrackData("", "computed VM host: " + computedVMHost.Value, context);
                    }
                    catch
                    {
                        throw new Exception("No Host could be found on the specified Cluster");
                    }
                }
                else if (!string.IsNullOrWhiteSpace(Host.Get(context)))
                {
                    // Host is consulted only when ClusterName is empty, and whitespace-only text
                    // counts as empty. It is first tried as an IP address via FindByIp inside the
                    // datacenter. When that yields null, the input itself becomes the HostSystem
                    // ID, so 'host-42' gives {HostSystem, host-42} without any existence check.
                    try
                    {
                        ManagedObjectReference datacenterInput = connObj.service.FindByInventoryPath(searchIndex, datacenterName.Get(context));
                        computedVMHost = connObj.service.FindByIp(searchIndex, datacenterInput, Host.Get(context), false);
                        if (computedVMHost == null)
                        {
                            computedVMHost = new ManagedObjectReference();
                            computedVMHost.type = "HostSystem";
                            computedVMHost.Value = Host.Get(context);
                        }

                        TrackData("", "computed VM host: " + computedVMHost.Value, context);
                    }
                    catch
                    {
                        throw new Exception("The specified Host could not be found. ");
                    }
                }

                //The folder is taken from the Folder ID, else from the Folder Fullpath,
                //else the VM is created in the template location

                var vmFolderRef = new ManagedObjectReference();

                // LocationID is used verbatim as a Folder ID, with no lookup. Location is resolved
                // as an inventory path. Otherwise the template's parent, the folder that holds it,
                // is reused.
                if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                {
                    vmFolderRef.type = "Folder";
                    vmFolderRef.Value = LocationID.Get(context);
                }
                else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                {
                    vmFolderRef = connObj.service.FindByInventoryPath(searchIndex, Location.Get(context));
                }
                else
                {
                    vmFolderRef = (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, vmRef, "parent");
                }

                TrackData("", "new VM folder: " + vmFolderRef.Value, context);

                //create the clonespec and relocatespec
                VirtualMachineCloneSpec cloneSpec = new VirtualMachineCloneSpec();
                VirtualMachineRelocateSpec relocateSpec = new VirtualMachineRelocateSpec();
                VirtualMachineConfigInfo vmConfigInfo = (VirtualMachineConfigInfo)VMwareSVC.getObjectProperty(connObj, vmRef, "config");
                // The runtime info supplies the host the template is registered on, which is the
                // fallback target when no host was resolved above.
                VirtualMachineRuntimeInfo vmRuntimeInfo = (VirtualMachineRuntimeInfo)VMwareSVC.getObjectProperty(connObj, vmRef, "runtime");

                TrackData("", "computer vmConfigInfo and vmRuntimeInfo - " + vmRuntimeInfo.host.Value, context);

                var nicSpec = new VirtualDeviceConfigSpec();

                if (computedVMHost == null)
                {
                    computedVMHost = vmRuntimeInfo.host;
                }

                if (computedVMHost == null)
                {
                    throw new Exception("Host not found for the template");
                }
                else
                {
                    // The host's parent is its compute resource. Only a standalone ComputeResource
                    // or a ClusterComputeResource is accepted, since both expose the resourcePool
                    // and environmentBrowser read below; any other type ends with the exception at
                    // the end of this branch.
                    var parentComputeResource = (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, computedVMHost, "parent");
                    TrackData("", "hostParentRef: " + parentComputeResource.Value, context);
                    if (parentComputeResource.type.CompareTo("ComputeResource") == 0
                        || parentComputeResource.type.CompareTo("ClusterComputeResource") == 0)
                    {
                        //get the resource pool from the host parent
                        var rp = (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, parentComputeResource, "resourcePool");
                        if (rp == null)
                        {
                            throw new Exception("Resource pool not found for the template");
                        }

                        // The clone goes into the compute resource's root pool. For a cluster, the
                        // VM therefore lands in the cluster's pool even when a specific host was
                        // named.
                        relocateSpec.pool = rp;
                        TrackData("", "resource pool: " + rp.Value, context);

                        //get the datastore from the systems environmental browser
                        var computedDataStore = new ManagedObjectReference();
                        var envBrowserMor =
                            (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, parentComputeResource, "environmentBrowser");

                        TrackData("", "envBrowserMor: " + envBrowserMor.Value, context);

                        // QueryConfigTarget on the environment browser, scoped to the chosen host,
                        // describes what that host offers. Only its datastore count is logged
                        // here; the network and port group helpers issue their own queries.
                        ConfigTarget ctarget = connObj.service.QueryConfigTarget(envBrowserMor, computedVMHost);
                        TrackData("", "configTarget datastore count: " + ctarget.datastore.Length, context);

                        //check to see if the virtualMachine has a network adapter
                        if (!hasNetworkAdapter(connObj, vmRef))
                        {
                            // A new adapter is built only when the template has none of the four
                            // recognised kinds. If PortGroupKey is given, it selects a distributed
                            // port group backing. Otherwise a standard network backing is chosen
                            // by NetworkName, falling back to the host's first network.
                            addedNewNetworkAdapter = true;
                            VirtualEthernetCard eth = createEthernetCard(NetworkType);

                            VirtualDeviceBackingInfo nicBacking;

                            if (!String.IsNullOrEmpty(PortGroupKey.Get(context)))
                            {
                                var portGroup = this.getPortGroup(connObj, searchIndex, computedVMHost, PortGroupKey.Get(context));
                                nicBacking = getPortGroupBackingInfo(portGroup);
                                TrackData("", "computed port group : " + portGroup.portgroupName, context);
                            }
                            else
                            {
                                var networkConnection = this.getNetworkConnection(connObj, searchIndex, computedVMHost, NetworkName.Get(context));
                                nicBacking = getNetworkBackingInfo(networkConnection);
                                TrackData("", "computed network name : " + networkConnection.name, context);
                            }

                            // The spec adds a device rather than editing an existing one. Its
                            // connect settings are filled in once the clone spec exists.
                            nicSpec.device = eth;
                            nicSpec.device.backing = nicBacking;
                            nicSpec.operation = VirtualDeviceConfigSpecOperation.add;
                            nicSpec.operationSpecified = true;
                        }

                        //get the datastores from the host or configtarget can ignore the cluster
                        dynamic computedDatastores = null;
                        if (computedVMHost == null)
                        {
                            computedDatastores = ctarget.datastore;
                        }
                        else
                        {
                            // The host's datastore property yields references. Each one is handled
                            // by the else branch of the loop, which fetches its summary.
                            computedDatastores = VMwareSVC.getObjectProperty(connObj, computedVMHost, "datastore");
                        }

                        ////look up the datastore
                        foreach (var dsItem in computedDatastores)
                        {
                            // Items may be config-target entries or plain references, so both
                            // shapes are handled. A match needs an accessible datastore whose name
                            // equals datastoreName exactly, and the first match is put into
                            // relocateSpec.
                            if (dsItem is VirtualMachineDatastoreInfo)
                            {
                                var ds = ((VirtualMachineDatastoreInfo)dsItem).datastore;
                                if (ds.accessible && datastoreName.Get(context) == ds.name)
                                {
                                    TrackData("", "datastore found: " + ds.datastore.Value, context);
                                    computedDataStore = ds.datastore;
                                    relocateSpec.datastore = computedDataStore;
                                    break;
                                }
                            }
                            else
                            {
                                var ds = (DatastoreSummary)VMwareSVC.getObjectProperty(connObj, dsItem, "summary");
                                if (ds.accessible && datastoreName.Get(context) == ds.name)
                                {
                                    TrackData("", "datastore found: " + ds.datastore.Value, context);
                                    computedDataStore = ds.datastore;
                                    relocateSpec.datastore = computedDataStore;
                                    break;
                                }
                            }
                        }

                        //if the ds was not set then just use the first one
                        if (relocateSpec.datastore == null && computedDatastores != null)
                        {
                            if (computedVMHost == null)
                            {
                                relocateSpec.datastore = computedDatastores[0].datastore.datastore;
                            }
                            else
                            {
                                //take the first datastore of the host
                                var d = (DatastoreSummary)VMwareSVC.getObjectProperty(connObj, computedDatastores[0], "summary");
                                relocateSpec.datastore = d.datastore;
                            }
                        }
                    }

                    else
                    {

                        throw new Exception("Parent of Host system was not of type ComputeResource");
                    }
                }

                //xform
                switch (diskMode.Get(context))
                {
                    // Only the two named choices set a transform: 'Thin provisioned format' maps
                    // to sparse and 'Thick format' to flat. 'Same as source', null and any other
                    // text leave transform unset, so the source disk format is kept.
                    case "Thin provisioned format":
                        relocateSpec.transform = VirtualMachineRelocateTransformation.sparse;
                        break;
                    case "Thick format":
                        relocateSpec.transform = VirtualMachineRelocateTransformation.flat;
                        break;
                    case "Same as source":
                        break;
                    default:
                        break;
                }

                TrackData("", "disk type computed..", context);

                //use the customization.
                if (customizationName.Get(context) != null && customizationName.Get(context) != string.Empty)
                {
                    // The named spec is fetched from the customization spec manager and applied to
                    // the clone. An empty name means no guest customization.
                    CustomizationSpecItem csi = connObj.service.GetCustomizationSpec(connObj.sic.customizationSpecManager, customizationName.Get(context));
                    cloneSpec.customization = csi.spec;
                }

                TrackData("", "customizations computed..", context);

                // The clone is left powered off and is created as a normal VM, not as a template.
                cloneSpec.location = relocateSpec;
                cloneSpec.powerOn = false;
                cloneSpec.template = false;

                VirtualMachineConfigSpec newConfig = new VirtualMachineConfigSpec();

                // deviceChange always has exactly one slot, and it holds the new adapter only when
                // one was built above.
                newConfig.deviceChange = new VirtualDeviceConfigSpec[1];
                cloneSpec.config = newConfig;

                if (addedNewNetworkAdapter)
                {
                    newConfig.deviceChange[0] = nicSpec;
                    // The adapter is set to connect at power-on, to be connected now, and to let
                    // the guest change its connection state.
                    cloneSpec.config.deviceChange[0].device.connectable = new VirtualDeviceConnectInfo();
                    cloneSpec.config.deviceChange[0].device.connectable.startConnected = true;
                    cloneSpec.config.deviceChange[0].device.connectable.allowGuestControl = true;
                    cloneSpec.config.deviceChange[0].device.connectable.connected = true;
                }

                TrackData("", "Deploying is starting...", context);

                // The captured values travel to the thread instead of the context. Execute returns
                // right after scheduling it, while the bookmark stays open.
                BookmarkThread(context.WorkflowInstanceId, bookmarkId, () => { DeployVMThread(startCount, clonedName, connectionObj, connObj, vmRef, vmFolderRef,
                    cloneSpec, bookmarkId); });
            }
            catch (Exception exc)
            {
                // Bookmarks are cleared so the workflow doesn't wait on a thread that was never
                // started.
                context.RemoveAllBookmarks();
                var err = "An error has occurred. The error is \"" + exc.Message + "\"";
                // The inner exception's full ToString text is appended, not only its message, to
                // keep the stack detail.
                if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                {
                    err = err + "\nAdditional error info: \"" + exc.InnerException + "\"";
                }
                // Track the error.
                TrackData("", err, context);

                // When StopOnError isn't Yes, the error is only tracked and the activity completes
                // without setting Output.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(err);
                }
            }
        }

        /// <summary>
        ///     The maind thread of the activity which can be started with or without waiting.
        /// </summary>
        private void DeployVMThread(DateTime startCount, string clonedName, object inputConnection, VMwareSVC.Connect connObj,
            ManagedObjectReference vmRef, ManagedObjectReference vmFolderRef, VirtualMachineCloneSpec cloneSpec,
            string bookmarkId)
        {
            // This runs off the workflow thread, so all reporting goes through the Bookmark
            // methods keyed by bookmarkId rather than through a context.
            try
            {
                TaskInfo info = new TaskInfo();
                // Wait is compared with the string form of the True enum member. Any other value
                // starts the clone without polling it.
                if (Wait.Equals(TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()))
                {
                    var task = connObj.service.CloneVM_Task(vmRef, vmFolderRef, clonedName, cloneSpec);
                    info.state = TaskInfoState.running;
                    // Polls the task info until the server reports success or error. Each
                    // iteration is a server round trip.
                    while (info.state != TaskInfoState.success && info.state != TaskInfoState.error)
                    {
                        info = VMwareSVC.getTaskInfo(connObj, task);
                    }
                    ;
                }
                else
                {
                    // The clone is started asynchronously and not watched. info keeps the values
                    // of a newly constructed TaskInfo.
                    connObj.service.CloneVM_TaskAsync(vmRef, vmFolderRef, clonedName, cloneSpec);
                }


                // On failure, the server's localized message is tracked, and with StopOnError Yes
                // it is thrown through the bookmark. Otherwise the bookmark is still resumed
                // further down.
                if (info.state == TaskInfoState.error)
                {
                    BookmarkTrackData(bookmarkId, info.error.localizedMessage);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        BookmarkThrowException(bookmarkId, new Exception(info.error.localizedMessage));
                    }
                }
                else
                {
                    BookmarkTrackData(bookmarkId, "Deploying completed.");

                    // The new VM is found by name among the target folder's children, because the
                    // task result isn't read here. Element 0 of getProperties is taken as
                    // config.name, the first property requested. The comparison ignores case, so
                    // 'Web01' matches 'web01'.
                    var virtualMachines = (ManagedObjectReference[])VMwareSVC.getObjectProperty(connObj, vmFolderRef, "childEntity");

                    string ouputVm = "";
                    for (int i = 0; i < virtualMachines.Length; i++)
                    {
                        if (virtualMachines[i].type == "VirtualMachine" && VMwareSVC.getProperties(connObj, virtualMachines[i], new[] { "config.name", "config.template" })[0].ToString().ToLower() == clonedName.ToLower())
                        {
                            BookmarkTrackData(bookmarkId, "new deployed VM was found & the ID was sent to the output..");
                            ouputVm = virtualMachines[i].Value;
                            BookmarkSetValue(bookmarkId, Output, virtualMachines[i].Value);
                            break;
                        }
                    }
                    // ouputVm stays empty when no child matched, and that empty value is what gets
                    // tracked.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        BookmarkTrackDataWithTitle(bookmarkId, "Output", ouputVm);
                    }
                }

                DateTime endCount = DateTime.Now;
                double resultSeconds = (endCount - startCount).Milliseconds / 1000.0;
                long resultMiliSeconds = (endCount - startCount).Seconds;
                // Resuming lets the workflow move on. It happens after Output is set, so later
                // activities see the new ID.
                ResumeBookmark(bookmarkId);
            }
            catch (Exception exception)
            {
                // Exceptions on this thread are forwarded through the bookmark rather than thrown
                // out of the thread.
                BookmarkThrowException(bookmarkId, exception);
            }
            finally
            {
                // The connection is closed in every outcome, using both the raw input object and
                // the checked connection.
                RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(inputConnection, connObj);
            }
        }

        /// <summary>
        /// Reads config.hardware and reports whether any device is a Vmxnet3, Vmxnet, Vmxnet2 or
        /// E1000 card; other adapter types such as PCNet32 don't count. A failed property read
        /// returns false, which makes Execute add a new adapter.
        /// </summary>
        bool hasNetworkAdapter(VMwareSVC.Connect connObj, ManagedObjectReference vmRef)
        {
            try
            {
                return ((VirtualHardware)VMwareSVC.getObjectProperty(connObj, vmRef, "config.hardware")).device.Any(
                    x => x is VirtualVmxnet3
                         || x is VirtualVmxnet
                         || x is VirtualVmxnet2
                         || x is VirtualE1000
                    );
            }
            catch
            {
                return false;
            }
        }

        VirtualEthernetCard createEthernetCard(string adapterType)
        {
            VirtualEthernetCard card;
            // Maps the NetworkType text chosen in the designer to a card class. Unknown text and
            // 'E1000' both yield E1000, and 'Flexible' yields PCNet32.
            switch (adapterType)
            {
                case "E1000":
                    card = new VirtualE1000();
                    break;
                case "VMXNET 3":
                    card = new VirtualVmxnet3();
                    break;
                case "VMXNET 2 (enhanced)":
                    card = new VirtualVmxnet2();
                    break;
                case "Flexible":
                    card = new VirtualPCNet32();
                    break;
                default:
                    card = new VirtualE1000();
                    break;
            }
            // The MAC address is left for the server to generate, and the device key is a fixed
            // value.
            card.addressType = "generated";
            card.key = 4;
            return card;
        }

        /// <summary>
        /// Set a network backing info.
        /// </summary>
        /// <param name="vmi">
        /// The <see cref="VirtualMachineNetworkInfo"/>.
        /// </param>
        /// <returns>
        /// The <see cref="VirtualEthernetCardNetworkBackingInfo"/>.
        /// </returns>
        VirtualEthernetCardNetworkBackingInfo getNetworkBackingInfo(VirtualMachineNetworkInfo vmi)
        {
            // deviceName carries the network name, and network carries the network reference from
            // the config-target entry.
            var result = new VirtualEthernetCardNetworkBackingInfo
            {
                deviceName = vmi.name,
                network = vmi.network.network,
            };

            // Auto-detect is turned on only for an unnamed network. useAutoDetectSpecified is set
            // in both cases, so for a named network the flag is serialized as false.
            if (string.IsNullOrEmpty(vmi.name))
            {
                result.useAutoDetect = true;
            }

            result.useAutoDetectSpecified = true;
            return result;
        }

        /// <summary>
        /// Creates the distributed virtual port backing info for a port group.
        /// </summary>
        /// <param name="port">
        /// The port group.
        /// </param>
        /// <returns>
        /// The <see cref="VirtualEthernetCardDistributedVirtualPortBackingInfo"/>.
        /// </returns>
        static VirtualEthernetCardDistributedVirtualPortBackingInfo getPortGroupBackingInfo(DistributedVirtualPortgroupInfo port)
        {
            // The port connection names only the port group key and its switch UUID; no specific
            // port key is set.
            var result = new VirtualEthernetCardDistributedVirtualPortBackingInfo();
            var portConn = new DistributedVirtualSwitchPortConnection();
            portConn.portgroupKey = port.portgroupKey;
            portConn.switchUuid = port.switchUuid;
            result.port = portConn;
            return result;
        }

        /// <summary>
        /// Retrieve the port group with the given key from the host's config target.
        /// </summary>
        ///<param name="portGroupKey">The port group key.</param>
        ///<param name="hostRef">The hostRef.</param>
        ///<param name="searchIndex">The managed object reference to the search index</param>
        ///<param name="connObj">The connection object</param>
        /// <returns>
        /// The <see cref="DistributedVirtualPortgroupInfo"/>.
        /// </returns>
        DistributedVirtualPortgroupInfo getPortGroup(VMwareSVC.Connect connObj, ManagedObjectReference searchIndex, ManagedObjectReference hostRef, string portGroupKey)
        {
            // port starts empty with a null portgroup, and the check after the loop uses that as
            // the 'not found' marker.
            var port = new DistributedVirtualPortgroupInfo();

            // As in Execute, the config target is reached through the host's parent compute
            // resource and its environment browser, and the query is issued anew.
            ManagedObjectReference parent = (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, hostRef, "parent");
            ManagedObjectReference enviBrowser = (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, parent, "environmentBrowser");
            ConfigTarget cfg = connObj.service.QueryConfigTarget(enviBrowser, hostRef);

            if (cfg.distributedVirtualPortgroup != null)
            {
                foreach (DistributedVirtualPortgroupInfo pg in cfg.distributedVirtualPortgroup)
                {
                    // Entries without a portgroup reference are skipped, and the key comparison is
                    // exact and case-sensitive.
                    if (pg.portgroup != null)
                    {
                        if (pg.portgroupKey.Equals(portGroupKey))
                        {
                            port = pg;
                            break;
                        }
                    }
                }
            }
            if (port.portgroup == null)
            {
                throw new Exception("Port group could not be found");
            }
            return port;
        }

        /// <summary>
        /// The get network connection.
        /// </summary>
        /// <param name="connObj">The connection object</param>
        /// <param name="searchIndex">The virtual managed object reference of the search index (can be obtained using GetSearchIndexObjectRef activity</param>
        /// <param name="hostRef">The virtual machine host reference.</param>
        /// <param name="networkName">The network name.</param>
        /// <returns>
        /// The <see cref="VirtualMachineNetworkInfo"/>.
        /// </returns>
        VirtualMachineNetworkInfo getNetworkConnection(VMwareSVC.Connect connObj, ManagedObjectReference searchIndex, ManagedObjectReference hostRef, string networkName)
        {
            // get a reference to the environment browser.
            var parent = (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, hostRef, "parent");

            var enviBrowser = (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, parent, "environmentBrowser");

            ConfigTarget cfgTarget = connObj.service.QueryConfigTarget(enviBrowser, hostRef);

            // find the matching network in the configtarget.
            if (cfgTarget.network != null)
            {
                // Returns the first entry whose network name equals networkName exactly. A null or
                // unmatched name falls through to the first network the host offers.
                for (var i = 0; i < cfgTarget.network.Length; i++)
                {
                    if (cfgTarget.network[i].network.name.Equals(networkName))
                    {
                        return cfgTarget.network[i];
                    }
                }
            }

            // With no networks listed, null is returned, and building the backing in Execute then
            // throws, ending in its error handler.
            return cfgTarget.network.FirstOrDefault();
        }
    }
}
