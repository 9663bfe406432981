/*
 * Adds a new virtual network adapter to a VMware virtual machine by submitting a device-add
 * reconfigure task and waiting for it to finish. Execute resolves the connection, the virtual
 * machine and a host, either the first host of a named cluster or a host looked up in the
 * datacenter. It then builds the card with createEthernetCard and attaches a backing: a
 * distributed port group (getPortGroup, getPortGroupBackingInfo) when PortGroupKey is set,
 * otherwise a standard network (getNetworkConnection, getNetworkBackingInfo). startReconfig
 * submits the change, and Execute polls the task and writes the outcome to OutputStatus and
 * Output. Both helper lookups query the host's compute-resource environment browser for its config
 * target.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

using VMware.Vim;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The true/false settings are kept as strings holding the TrueFalse enum names and are turned
    /// into bool with Convert.ToBoolean only while the device is built, so an unparsable value
    /// fails at run time, not at design time.
    /// </summary>
    [DisplayName("VM Create Ethernet Device")]
    [CustomDescription("Creates a new Ethernet Device on the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMCreateVirtualEthernetDeviceDesigner))]
    public sealed class VMCreateVirtualEthernetDevice : RALVIDORActivityBase
    {
        public VMCreateVirtualEthernetDevice()
        {
            // Defaults all five flags to the enum name "True", which Convert.ToBoolean accepts, so
            // an untouched activity adds a connected, guest-controllable, auto-detecting card with
            // wake-on-LAN enabled.
            this.AllowGuestControl = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.Connected = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.StartConnected = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.UseAutoDetect = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.WakeOnLanEnabled = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        #region " Native Parameters "

        #region " VMware Connection & Network Type Parameters "

        /// <summary>
        /// Passed to Utils.PersistanceConnectionCheck to obtain the live connection and passed
        /// again to Utils.CloseConnection once the task result has been written.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Matched literally and case-sensitively in createEthernetCard; null or any unlisted text
        /// produces an E1000 card.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Network Type")]
        [Description("Choose the Network adapter type for the virtual machine")]
        [Editor(typeof(VMNetworkTypeEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string NetworkType { get; set; }

        #endregion

        #region " VMware Hosts & Cluster Parameters "

        /// <summary>
        /// When non-empty this wins over NetworkName: the card gets a distributed-port backing and
        /// NetworkName and UseAutoDetect are not used.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Port Group Key")]
        [Description("Specify the Port Group Key ID of the Network adapter which you want to set for the new virtual machine. Only needed when the Network is port group type. Bind the value to the output 'PortGroupKey' from 'GetNetworkAdapterProperties' activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PortGroupKey { get; set; }

        /// <summary>
        /// Checked before Host, so when both are filled in, Host is ignored and the cluster's first
        /// host is used.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [Description("Enter the Name of the Cluster (only necessary if 'Host' parameter is empty)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClusterName { get; set; }

        /// <summary>
        /// Resolved with VMwareSVC.findByIp under the datacenter given below; only consulted when
        /// ClusterName is empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Host")]
        [Description("Specify the host on which you want to create the Virtual Ethernet Device")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Host { get; set; }

        #endregion

        #region " Virtual Machine Connection Parameters "

        /// <summary>
        /// Converted to a managed-object id by VMwareSVC.getVMidFromCustomString before the view is
        /// fetched.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine on which you want to create the Ethernet Device (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        #endregion

        #region " Datacenter Parameter "

        /// <summary>
        /// Resolved with findManagedObjectReferenceByPath and used only as the search root for the
        /// cluster or host lookup.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter")]
        [Description("Enter the datacenter root Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> datacenter { get; set; }

        #endregion


        #region " Output Parameters "

        /// <summary>
        /// True only when the reconfigure task ends in the success state; left unset if an
        /// exception is swallowed in Execute.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        /// <summary>
        /// Holds "Completed" on success or the task error's localized message on failure.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        #endregion

        #region " Ethernet Device Creation Parameters "

        /// <summary>
        /// Only used when PortGroupKey is empty. A name with no exact, case-sensitive match,
        /// including null, falls back to the first network in the host's config target.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Network Name")]
        [Description("Enter the Network Name for the Ethernet Device. If left empty it will set the first Network found in the current environment. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NetworkName { get; set; }

        /// <summary>
        /// Lower-cased and parsed with Convert.ToBoolean; any text other than true or false makes
        /// that call throw, which Execute catches and reports.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Allow Guest Control")]
        [Description("Allow the guest to control whether the connectable device is connected.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string AllowGuestControl { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Connected")]
        [Description("Flag indicating the device is currently connected. Valid only while the virtual machine is running. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Connected { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Start Connected")]
        [Description("Flag to specify whether or not to connect the device when the virtual machine starts. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string StartConnected { get; set; }

        /// <summary>
        /// Only applied to the standard network backing built in getNetworkBackingInfo; the
        /// distributed port backing does not carry it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Use AutoDetect")]
        [Description("Flag to indicate whether the Network should be auto detected instead of directly specified. If this value is set to TRUE, NetworkName is ignored.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string UseAutoDetect { get; set; }

        /// <summary>
        /// Parsed in Execute without ToLower, which still works because Convert.ToBoolean ignores
        /// case for "true" and "false".
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Wake On Lan Enabled")]
        [Description("Indicate whether wake-on-LAN is enabled on this virtual Network adapter. Clients can set this property to selectively enable or disable wake-on-LAN. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string WakeOnLanEnabled { get; set; }

        #endregion

        #region " Execute "

        /// <summary>
        /// Does nothing unless Enabled is "Yes". Every failure inside is caught and tracked, and it
        /// is rethrown only when StopOnError is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool status = false;

                    VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    // Builds a reference by hand with type "VirtualMachine" so the client can
                    // fetch the view without a search.
                    ManagedObjectReference tempVM = new ManagedObjectReference();
                    tempVM.Type = "VirtualMachine";
                    tempVM.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));

                    VirtualMachine vmObj = (VirtualMachine)connObj.client.GetView(tempVM, null);

                    // A null or empty VM input is rejected with a readable message before any host
                    // lookup.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    ManagedObjectReference hostObj = null;
                    HostSystem host = null;

                    // Cluster path: resolve the datacenter, find the cluster compute resource by
                    // name and take element 0 of its Host array. Any failure, such as an unknown
                    // name or an empty host list, is replaced by one generic message without an
                    // inner exception.
                    if (!string.IsNullOrEmpty(this.ClusterName.Get(context)))
                    {
                        try
                        {
                            ManagedObjectReference dcHostX = VMwareSVC.findManagedObjectReferenceByPath(connObj.client, this.datacenter.Get(context));
                            TrackData("", "computed VM datacenter: " + dcHostX.Value, context);

                            hostObj = ((ComputeResource)VMWareRepo.getClusterComputeResourceFromName(connObj, this.ClusterName.Get(context), dcHostX)).Host[0];
                            TrackData("", "computed VM host: " + hostObj.Value, context);
                        }
                        catch (Exception)
                        {
                            throw new Exception("No Host could be found on the specified Cluster");
                        }
                    }
                    else if (!string.IsNullOrEmpty(this.Host.Get(context)))
                    {
                        try
                        {
                            // If findByIp yields null, reading hostObj.Value two lines below
                            // throws, and the catch turns that into the not-found message.
                            if (this.Host.Get(context) != null && this.Host.Get(context) != string.Empty)
                            {
                                ManagedObjectReference dcHost = VMwareSVC.findManagedObjectReferenceByPath(connObj.client, this.datacenter.Get(context));
                                hostObj = VMwareSVC.findByIp(connObj.client, dcHost, this.Host.Get(context), false);
                            }
                            TrackData("", "computed VM host: " + hostObj.Value, context);
                        }
                        catch (Exception)
                        {
                            throw new Exception("The specified Host could not be found. ");
                        }
                    }
                    else
                    {
                        // Neither a cluster nor a host was given, so there is nothing to query the
                        // network configuration against.
                        throw new Exception("Please specify a host or a cluster in order to create the virtual ethernet device");
                    }

                    // The HostSystem view supplies Parent and MoRef, which both network helpers
                    // need for QueryConfigTarget.
                    host = (HostSystem)connObj.client.GetView(hostObj, null);

                    ManagedObjectReference taskMoRef = null;
                    // The card and its connect flags are built first; the backing is attached
                    // afterwards because it depends on which network input is set.
                    VirtualEthernetCard vd1 = createEthernetCard(this.NetworkType);
                    VirtualDeviceBackingInfo backing;

                    if (!string.IsNullOrEmpty(PortGroupKey.Get(context)))
                    {
                        // Distributed switch case: the key must match a port group visible to this
                        // host, or getPortGroup throws.
                        backing = (VirtualEthernetCardDistributedVirtualPortBackingInfo)getPortGroupBackingInfo(getPortGroup(connObj, host, this.PortGroupKey.Get(context)));
                    }

                    else
                    {
                        // Standard network case: finds the named network or the first available
                        // one.
                        VirtualMachineNetworkInfo networkConnection = getNetworkConnection(connObj, host, this.NetworkName.Get(context));

                        backing = (VirtualEthernetCardNetworkBackingInfo)getNetworkBackingInfo(networkConnection);
                    };

                    vd1.Backing = backing;
                    // Returns the task reference at once; the device exists only after the task
                    // succeeds.
                    taskMoRef = this.startReconfig(vd1, vmObj, Convert.ToBoolean(WakeOnLanEnabled));

                    TaskInfo info = new TaskInfo();

                    // State is seeded as running so the loop body executes at least once before
                    // the first real state is known.
                    info.State = TaskInfoState.running;
                    while (info.State != TaskInfoState.error && info.State != TaskInfoState.success)
                    {
                        // Re-reads the task state back to back with no delay until it reaches
                        // success or error.
                        info = VMwareSVC.getTaskInfo(connObj, taskMoRef);
                    }

                    if (info.State == TaskInfoState.success)
                    {
                        status = true;                        
                    }                   

                    this.OutputStatus.Set(context, status);

                    if (!status)
                    {
                        // On failure the task's error object supplies the message shown to the
                        // user.
                        this.Output.Set(context, info.Error.LocalizedMessage);
                    }
                    else
                    {
                        this.Output.Set(context, "Completed");
                    }

                    // Output values are sent to tracking only when TrackOutputs is "Yes"; both
                    // were set just above, so neither Get returns null.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("OutputStatus", this.OutputStatus.Get(context).ToString(), context);
                        TrackData("Output", this.Output.Get(context).ToString(), context);
                    }

                    Classes.Utils.CloseConnection(this.connection.Get(context), connObj);
                }
                catch (Exception e)
                {
                    // Builds one message from the exception and, when present, the full text of
                    // its inner exception, including its stack trace.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", errorMessage, context);

                    // With StopOnError off the error is only tracked, the workflow continues and
                    // the output arguments keep whatever they held.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(errorMessage); }
                }
            }
        }

        #endregion

        #region " Class Functions "

        /// <summary>
        /// Maps the designer's adapter label to a device class: "VMXNET 3" gives VirtualVmxnet3 and
        /// "Flexible" gives VirtualPCNet32, while "vmxnet3" in lower case matches no label and
        /// falls to E1000.
        /// </summary>
        private VirtualEthernetCard createEthernetCard(string adapterType)
        {
            VirtualEthernetCard deviceNetworkCard;
            switch (adapterType)
            {
                case "E1000":
                    deviceNetworkCard = new VirtualE1000();
                    break;

                case "VMXNET 3":
                    deviceNetworkCard = new VirtualVmxnet3();
                    break;

                case "VMXNET 2 (enhanced)":
                    deviceNetworkCard = new VirtualVmxnet2();
                    break;

                case "Flexible":
                    deviceNetworkCard = new VirtualPCNet32();
                    break;

                default:
                    deviceNetworkCard = new VirtualE1000();
                    break;
            }

            // The connect flags come from the string properties; each is lower-cased before
            // parsing, and a null property throws here.
            VirtualDeviceConnectInfo networkCardInfo = new VirtualDeviceConnectInfo();
            networkCardInfo.AllowGuestControl = Convert.ToBoolean(this.AllowGuestControl.ToLower());
            networkCardInfo.Connected = Convert.ToBoolean(this.Connected.ToLower());
            networkCardInfo.StartConnected = Convert.ToBoolean(this.StartConnected.ToLower());

            deviceNetworkCard.Connectable = networkCardInfo;

            return deviceNetworkCard;
        }

        /// <summary>
        /// Copies the network's display name and managed-object reference from the config-target
        /// entry. A null entry, such as when the host reports no networks, throws here and is
        /// caught in Execute.
        /// </summary>
        private VirtualEthernetCardNetworkBackingInfo getNetworkBackingInfo(VirtualMachineNetworkInfo vmi)
        {
            VirtualEthernetCardNetworkBackingInfo nicBacking = new VirtualEthernetCardNetworkBackingInfo();
            nicBacking.DeviceName = vmi.Name;
            nicBacking.Network = vmi.Network.Network;
            nicBacking.UseAutoDetect = Convert.ToBoolean(this.UseAutoDetect.ToLower());
            return nicBacking;
        }

        /// <summary>
        /// Binds the card to the port group by its key and the owning switch's UUID only, with no
        /// specific port number, so a port in that group is used.
        /// </summary>
        private static VirtualEthernetCardDistributedVirtualPortBackingInfo getPortGroupBackingInfo(DistributedVirtualPortgroupInfo port)
        {
            VirtualEthernetCardDistributedVirtualPortBackingInfo _portBacking =
                new VirtualEthernetCardDistributedVirtualPortBackingInfo();

            DistributedVirtualSwitchPortConnection _dSwitchPortConnection =
                new DistributedVirtualSwitchPortConnection();
            // Both values come from the config-target entry returned by getPortGroup, so they are
            // consistent with each other.
            _dSwitchPortConnection.PortgroupKey = port.PortgroupKey;
            _dSwitchPortConnection.SwitchUuid = port.SwitchUuid;
            _portBacking.Port = _dSwitchPortConnection;
            return _portBacking;
        }

        /// <summary>
        /// Starts from an empty info object so that a null Portgroup afterwards means no match was
        /// found.
        /// </summary>
        private DistributedVirtualPortgroupInfo getPortGroup(VMwareSVC.Connect connObj, HostSystem host, string portGroupKey)
        {
            DistributedVirtualPortgroupInfo portNetwork = new DistributedVirtualPortgroupInfo();
            
            // The host's parent is its compute resource. It is read through dynamic, so any view
            // type GetView returns works here as long as it exposes EnvironmentBrowser.
            object computeResource = connObj.client.GetView(host.Parent, null);
            ManagedObjectReference environmentBrowser = ((dynamic)computeResource).EnvironmentBrowser;

            // QueryConfigTarget for this host lists the networks and distributed port groups the
            // new device could attach to.
            ConfigTarget configTarget =
            ((EnvironmentBrowser)connObj.client.GetView(environmentBrowser,
            null)).QueryConfigTarget(host.MoRef);

            if (configTarget.DistributedVirtualPortgroup != null)
            {
                foreach (DistributedVirtualPortgroupInfo net in configTarget.DistributedVirtualPortgroup)
                {
                    // Entries without a Portgroup reference are skipped; the key comparison is an
                    // exact, case-sensitive string match.
                    if (net.Portgroup != null && net.PortgroupKey.Equals(portGroupKey))
                    {
                        portNetwork = net;
                        break;
                    }
                }
            }

            if (portNetwork.Portgroup == null)
            {
                throw new Exception("Port group could not be found");
            }
            else
            {
                return portNetwork;
            }
        }

        /// <summary>
        /// Wraps the card in a single "add" device change. Wake-on-LAN is set on the card here
        /// rather than in createEthernetCard.
        /// </summary>
        private ManagedObjectReference startReconfig(VirtualEthernetCard vd, VirtualMachine vm, bool wakeOnLanEnabled)
        {
            VirtualMachineConfigSpec vmConfigSpec = new VirtualMachineConfigSpec();

            VirtualDeviceConfigSpec VdSpec = new VirtualDeviceConfigSpec();
            VdSpec.Operation = VirtualDeviceConfigSpecOperation.add;

            if (vd != null)
            {
                vd.WakeOnLanEnabled = wakeOnLanEnabled;
                
                VdSpec.Device = vd;
                vmConfigSpec.DeviceChange = new VirtualDeviceConfigSpec[] { VdSpec };

                return vm.ReconfigVM_Task(vmConfigSpec);
            }
            else
            {
                throw new Exception("The Virtual Ethernet Card could not be created");
            }
        }

        /// <summary>
        /// Uses the same environment-browser lookup as getPortGroup to get the host's selectable
        /// networks.
        /// </summary>
        private VirtualMachineNetworkInfo getNetworkConnection(VMwareSVC.Connect connObj, HostSystem host, string networkName)
        {
            object computeResource = connObj.client.GetView(host.Parent, null);
            ManagedObjectReference environmentBrowser = ((dynamic)computeResource).EnvironmentBrowser;

            ConfigTarget configTarget =
                ((EnvironmentBrowser)connObj.client.GetView(environmentBrowser,
                null)).QueryConfigTarget(host.MoRef);

            // search for the network of specified name, else return the first network found
            if (configTarget.Network != null)
            {
                // The first entry whose network name equals networkName exactly is returned. With
                // a null networkName, Equals is always false, so the first network is returned.
                for (int i = 0; i < configTarget.Network.Length; i++)
                {
                    if (configTarget.Network[i].Network.Name.Equals(networkName))
                    {
                        return configTarget.Network[i];
                    }
                }
            }
            
            // Fallback: the first network, or null when the list is empty. If the config target
            // has no Network array at all, FirstOrDefault throws ArgumentNullException.
            return configTarget.Network.FirstOrDefault();
        }

        #endregion
    }
}
