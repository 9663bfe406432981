/*
 * Edits one existing virtual Ethernet adapter of a VMware virtual machine as a workflow activity.
 * Execute resolves the connection, VM reference and adapter (looked up by device key), then calls
 * getNetworkConnection to pick a network from the host's configuration target. It replaces the
 * adapter's connect info and network backing, and startReconfig wraps the adapter in an edit spec
 * and submits ReconfigVM_Task. Execute then polls the task until it succeeds or fails and writes
 * OutputStatus and Output. Exceptions are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Linq;
using System.Windows;

using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The string-typed flag properties are design-time values rather than workflow arguments, so
    /// they are fixed per activity instance and parsed with Convert.ToBoolean at run time.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Edit Ethernet Device")]
    [CustomDescription("Edits the desired Ethernet Device from the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Devices")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMEditVirtualEthernetDeviceDesigner))]
    public sealed class VMEditVirtualEthernetDevice : RALVIDORActivityBase
    {
        #region Arguments

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [Category("Parameters")]
        [DisplayName("Host")]
        [Description("Specify the host on which you want to edit the Virtual Ethernet Device")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Host { get; set; }

        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to edit (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        [Category("Parameters")]
        [DisplayName("Device Key")]
        [Description("Specify the unique key that distinguishes this device from other devices in the same virtual machine. Enter the ID or bind it to the output parameter from the VM Get Virtual Ethernet Device activity")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Key { get; set; }

        [Category("Parameters")]
        [DisplayName("Datacenter")]
        [Description("Enter the datacenter root Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> datacenter { get; set; }

        /// <summary>
        /// True only when the reconfigure task ends in the success state; it is not set when an
        /// exception is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        /// <summary>
        /// Set to "Completed" on success, otherwise to the task error's localized message.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the message of the editing action")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Compared with each network name using an exact, case-sensitive Equals; a null, empty or
        /// unmatched value falls back to the first network in the host's configuration target.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Network Name")]
        [Description("Enter the Network Name for the Ethernet Device. If left empty it will set the first Network found in the current environment. ")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NetworkName { get; set; }

        [Category("Properties")]
        [DisplayName("Allow Guest Control")]
        [Description("Allow the guest to control whether the connectable device is connected.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String AllowGuestControl { get; set; }

        /// <summary>
        /// Parsed after ToLower, so text other than "true" or "false" throws a FormatException that
        /// the catch in Execute handles.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Connected")]
        [Description("Flag indicating the device is currently connected. Valid only while the virtual machine is running. ")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String Connected { get; set; }

        [Category("Properties")]
        [DisplayName("Start Connected")]
        [Description("Flag to specify whether or not to connect the device when the virtual machine starts. ")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String StartConnected { get; set; }

        /// <summary>
        /// Copied into the backing's UseAutoDetect; the network is still resolved from NetworkName
        /// and written to the backing whatever this flag holds.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Use AutoDetect")]
        [Description("Flag to indicate whether the Network should be auto detected instead of directly specified. If this value is set to TRUE, NetworkName is ignored.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String UseAutoDetect { get; set; }

        /// <summary>
        /// Written to the adapter's MacAddress whatever AddressType is, so a null value is sent as
        /// well.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Change MAC Address")]
        [Description("Input the desired Mac Address for the Virtual Ethernet Device. Use this parameter only if you set the AddressType parameter to 'Manual'.")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ChangeMacAddress { get; set; }

        /// <summary>
        /// The chosen enum name is passed as-is to the adapter's AddressType string.
        /// </summary>
        [Category("Properties")]
        [DisplayName("MAC Address Type")]
        [Description("Choose the MAC address type. Manual->Statically assigned MAC address, Generated->Automatically generated MAC address or Assigned->MAC address assigned by VirtualCenter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(VMMacAddressTypeEditor), typeof(PropertyValueEditor))]
        public String AddressType { get; set; }

        /// <summary>
        /// Converted with Convert.ToBoolean without ToLower, which still accepts "True" or "False"
        /// in any case.
        /// </summary>
        [Category("Properties")]
        [DisplayName("Wake On Lan Enabled")]
        [Description("Indicate whether wake-on-LAN is enabled on this virtual Network adapter. Clients can set this property to selectively enable or disable wake-on-LAN. ")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String WakeOnLanEnabled { get; set; }
        #endregion

        /// <summary>
        /// Gives every flag a True default and the MAC address type a Manual default, so a freshly
        /// dropped activity has valid values for Convert.ToBoolean.
        /// </summary>
        public VMEditVirtualEthernetDevice()
        {
            AllowGuestControl = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            Connected = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            StartConnected = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            UseAutoDetect = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            AddressType = VMMacAddressTypeEditor.AddressType.Manual.ToString();
            WakeOnLanEnabled = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // If the activity is disabled, do not do anything.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool opStatus = false;
                    // The connection object is reused for every view lookup and task poll below.
                    VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));


                    ManagedObjectReference vmRef = new ManagedObjectReference();
                    vmRef.Type = "VirtualMachine";
                    // The id conversion runs before the null or empty check below.
                    vmRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // A null property filter fetches the full VirtualMachine view, which is needed
                    // to call ReconfigVM_Task on it later.
                    VirtualMachine vm = (VirtualMachine)connObj.client.GetView(vmRef, null);
                    VirtualE1000 vEthDevice = VMwareSVC.getVMVirtualEthernetDevice(connObj, vmRef, Key.Get(context));
                    if (vEthDevice == null)
                    {
                        throw new Exception("The specified Virtual Ethernet Device could not be found. Please check again the Device Key.");
                    }
                    // The network is resolved before any adapter property is changed, so a missing
                    // datacenter or host aborts the run before a task is submitted.
                    VirtualMachineNetworkInfo ethNetInfo = getNetworkConnection(connObj, Host.Get(context), datacenter.Get(context), NetworkName.Get(context));

                    // Create virtual device connect info.
                    VirtualDeviceConnectInfo connectInfo = new VirtualDeviceConnectInfo();
                    // A null flag string fails here with a NullReferenceException, which is
                    // handled by the catch below.
                    connectInfo.AllowGuestControl = Convert.ToBoolean(AllowGuestControl.ToLower());
                    connectInfo.Connected = Convert.ToBoolean(Connected.ToLower());
                    connectInfo.StartConnected = Convert.ToBoolean(StartConnected.ToLower());

                    // Create network backing info.
                    VirtualEthernetCardNetworkBackingInfo nicBacking = new VirtualEthernetCardNetworkBackingInfo();
                    // DeviceName gets the network's name and Network its managed object reference;
                    // both come from the configuration target entry chosen by
                    // getNetworkConnection.
                    nicBacking.DeviceName = ethNetInfo.Name;
                    nicBacking.Network = ethNetInfo.Network.Network;
                    nicBacking.UseAutoDetect = Convert.ToBoolean(UseAutoDetect.ToLower());


                    // Backing and connect info are replaced whole on the adapter object that
                    // startReconfig sends back as the edit spec, so any setting not rebuilt here
                    // is lost.
                    vEthDevice.Backing = nicBacking;
                    vEthDevice.Connectable = connectInfo;

                    VMware.Vim.ManagedObjectReference mor = startReconfig(vEthDevice, vm, Convert.ToBoolean(WakeOnLanEnabled), AddressType, ChangeMacAddress.Get(context));

                    // The state is seeded as running so that the loop runs at least once.
                    TaskInfo info = new TaskInfo();

                    info.State = TaskInfoState.running;
                    // Polls with no delay until the state is terminal; queued and running both
                    // keep looping, for example queued, running, running, success takes four
                    // calls.
                    while (info.State != TaskInfoState.error && info.State != TaskInfoState.success)
                    {
                        info = VMwareSVC.getTaskInfo(connObj, mor);
                    }

                    if (info.State == TaskInfoState.success)
                    {
                        opStatus = true;
                    }
                    OutputStatus.Set(context, opStatus);
                    if (!opStatus)
                    {
                        // Reached only in the error state, so info.Error holds the task's failure.
                        Output.Set(context, info.Error.LocalizedMessage);
                    }
                    else
                    {
                        Output.Set(context, "Completed");
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("OutputStatus", OutputStatus.Get(context).ToString(), context);
                        this.TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    // Skipped when an exception occurs earlier, because control then goes straight
                    // to the catch.
                    Classes.Utils.CloseConnection(connection.Get(context), connObj);
                }
                catch (Exception ex)
                {
                    // Example: message "X" with a non-empty inner exception gives An error has
                    // occurred. The error is "X", then a new line with Additional error info and
                    // the inner exception text.
                    String exStr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exStr += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Every caught error is tracked under an empty key; unless StopOnError is Yes,
                    // it is swallowed and both outputs remain unset.
                    this.TrackData("", exStr, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exStr);
                    }

                }
            }
        }
        #region Helper Methods

        /// <summary>
        /// Builds a VirtualMachineConfigSpec holding a single device change and returns the
        /// ReconfigVM_Task reference that Execute polls. The cast is direct, so a null device
        /// reaches the else branch and throws.
        /// </summary>
        private ManagedObjectReference startReconfig(VirtualDevice vd, VirtualMachine vm, Boolean wakeOnLanEnabled, String addressType, String macAddress)
        {
            // create VM spec
            VirtualMachineConfigSpec vmSpec = new VirtualMachineConfigSpec();

            // create spec for adapter
            VirtualDeviceConfigSpec adapter = new VirtualDeviceConfigSpec();
            // Edit changes the adapter already on the VM, matched by its device key, instead of
            // adding a new one.
            adapter.Operation = VirtualDeviceConfigSpecOperation.edit;

            VirtualE1000 ethCard;

            ethCard = (VirtualE1000)vd;
            if (ethCard != null)
            {
                ethCard.WakeOnLanEnabled = wakeOnLanEnabled;
                ethCard.AddressType = addressType;
                // The MAC is applied together with the address type, so the server decides whether
                // it accepts the value for that type.
                ethCard.MacAddress = macAddress;
                adapter.Device = ethCard;
                VirtualDeviceConfigSpec[] adapters = new VirtualDeviceConfigSpec[] { adapter };
                vmSpec.DeviceChange = adapters;
                return vm.ReconfigVM_Task(vmSpec);
            }
            else
            {
                throw new Exception("The Virtual Ethernet Card could not be found");
            }
            

        }
        /// <summary>
        /// Walks datacenter, host, the host's parent entity, and that entity's EnvironmentBrowser,
        /// then queries the configuration target for this host. It returns the first network whose
        /// name matches exactly, otherwise the first listed one, or null when the list is empty; a
        /// null result fails at ethNetInfo.Name in Execute and lands in its catch.
        /// </summary>
        private VirtualMachineNetworkInfo getNetworkConnection(VMwareSVC.Connect connObj, String hostName, String datacenterName, string networkName)
        {
            ManagedObjectReference dcmor = VMwareSVC.findManagedObjectReferenceByPath(connObj.client, datacenterName);
            if (dcmor == null)
            {
                throw new Exception("The specified datacenter is not found");
            }

            HostSystem hs = VMWareRepo.getHostSystemFromName(connObj, hostName, dcmor);
            if (hs == null)
            {
                throw new Exception("Host " + hostName + " not found");
            }

            // The parent's view is held as dynamic so that its EnvironmentBrowser property is
            // bound at run time, without a cast to a specific parent type.
            dynamic env = connObj.client.GetView(((ManagedEntity)hs).Parent, null);
            ConfigTarget target = ((EnvironmentBrowser)connObj.client.GetView(env.EnvironmentBrowser, null)).QueryConfigTarget(hs.MoRef);

            if (target.Network != null)
            {
                foreach (var info in target.Network)
                {
                    // A null networkName never matches here, which leads to the first-network
                    // fallback.
                    if (info.Network.Name.Equals(networkName))
                    {
                        return info;
                    }
                }
            }

            return target.Network.FirstOrDefault();
        }
        #endregion
    }
}
