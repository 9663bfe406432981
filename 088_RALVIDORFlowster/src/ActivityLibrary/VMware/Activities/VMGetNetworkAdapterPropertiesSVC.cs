/*
 * Reads the hardware devices of one virtual machine over an existing VMware connection and reports
 * the settings of each Ethernet adapter among them. Execute turns the bound connection into a live
 * VMwareSVC.Connect and builds a VirtualMachine reference from the VM text. It fetches
 * config.hardware.device and, for each Ethernet card, adds name/value pairs to one collection
 * while writing the same values to individual out arguments. Each adapter overwrites those
 * single-value outputs, so they hold the values of the last adapter that supplied them, while the
 * collection keeps every adapter's pairs in device order. Output tracking, connection closing and
 * error reporting follow, and the Enabled, TrackOutputs and StopOnError settings decide which of
 * these steps run.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.Linq;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using VimApi25;
using System.Activities.Hosting;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.Activities.Tracking;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Declares no fields of its own, so every value it reads or produces passes through the
    /// workflow arguments and the NativeActivityContext given to Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("Get Network Adapter Properties")]
    [CustomDescriptionAttribute("Retrieves the properties of the specified network adapter for the selected virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Network")]
    [ShowInToolboxAttribute(false)]
    [System.ComponentModel.Designer(typeof(VMGetNetworkAdapterPropertiesSVCDesigner), typeof(System.ComponentModel.Design.IDesigner))]
    public sealed class VMGetNetworkAdapterPropertiesSVC : RALVIDORActivityBase
    {
        public VMGetNetworkAdapterPropertiesSVC()
        {
        }

        /// <summary>
        /// Typed as Object so that whatever the connect activity outputs can be bound here. It is
        /// passed first to PersistanceConnectionCheck to obtain the connection and later to
        /// CloseConnection together with that connection.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// The text is turned into the VM identifier by getVMidFromCustomString. A null or empty
        /// value ends in the catch block instead of producing outputs.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM")]
        [Description("Specify the virtual machine you want to have returned the network adapter properties( Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }

        /// <summary>
        /// Set only for adapters with distributed virtual port backing and a non-empty port key. It
        /// stays unset when the VM has no such adapter.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output PortGroupKey")]
        [Description("Outputs the value of the PortGroupKey property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> PortGroupKey { get; set; }

        /// <summary>
        /// Each inner collection is a two-element pair, property name first and value second, for
        /// example { "macAddress", value }. The pairs of several adapters follow one another with
        /// no separator between adapters.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Output { get; set; }

        /// <summary>
        /// Like the other single-value outputs below, this is set again for every Ethernet card
        /// that passes its check. With two adapters it ends up holding the second adapter's value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Mac Address")]
        [Description("Outputs the value of the Mac Address property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputMacAddress { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output WakeOnLanEnabled")]
        [Description("Outputs the value of the WakeOnLanEnabled property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputWakeOnLanEnabled { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output DeviceName")]
        [Description("Outputs the value of the DeviceName property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputDeviceName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output AddressType")]
        [Description("Outputs the value of the AddressType property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputAddressType { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Connected")]
        [Description("Outputs the value of the Connected property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputConnected { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output ControllerKey")]
        [Description("Outputs the value of the ControllerKey property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputControllerKey { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Summary")]
        [Description("Outputs the value of the Summary property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputSummary { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Key")]
        [Description("Outputs the value of the Key property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputKey { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Label")]
        [Description("Outputs the value of the Label property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputLabel { get; set; }

        /// <summary>
        /// Built from the VM identifier, a slash and the device key; for example, VM value vm-42
        /// and key 4000 give vm-42/4000.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output ID")]
        [Description("Outputs the value of the ID property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputID { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output NetworkID")]
        [Description("Outputs the value of the NetworkID property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputNetworkID { get; set; }

        /// <summary>
        /// Wraps data in a new CustomTrackingRecord named "*" and hands it to the context, so
        /// tracking participants registered with the host receive one record per call.
        /// </summary>
        private void TrackData(String title, String data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*");
            record.Data.Add("", data);
            context.Track(record);
        }

        protected override void Execute(NativeActivityContext context)
        {
            #region "VMware Activity code"

            // When Enabled is anything other than "Yes", the method returns without connecting,
            // tracking or setting any output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // These locals mirror the out arguments so the tracking step can report every
                    // field. A field that no adapter supplies is tracked as an empty string.
                    String outputDeviceName = String.Empty;
                    String outputNetworkID = String.Empty;
                    String outputAddressType = String.Empty;
                    String outputConnected = String.Empty;
                    String outputControllerKey = String.Empty;
                    String outputMac = String.Empty;
                    String outputWakeOnLanEnabled = String.Empty;
                    String outputLabel = String.Empty;
                    String outputSummary = String.Empty;
                    String outputID = String.Empty;
                    String outputKey = String.Empty;
                    String outputPort = String.Empty;

                    // All later property queries go through this connection object.
                    VMwareSVC.Connect vim = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference SIC = new ManagedObjectReference();
                    SIC = vim.sic.searchIndex;

                    // The reference is built directly from the VM text instead of being looked up
                    // on the server first.
                    ManagedObjectReference VmObject = new ManagedObjectReference();
                    VmObject.type = "VirtualMachine";
                    VmObject.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    Collection<Collection<String>> collOutput = new Collection<Collection<String>>();
                    String[] arrEntity = { "config.hardware.device" };
                    // getProperties returns one value per requested path, so element 0 is the
                    // device array for config.hardware.device, cast to VirtualDevice[].
                    VirtualDevice[] devices = (VirtualDevice[])VMwareSVC.getProperties(vim, VmObject, arrEntity)[0];
                    foreach (VirtualDevice device in devices)
                    {

                        // Disks, controllers and other devices are skipped. The is test also
                        // matches any subclass of VirtualEthernetCard.
                        if (device is VirtualEthernetCard)
                        {
                            VirtualEthernetCard v = (VirtualEthernetCard)device;
                            // Only the two backing kinds below add backing details. A card with
                            // any other backing contributes only the common fields that follow.
                            if (v.backing is VirtualEthernetCardDistributedVirtualPortBackingInfo)
                            {
                                // The test is on portKey, while the value stored in outputPort and
                                // PortGroupKey is portgroupKey. Both are added to the collection,
                                // PortKey first.
                                if (!String.IsNullOrEmpty(((VirtualEthernetCardDistributedVirtualPortBackingInfo)v.backing).port.portKey))
                                {
                                    outputPort = ((VirtualEthernetCardDistributedVirtualPortBackingInfo)v.backing).port.portgroupKey;
                                    collOutput.Add(new Collection<String>() { "PortKey", ((VirtualEthernetCardDistributedVirtualPortBackingInfo)v.backing).port.portKey.ToString() });
                                    collOutput.Add(new Collection<String>() { "PortGroupKey", outputPort });
                                    PortGroupKey.Set(context, outputPort);
                                }
                            }
                            else if (v.backing is VirtualEthernetCardNetworkBackingInfo)
                            {
                                if (!String.IsNullOrEmpty(((VirtualEthernetCardNetworkBackingInfo)v.backing).deviceName))
                                {
                                    outputDeviceName = ((VirtualEthernetCardNetworkBackingInfo)v.backing).deviceName;
                                    collOutput.Add(new Collection<String>() { "deviceName", outputDeviceName });
                                    OutputDeviceName.Set(context, outputDeviceName);
                                }

                                // network is a managed object reference, and its Value is the
                                // network's ID on the server.
                                if (!String.IsNullOrEmpty(((VirtualEthernetCardNetworkBackingInfo)v.backing).network.Value))
                                {
                                    outputNetworkID = ((VirtualEthernetCardNetworkBackingInfo)v.backing).network.Value;
                                    collOutput.Add(new Collection<String>() { "network ID", outputNetworkID });
                                    OutputNetworkID.Set(context, outputNetworkID);
                                }
                            }

                            // The remaining fields are read from every Ethernet card, whatever its
                            // backing.
                            if (!String.IsNullOrEmpty(v.addressType))
                            {
                                outputAddressType = v.addressType;
                                collOutput.Add(new Collection<String>() { "addressType", outputAddressType });
                                OutputAddressType.Set(context, outputAddressType);
                            }
                            // The value is converted to text before the emptiness check, so the
                            // pair is added whenever that text is non-empty.
                            if (!String.IsNullOrEmpty(v.connectable.connected.ToString()))
                            {
                                outputConnected = v.connectable.connected.ToString();
                                collOutput.Add(new Collection<String>() { "connected", outputConnected });
                                OutputConnected.Set(context, outputConnected);
                            }
                            if (!String.IsNullOrEmpty(v.controllerKey.ToString()))
                            {
                                outputControllerKey = v.controllerKey.ToString();
                                collOutput.Add(new Collection<String>() { "controllerKey", outputControllerKey });
                                OutputControllerKey.Set(context, outputControllerKey);
                            }
                            if (!String.IsNullOrEmpty(v.macAddress.ToString()))
                            {
                                outputMac = v.macAddress.ToString();
                                collOutput.Add(new Collection<String>() { "macAddress", outputMac });
                                OutputMacAddress.Set(context, outputMac);
                            }
                            if (!String.IsNullOrEmpty(v.wakeOnLanEnabled.ToString()))
                            {
                                outputWakeOnLanEnabled = v.wakeOnLanEnabled.ToString();
                                collOutput.Add(new Collection<String>() { "wakeOnLanEnabled", outputWakeOnLanEnabled });
                                OutputWakeOnLanEnabled.Set(context, outputWakeOnLanEnabled);
                            }
                            if (!String.IsNullOrEmpty(v.deviceInfo.label.ToString()))
                            {
                                outputLabel = v.deviceInfo.label.ToString();
                                collOutput.Add(new Collection<String>() { "label", outputLabel });
                                OutputLabel.Set(context, outputLabel);
                            }
                            if (!String.IsNullOrEmpty(v.deviceInfo.summary.ToString()))
                            {
                                outputSummary = v.deviceInfo.summary.ToString();
                                collOutput.Add(new Collection<String>() { "summary", outputSummary });
                                OutputSummary.Set(context, outputSummary);
                            }
                            // The combined text always contains a slash, so it is never empty and
                            // every Ethernet card adds an id pair.
                            if (!String.IsNullOrEmpty(VmObject.Value + "/" + v.key.ToString()))
                            {
                                outputID = VmObject.Value + "/" + v.key.ToString();
                                collOutput.Add(new Collection<String>() { "id", outputID });
                                OutputID.Set(context, outputID);
                            }
                            if (!String.IsNullOrEmpty(v.key.ToString()))
                            {
                                outputKey = v.key.ToString();
                                collOutput.Add(new Collection<String>() { "key", outputKey });
                                OutputKey.Set(context, outputKey);
                            }
                        }
                    }

                    // Set once after the loop. When the VM has no Ethernet cards, this is an empty
                    // collection.
                    Output.Set(context, collOutput);

                    //Track output
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Values come from the locals, so each one reports the last adapter that
                        // set it, or an empty string.
                        TrackData("Output PortKey", outputPort, context);
                        TrackData("Output DeviceName", outputDeviceName, context);
                        TrackData("Output NetworkID", outputNetworkID, context);
                        TrackData("Output AddressType", outputAddressType, context);
                        TrackData("Output Connected", outputConnected, context);
                        TrackData("Output ControllerKey", outputControllerKey, context);
                        TrackData("Output Mac Address", outputMac, context);
                        TrackData("Output WakeOnLanEnabled", outputWakeOnLanEnabled, context);
                        TrackData("Output Label", outputLabel, context);
                        TrackData("Output Summary", outputSummary, context);
                        TrackData("Output ID", outputID, context);
                        TrackData("Output Key", outputKey, context);
                    }

                    // Reached only when nothing above threw. An exception raised earlier jumps to
                    // the catch block, which does not call CloseConnection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), vim);

                    //Track output
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads the collection back from the context. For each pair it tracks a
                        // separator record followed by the name and the value as separate records,
                        // so a collection of 10 pairs yields 30 records.
                        for (int i = 0; i < Output.Get(context).Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < Output.Get(context)[i].Count; j++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", Output.Get(context)[i][j], context);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    TrackData("", "Error getting Attributes", context);
                    // Example: a failure with message X and an inner exception gives 'An error has
                    // occurred. The error is "X"', then a new line with the inner exception's full
                    // text.
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);

                    // Unless StopOnError is "Yes", the error is only tracked and the activity
                    // completes normally. Any outputs set before the failure keep their values.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }

            #endregion
        }
    }
}
