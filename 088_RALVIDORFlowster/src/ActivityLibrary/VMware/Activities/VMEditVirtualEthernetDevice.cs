/*
 * Reconfigures an existing E1000 virtual network adapter on a VMware virtual machine as a workflow
 * activity. Execute resolves the connection, finds the VM and the device by key, and picks a host
 * network through getNetworkConnection. It then builds connect and backing info from the string
 * flag properties and passes the device to startReconfig, which submits a ReconfigVM task. Execute
 * polls that task until it reaches success or error, sets OutputStatus and Output, optionally
 * tracks them, and closes the connection. Any exception is turned into a tracked message and
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Linq;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using VimApi25;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using TrueFalse = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using AddressType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.VMMacAddressTypeEditor.AddressType;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities {
    /// <summary>
    /// The activity is hidden from the toolbox and edited through
    /// VMEditVirtualEthernetDeviceDesigner; its string flag properties are parsed to booleans only
    /// at execution time.
    /// </summary>
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Edit Ethernet Device")]
    [CustomDescription("Edits the desired Ethernet Device from the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Devices")]
    [Designer(typeof(VMEditVirtualEthernetDeviceDesigner))]
    [ShowInToolbox(false)]
    public sealed class VMEditVirtualEthernetDevice : RALVIDORActivityBase {
        /// <summary>
        /// Every flag starts as the text "True" and the address type as "Generated", so
        /// Convert.ToBoolean in Execute can parse the defaults without further input.
        /// </summary>
        public VMEditVirtualEthernetDevice() {
            AllowGuestControl = TrueFalse.True.ToString();
            Connected = TrueFalse.True.ToString();
            StartConnected = TrueFalse.True.ToString();
            UseAutoDetect = TrueFalse.True.ToString();
            AddressType = Common.ActivityLibrary.ParameterEditors.VMMacAddressTypeEditor.AddressType.Generated.ToString();
            WakeOnLanEnabled = TrueFalse.True.ToString();
        }

        #region Parameters

        /// <summary>
        /// The same argument value is handed to PersistanceConnectionCheck at the start and to
        /// CloseConnection at the end of a successful run.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { set; get; }

        /// <summary>
        /// This value is passed to FindByIp as the IP to look up inside the datacenter; a null
        /// result raises "Host ... not found".
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Host")]
        [Description("Specify the host on which you want to edit the Virtual Ethernet Device")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Host { set; get; }

        /// <summary>
        /// The text goes through getVMidFromCustomString to build the VirtualMachine reference; a
        /// null or empty value raises an exception that the catch block handles.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to edit (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { set; get; }

        /// <summary>
        /// The key is passed to getVMVirtualEthernetDevice; when no device comes back, Execute
        /// throws and the catch block reports it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device Key")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual Ethernet Device activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Key { set; get; }

        /// <summary>
        /// The text is used directly as the inventory path for FindByInventoryPath, so it must be
        /// the path the search index expects, for example a top-level datacenter name.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter")]
        [Description("Enter the datacenter root name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> datacenter { set; get; }

        #endregion

        #region Out Arguments

        /// <summary>
        /// This is set to true only when the reconfigure task ends in the success state.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }

        /// <summary>
        /// On success this holds "Completed"; otherwise it holds the localized message from the
        /// task's error.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the message of the editing action")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// The name is compared with an exact, case-sensitive Equals against each network the host
        /// offers; when nothing matches, including when the value is null or empty, the first
        /// network is used.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Network Name")]
        [Description("Enter the Network Name for the Ethernet Device. If left empty it will set the first network found in the current environment. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> NetworkName { set; get; }

        /// <summary>
        /// This flag is lowercased and parsed with Convert.ToBoolean; any text other than true or
        /// false throws FormatException, which the catch block reports.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Allow Guest Control")]
        [Description("Allow the guest to control whether the connectable device is connected.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String AllowGuestControl { set; get; }

        /// <summary>
        /// This flag is parsed the same way as AllowGuestControl and copied into the device's
        /// connect info.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Connected")]
        [Description("Flag indicating the device is currently connected. Valid only while the virtual machine is running. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String Connected { set; get; }

        /// <summary>
        /// This flag is parsed the same way and stored as startConnected in the connect info.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Start Connected")]
        [Description("Flag to specify whether or not to connect the device when the virtual machine starts. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String StartConnected { set; get; }

        /// <summary>
        /// The parsed value is sent with useAutoDetectSpecified set to true, while the resolved
        /// network's name and reference are still filled into the backing.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Use AutoDetect")]
        [Description("Flag to indicate whether the network should be auto detected instead of directly specified. If this value is set to TRUE, NetworkName is ignored.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String UseAutoDetect { set; get; }

        /// <summary>
        /// The value is copied unchanged into the NIC's macAddress whatever AddressType is set to.
        /// </summary>
        [DefaultValue("")]
        [Category("Properties")]
        [DisplayName("Change MAC Address")]
        [Description("Input the desired Mac Address for the Virtual Ethernet Device. Use this parameter only if you set the AddressType parameter to 'Manual'.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ChangeMacAddress { set; get; }

        /// <summary>
        /// This string is copied as is into the NIC's addressType field without any conversion.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("MAC Address Type")]
        [Description("Choose the MAC address type. Manual->Statically assigned MAC address, Generated->Automatically generated MAC address or Assigned->MAC address assigned by VirtualCenter.")]
        [Browsable(true)]
        [Editor(typeof(VMMacAddressTypeEditor), typeof(PropertyValueEditor))]
        public String AddressType { set; get; }

        /// <summary>
        /// This flag is parsed with Convert.ToBoolean without lowercasing and then passed to
        /// startReconfig.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Properties")]
        [DisplayName("Wake On Lan Enabled")]
        [Description("Indicate whether wake-on-LAN is enabled on this virtual network adapter. Clients can set this property to selectively enable or disable wake-on-LAN. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String WakeOnLanEnabled { set; get; }

        #endregion

        protected override void Execute(NativeActivityContext context) {
            // When Enabled is not Yes the method does nothing, and no output argument is set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString()) {
                try {
                    Boolean edited = false;
                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference searchIndex = new ManagedObjectReference();
                    // The search index from the connection is reused for both the datacenter
                    // lookup and the host lookup in getNetworkConnection.
                    searchIndex = conn.sic.searchIndex;

                    ManagedObjectReference toUseVM = new ManagedObjectReference();
                    toUseVM.type = "VirtualMachine";
                    toUseVM.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty) {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // The device comes back already typed as VirtualE1000. It is changed in place
                    // and sent back as an edit, so fields not touched below keep their current
                    // values.
                    VirtualE1000 vEthernetDevice = VMwareSVC.getVMVirtualEthernetDevice(conn, toUseVM, Key.Get(context));
                    if (vEthernetDevice == null) {
                        throw new Exception("The specified Virtual Ethernet Device could not be found. Please check again the Device Key.");
                    }

                    // Only the returned entry's name and network reference are used, to build the
                    // new backing.
                    VirtualMachineNetworkInfo networkInfo = getNetworkConnection(conn, searchIndex, datacenter.Get(context), Host.Get(context), NetworkName.Get(context));

                    VirtualDeviceConnectInfo connInfo = new VirtualDeviceConnectInfo();
                    // Each connect flag is parsed before any task is started, so a bad flag stops
                    // the run before the VM is changed.
                    connInfo.allowGuestControl = Convert.ToBoolean(AllowGuestControl.ToLower());
                    connInfo.connected = Convert.ToBoolean(Connected.ToLower());
                    connInfo.startConnected = Convert.ToBoolean(StartConnected.ToLower());

                    // A new network backing replaces whatever backing the device had before.
                    VirtualEthernetCardNetworkBackingInfo theBacking = new VirtualEthernetCardNetworkBackingInfo();
                    theBacking.deviceName = networkInfo.name;
                    theBacking.network = networkInfo.network.network;
                    theBacking.useAutoDetect = Convert.ToBoolean(UseAutoDetect.ToLower());
                    theBacking.useAutoDetectSpecified = true;
                    vEthernetDevice.backing = theBacking;

                    vEthernetDevice.connectable = connInfo;

                    // The returned reference identifies the ReconfigVM task, which the loop below
                    // polls.
                    ManagedObjectReference taskMoRef = startReconfig(conn, vEthernetDevice, toUseVM, Convert.ToBoolean(WakeOnLanEnabled), AddressType, ChangeMacAddress.Get(context));

                    // The state is seeded as running so that the loop body runs at least once.
                    TaskInfo info = new TaskInfo();
                    info.state = TaskInfoState.running;
                    // getTaskInfo is called again and again with no pause until the state is
                    // success or error; queued or running states keep the loop going.
                    while (info.state != TaskInfoState.success && info.state != TaskInfoState.error) {
                        info = VMwareSVC.getTaskInfo(conn, taskMoRef);
                    }
                    if (info.state == TaskInfoState.success) {
                        edited = true;
                    }
                    //assign the output arguments
                    OutputStatus.Set(context, edited);
                    if (edited == false) {
                        // This branch is reached only when the loop ended in the error state,
                        // which is where info.error is read.
                        Output.Set(context, info.error.localizedMessage);
                    } else {
                        Output.Set(context, "Completed");
                    }

                    // Tracking reads both outputs back from the context after they have been set
                    // above.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
                        TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    //check persistent connection
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                } catch (Exception ex) {
                    // The message quotes the exception text. When an inner exception exists, its
                    // full ToString, including the stack trace, is appended on a new line.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The message is tracked under an empty key whether or not the error is
                    // rethrown.
                    TrackData("", message, context);
                    // When StopOnError is not Yes the error is swallowed here, and OutputStatus
                    // and Output keep whatever was set before the failure.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) {
                        throw new Exception(message);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the device in a single edit-operation device spec inside a VM config spec and
        /// returns the task reference from ReconfigVM_Task. A null device reaches the else branch,
        /// while a device that is not a VirtualE1000 throws on the cast.
        /// </summary>
        private ManagedObjectReference startReconfig(VMwareSVC.Connect connObj, VirtualDevice vd, ManagedObjectReference vmRef, Boolean wakeOnLanEnabled, string addressType, string macAddress) {
            VirtualMachineConfigSpec vmcs = new VirtualMachineConfigSpec();
            VirtualDeviceConfigSpec vdcs = new VirtualDeviceConfigSpec();
            vdcs.operation = VirtualDeviceConfigSpecOperation.edit;
            vdcs.operationSpecified = true;
            VirtualE1000 theNIC = (VirtualE1000)vd;
            if (theNIC != null) {
                theNIC.wakeOnLanEnabled = wakeOnLanEnabled;
                theNIC.wakeOnLanEnabledSpecified = true;
                theNIC.addressType = addressType;
                theNIC.macAddress = macAddress;
                vdcs.device = theNIC;
                VirtualDeviceConfigSpec[] vdccs = new VirtualDeviceConfigSpec[] { vdcs };
                vmcs.deviceChange = vdccs;
                return connObj.service.ReconfigVM_Task(vmRef, vmcs);
            } else {
                throw new Exception("The Virtual Ethernet Card could not be found");
            }
        }

        /// <summary>
        /// Finds the datacenter by inventory path and the host by IP within it. It then asks the
        /// host's compute resource's environment browser for the config target and returns the
        /// network entry whose name matches.
        /// </summary>
        private VirtualMachineNetworkInfo getNetworkConnection(VMwareSVC.Connect connObj,
            ManagedObjectReference searchIndex,
            string datacenter,
            string host,
            string networkName) {
            string datacenterInventoryPath = datacenter;
            ManagedObjectReference crDatacenter = connObj.service.FindByInventoryPath(searchIndex, datacenterInventoryPath);

            if (crDatacenter == null) {
                throw new Exception("The specified datacenter is not found");
            }
            // The hostFolder property is fetched here, but its value is not used by the rest of
            // the method.
            VMwareSVC.getObjectProperty(connObj, crDatacenter, "hostFolder");

            ManagedObjectReference envBrowser;
            // Passing false for the VM-search flag makes FindByIp look for a host rather than a
            // virtual machine.
            ManagedObjectReference hostRef = connObj.service.FindByIp(searchIndex, crDatacenter, host, false);
            if (hostRef == null) {
                throw new Exception("Host " + host + " not found");
            }

            // The host's parent is its compute resource; that resource's environmentBrowser,
            // together with the host reference, is what QueryConfigTarget needs.
            ManagedObjectReference computeResource = (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, hostRef, "parent");
            envBrowser = (ManagedObjectReference)VMwareSVC.getObjectProperty(connObj, computeResource, "environmentBrowser");

            ConfigTarget configTarget = connObj.service.QueryConfigTarget(envBrowser, hostRef);

            // The loop returns the first exact match; for example, with networks "VM Network" and
            // "Lab", the name "Lab" returns the second entry.
            if (configTarget.network != null) {
                for (int i = 0; i < configTarget.network.Length; i++) {
                    if (configTarget.network[i].network.name.Equals(networkName)) {
                        return configTarget.network[i];
                    }
                }
            }
            // When nothing matches, for example a name of "lab" or an empty name with the networks
            // above, the first entry "VM Network" is returned.
            return configTarget.network.FirstOrDefault();
        }

    }
}
