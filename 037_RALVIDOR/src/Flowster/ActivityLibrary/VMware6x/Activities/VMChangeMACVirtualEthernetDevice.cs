/*
 * Changes the MAC address settings of one ethernet device on a VMware virtual machine, as a
 * workflow activity. Execute resolves the connection and builds a VirtualMachine reference from
 * the VM input. It looks up the device by key and passes it to startReconfig, which submits an
 * edit spec and returns the server task. Execute then polls that task until it ends and writes the
 * result to OutputStatus and Output. getNetworkConnection separately resolves a network by
 * datacenter, host and name.
 */
using System;
using System.Activities;
using System.Linq;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities {
	/// <summary>
	/// These attributes place the activity in the toolbox under the VMware6x virtual devices path
	/// and attach its custom designer.
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
	[System.ComponentModel.DisplayName("VM Change MAC Address")]
	[CustomDescriptionAttribute("Edits the MAC Address for the Ethernet Device from the specified virtual machine")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
	[ShowInToolbox(true)]
	[System.ComponentModel.Designer(typeof(VMChangeMACVirtualEthernetDeviceDesigner))]
	public sealed class VMChangeMACVirtualEthernetDevice : RALVIDORActivityBase {
		#region Property Definitions

		/// <summary>
		/// The same bound value is given to PersistanceConnectionCheck to get a live connection and
		/// later to CloseConnection.
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> connection {
			get;
			set;
		}

		/// <summary>
		/// The text is turned into a managed object id by getVMidFromCustomString; a null or empty
		/// value aborts the run with an exception.
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("VirtualMachine ID")]
		[Description("Specify the virtual machine you want to edit (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> VM {
			get;
			set;
		}

		/// <summary>
		/// Used as the lookup key for the ethernet device; when no device matches, the lookup
		/// yields null and Execute throws.
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Device Key")]
		[Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual Ethernet Device activity")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<int> Key {
			get;
			set;
		}

		/// <summary>
		/// Set to true only when the reconfigure task finishes in the success state.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output Status")]
		[Description("Outputs True if the operation succeeded otherwise False")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<Boolean> OutputStatus {
			get;
			set;
		}

		/// <summary>
		/// Holds "Completed" on success, otherwise the localized message of the task's error.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs the message of the editing action")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<String> Output {
			get;
			set;
		}

		/// <summary>
		/// Copied into the device's MacAddress whatever AddressType is chosen.
		/// </summary>
		[DefaultValue("")]
		[Category("Properties")]
		[DisplayName("Change MAC Address")]
		[Description("Input the desired Mac Address for the Virtual Ethernet Device. Use this parameter only if you set the AddressType parameter to 'Manual'.")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> ChangeMacAddress {
			get;
			set;
		}

		/// <summary>
		/// A plain string rather than an argument, so it is fixed at design time and written
		/// unchanged into the device's AddressType.
		/// </summary>
		[DefaultValue("")]
		[RequiredArgument]
		[Category("Properties")]
		[DisplayName("MAC Address Type")]
		[Description("Choose the MAC address type. Manual->Statically assigned MAC address, Generated->Automatically generated MAC address or Assigned->MAC address assigned by VirtualCenter.")]
		[Browsable(true)]
		[Editor(typeof(VMMacAddressTypeEditor), typeof(PropertyValueEditor))]
		public string AddressType {
			get;
			set;
		}

		#endregion

		/// <summary>
		/// New activities start with the Manual address type.
		/// </summary>
		public VMChangeMACVirtualEthernetDevice() {
			AddressType =
			VMMacAddressTypeEditor.AddressType.Manual.ToString();
		}

		#region Activity Methods

		/// <summary>
		/// Executes the process that will be run by the activity when it is executed by the system.
		/// </summary>
		protected override void Execute(NativeActivityContext context) {
			// The whole body runs only when Enabled equals the text of Yes; otherwise nothing
			// happens and the outputs stay unset.
			if (Enabled == YesNoEditor.YesNo.Yes.ToString()) {
				try {
					bool retVal = false;

					VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

					// The reference pairs the managed object type name with the id parsed from the
					// VM input.
					ManagedObjectReference vmRng = new ManagedObjectReference();
					vmRng.Type = "VirtualMachine";
					vmRng.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

					if (VM.Get(context) == null || VM.Get(context) == String.Empty) {
						throw new Exception("The specified Virtual Machine is invalid.");
					}

					// A null property list asks GetView for the full VirtualMachine view, which
					// startReconfig needs to submit the task.
					VirtualMachine vm = (VirtualMachine)connObj.client.GetView(vmRng, null);

                    // The device comes back typed as VirtualE1000, which is the type startReconfig
                    // casts to.
                    VirtualE1000 vd = VMwareSVC.getVMVirtualEthernetDevice(connObj, vmRng, Key.Get(context));

					if (vd == null) {
						throw new Exception("The specified Virtual Ethernet Device could not be found. Please check again the Device Key.");
					}

					ManagedObjectReference taskmor = startReconfig(vd, vm, AddressType, ChangeMacAddress.Get(context));

					// Seeding the state with running guarantees the loop body runs at least once.
					TaskInfo info = new TaskInfo();
					info.State = TaskInfoState.running;

					// Polls again immediately after each answer, with no wait, and leaves only on
					// error or success; any other state, such as queued, keeps it looping.
					while (info.State != TaskInfoState.error && info.State != TaskInfoState.success) {
						info = VMwareSVC.getTaskInfo(connObj, taskmor);
					}

					if (info.State == TaskInfoState.success) {
						retVal = true;
					}

					OutputStatus.Set(context, retVal);
					if (!retVal) {
						// Only reached on the error state, where the task info carries an Error
						// object.
						Output.Set(context, info.Error.LocalizedMessage);
					}
					else {
						Output.Set(context, "Completed");
					}

					// Tracking happens after both outputs are set, so the tracked values match
					// what the workflow receives.
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
						TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
						TrackData("Output", Output.Get(context).ToString(), context);
					}

					Classes.Utils.CloseConnection(connection.Get(context), connObj);
				}
				catch (Exception ex) {
					// For example, a missing device gives: An error has occurred. The error is
					// "The specified Virtual Ethernet Device could not be found. Please check
					// again the Device Key."
					string error = "An error has occurred. The error is \"" + ex.Message + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) {
						error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					TrackData("", error, context);
					// With StopOnError set to Yes the combined message is rethrown and faults the
					// workflow; otherwise it is only tracked and execution continues.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) {
						throw new Exception(error);
					}
				}
			}
		}

		/// <summary>
		/// Reconfigures the ethernet device of a virtual machine with the specified MAC address settings.
		/// </summary>
		/// <param name="vd">The virtual ethernet device.</param>
		/// <param name="vm">The virtual machine.</param>
		/// <param name="addressType">The MAC address type.</param>
		/// <param name="macAddress">The MAC address.</param>
		/// <returns>A ManagedObjectReference for the task.</returns>
		private ManagedObjectReference startReconfig(VirtualDevice vd, VirtualMachine vm, string addressType, string macAddress) {
			//Create a new configSpec
			var vmConfigSpec = new VirtualMachineConfigSpec();
			var vmDeviceConfigSpec = new VirtualDeviceConfigSpec();
			// An edit operation changes the existing device identified by its key instead of
			// adding a new one.
			vmDeviceConfigSpec.Operation = VirtualDeviceConfigSpecOperation.edit;

			// A direct cast throws InvalidCastException for any other device type, so the null
			// check below catches only a null device.
			VirtualE1000 e1000 = (VirtualE1000)vd;
			if (e1000 != null) {
				e1000.AddressType = addressType;
				e1000.MacAddress = macAddress;
				vmDeviceConfigSpec.Device = e1000;

				// The spec carries this single device change, and ReconfigVM_Task returns the task
				// reference without waiting for it to finish.
				vmConfigSpec.DeviceChange = new[] { vmDeviceConfigSpec };
				return vm.ReconfigVM_Task(vmConfigSpec);
			}
			else {
				throw new Exception("The Virtual Ethernet Card could not be found");
			}
		}

		/// <summary>
		/// Finds the datacenter by path, then the host under it by findByIp, then the host's parent
		/// resource. It queries that resource's environment browser for the host's config target
		/// and returns the network entry named networkName.
		/// </summary>
		private VirtualMachineNetworkInfo getNetworkConnection(VMwareSVC.Connect connObj, string datacenter, string hostName, string networkName) {
			//Find DataCenter ManagedObjectReference
			string dcPath = datacenter;
			ManagedObjectReference dcMor = VMwareSVC.findManagedObjectReferenceByPath(connObj.client, dcPath);

			if (dcMor == null) {
				throw new Exception("The specified datacenter is not found");
			}

			Datacenter dc = (Datacenter)connObj.client.GetView(dcMor, null);
			ManagedObjectReference dcHostMor = dc.HostFolder;

			ManagedObjectReference hostMor = VMwareSVC.findByIp(connObj.client, dcMor, hostName, false);
			if (hostMor == null) {
				throw new Exception("Host " + hostName + " not found");
			}

			HostSystem hostSystem = (HostSystem)connObj.client.GetView(hostMor, null);

			// The host's parent may be of more than one resource type, so it is fetched as object
			// and its EnvironmentBrowser is read through dynamic.
			ManagedObjectReference crHostMor = hostSystem.Parent;
			object ob = connObj.client.GetView(crHostMor, null);

			//Get View EnvironmentBrowser
			EnvironmentBrowser envBrowser = (EnvironmentBrowser)connObj.client.GetView(((dynamic)ob).EnvironmentBrowser, null);

			ConfigTarget configTarget = envBrowser.QueryConfigTarget(hostMor);

			if (configTarget.Network != null) {
				for (int i = 0; i < configTarget.Network.Length; i++) {
					if (configTarget.Network[i].Network.Name.Equals(networkName)) {
						return configTarget.Network[i];
					}
				}
			}
			// When no name matches, the first network entry is returned, or null if the list is
			// empty.
			return configTarget.Network.FirstOrDefault();
		}

		#endregion

	}
}
