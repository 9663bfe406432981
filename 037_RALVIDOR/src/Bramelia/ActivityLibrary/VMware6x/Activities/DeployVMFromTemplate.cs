/*
 * Clones a new virtual machine from a template VM through the VIM API and returns the new VM's ID
 * as a workflow output. Execute resolves the inputs in order: the connection, the template, the
 * target host (cluster first, then host), the destination folder, the resource pool, the datastore
 * and disk locators, an optional customization spec, and a network card when the template has
 * none. It then hands the finished clone spec to DeployVMThread through BookmarkThread and
 * returns, leaving the activity waiting on the bookmark it created at the start. DeployVMThread
 * runs the clone, finds the new VM by name in the destination folder, sets Output, closes the
 * connection and resumes the bookmark. If Execute fails, it removes its bookmarks and logs the
 * error, and rethrows only when StopOnError is Yes. Failures on the background thread are reported
 * through BookmarkThrowException.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMware.Vim;
using Microsoft.CSharp.RuntimeBinder;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    #region Workflow
    //Name and Icon that will be shown in treeview.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("VM Deploy")]
    [CustomDescription("Deploys a new VM from an existing template")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]



    //Name of designer(UI).
    [Designer(typeof(DeployVMFromTemplateDesigner))]
    #endregion
    public sealed class DeployVMFromTemplate : RALVIDORActivityBase
    {

        #region Arguments

        #region Input

        /// <summary>
        /// Typed as Object so either a connection from a connect activity or another accepted value
        /// can be bound. Execute converts it with Utils.PersistanceConnectionCheck and also keeps
        /// the raw value, which it hands to CloseConnection after the clone.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        //Editor designer
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]

        [Browsable(true)]
        public string Wait { get; set; }



        /// <summary>
        /// Used both as the clone's name in the clone call and, compared case-insensitively, to
        /// find the new VM among the folder's children afterwards.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New VM Name")]
        [Description("Specify a Name for the new virtual machine")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        //Editor designer
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Network Type")]
        [Description("Choose the Network adapter type for the virtual machine")]
        [Editor(typeof(VMNetworkTypeEditor), typeof(PropertyValueEditor))]

        [Browsable(true)]
        public string NetworkType { get; set; }

        /// <summary>
        /// Read only when the template has no network adapter and PortGroupKey is empty. It is
        /// matched exactly and case-sensitively against the host's network names; with no match,
        /// including an empty value, the first network the host reports is used.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Network Name")]
        [Description("Enter the Network Name for the Ethernet Device. If left empty it will set the first Network found in the current environment. ")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NetworkName { get; set; }

        /// <summary>
        /// Read only when the template has no network adapter. When non-empty it takes precedence
        /// over NetworkName, and it must equal a port group key in the host's config target,
        /// otherwise getPortGroup throws.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Port Group Key")]
        [Description("Specify the Port Group Key ID of the Network adapter which you want to set for the new virtual machine. Only needed when dvPortGroup Network type is selected. (Optional) Bind the value to the output 'PortGroupKey' from 'GetNetworkAdapterProperties' activity")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PortGroupKey { get; set; }


        /// <summary>
        /// Used as the folder's managed object ID as given, with no lookup, so a wrong ID only
        /// surfaces when the server processes the clone.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Folder ID")]
        [Description("Specify the ID of the folder where you want to place the new virtual machine. If no value is provided for both 'Folder ID' and 'Folder Fullpath' parameters, the new VM will be created in the same location as the initial Template")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Looked up by name in the server's customization spec manager; when empty, no
        /// customization is attached.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Customization Name")]
        [Description("Name of the customization you wish to apply (optional)")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> customizationName { get; set; }

        /// <summary>
        /// Ignored when ClusterName is set. The value is first tried as an IP address within the
        /// datacenter; if that finds nothing, it is taken as a HostSystem ID.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Host")]
        [Description("Specify the Host ip address or the Host ID where you want to create the new virtual machine  (optional)")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Host { get; set; }


        /// <summary>
        /// Matched exactly against the names of accessible datastores on the target host; if none
        /// matches, the same value is tried as a storage pod name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datastore Name")]
        [Description("Specify the Datastore Name (optional)")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> datastoreName { get; set; }

        /// <summary>
        /// Resolved as an inventory path and used to scope both the cluster lookup and the host IP
        /// lookup.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Specify the datacenter name when using Host and Network Name parameters if a different network adapter is desired than the one from the template")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> datacenterName { get; set; }

        /// <summary>
        /// When set, the first host listed by the cluster becomes the clone's host, and the Host
        /// input is ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [Description("Enter the Name of the Cluster (only necessary if 'Host' parameter is empty)")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClusterName { get; set; }

        //Editor designer
        [ShowDropDownAttribute(true)]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Disk Mode")]
        [Description("Choose from the drop down list the Disk Mode")]
        [Editor(typeof(VMDiskModeEditor), typeof(ExtendedPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> diskMode { get; set; }

        

        /// <summary>
        /// Accepts an ID or a custom string, which VMwareSVC.getVMidFromCustomString turns into the
        /// VirtualMachine ID.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM")]
        [Description("Choose an input template virtual machine (enter the ID of the VM or the output from a VM Get activity)")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Resolved as an inventory path; used only when LocationID is empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Folder Fullpath")]
        [Description("Specify the folder where you want to place the new virtual machine; 'Folder ID' parameter takes precedence over this parameter. If no value is provided for both 'Folder ID' and 'Folder Fullpath' parameters, the new VM will be created in the same location as the initial Template")]
        [Browsable(true)]
        //Editor designer
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        #endregion

        #region Output
        /// <summary>
        /// Written from the background thread through BookmarkSetValue; it stays unset if no VM in
        /// the destination folder has the requested name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output VM id")]
        [Description("Outputs the new virtual machine ID")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

       

        #endregion



        /// <summary>
        /// Sets the defaults that the property editors show and that Execute falls back on when a
        /// workflow leaves these properties untouched.
        /// </summary>
        public DeployVMFromTemplate()
        {
            // Set to true because Execute ends by leaving the activity waiting on a bookmark that
            // DeployVMThread later resumes.
            _CanInduceIdle = true;
            // Stored as the exact string form of the True value, because DeployVMThread decides
            // whether to poll by comparing Wait against that same string.
            Wait = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            // The string converts to a literal argument, and it must equal one of the case labels
            // in the disk-mode switch in Execute; "Same as source" selects thin provisioning
            // there.
            diskMode = "Same as source";
            // Matches the first case in createEthernetCard; it only matters when a card has to be
            // added to a template without one.
            NetworkType = "E1000".ToString();
        }




        #region Workflow Execution code
        //Execute method.

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, the activity does nothing: no bookmark, no clone, and
            // Output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The bookmark is created before any server call, so every failure below can
                    // be cleaned up with RemoveAllBookmarks; its ID identifies this run to all
                    // Bookmark* calls on the background thread.
                    String bookmarkId = CreateBookmark(context);
                    // Start of the benchmark interval; it covers input resolution as well as the
                    // clone itself.
                    DateTime startCount = DateTime.Now;

                    String clonedName = (String)vmName.Get(context);
                    bool networkReconfig = false;
                    // The converted connection object is used for all server calls, and the raw
                    // argument value from the next line is kept so the two can be passed together
                    // to CloseConnection.
                    VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    object connectionObj = connection.Get(context);
                    TrackData("", "connection init complete", context);

                    // Only the managed object reference is built here; GetView then fetches the
                    // template's properties, and its Config, Runtime and Parent are read later.
                    ManagedObjectReference vmMor = new ManagedObjectReference { Type = "VirtualMachine", Value = VMwareSVC.getVMidFromCustomString(VM.Get(context)) };
                    VirtualMachine vm = (VirtualMachine)connObj.client.GetView(vmMor, null);
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    TrackData("", "VM used for deploying: " + vmMor.Value, context);

                    // Stays null when neither ClusterName nor Host is given; it is then filled
                    // with the host that runs the template.
                    ManagedObjectReference host = null;
                    // ** clusterName takes priority over host **
                    if (!string.IsNullOrEmpty(ClusterName.Get(context)))
                    {
                        // Any failure in the cluster lookup, such as a missing cluster or one with
                        // no hosts so Host[0] fails, is replaced by the generic message below, and
                        // the original exception is not passed on as InnerException.
                        try
                        {
                            ManagedObjectReference dcmor = VMwareSVC.findManagedObjectReferenceByPath(connObj.client, datacenterName.Get(context));
                            host = ((ComputeResource)VMWareRepo.getClusterComputeResourceFromName(connObj, ClusterName.Get(context), dcmor)).Host[0];
                            TrackData("", "computed VM host: " + host.Value, context);
                        }
                        catch
                        {
                            throw new Exception("No Host could be found on the specified Cluster");
                        }
                    }

                    else if (!String.IsNullOrWhiteSpace(Host.Get(context)))
                    {
                        try
                        {
                            ManagedObjectReference dcmor = VMwareSVC.findManagedObjectReferenceByPath(connObj.client, datacenterName.Get(context));
                            // Looks the input up as an IP address among the datacenter's hosts; a
                            // null result means it was not an IP the server knows.
                            host = VMwareSVC.findByIp(connObj.client, dcmor, Host.Get(context), false);

                            // Fallback that treats the input as a host ID; for example, an input
                            // such as host-42 becomes a HostSystem reference with value host-42.
                            // It is not checked here, so a bad ID fails later at the host GetView,
                            // outside this try.
                            if (host == null)
                            {
                                host = new ManagedObjectReference();
                                host.Type = "HostSystem";
                                host.Value = Host.Get(context);
                            }

                            TrackData("", "computed VM host: " + host.Value, context);
                        }
                        catch
                        {
                            throw new Exception("The specified Host could not be found. ");
                        }


                    }


                    // Folder precedence is LocationID, then the Location path, then the template's
                    // own parent folder.
                    ManagedObjectReference vmFolderRef = new ManagedObjectReference();
                    //if folder id is specified, it will take priority over folder fullpath
                    if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                    {
                        vmFolderRef.Type = "Folder";
                        vmFolderRef.Value = LocationID.Get(context);

                    }
                    //folder fullpath
                    else if (Location.Get(context) != null && Location.Get(context) != String.Empty)
                    {
                        vmFolderRef = VMwareSVC.findManagedObjectReferenceByPath(connObj.client, Location.Get(context));
                    }
                    //else, set the same location as the initial template
                    else {
                        // With no folder input, the clone is placed next to the template.
                        vmFolderRef = vm.Parent;
                    }
                    TrackData("", "new VM folder: " + vmFolderRef.Value, context);



                    //use these below variabes to clone the virtual machine
                    VirtualMachineCloneSpec cloneSpec = new VirtualMachineCloneSpec();
                    // Collects the target resource pool, datastore and per-disk locators; it is
                    // attached to the clone spec as its Location.
                    VirtualMachineRelocateSpec relocSpec = new VirtualMachineRelocateSpec();
                    VirtualMachineConfigInfo vmConfigInfo = vm.Config;
                    VirtualMachineRuntimeInfo vmRuntimeInfo = vm.Runtime;

                    TrackData("", "computer vmConfigInfo and vmRuntimeInfo - " + vmRuntimeInfo.Host.Value, context);

                    VirtualDeviceConfigSpec nic = new VirtualDeviceConfigSpec();

                    // set the destination host for the clone
                    if (host == null)
                    {
                        // With no cluster or host input, the clone goes to the host where the
                        // template is registered.
                        host = vmRuntimeInfo.Host;
                    }

                    if (host == null)
                    {
                        throw new Exception("Host not found for the template");
                    }

                    // The host's Parent is the compute resource or cluster that owns the resource
                    // pool and the environment browser used below.
                    HostSystem hs = (HostSystem)connObj.client.GetView(host, null);
                    ManagedObjectReference hostParentRef = hs.Parent;

                    TrackData("", "hostParentRef: " + hostParentRef.Value, context);

                    // Test if parent of host is of type compute resource
                    // Get the resource pool of the host
                    if (hostParentRef.Type.CompareTo("ComputeResource") == 0 || hostParentRef.Type.CompareTo("ClusterComputeResource") == 0)
                    {
                       // Declared dynamic because the view is either a ComputeResource or a
                       // ClusterComputeResource; both properties read below are resolved at run
                       // time by name.
                       dynamic hostParent = connObj.client.GetView(hostParentRef, null);
                        ManagedObjectReference poolMor = hostParent.ResourcePool;
                        // Execute stops with an exception instead of leaving the pool unset.
                        if (poolMor == null)
                        {
                            throw new System.Exception("Resource pool not found for the template");
                        }

                        relocSpec.Pool = poolMor; // an absent Pool element defaults to the source's resource pool

                        TrackData("", "resource pool: " + poolMor.Value, context);


                        // Its Value starts null and is set only when a datastore is chosen, so the
                        // storage pod check below uses a null Value to mean that no name matched.
                        ManagedObjectReference dataStoreMor = new ManagedObjectReference();

                        // Get the environment browser for the host
                        // The environment browser contains hardware-specific info for the host
                        ManagedObjectReference envBrowserMor = hostParent.EnvironmentBrowser;
                        TrackData("", "envBrowserMor: " + envBrowserMor.Value, context);

                        // The environment browser's QueryConfigTarget lists the datastores,
                        // networks and distributed port groups that are visible to the chosen
                        // host.
                        EnvironmentBrowser envBrowser = (EnvironmentBrowser)connObj.client.GetView(envBrowserMor, null);

                        // To configure the cloned virtual machine's network card, 
                        // determine if the virtual machine has a network adapter
                        // if it does, the specify the network connection.
                        // if it doesn't, create an add virtual machine task to the specification
                        // then specify the network connection

                        // look for the target host's config information
                        ConfigTarget configTarget = envBrowser.QueryConfigTarget(host);

                        TrackData("", "configTarget Datastore count: " + configTarget.Datastore.Length.ToString(), context);

                        // A card is added only when the template has none of the four adapter
                        // types that hasNetworkAdapter checks; otherwise the template's adapters
                        // are cloned unchanged and NetworkType, NetworkName and PortGroupKey are
                        // not read.
                        if (!hasNetworkAdapter(connObj, vm))
                        {
                            networkReconfig = true;
                            // The NetworkType label picks the card class; an unknown label falls
                            // back to E1000.
                            VirtualEthernetCard nicecard = createEthernetCard(NetworkType);
                            VirtualDeviceBackingInfo nicBackingInfo;

                            // A distributed port group backing takes precedence; the standard
                            // network backing is used only when PortGroupKey is empty.
                            if (!String.IsNullOrEmpty(PortGroupKey.Get(context)))
                            {
                                DistributedVirtualPortgroupInfo portProperty = getPortGroup(connObj, hs, PortGroupKey.Get(context));
                                nicBackingInfo = getPortGroupBackingInfo(portProperty);
                                TrackData("", "computed port group : " + portProperty.PortgroupName, context);
                            }
                            else
                            {
                                VirtualMachineNetworkInfo vmNetworkInfo = getNetworkConnection(connObj, hs, NetworkName.Get(context));
                                nicBackingInfo = getNetworkBackingInfo(vmNetworkInfo);
                                TrackData("", "computed Network Name : " + vmNetworkInfo.Name, context);
                            }

                            nic.Device = nicecard;
                            nic.Device.Backing = nicBackingInfo;
                            // The add operation places the new card into the clone's device list;
                            // the spec is stored in the clone config further down.
                            nic.Operation = VirtualDeviceConfigSpecOperation.add;
                        }
                        // Dynamic because the list is either an array of
                        // VirtualMachineDatastoreInfo or an array of datastore references, and the
                        // loop below handles both shapes.
                        dynamic targetDatastore = null;

                        // if the environment browser is unable to be retrieved due to permissions or 
                        // version incompatibilities, attempt to fetch the list of datastores from the host
                        // directly - can only be done if host is known to be specified
                        if (host == null)
                        {
                            targetDatastore = configTarget.Datastore;
                        }
                        else
                        {
                            // The host's Datastore property holds references to the datastores
                            // mounted on the chosen host.
                            targetDatastore = hs.Datastore;
                        }

                        // set the datastore of the cloned virtual machine to the target host 
                        // if a datastore is mounted to both.
                        // set the datastore of the cloned virtual machine to the source datastore 
                        // when the datastore cannot be found
                        foreach (dynamic datastore in targetDatastore)
                        {
                            // determine the target for the clone from configTarget
                            if (datastore is VirtualMachineDatastoreInfo)
                            {
                                // vim api 5.0 and earlier
                                VirtualMachineDatastoreInfo dsinfo5 = (VirtualMachineDatastoreInfo)datastore;
                                // The datastore info already carries a summary, so no extra server
                                // call is needed for this shape.
                                DatastoreSummary summary5 = dsinfo5.Datastore;

                                // A datastore is taken only if it is accessible and its name
                                // equals datastoreName exactly, including case; the first match
                                // ends the loop.
                                if (summary5.Accessible && datastoreName.Get(context) == summary5.Name)
                                {
                                    TrackData("", "datastore found: " + summary5.Datastore.Value, context);
                                    dataStoreMor = summary5.Datastore;
                                    relocSpec.Datastore = dataStoreMor;
                                    break;
                                }
                            }
                            else
                            {
                                // vim api 5.1 and later
                                Datastore ds = (Datastore)connObj.client.GetView(datastore, null);
                                // Each candidate reference costs one GetView round trip until a
                                // match is found.
                                DatastoreSummary summary = ds.Summary;

                                if (summary.Accessible && datastoreName.Get(context) == summary.Name)
                                {
                                    TrackData("", "datastore found: " + summary.Datastore.Value, context);
                                    dataStoreMor = summary.Datastore;
                                    relocSpec.Datastore = dataStoreMor;
                                    break;
                                }
                            }
                        }

                        // This runs only when a datastore name was given but no single datastore
                        // matched it.
                        if (dataStoreMor.Value == null && !string.IsNullOrEmpty(datastoreName.Get(context)))
                        {
                            // no datastore matched the name: look for a storage pod with that name
                            // and use its datastore with the most free space
                            StoragePod pod = VMWareRepo.getStoragePodFromName(connObj, datastoreName.Get(context), null);

                            if (pod != null)
                            {
                                // Picks the pod member with the most free space; for example, with
                                // members having 200 GB and 500 GB free, the 500 GB datastore is
                                // used.
                                Datastore ds5 = VMWareRepo.getAllDatastores(connObj,pod.MoRef).OrderByDescending(o => o.Info.FreeSpace).FirstOrDefault();
                                dataStoreMor= ds5.MoRef;
                                relocSpec.Datastore = dataStoreMor;
                                string ddd = ds5.Info.Name;
 
                            }
                        }

                        // Last fallback: with still no datastore chosen, the first entry of the
                        // target list is used.
                        if (relocSpec.Datastore == null && targetDatastore != null)
                        {
                            if (host == null)
                            {
                                relocSpec.Datastore = targetDatastore[0].datastore.datastore;
                            }
                            else
                            {
                                // The first host datastore is fetched to read its reference from
                                // its summary.
                                relocSpec.Datastore = ((Datastore)connObj.client.GetView(targetDatastore[0], null)).Summary.Datastore;
                            }
                        }

                        // One locator is built for each VirtualDisk on the template, and every
                        // locator points at relocSpec.Datastore, so all disks of the clone share
                        // one datastore.
                        List<VirtualMachineRelocateSpecDiskLocator> disks = new List<VirtualMachineRelocateSpecDiskLocator>();
                        foreach (VirtualDevice device in vm.Config.Hardware.Device)
                        {
                            if (device is VirtualDisk)
                            {
                                var relinfo = new VirtualMachineRelocateSpecDiskLocator();
                                var diskLocator = new VirtualDiskFlatVer2BackingInfo();
                                diskLocator.FileName =  "["+datastoreName+"]";
                                // All disks are given persistent mode; only the provisioning flags
                                // depend on diskMode.
                                diskLocator.DiskMode = "persistent";

                                // The labels must match the disk-mode editor's strings exactly:
                                // "Same as source" requests thin provisioning, "Thick format"
                                // thick without eager zeroing, and "Eager Zeroed Thick format"
                                // thick with eager scrubbing. Any other value leaves both flags
                                // unset.
                                switch (diskMode.Get(context))
                                {
                                    case "Same as source":
                                        diskLocator.ThinProvisioned = true;
                                        break;
                                    case "Thick format":
                                        diskLocator.ThinProvisioned = false;
                                        diskLocator.EagerlyScrub = false;
                                        break;
                                    case "Eager Zeroed Thick format":
                                        diskLocator.ThinProvisioned = false;
                                        diskLocator.EagerlyScrub = true;
                                        break;
                                }
                                
                                

                                // The device key ties this locator to one specific disk of the
                                // template.
                                relinfo.DiskId = device.Key;
                                relinfo.Datastore = relocSpec.Datastore;
                                relinfo.DiskBackingInfo = diskLocator;
                                disks.Add(relinfo);
                            }
                        }

                        // relocSpec.Disk is set once from the list, after every template disk has
                        // a locator.
                        relocSpec.Disk = disks.ToArray();

                        TrackData("", "disk type computed..", context);

                        // Any failure here, such as a spec name the server does not know, is
                        // thrown from the server call and reported by the catch below.
                        if (customizationName.Get(context) != null && customizationName.Get(context) != String.Empty)
                        {
                            CustomizationSpecItem customspecs = ((CustomizationSpecManager)connObj.client.GetView(connObj.sic.CustomizationSpecManager, null)).GetCustomizationSpec(customizationName.Get(context));
                            cloneSpec.Customization = customspecs.Spec;
                        }

                        TrackData("", "customizations computed..", context);

                        cloneSpec.Location = relocSpec;
                        // The clone is created powered off and as a regular VM, not as another
                        // template.
                        cloneSpec.PowerOn = false;
                        cloneSpec.Template = false;

                        VirtualMachineConfigSpec cfgSpec = new VirtualMachineConfigSpec();
                        // The array has room for exactly one device change; only the network card
                        // built earlier is ever placed in it.
                        cfgSpec.DeviceChange = new VirtualDeviceConfigSpec[1];

                        cloneSpec.Config = cfgSpec;


                        // The connect settings make the added card connected at power-on and let
                        // the guest switch it on or off.
                        if (networkReconfig == true)
                        {
                            cfgSpec.DeviceChange[0] = nic;
                            cloneSpec.Config.DeviceChange[0].Device.Connectable = new VirtualDeviceConnectInfo();
                            cloneSpec.Config.DeviceChange[0].Device.Connectable.StartConnected = true;
                            cloneSpec.Config.DeviceChange[0].Device.Connectable.AllowGuestControl = true;
                            cloneSpec.Config.DeviceChange[0].Device.Connectable.Connected = true;
                        }

                        TrackData("", "Deploying is starting...", context);

                        // The lambda captures plain values rather than the context, because a
                        // NativeActivityContext can only be used during the Execute call.
                        // DeployVMThread then runs separately and ends the wait with
                        // ResumeBookmark or BookmarkThrowException.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () => DeployVMThread(startCount, clonedName, connectionObj, connObj, vm, vmFolderRef, cloneSpec, bookmarkId));
                    }
                    else
                    {
                        // Thrown when the host's parent is neither a ComputeResource nor a
                        // ClusterComputeResource.
                        throw new Exception("Parent of Host system was not of type ComputeResource");
                    }


                    

                    
                }
                catch (Exception e)
                {
                    // Removes the bookmark created at the start so the workflow is not left
                    // waiting on a thread that was never started.
                    context.RemoveAllBookmarks();
                    // For example, a message x with no inner exception produces the text: An error
                    // has occurred. The error is "x".
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);
                    // Without StopOnError, the error is only logged and the activity completes,
                    // with Output left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(error);
                    }
                }
            }
        }



        /// <summary>
        /// Runs off the workflow thread, so it cannot touch the context; it reports everything
        /// through Bookmark* calls keyed by bookmarkId and receives all its inputs as parameters.
        /// </summary>
        void DeployVMThread(DateTime startCount, String clonedName, object inputConnection, VMwareSVC.Connect connObj, VirtualMachine vm, ManagedObjectReference vmFolderRef, VirtualMachineCloneSpec cloneSpec, String bookmarkId)
        {
            try
            {
                // In the no-wait branch info is never refreshed, so the error check below sees
                // only this initial object.
                TaskInfo info = new TaskInfo();
                // Wait is compared as a string against the True value's name.
                if (Wait.Equals(TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()))
                {
                    // CloneVM_Task returns the task reference at once, and the loop below polls
                    // that task.
                    ManagedObjectReference cloneTask = vm.CloneVM_Task(vmFolderRef, clonedName, cloneSpec);
                    //Get the Clone task info.
                    info.State = TaskInfoState.running;
                    // State is preset to running so the loop runs at least once; there is no pause
                    // between polls, so each iteration is an immediate request for the task's
                    // state.
                    while (info.State != TaskInfoState.success && info.State != TaskInfoState.error)
                    {
                        //Check if the CloneTask was completed.
                        info = VMwareSVC.getTaskInfo(connObj, cloneTask);
                    }
                }
                else
                {
                    // Clones without reading task info, so no task failure is checked in this
                    // branch.
                    vm.CloneVM(vmFolderRef, clonedName, cloneSpec);
                }

                if (info.State == TaskInfoState.error)
                {
                    // The server's localized message is passed on as the failure of this bookmark.
                    BookmarkThrowException(bookmarkId, new System.Exception(info.Error.LocalizedMessage));
                }


                BookmarkTrackData(bookmarkId, "Deploying completed.");

                // get the new VM id from the folder
                string newVMId = "";
                // The new VM's ID is found by scanning the direct children of the destination
                // folder; if the reference is not a folder, the cast throws and the catch below
                // reports it.
                var folder = (Folder)connObj.client.GetView(vmFolderRef, null);
                ManagedObjectReference[] cynotec = folder.ChildEntity;
                for (int i = 0; i < cynotec.Length; i++)
                {
                    if (cynotec[i].Type == "VirtualMachine")
                    {
                        // Names are compared case-insensitively, and the first match wins; for
                        // example, a clone named Web01 matches an existing child named web01.
                        if (((VirtualMachine)connObj.client.GetView((cynotec[i]), null)).Config.Name.ToLower() == clonedName.ToLower())
                        {
                            BookmarkTrackData(bookmarkId, "new deployed VM was found & the ID was sent to the output..");
                            newVMId = cynotec[i].Value;
                            BookmarkSetValue(bookmarkId, Output, cynotec[i].Value);
                            break;
                        }

                    }

                }

                // newVMId is still empty here when no child matched the name.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    BookmarkTrackDataWithTitle(bookmarkId, "Output", newVMId);
                }

                DateTime currentCount = DateTime.Now;
                // Elapsed seconds since Execute began, for example 95.5, reported only when
                // TrackOutputs is Yes.
                double countDiff = (currentCount - startCount).TotalSeconds;

                // The connection is closed only after the clone and the folder scan, since both
                // still use connObj.
                Classes.Utils.CloseConnection(inputConnection, connObj);

                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    BookmarkTrackDataWithTitle(bookmarkId, "benchmark", countDiff.ToString() + " seconds");
                }

                // Resuming the bookmark completes the activity that Execute left waiting.
                ResumeBookmark(bookmarkId);

            }
            catch (Exception e)
            {
                // Any exception on this thread, including from CloseConnection, is passed to the
                // waiting workflow through the bookmark.
                BookmarkThrowException(bookmarkId, e);
            }
        }
        #endregion

        //'hasNetworkAdapter' is used to determine if the virtual machine has a network adapter to assign
        private bool hasNetworkAdapter(VMwareSVC.Connect connObj, VirtualMachine vm)
        {
            // Counts only VMXNET, VMXNET 2, VMXNET 3 and E1000 devices; a template whose only
            // adapter is of another class, such as PCNet32, is treated as having none.
            try
            {
                return vm.Config.Hardware.Device.Any(x => x is VirtualVmxnet3 || x is VirtualVmxnet || x is VirtualVmxnet2 || x is VirtualE1000);
            }
            catch
            {
                // An unreadable device list also yields false, which makes Execute add a card.
                return false;
            }

        }

        // 'createEthernetCard' creates a ethernet card using the VirtualEthernetCard class

        private VirtualEthernetCard createEthernetCard(string adapterType)
        {
            VirtualEthernetCard nicecard;

            // The cases are the labels offered by the network type editor; NetworkType defaults to
            // E1000, which the default branch also uses.
            switch (adapterType)
            {
                case "E1000":
                    nicecard = new VirtualE1000();
                    break;
                case "VMXNET 3":
                    nicecard = new VirtualVmxnet3();
                    break;
                case "VMXNET 2 (enhanced)":
                    nicecard = new VirtualVmxnet2();
                    break;
                case "Flexible":
                    nicecard = new VirtualPCNet32();
                    break;
                default:
                    nicecard = new VirtualE1000();
                    break;

            }

            // With a generated address type the server assigns the MAC address.
            nicecard.AddressType = "generated";
            nicecard.Key = 4;
            return nicecard;
        }
        // 'getNetworkBackingInfo' sets the return type as VirtualEthernetCardNetworkBackingInfo

        private VirtualEthernetCardNetworkBackingInfo getNetworkBackingInfo(VirtualMachineNetworkInfo vmi)
        {
            // Backing for a standard network: the device name is the network's name, and the
            // network reference comes from the config target entry.
            var nicBacking = new VirtualEthernetCardNetworkBackingInfo();
            nicBacking.DeviceName = vmi.Name;
            nicBacking.Network = vmi.Network.Network;
            // An empty network name switches on auto-detection of the backing.
            if (string.IsNullOrEmpty(vmi.Name))
            {
                nicBacking.UseAutoDetect = true;
            }
            return nicBacking;
        }

        /// <summary>
        /// Identifies a distributed port group by its key and the UUID of its switch, without
        /// naming a specific port.
        /// </summary>
        private static VirtualEthernetCardDistributedVirtualPortBackingInfo getPortGroupBackingInfo(DistributedVirtualPortgroupInfo port)
        {
            VirtualEthernetCardDistributedVirtualPortBackingInfo portGroup = new VirtualEthernetCardDistributedVirtualPortBackingInfo();
            DistributedVirtualSwitchPortConnection conn = new DistributedVirtualSwitchPortConnection();
            conn.PortgroupKey = port.PortgroupKey;
            conn.SwitchUuid = port.SwitchUuid;
            portGroup.Port = conn;
            return portGroup;
        }

        /// <summary>
        /// Queries the host's config target again, in the same way Execute does, and returns the
        /// distributed port group whose key equals portGroupKey.
        /// </summary>
        private DistributedVirtualPortgroupInfo getPortGroup(VMwareSVC.Connect connObj, HostSystem host, string portGroupKey)
        {
            // The empty instance has a null Portgroup, which the check below uses to tell that
            // nothing matched.
            DistributedVirtualPortgroupInfo v_port = new DistributedVirtualPortgroupInfo();

            dynamic hostParent = connObj.client.GetView(host.Parent, null);
            ManagedObjectReference envBrowserMor = hostParent.EnvironmentBrowser;

            EnvironmentBrowser envBrowser = (EnvironmentBrowser)connObj.client.GetView(envBrowserMor, null);
            ConfigTarget configTarget = envBrowser.QueryConfigTarget(host.MoRef);
            if (configTarget.DistributedVirtualPortgroup != null)
            {
                foreach (DistributedVirtualPortgroupInfo port in configTarget.DistributedVirtualPortgroup)
                {
                    // Entries without a Portgroup reference are skipped, and keys are compared
                    // exactly.
                    if (port.Portgroup != null && port.PortgroupKey.Equals(portGroupKey))
                    {
                        v_port = port;
                        break;
                    }
                }
            }
            if (v_port.Portgroup == null)
            {
                throw new Exception("Port group could not be found");
            }
            return v_port;
        }

        /// <summary>
        /// Returns the host network whose name equals networkName exactly; otherwise it returns the
        /// first network in the config target.
        /// </summary>
        private VirtualMachineNetworkInfo getNetworkConnection(VMwareSVC.Connect connObj, HostSystem host, string networkName)
        {

            dynamic hostParent = connObj.client.GetView(host.Parent, null);

            ManagedObjectReference envBrowserMor = hostParent.EnvironmentBrowser;

            EnvironmentBrowser envBrowser = (EnvironmentBrowser)connObj.client.GetView(envBrowserMor, null);
            ConfigTarget configTarget = envBrowser.QueryConfigTarget(host.MoRef);

            if (configTarget.Network != null)
            {
                for (int i = 0; i < configTarget.Network.Length; ++i)
                {
                    if (configTarget.Network[i].Network.Name.Equals(networkName))
                    {
                        return configTarget.Network[i];
                    }
                }
            }

            // Reached when the name is empty, null or unknown; for example, an empty NetworkName
            // gives the first network the host reports.
            return configTarget.Network.FirstOrDefault();
        }
    }
}
