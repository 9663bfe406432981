/*
 * Adds a virtual network adapter to a VMware virtual machine as a workflow activity. Execute reads
 * the connection and the VM ID. It finds a host either as the first host of a named cluster or by
 * IP address, builds a card of the chosen adapter type with its connect flags, and attaches a
 * distributed port group backing or a standard network backing. It then submits a reconfigure task
 * that adds the device and polls it until it ends. The result goes to OutputStatus and Output, and
 * errors are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VimApi25;
using VimApi = VimApi25;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
	/// <summary>
	/// Plain string properties are fixed in the designer, while the InArgument properties are
	/// evaluated from the context on each run inside Execute.
	/// </summary>
	[CustomDescription("Creates a new Ethernet Device on the specified virtual machine")]
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
	[DisplayName("VM Create Ethernet Device")]
	[Designer(typeof(VMCreateVirtualEthernetDeviceDesigner))]
    [ShowInToolbox(false)]
    public sealed class VMCreateVirtualEthernetDevice : RALVIDORActivityBase
	{
		/// <summary>
		/// Each of the five flags starts as the text of TrueFalse.True. Later Convert.ToBoolean
		/// calls parse that text, so an untouched activity gives true for every flag.
		/// </summary>
		public VMCreateVirtualEthernetDevice()
		{
			this.AllowGuestControl = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.Connected = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.StartConnected = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.UseAutoDetect = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.WakeOnLanEnabled = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

		/// <summary>
		/// Passed to Utils.PersistanceConnectionCheck to get the Connect object used for all
		/// service calls, and handed back to Utils.CloseConnection at the end of the run.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
		[RequiredArgument]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[DefaultValue("")]
		public InArgument<System.Object> connection { get; set; }

        /// <summary>
        /// Matched exactly against four labels in createEthernetCard. Any other text, including an
        /// empty string, produces an E1000 card.
        /// </summary>
        [Category("Parameters")]
		[DisplayName("VM Network Type")]
		[Description("Choose the network adapter type for the virtual machine")]
        [Editor(typeof(VMNetworkTypeEditor), typeof(PropertyValueEditor))]
		[RequiredArgument]
        [Browsable(true)]
        [DefaultValue("")]
        public string NetworkType { get; set; }

        /// <summary>
        /// When this is non-empty it wins over NetworkName, and the card gets a distributed port
        /// group backing instead of a standard network backing.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Port Group Key")]
        [Description("Specify the Port Group Key ID of the network adapter which you want to set for the new virtual machine. Only needed when the network is port group type. Bind the value to the output 'PortGroupKey' from 'GetNetworkAdapterProperties' activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> PortGroupKey { get; set; }

        /// <summary>
        /// Checked before Host, so when both are set the Host value is ignored.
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
        /// Given to FindByIp, so the value is looked up as a host IP address inside the datacenter.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Host")]
        [Description("Specify the host on which you want to create the Virtual Ethernet Device")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> Host { get; set; }

		/// <summary>
		/// Converted by VMwareSVC.getVMidFromCustomString into the managed object ID of the target
		/// machine.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("VirtualMachine ID")]
		[Description("Specify the virtual machine on which you want to create the Ethernet Device (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
		[RequiredArgument]
		[Browsable(true)]
        [ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[DefaultValue("")]
		public InArgument<string> VM { get; set; }

		/// <summary>
		/// An inventory path resolved with FindByInventoryPath in both the cluster and the host
		/// lookup.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Datacenter")]
		[Description("Enter the datacenter root name")]
		[RequiredArgument]
		[Browsable(true)]
        [ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[DefaultValue("")]
		public InArgument<string> datacenter { get; set; }

        /// <summary>
        /// Compared case-sensitively with the networks the host offers. When nothing matches,
        /// including when this is null, getNetworkConnection returns the first network in the list.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Network Name")]
        [Description("Enter the Network Name for the Ethernet Device. If left empty it will set the first network found in the current environment. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> NetworkName { get; set; }

		[Category("Properties")]
		[DisplayName("Allow Guest Control")]
		[Description("Allow the guest to control whether the connectable device is connected.")]
		[Browsable(true)]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
		[DefaultValue("")]
		[RequiredArgument]
		public string AllowGuestControl { get; set; }

		[Category("Properties")]
		[DisplayName("Connected")]
		[Description("Flag indicating the device is currently connected. Valid only while the virtual machine is running. ")]
		[Browsable(true)]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
		[DefaultValue("")]
		[RequiredArgument]
		public string Connected { get; set; }

		[Category("Properties")]
		[DisplayName("Start Connected")]
		[Description("Flag to specify whether or not to connect the device when the virtual machine starts. ")]
		[Browsable(true)]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
		[DefaultValue("")]
		[RequiredArgument]
		public string StartConnected { get; set; }

		/// <summary>
		/// Only applied to the standard network backing. The port group backing built when
		/// PortGroupKey is set does not use it.
		/// </summary>
		[Category("Properties")]
		[DisplayName("Use AutoDetect")]
		[Description("Flag to indicate whether the network should be auto detected instead of directly specified. If this value is set to TRUE, NetworkName is ignored.")]
		[Browsable(true)]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
		[DefaultValue("")]
		[RequiredArgument]
		public string UseAutoDetect { get; set; }

		[Category("Properties")]
		[DisplayName("Wake On Lan Enabled")]
		[Description("Indicate whether wake-on-LAN is enabled on this virtual network adapter. Clients can set this property to selectively enable or disable wake-on-LAN. ")]
		[Browsable(true)]
		[Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
		[DefaultValue("")]
		[RequiredArgument]
		public string WakeOnLanEnabled { get; set; }

		#region Output
		/// <summary>
		/// True only when the reconfigure task ended in the success state.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output Status")]
		[Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Output message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

		#endregion
		/// <summary>
		/// The whole body runs only when Enabled is "Yes". Otherwise nothing runs and no output is
		/// set.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					bool status = false;
					VMwareSVC.Connect connObj = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
					VimApi.ManagedObjectReference searchIndex = new VimApi.ManagedObjectReference();

					// The search index is the service object used for the inventory-path and IP
					// lookups below.
					searchIndex = connObj.sic.searchIndex;
					VimApi.ManagedObjectReference virtualMachine = new VimApi.ManagedObjectReference();
					// The reference is built locally from the type name and the converted ID, with
					// no server call, so an unknown ID only shows up when the reconfigure task
					// fails.
					virtualMachine.type = "VirtualMachine";
					virtualMachine.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

					if (VM.Get(context) == null || VM.Get(context) == string.Empty)
					{
						throw new Exception("The specified Virtual Machine is invalid.");
					}

					VimApi.ManagedObjectReference hostRef = null;

					// Cluster path: datacenter, then its hostFolder, then its childEntity list.
					// The first ClusterComputeResource whose name equals ClusterName exactly is
					// chosen, and element 0 of its host array becomes the target host.
					if (!String.IsNullOrEmpty(ClusterName.Get(context)))
					{
						// Any failure inside, such as an unknown datacenter, no matching cluster
						// (clusterRef stays null) or an empty host array, is replaced by one
						// generic message. The original exception is not kept as the inner
						// exception.
						try
						{
							var computedDatacenter = connObj.service.FindByInventoryPath(searchIndex, datacenter.Get(context));
							base.TrackData("", "computed VM datacenter: " + computedDatacenter.Value, context);
							var hostRootRef = (VimApi.ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, computedDatacenter, "hostFolder");
							var childEntityPrp = (VimApi.ManagedObjectReference[])VMwareSVC.getObjectProperty(connObj, hostRootRef, "childEntity");
							ManagedObjectReference clusterRef = null;
							foreach (var item in childEntityPrp)
							{
								if (item.type.Equals("ClusterComputeResource") && ((string)VMwareSVC.getObjectProperty(connObj, item, "name")).Equals(ClusterName.Get(context)))
								{
									clusterRef = item;
									break;
								}
							}
							hostRef = ((VimApi.ManagedObjectReference[])VMwareSVC.getObjectProperty(connObj, clusterRef, "host"))[0];
							base.TrackData("", "computed VM host: " + hostRef.Value, context);
						}
						catch
						{
							throw new Exception("No Host could be found on the specified Cluster");
						}
					}

					else if (!String.IsNullOrEmpty(Host.Get(context)))
					{
						try
						{
							if (Host.Get(context) != null && Host.Get(context) != string.Empty)
							{
								var computedDatacenter = connObj.service.FindByInventoryPath(searchIndex, datacenter.Get(context));
							    // The final false asks FindByIp for a host rather than a virtual
							    // machine.
							    hostRef = connObj.service.FindByIp(searchIndex, computedDatacenter, Host.Get(context), false);
							}
							// If FindByIp finds nothing, reading hostRef.Value throws, and the
							// catch turns that into the "could not be found" message.
							base.TrackData("", "computed VM host: " + hostRef.Value, context);
						}
						catch
						{
							throw new Exception("The specified Host could not be found. ");
						}
					}

					else throw new Exception("Please specify a host or a cluster in order to create the virtual ethernet device");

					VimApi.ManagedObjectReference vmDevice = null;
					VirtualEthernetCard nic1;
					// NetworkType picks the card class, and the AllowGuestControl, Connected and
					// StartConnected strings fill its connect info.
					nic1 = createEthernetCard(NetworkType);

					VirtualDeviceBackingInfo nicBacking;
					// A non-empty PortGroupKey selects a distributed switch port backing.
					// Otherwise a standard network is looked up by name on the chosen host.
					if (!String.IsNullOrEmpty(PortGroupKey.Get(context)))
					{
						nicBacking = getPortGroupBackingInfo(getPortGroup(connObj, searchIndex, hostRef, PortGroupKey.Get(context)));
					}
					else
					{
                        VimApi.VirtualMachineNetworkInfo vmNetworkInfo = getNetworkConnection(connObj, searchIndex, hostRef, NetworkName.Get(context));
                        nicBacking = getNetworkBackingInfo(vmNetworkInfo);
					}
					nic1.backing = nicBacking;
					vmDevice = startReconfig(connObj, nic1, virtualMachine, Convert.ToBoolean(WakeOnLanEnabled));
					VimApi.TaskInfo info = new VimApi.TaskInfo();
					// The state is seeded as running so the loop runs at least once.
					info.state = VimApi.TaskInfoState.running;
					// getTaskInfo is called again and again with no delay until the task reaches
					// success or error. Queued and running states keep the loop going.
					while (info.state != VimApi.TaskInfoState.success && info.state != VimApi.TaskInfoState.error)
					{
						info = VMwareSVC.getTaskInfo(connObj, vmDevice);
					}
					if (info.state == VimApi.TaskInfoState.success)
					{
						status = true;
					}
					OutputStatus.Set(context, status);

					if (!status)
					{
						// On failure the task's localized error text becomes the Output message.
						Output.Set(context, info.error.localizedMessage);
					}
					else
					{
						Output.Set(context, "Completed");
					}

					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						// Track properties of the object as debug information
						base.TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
						base.TrackData("Output", Output.Get(context).ToString(), context);
					}

					RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), connObj);

				}
				catch (Exception e)
				{
					// The message wraps the exception text and appends the full ToString of any
					// inner exception. When StopOnError is not "Yes", the error is only tracked
					// and the outputs stay unset.
					string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
					if (e.InnerException != null && e.InnerException.ToString().Length > 0)
						message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
					base.TrackData("", message, context);
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
						throw new Exception(message);
				}
			}
		}

		/// <summary>
		/// Builds the card object without any server call. The backing and the wake-on-LAN flag are
		/// set later by Execute and startReconfig.
		/// </summary>
		private VirtualEthernetCard createEthernetCard(string adapterType)
		{
			VirtualEthernetCard nic1;
			switch (adapterType)
			{
				case "E1000":
					nic1 = new VirtualE1000();
					break;
				case "VMXNET 3":
					nic1 = new VirtualVmxnet3();
					break;
				case "VMXNET 2 (enhanced)":
					nic1 = new VirtualVmxnet2();
					break;
				case "Flexible":
					nic1 = new VirtualPCNet32();
					break;
				default:
					nic1 = new VirtualE1000();
					break;
			}
            VirtualDeviceConnectInfo connectInfo = new VirtualDeviceConnectInfo();
			// Convert.ToBoolean accepts "true" or "false" in any case. Any other text throws a
			// FormatException, which reaches the catch in Execute.
			connectInfo.allowGuestControl = Convert.ToBoolean(AllowGuestControl.ToLower());
			connectInfo.connected = Convert.ToBoolean(Connected.ToLower());
			connectInfo.startConnected = Convert.ToBoolean(StartConnected.ToLower());
			nic1.connectable = connectInfo;

			return nic1;
		}

		/// <summary>
		/// Copies the network name and network reference from the host's config target entry into a
		/// standard network backing.
		/// </summary>
		private VirtualEthernetCardNetworkBackingInfo getNetworkBackingInfo(VirtualMachineNetworkInfo vmi)
		{
			VirtualEthernetCardNetworkBackingInfo networkCardBackingInfo = new VirtualEthernetCardNetworkBackingInfo();

			networkCardBackingInfo.deviceName = vmi.name;
			networkCardBackingInfo.network = vmi.network.network;
			networkCardBackingInfo.useAutoDetect = Convert.ToBoolean(UseAutoDetect.ToLower());
			// The generated proxy sends a value-type field only when its matching Specified flag
			// is true, so without this line useAutoDetect would not be sent.
			networkCardBackingInfo.useAutoDetectSpecified = true;

			return networkCardBackingInfo;
		}

		/// <summary>
		/// Identifies the port only by the port group key and the switch UUID. No specific port key
		/// is set.
		/// </summary>
		private static VirtualEthernetCardDistributedVirtualPortBackingInfo getPortGroupBackingInfo(DistributedVirtualPortgroupInfo port)
		{
			VirtualEthernetCardDistributedVirtualPortBackingInfo dvpnCardBacking = new VirtualEthernetCardDistributedVirtualPortBackingInfo();

			DistributedVirtualSwitchPortConnection portCon = new DistributedVirtualSwitchPortConnection();

			portCon.portgroupKey = port.portgroupKey;
			portCon.switchUuid = port.switchUuid;
			dvpnCardBacking.port = portCon;
			return dvpnCardBacking;
		}

		/// <summary>
		/// Walks from the host to its parent compute resource and that resource's
		/// environmentBrowser, then queries the config target for this host. The result is the
		/// distributed port group whose key equals portGroupKey and whose portgroup reference is
		/// non-null.
		/// </summary>
		private DistributedVirtualPortgroupInfo getPortGroup(VMwareSVC.Connect connObj, VimApi.ManagedObjectReference searchIndex, VimApi.ManagedObjectReference hostRef, string portGroupKey)
		{
			// Starts as an empty instance so that a null portgroup after the loop means no match,
			// covering both a null list and a missing key.
			DistributedVirtualPortgroupInfo outPort = new DistributedVirtualPortgroupInfo();
			VimApi.ManagedObjectReference parent = (VimApi.ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, hostRef, "parent");
			VimApi.ManagedObjectReference environmentBrowser = (VimApi.ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, parent, "environmentBrowser");
			VimApi.ConfigTarget ct = connObj.service.QueryConfigTarget(environmentBrowser, hostRef);

			if (ct.distributedVirtualPortgroup != null)
			{
				foreach (DistributedVirtualPortgroupInfo portGp in ct.distributedVirtualPortgroup)
				{
					if (portGp.portgroup != null && portGp.portgroupKey.Equals(portGroupKey))
					{
						outPort = portGp;
						break;
					}
				}
			}
			if (outPort.portgroup == null)
			{
				throw new Exception("Port group could not be found");
			}
			return outPort;
		}

        /// <summary>
        /// Wraps the card in one device change with the add operation, sets wake-on-LAN on the
        /// card, and returns the task reference that Execute polls.
        /// </summary>
        private VimApi.ManagedObjectReference startReconfig(VMwareSVC.Connect connObj, VirtualEthernetCard vd, VimApi.ManagedObjectReference vmRef, bool wakeOnLanEnabled)
        {
            VirtualMachineConfigSpec config = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec nicSpec = new VirtualDeviceConfigSpec();
            nicSpec.operation = VirtualDeviceConfigSpecOperation.add;
            nicSpec.operationSpecified = true;
            // A null card throws instead of submitting an empty change.
            if (vd != null)
            {
                vd.wakeOnLanEnabled = wakeOnLanEnabled;
                vd.wakeOnLanEnabledSpecified = true;
                nicSpec.device = vd;
                VirtualDeviceConfigSpec[] deviceConfigSpec = new VirtualDeviceConfigSpec[] { nicSpec };
                config.deviceChange = deviceConfigSpec;
                return connObj.service.ReconfigVM_Task(vmRef, config);
            }
            throw new Exception("The Virtual Ethernet Card could not be created");
        }

		/// <summary>
		/// Uses the same environment browser query as getPortGroup but reads the standard networks
		/// available to the host.
		/// </summary>
		private VimApi.VirtualMachineNetworkInfo getNetworkConnection(VMwareSVC.Connect connObj, VimApi.ManagedObjectReference searchIndex, VimApi.ManagedObjectReference hostRef, string networkName)
		{
			VimApi.ManagedObjectReference parent = (VimApi.ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, hostRef, "parent");
			VimApi.ManagedObjectReference environmentBrowser = (VimApi.ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, parent, "environmentBrowser");

			VimApi.ConfigTarget ct = connObj.service.QueryConfigTarget(environmentBrowser, hostRef);
			if (ct.network != null)
			{
				for (int i = 0; i < ct.network.Length; i++)
				{
					// The match is exact and case-sensitive. For example, with networks "VM
					// Network" and "Prod", the name "prod" matches nothing, so the fallback below
					// returns "VM Network".
					if (ct.network[i].network.name.Equals(networkName))
					{
						return ct.network[i];
					}
				}
			}

            // Falls back to the first network, or null when the array is empty.
            return ct.network.FirstOrDefault();
		}
	}
}
