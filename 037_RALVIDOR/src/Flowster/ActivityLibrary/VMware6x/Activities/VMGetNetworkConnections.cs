/*
 * Workflow activity that lists the networking visible to one VMware host: the networks,
 * distributed port groups and distributed virtual switches. It finds the host either as the first
 * host of a named cluster or by IP address within a datacenter. It then moves from the host to its
 * parent compute resource and on to that resource's environment browser, and asks for a config
 * target scoped to the host. Execute turns each reported item into a small collection of "Label :
 * value" strings, sets all four out arguments together and can echo every entry as tracking
 * records. Any failure is caught, tracked and rethrown as one plain exception only when
 * StopOnError is Yes.
 */
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using VMware.Vim;
using System.Collections.ObjectModel;
using System.Activities.Tracking;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities {


    /// <summary>
    /// Designer and toolbox metadata for the activity; all of the work happens in Execute.
    /// </summary>
    [DisplayName("Get Network Connections")]
    [CustomDescription("Retrieves the available Network connections for the selected host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Network")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]

    [global::System.ComponentModel.Designer(typeof(VMGetNetworkConnectionsDesigner))]
    public sealed class VMGetNetworkConnections : RALVIDORActivityBase {



        #region Arguments

        /// <summary>
        /// Passed to PersistanceConnectionCheck to obtain the live connection, and passed again to
        /// CloseConnection once the outputs have been produced.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// Read only when ClusterName is empty, and then looked up by IP address inside the
        /// datacenter given by datacenterName.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Host")]
        [Description("Specify the Host (ip address)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Host { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Datastore Name")]
        [Description("Specify the Datastore Name (optional)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> datastoreName { get; set; }

        /// <summary>
        /// Resolved by path in both lookup branches, so the cluster or host search is limited to
        /// this datacenter.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Datacenter Name")]
        [Description("Specify the Datacenter Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> datacenterName { get; set; }



        /// <summary>
        /// Takes precedence over Host: if it is non-empty, the first entry of the cluster's Host
        /// array is used and Host is ignored.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Cluster Name")]
        [Description("Enter the Name of the Cluster (only necessary if 'Host' parameter is empty)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClusterName { get; set; }



        /// <summary>
        /// Each inner collection holds two strings, for example "Name : VM Network" and "ID : "
        /// followed by the network's managed object value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Networks")]
        [Description("Outputs a collection of collections containing the Name and ID for each Network. To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> OutputNetworks { get; set; }

        /// <summary>
        /// Uplink port groups produce six strings, with an extra "Port Keys" entry in third place.
        /// All other port groups produce five strings.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Port Groups")]
        [Description("Outputs a collection of Properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> OutputPortGroups { get; set; }

        /// <summary>
        /// Each inner collection holds the switch name and the switch's managed object value, as
        /// "Name : ..." and "ID : ...".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output dvSwitches")]
        [Description("Outputs a collection of distributed virtual switch properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> OutputSwitches { get; set; }

        /// <summary>
        /// Holds only the keys of non-uplink port groups, in the order the config target lists
        /// them.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Port Group Keys")]
        [Description("Outputs a collection of Port Group Keys. To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputPortGroupKeys { get; set; }

        #endregion

        #region Constructor

        public VMGetNetworkConnections() { }

        #endregion


        /// <summary>
        /// Wraps the data string in a CustomTrackingRecord named "*" and emits it through the
        /// activity context, which is how every progress and output message reaches the tracking
        /// participants.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context) {
            CustomTrackingRecord trackingRecord = new CustomTrackingRecord("*");

            trackingRecord.Data.Add("", data);
            context.Track(trackingRecord);
        }

        protected override void Execute(NativeActivityContext context) {


            // When the activity is disabled it returns at once, leaving every out argument unset.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString()) { return; }

            try {
                Collection<Collection<string>> lNetworks = new Collection<Collection<string>>();
                Collection<Collection<string>> lPortGroups = new Collection<Collection<string>>();
                Collection<Collection<string>> lSwitches = new Collection<Collection<string>>();
                Collection<string> lPortGroupKeys = new Collection<string>();

                // Turns the untyped connection argument into the Connect object whose client and
                // service content are used for all later calls.
                VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                ManagedObjectReference oParentResource;
                ManagedObjectReference siRef = conn.sic.SearchIndex;
                TrackData("", "connection init complete", context);


                ///////////////////////////////
                // find the host for searching
                ManagedObjectReference oHost = null;

                // Cluster lookup is tried first. A host address is only consulted when no cluster
                // name is given.
                if (!string.IsNullOrEmpty(ClusterName.Get(context))) {
                    try {
                        ManagedObjectReference dataCenterRef = VMwareSVC.findManagedObjectReferenceByPath(conn.client, datacenterName.Get(context));
                        // Any failure here, including an empty Host array, a datacenter that is
                        // not found or a failed cast, is replaced by the generic message below, so
                        // the original exception text is lost.
                        oHost = ((ComputeResource)VMWareRepo.getClusterComputeResourceFromName(conn, ClusterName.Get(context), dataCenterRef)).Host[0];
                        this.TrackData("", "computed VM host: " + oHost.Value, context);
                    }
                    catch {
                        throw new global::System.Exception("No Host could be found on the specified Cluster");
                    }
                }
                else if (!string.IsNullOrEmpty(this.Host.Get(context))) {
                    try {
                        if ((Host.Get(context) != null) && (Host.Get(context) != string.Empty)) {
                            ManagedObjectReference datacenter = VMwareSVC.findManagedObjectReferenceByPath(conn.client, datacenterName.Get(context));
                            // Searches the resolved datacenter for a host whose IP matches the
                            // Host argument.
                            oHost = VMwareSVC.findByIp(conn.client, datacenter, Host.Get(context), false);
                        }
                        // Sits inside the try, so a lookup that returns no host fails here and is
                        // reported as "The specified Host could not be found."
                        TrackData("", "computed VM host: " + oHost.Value, context);
                    }
                    catch (global::System.Exception) {
                        throw new global::System.Exception("The specified Host could not be found. ");
                    }
                }
                ///////////////////////////////
                // find the parent host to get network options from the parent host
                oParentResource = ((HostSystem)conn.client.GetView(oHost, null)).Parent;
                // The host's parent is the compute resource or cluster that owns it, and that is
                // where the environment browser lives.
                this.TrackData("", "hostParentRef: " + oParentResource.Value, context);
                // Loaded as dynamic so that EnvironmentBrowser can be read without casting to one
                // specific compute resource type.
                dynamic view = conn.client.GetView(oParentResource, null);

                ManagedObjectReference envBrowserMor = view.EnvironmentBrowser;
                this.TrackData("", "envBrowserMor: " + envBrowserMor.Value, context);

                ///////////////////////////////
                EnvironmentBrowser envBrws =
                     (EnvironmentBrowser)conn.client.GetView(envBrowserMor, null);
                // Passing the host limits the config target to what that single host can reach,
                // rather than everything visible to the whole compute resource.
                ConfigTarget configTarget = envBrws.QueryConfigTarget(oHost);
                this.TrackData("", "configTarget Datastore count: " + configTarget.Datastore.Length.ToString(), context);

                // Each of the three arrays is checked separately, so a missing category simply
                // leaves its output as an empty collection.
                if (configTarget.Network != null) {
                    // Networks
                    foreach (VirtualMachineNetworkInfo netInfos in configTarget.Network) {
                        lNetworks.Add(new Collection<string>() { "Name : " + netInfos.Name, "ID : " + netInfos.Network.Network.Value });
                    }
                }

                if (configTarget.DistributedVirtualPortgroup != null) {
                    // Port Groups
                    foreach (DistributedVirtualPortgroupInfo dvPortGroupInfos in configTarget.DistributedVirtualPortgroup) {
                        // Uplink port groups need an extra server call to load the port group
                        // view, because the port keys are not part of the config target entry.
                        if (dvPortGroupInfos.UplinkPortgroup == true) {
                            string[] ports = ((DistributedVirtualPortgroup)conn.client.GetView(dvPortGroupInfos.Portgroup, null)).PortKeys;
                            string portKeys = string.Empty;
                            foreach (var port in ports) {
                                // Keys are concatenated with a trailing separator, so ports "10"
                                // and "11" become "10 ; 11 ; ".
                                portKeys = portKeys + port + " ; ";
                            }
                            lPortGroups.Add(new Collection<string>() { "Name : " + dvPortGroupInfos.PortgroupName, 
                                "PortGroupKey : " + dvPortGroupInfos.PortgroupKey, 
                                "Port Keys : " + portKeys,
                                "Switch Name : " + dvPortGroupInfos.SwitchName, 
                                "SwitchUuid : " + dvPortGroupInfos.SwitchUuid,
                                "UplinkPortgroup : " + dvPortGroupInfos.UplinkPortgroup.ToString() });
                        }
                        else {
                            lPortGroups.Add(new Collection<string>() { "Name : " + dvPortGroupInfos.PortgroupName,
                                "PortGroupKey : " + dvPortGroupInfos.PortgroupKey,
                                "Switch Name : " + dvPortGroupInfos.SwitchName,
                                "SwitchUuid : " + dvPortGroupInfos.SwitchUuid,
                                "UplinkPortgroup : " + dvPortGroupInfos.UplinkPortgroup.ToString() });
                            // Uplink port groups are deliberately left out of this list, so its
                            // length can be smaller than OutputPortGroups.
                            lPortGroupKeys.Add(dvPortGroupInfos.PortgroupKey);
                        }
                    }
                }

                if (configTarget.DistributedVirtualSwitch != null) {
                    // Switches
                    foreach (DistributedVirtualSwitchInfo dvSwitchInfos in configTarget.DistributedVirtualSwitch) {
                        // The switch's managed object value is used as its ID.
                        lSwitches.Add(new Collection<string>() { "Name : " + dvSwitchInfos.SwitchName, "ID : " + dvSwitchInfos.DistributedVirtualSwitch.Value });
                    }
                }




                // All outputs are assigned only after every list is complete. An exception earlier
                // in the try leaves them all unset, not partly filled.
                OutputNetworks.Set(context, lNetworks);
                OutputPortGroups.Set(context, lPortGroups);
                OutputPortGroupKeys.Set(context, lPortGroupKeys);
                OutputSwitches.Set(context, lSwitches);

                // Each group of inner collections is preceded by a separator record, and each
                // entry is tracked on its own.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
                    for (int i = 0; i < lNetworks.Count; i++) {
                        this.TrackData("", "=====================================", context);
                        for (int j = 0; j < lNetworks[i].Count; j++) {
                            this.TrackData("Network[" + i.ToString() + "][" + j.ToString() + "]", lNetworks[i][j], context);
                        }
                    }
                    for (int i = 0; i < lPortGroups.Count; i++) {
                        this.TrackData("", "=====================================", context);
                        for (int j = 0; j < lPortGroups[i].Count; j++) {
                            this.TrackData("PortGroup[" + i.ToString() + "][" + j.ToString() + "]", lPortGroups[i][j], context);
                        }
                    }
                    for (int i = 0; i < lSwitches.Count; i++) {
                        this.TrackData("", "=====================================", context);
                        for (int j = 0; j < lSwitches[i].Count; j++) {
                            this.TrackData("dvSwitch[" + i.ToString() + "][" + j.ToString() + "]", lSwitches[i][j], context);
                        }
                    }
                    // One separator comes before the flat key list, because keys are single
                    // strings rather than inner collections.
                    this.TrackData("", "=====================================", context);
                    for (int i = 0; i < lPortGroupKeys.Count; i++) {
                        this.TrackData("PortGroupKey[" + i.ToString() + "]", lPortGroupKeys[i], context);
                    }
                }
                // Closes the connection through the shared utility, using the same argument that
                // opened it. This is reached only when the steps above succeed.
                RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.CloseConnection(connection.Get(context), conn);
            }
            catch (global::System.Exception ex) {
                // Every failure in the try ends up here, including the replacement exceptions
                // thrown by the host lookup branches.
                this.TrackData("", "Error getting Attributes", context);
                string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                // InnerException.ToString includes its type and stack trace, so the message can be
                // long. For example, ex.Message "X" with an inner error gives: An error has
                // occurred. The error is "X", then a new line and Additional error info: "...".
                if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0)) {
                    message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                this.TrackData("", message, context);

                // When StopOnError is not Yes, the error is only tracked and the workflow
                // continues with the outputs unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) {
                    throw new global::System.Exception(message);
                }
            }
        }
    }
}
