/*
 * Reports the virtual machine networks, distributed port groups and distributed switches available
 * on one VMware host, as a workflow activity step. Execute first picks a host: the first host of
 * the named cluster when ClusterName is given, otherwise the host matching the Host IP within the
 * datacenter. From that host it walks to the parent compute resource and then to that resource's
 * environment browser. It then asks QueryConfigTarget which configuration choices the host offers.
 * Each network, port group and switch becomes a small collection of "label : value" strings, and
 * all four outputs are set together. Progress and errors go through the class's own TrackData, and
 * errors are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [Designer(typeof(VMGetNetworkConnectionsDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Network Connections")]
    [CustomDescription("Retrieves the available network connections for the selected host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Network")]
    [ShowInToolbox(false)]
    public sealed class VMGetNetworkConnections : RALVIDORActivityBase
    {
        #region Properties

        #region Inputs
        /// <summary>
        /// Opaque connection object from an earlier connect step. It is turned into a live
        /// connection at the start of Execute and closed at the end.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// IP address passed to FindByIp. It is consulted only when ClusterName is empty.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Host")]
        [Description("Specify the Host (ip address)")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Host { get; set; }

        [Category("Parameters")]
        [DisplayName("Datastore name")]
        [Description("Specify the Datastore name (optional)")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> datastoreName { get; set; }

        /// <summary>
        /// Inventory path of the datacenter, given to FindByInventoryPath on both host routes. It
        /// must resolve whichever of ClusterName or Host is used.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Specify the Datacenter name")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> datacenterName { get; set; }

        /// <summary>
        /// When this is non-empty it takes precedence over Host, even if both are given.
        /// </summary>
        [Category("Parameters")]
        [Description("Enter the name of the Cluster (only necessary if 'Host' parameter is empty)")]
        [DisplayName("Cluster Name")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ClusterName { get; set; }

        #endregion

        #region Outputs

        /// <summary>
        /// Each inner collection has two entries: the network name and the managed object reference
        /// value of the network. For example, {"Name : VM Network", "ID : network-12"}.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Networks")]
        [Description("Outputs a collection of collections containing the Name and ID for each network. To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> OutputNetworks { get; set; }

        /// <summary>
        /// One inner collection per distributed port group. Uplink groups carry six entries,
        /// including a "Port Keys" line, and other groups carry five.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Port Groups")]
        [Description("Outputs a collection of Properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> OutputPortGroups { get; set; }

        /// <summary>
        /// Two entries per distributed switch: its name and the switch's managed object reference
        /// value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output dvSwitches")]
        [Description("Outputs a collection of distributed virtual switch properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> OutputSwitches { get; set; }

        /// <summary>
        /// Keys of non-uplink port groups only, in the order the config target lists them.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Port Group Keys")]
        [Description("Outputs a collection of Port Group Keys. To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputPortGroupKeys { get; set; }
        #endregion

        #endregion

        #region CTor
        /// <summary>
        /// Initializes a new instance of the <see cref="VMGetNetworkConnections"/> class.
        /// </summary>
        public VMGetNetworkConnections()
        {
        }
        #endregion

        /// <summary>
        /// Builds a CustomTrackingRecord named "*" whose data holds the message under an empty key.
        /// It hands the record to the workflow runtime through context.Track, and every TrackData
        /// call in this class resolves to this method.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            var trackRecord = new CustomTrackingRecord("*")
            {
                Data = { { "", (object)data } },
            };
            context.Track(trackRecord);
        }

        #region Execute
        /// <summary>
        /// Does nothing unless Enabled equals the string form of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // All four result collections start empty, so a category the host lacks still
                    // yields an empty, non-null output.
                    Collection<Collection<string>> result = new Collection<Collection<string>>();
                    Collection<Collection<string>> pgResult = new Collection<Collection<string>>();
                    Collection<Collection<string>> dvsResult = new Collection<Collection<string>>();
                    Collection<string> pgResultkeys = new Collection<string>();

                    // create VIM client (VMware API Connection)
                    VMwareSVC.Connect cynotecConnection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // searchIndex is the entry point for both the inventory-path lookup and the IP
                    // lookup below.
                    VimApi25.ManagedObjectReference vimSearchRef = new VimApi25.ManagedObjectReference();
                    vimSearchRef = cynotecConnection.sic.searchIndex;

                    TrackData("", "connection init complete", context);

                    VimApi25.ManagedObjectReference VMHostRef = null;

                    // Cluster route: from the datacenter to its hostFolder, then over that
                    // folder's children, picking the first ClusterComputeResource whose name
                    // equals ClusterName.
                    if (!string.IsNullOrEmpty(ClusterName.Get(context)))
                    {
                        try
                        {
                            VimApi25.ManagedObjectReference dcmor = cynotecConnection.service.
                                        FindByInventoryPath(vimSearchRef, datacenterName.Get(context));

                            VimApi25.ManagedObjectReference hosfolder =
                                (VimApi25.ManagedObjectReference)VMwareSVC.getObjectProperty(
                                cynotecConnection, dcmor, "hostFolder");
                            VimApi25.ManagedObjectReference[] cRes
                                = (VimApi25.ManagedObjectReference[])VMwareSVC.getObjectProperty(
                                    cynotecConnection, hosfolder, "childEntity");

                            VimApi25.ManagedObjectReference cRef = null;
                            foreach (VimApi25.ManagedObjectReference oneclust in cRes)
                            {
                                // Only direct children of hostFolder are examined, so a cluster
                                // placed inside a subfolder is not matched. The name is compared
                                // with object.Equals against the input string.
                                if (oneclust.type.Equals("ClusterComputeResource") && VMwareSVC.getObjectProperty(cynotecConnection, oneclust, "name").Equals(ClusterName.Get(context)))
                                {
                                    cRef = oneclust;
                                    break;
                                }
                            }
                            // Takes the cluster's first host. An empty host array throws here and
                            // ends up as the cluster error below.
                            VMHostRef = ((VimApi25.ManagedObjectReference[])VMwareSVC.getObjectProperty(cynotecConnection, cRef, "host"))[0];

                            TrackData("", "computed VM host: " + VMHostRef.Value, context);
                        }
                        catch
                        {
                            // Any exception on this route is replaced by this single message, with
                            // no inner exception attached.
                            throw new Exception("No Host could be found on the specified Cluster");
                        }
                    }else
                    {
                        // Host route. With neither ClusterName nor Host set, VMHostRef stays null
                        // going into the parent lookup.
                        if (!string.IsNullOrEmpty(Host.Get(context)))
                        {
                            try
                            {
                                if (Host.Get(context) != null && Host.Get(context) != string.Empty)
                                {
                                    VimApi25.ManagedObjectReference dcmor = cynotecConnection.service.FindByInventoryPath(vimSearchRef, datacenterName.Get(context));
                                    // The final false asks FindByIp for a host rather than a
                                    // virtual machine. A null result makes the VMHostRef.Value
                                    // access below throw a NullReferenceException, which is turned
                                    // into the not-found message.
                                    VMHostRef = cynotecConnection.service.FindByIp(vimSearchRef, dcmor, Host.Get(context), false);
                                }
                                TrackData("", "computed VM host: " + VMHostRef.Value, context);
                            }
                            catch
                            {
                                throw new Exception("The specified Host could not be found. ");
                            }
                        }
                    }

                    // The host's parent is its compute resource, which is the cluster on the
                    // cluster route and owns the environment browser used next.
                    VimApi25.ManagedObjectReference hostParentRef =
                        (VimApi25.ManagedObjectReference)VMwareSVC.getObjectProperty(cynotecConnection,
                      VMHostRef, "parent");

                    TrackData("", "hostParentRef: " + hostParentRef.Value, context);

                    VimApi25.ManagedObjectReference envBrowserMor = (VimApi25.ManagedObjectReference)VMwareSVC.getObjectProperty(cynotecConnection, hostParentRef, "environmentBrowser");

                    TrackData("", "envBrowserMor: " + envBrowserMor.Value, context);

                    // QueryConfigTarget on that browser, scoped to the chosen host, returns the
                    // networks, distributed port groups, switches and datastores that a virtual
                    // machine on that host could use.
                    VimApi25.ConfigTarget configTarget = (cynotecConnection.service.QueryConfigTarget(envBrowserMor, VMHostRef));

                    string title = "";
                    string data = "configTarget datastore count: ";
                    // The datastore count is read only for this trace message.
                    TrackData(title, data + (configTarget.datastore.Length).ToString(), context);

                    // Each category array is null-checked before iterating, and a null array
                    // simply leaves that output empty.
                    if (configTarget.network != null)
                    {
                        foreach (VimApi25.VirtualMachineNetworkInfo oneVMNetwork in configTarget.network)
                        {
                            result.Add(new Collection<string>() { "Name : " + oneVMNetwork.name, "ID : " + oneVMNetwork.network.network.Value });
                        }
                    }

                    if (configTarget.distributedVirtualPortgroup != null)
                    {
                        foreach (VimApi25.DistributedVirtualPortgroupInfo oneDVNetwork in configTarget.distributedVirtualPortgroup)
                        {
                            // Uplink port groups also report their port keys and are kept out of
                            // the key list. Only non-uplink groups feed pgResultkeys.
                            if (oneDVNetwork.uplinkPortgroup)
                            {
                                string[] portkeys = (string[])VMwareSVC.getObjectProperty(cynotecConnection, oneDVNetwork.portgroup, "portKeys");
                                string portkeysString = string.Empty;
                                // Each key is followed by " ; ", so keys "10" and "11" give "10 ;
                                // 11 ; ".
                                foreach (string onepk in portkeys)
                                {
                                    portkeysString += onepk + " ; ";
                                }
                                pgResult.Add(new Collection<string>() { "Name : " + oneDVNetwork.portgroupName, "PortGroupKey : " + oneDVNetwork.portgroupKey, "Port Keys : " + portkeysString, "Switch Name : " + oneDVNetwork.switchName, "SwitchUuid : " + oneDVNetwork.switchUuid, "UplinkPortgroup : " + oneDVNetwork.uplinkPortgroup.ToString() });
                            }
                            else
                            {
                                pgResult.Add(new Collection<string>() { "Name : " + oneDVNetwork.portgroupName, "PortGroupKey : " + oneDVNetwork.portgroupKey, "Switch Name : " + oneDVNetwork.switchName, "SwitchUuid : " + oneDVNetwork.switchUuid, "UplinkPortgroup : " + oneDVNetwork.uplinkPortgroup.ToString() });
                                pgResultkeys.Add(oneDVNetwork.portgroupKey);
                            }
                        }
                    }

                    if (configTarget.distributedVirtualSwitch != null)
                    {
                        foreach (VimApi25.DistributedVirtualSwitchInfo oneDVSwitch in configTarget.distributedVirtualSwitch)
                        {
                            dvsResult.Add(new Collection<string>() { "Name : " + oneDVSwitch.switchName, "ID : " + oneDVSwitch.distributedVirtualSwitch.Value });
                        }
                    }

                    // The four outputs are set together, and only when every step above succeeded.
                    OutputNetworks.Set(context, result);
                    OutputPortGroups.Set(context, pgResult);
                    OutputPortGroupKeys.Set(context, pgResultkeys);
                    OutputSwitches.Set(context, dvsResult);

                    // With tracking on, each inner collection is preceded by a separator line, and
                    // its entries are traced one by one with zero-based indices.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < result.Count; i++)
                        {
                            TrackData("", "=====================================", context);
                            for (int j = 0; j < result[i].Count; j++)
                            {
                                TrackData("Network[" + i.ToString() + "][" + j.ToString() + "]", result[i][j], context);
                            }
                        }

                        for (int i = 0; i < pgResult.Count; i++)
                        {
                            TrackData("", "=====================================", context);
                            for (int j = 0; j < pgResult[i].Count; j++)
                            {
                                TrackData("PortGroup[" + i.ToString() + "][" + j.ToString() + "]", pgResult[i][j], context);
                            }
                        }

                        for (int i = 0; i < dvsResult.Count; i++)
                        {
                            TrackData("", "=====================================", context);
                            for (int j = 0; j < dvsResult[i].Count; j++)
                            {
                                TrackData("dvSwitch[" + i.ToString() + "][" + j.ToString() + "]", dvsResult[i][j], context);
                            }
                        }

                        // A single separator precedes the flat list of port group keys.
                        TrackData("", "=====================================", context);
                        for (int i = 0; i < pgResultkeys.Count; i++)
                        {
                            TrackData("PortGroupKey[" + i.ToString() + "]", pgResultkeys[i], context);
                        }
                    }

                    // The connection is closed only after the outputs have been set and tracked.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), cynotecConnection);
                }
                catch (Exception ex)
                {
                    // A generic marker is tracked first, then the detailed message built from the
                    // exception and its inner exception text.
                    TrackData("", "Error getting Attributes", context);
                    string strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", strError, context);
                    // When StopOnError is not Yes, the error stays in tracking only, and the
                    // outputs remain unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }
            }
        }
        #endregion
    }
}
