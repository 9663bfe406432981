/*
 * Reads the network adapters of one VMware virtual machine and exposes their properties as
 * workflow outputs. Execute opens or reuses the connection passed in, looks up the virtual machine
 * from the VM argument, walks its hardware devices and keeps only Ethernet cards. Each card adds
 * name/value pairs to one shared collection and overwrites the single-value outputs, so those end
 * up holding the last card that supplied each property. When output tracking is on, the values are
 * then written as tracking records. The connection is handed back only after a successful run;
 * errors are tracked and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Activities.Tracking;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
    using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;

    /// <summary>
    /// Workflow activity that fills thirteen OutArguments from a VM's Ethernet cards. Nothing runs
    /// unless the base Enabled property equals the text of YesNo.Yes.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Network")]
    [ShowInToolbox(true)]
    [DisplayName("Get Network Adapter Properties")]
    [CustomDescription("Retrieves the properties of the specified Network adapter for the selected virtual machine")]
    [Designer(typeof(VMGetNetworkAdapterPropertiesSVCDesigner))]
    public sealed class VMGetNetworkAdapterPropertiesSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// The value is handed to Classes.Utils.PersistanceConnectionCheck at the start of Execute. It goes
        /// back to Classes.Utils.CloseConnection only when the run succeeds.
        /// </summary>
        [Category("Parameters")]
        /// <summary>
        ///VMware Host connection. The Output from Connect to host activity should be used as Input here
        /// </summary> 
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [DisplayName("Connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Passed through VMwareSVC.getVMidFromCustomString to give the managed object reference
        /// value. It is checked for null or empty only after the view lookup, and then raises "The
        /// specified Virtual Machine is invalid."
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        /// <summary>
        ///The virtual machine you want to have returned the virtual ethernet information
        /// </summary> 
        [Description("Specify the virtual machine you want to have returned the Network adapter properties( Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [DisplayName("VM")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> VM
        {
            get;
            set;
        }


        #region outputs



        /// <summary>
        /// Set only for cards backed by a distributed virtual port whose PortKey is non-empty. The
        /// value written is that port's PortgroupKey, which is not itself checked for emptiness.
        /// </summary>
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the PortGroupKey property 
        /// </summary> 
        [Description("Outputs the value of the PortGroupKey property")]
        [DisplayName("Output PortGroupKey")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> PortGroupKey
        {
            get;
            set;
        }

        /// <summary>
        /// A flat list of two-item [name, value] pairs for all cards in device order, not grouped
        /// per card. For example, two cards produce two runs of pairs such as ["key", "4000"] …
        /// ["key", "4001"], and only their order separates them.
        /// </summary>
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs a collection of  properties and their corresponding values
        /// </summary> 
        [Description("Outputs a collection of Properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [DisplayName("Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output
        {
            get;
            set;
        }



        /// <summary>
        /// Holds the MAC address text of the last Ethernet card whose MacAddress gives a non-empty
        /// string.
        /// </summary>
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the Mac Address property
        /// </summary> 
        [Description("Outputs the value of the Mac Address property")]
        [DisplayName("Output Mac Address")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputMacAddress
        {
            get;
            set;
        }
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the WakeOnLanEnabled property
        /// </summary> 
        [Description("Outputs the value of the WakeOnLanEnabled property")]
        [DisplayName("Output WakeOnLanEnabled")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputWakeOnLanEnabled
        {
            get;
            set;
        }
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the DeviceName property
        /// </summary> 
        [Description("Outputs the value of the DeviceName property")]
        [DisplayName("Output DeviceName")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputDeviceName
        {
            get;
            set;
        }
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the AddressType property
        /// </summary> 
        [Description("Outputs the value of the AddressType property")]
        [DisplayName("Output AddressType")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputAddressType
        {
            get;
            set;
        }
        /// <summary>
        /// Taken from the card's Connectable.Connected through ToString, so it holds that value's
        /// text form rather than a typed flag.
        /// </summary>
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the Connected property
        /// </summary> 
        [Description("Outputs the value of the Connected property")]
        [DisplayName("Output Connected")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputConnected
        {
            get;
            set;
        }
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the ControllerKey property
        /// </summary> 
        [Description("Outputs the value of the ControllerKey property")]
        [DisplayName("Output ControllerKey")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputControllerKey
        {
            get;
            set;
        }
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the Summary property
        /// </summary> 
        [Description("Outputs the value of the Summary property")]
        [DisplayName("Output Summary")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputSummary
        {
            get;
            set;
        }
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the Key property
        /// </summary> 
        [Description("Outputs the value of the Key property")]
        [DisplayName("Output Key")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputKey
        {
            get;
            set;
        }
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the Label property
        /// </summary> 
        [Description("Outputs the value of the Label property")]
        [DisplayName("Output Label")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputLabel
        {
            get;
            set;
        }
        /// <summary>
        /// Built as the VM reference value, a slash and the card key. For example, value "vm-42"
        /// and key 4001 give "vm-42/4001". The same prefix is used for every card of the VM.
        /// </summary>
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the ID property
        /// </summary> 
        [Description("Outputs the value of the ID property")]
        [DisplayName("Output ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputID
        {
            get;
            set;
        }
        /// <summary>
        /// Set only for cards with standard network backing, from the Value of that backing's
        /// Network reference.
        /// </summary>
        [Category("Read-Only Output")]
        /// <summary>
        /// Outputs the value of the NetworkID property
        /// </summary> 
        [Description("Outputs the value of the NetworkID property")]
        [DisplayName("Output NetworkID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputNetworkID
        {
            get;
            set;
        }
        #endregion



        /// <summary>
        /// Wraps one value in a CustomTrackingRecord named "*" and sends it to the workflow
        /// tracking participants through context.Track. Every tracked output, separator and error
        /// message in Execute goes through here.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            var record = new CustomTrackingRecord("*");
            record.Data.Add("", data);
            context.Track(record);
        }


        /// <summary>
        /// Order matters. The connection is resolved before the VM view can be fetched. The outputs
        /// are filled while the devices are walked. Tracking reads Output back from the context, so
        /// it must come after Output.Set. The connection is closed last, and only when nothing
        /// threw.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text against the enum name, so any other value skips the
            // whole body and leaves all outputs unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region values
                    
                        

                    // These start empty so that the tracking block reports an empty string for any
                    // property no card supplied. They are overwritten per card, so each ends with
                    // the last card's value.
                    string outDeviceName=string.Empty;
                    string outputNetworkID=string.Empty;
                    string outputAddressType=string.Empty;
                    string outputConnected=string.Empty;
                    string outputControllerKey=string.Empty;
                    string outputMacAddress=string.Empty;
                    string outputWakeOnLanEnabled=string.Empty;
                    string outputLabel=string.Empty;
                    string outputSummary=string.Empty;
                    string outputID=string.Empty;
                    string outputkey=string.Empty;
                        string outputPortGroupKey = string.Empty;

                    #endregion

                    // Whatever object the connection argument carries is turned into a usable
                    // VMwareSVC.Connect here. Its client is used for the view lookup below.
                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    #region check vm availabilty
                    // A reference of type VirtualMachine with the id parsed from the VM argument
                    // lets the client fetch the full VirtualMachine view, including
                    // Config.Hardware.Device.
                    VMware.Vim.ManagedObjectReference mRef = new VMware.Vim.ManagedObjectReference();
                    mRef.Type = "VirtualMachine";
                    mRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    VMware.Vim.VirtualMachine vm = (VMware.Vim.VirtualMachine)conn.client.GetView(mRef, null);
                    // Runs after GetView, so an empty VM argument reaches this check only if the
                    // lookup above did not throw first.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    
                    #endregion

                    // Shared across all cards and stored once after the loop. A VM with no
                    // Ethernet cards therefore yields an empty collection, and all the
                    // single-value outputs stay unset.
                    Collection<Collection<string>> outputEthCardsPropVals = new Collection<Collection<string>>();
                    // Every device in the hardware list is visited. Only VirtualEthernetCard
                    // instances (and derived card types) pass the type test, and everything else
                    // is skipped silently.
                    foreach (VMware.Vim.VirtualDevice device in vm.Config.Hardware.Device)
                    {
                        if (device is VMware.Vim.VirtualEthernetCard)
                        {
                            VMware.Vim.VirtualEthernetCard card = (VMware.Vim.VirtualEthernetCard)device;
                                // The backing decides which extra properties exist.
                                // Distributed-port backings give port keys, network backings give
                                // device name and network id, and any other backing type adds only
                                // the common card properties below.
                                if (card.Backing is VMware.Vim.VirtualEthernetCardDistributedVirtualPortBackingInfo)  
                                {
                                    // The pair is added only when PortKey is non-empty. A card
                                    // attached to a distributed switch without a port key
                                    // contributes neither PortKey nor PortGroupKey.
                                    if (!string.IsNullOrEmpty(((VMware.Vim.VirtualEthernetCardDistributedVirtualPortBackingInfo)(card.Backing)).Port.PortKey))
                                    {
                                       
                                        outputPortGroupKey=((VMware.Vim.VirtualEthernetCardDistributedVirtualPortBackingInfo)(card.Backing)).Port.PortgroupKey;
                                        // Pair names in Output keep their exact spelling and
                                        // casing as written ("PortKey", "deviceName", "Network
                                        // ID", "addressType", and so on). Consumers that look up
                                        // elements by name must match them literally.
                                        outputEthCardsPropVals.Add(new Collection<string>() { "PortKey", ((VMware.Vim.VirtualEthernetCardDistributedVirtualPortBackingInfo)(card.Backing)).Port.PortKey });
                                        outputEthCardsPropVals.Add(new Collection<string>() { "PortGroupKey", outputPortGroupKey });
                                        PortGroupKey.Set(context, outputPortGroupKey);
                                    }
                                }
                                else if (card.Backing is VMware.Vim.VirtualEthernetCardNetworkBackingInfo)                                
                                {
                                    // Device name and network id are checked separately, so a card
                                    // can add one of these pairs without the other.
                                    if (!string.IsNullOrEmpty(((VMware.Vim.VirtualEthernetCardNetworkBackingInfo)(card.Backing)).DeviceName))
                                    {
                                        outDeviceName = ((VMware.Vim.VirtualEthernetCardNetworkBackingInfo)(card.Backing)).DeviceName;
                                        outputEthCardsPropVals.Add(new Collection<string>() { "deviceName", outDeviceName });
                                        OutputDeviceName.Set(context, outDeviceName);
                                    }
                                    if (!string.IsNullOrEmpty(((VMware.Vim.VirtualEthernetCardNetworkBackingInfo)(card.Backing)).Network.Value))
                                    {
                                        outputNetworkID = ((VMware.Vim.VirtualEthernetCardNetworkBackingInfo)(card.Backing)).Network.Value;
                                        outputEthCardsPropVals.Add(new Collection<string>() { "Network ID", outputNetworkID });
                                        OutputNetworkID.Set(context, outputNetworkID);
                                    }
                                }




                            // The properties from here on are read for every Ethernet card
                            // regardless of backing. Each adds a pair and sets its OutArgument
                            // only when its string form is non-empty.
                            if (!string.IsNullOrEmpty((card).AddressType))
                            {
                                outputAddressType = card.AddressType;
                                outputEthCardsPropVals.Add(new Collection<string>() { "addressType", outputAddressType });
                                OutputAddressType.Set(context, outputAddressType);
                            }
                            // Connected, ControllerKey, WakeOnLanEnabled and Key are not strings,
                            // so their ToString result is what gets tested and stored.
                            if (!string.IsNullOrEmpty((card).Connectable.Connected.ToString()))
                            {
                                outputConnected = (card).Connectable.Connected.ToString();
                                outputEthCardsPropVals.Add(new Collection<string>() { "connected", outputConnected });
                                OutputConnected.Set(context, outputConnected);
                            }
                            if (!string.IsNullOrEmpty((card).ControllerKey.ToString()))
                            {
                                outputControllerKey = (card).ControllerKey.ToString();
                                outputEthCardsPropVals.Add(new Collection<string>() { "controllerKey", outputControllerKey });
                                OutputControllerKey.Set(context, outputControllerKey);
                            }
                            if (!string.IsNullOrEmpty((card).MacAddress.ToString()))
                            {
                                outputMacAddress = card.MacAddress.ToString();
                                outputEthCardsPropVals.Add(new Collection<string>() { "macAddress", outputMacAddress });
                                OutputMacAddress.Set(context, outputMacAddress);
                            }
                            if (!string.IsNullOrEmpty((card).WakeOnLanEnabled.ToString()))
                            {
                                outputWakeOnLanEnabled = card.WakeOnLanEnabled.ToString();
                                outputEthCardsPropVals.Add(new Collection<string>() { "wakeOnLanEnabled", outputWakeOnLanEnabled });
                                OutputWakeOnLanEnabled.Set(context, outputWakeOnLanEnabled);
                            }
                            // Label and Summary come from the card's DeviceInfo and are stored as
                            // their ToString text.
                            if (!string.IsNullOrEmpty((card).DeviceInfo.Label.ToString()))
                            {
                                outputLabel = (card).DeviceInfo.Label.ToString();
                                outputEthCardsPropVals.Add(new Collection<string>() { "label", outputLabel });
                                OutputLabel.Set(context, outputLabel);
                            }
                            if (!string.IsNullOrEmpty((card).DeviceInfo.Summary.ToString()))
                            {
                                outputSummary = (card).DeviceInfo.Summary.ToString();
                                outputEthCardsPropVals.Add(new Collection<string>() { "summary", outputSummary });
                                OutputSummary.Set(context, outputSummary);
                            }
                            // The tested string always contains the slash, so this check never
                            // fails and an id pair is added for every card.
                            if (!string.IsNullOrEmpty(mRef.Value + "/" + (card).Key.ToString()))
                            {
                                outputID = mRef.Value + "/" + (card).Key.ToString();
                                outputEthCardsPropVals.Add(new Collection<string>() { "id", outputID });
                                OutputID.Set(context, outputID);
                            }
                            // The raw key is stored separately from the composite id above.
                            // Together they let a consumer both match the device within the VM and
                            // identify it across VMs.
                            if (!string.IsNullOrEmpty((card).Key.ToString()))
                            {
                                outputkey = (card).Key.ToString();
                                outputEthCardsPropVals.Add(new Collection<string>() { "key", outputkey });
                                OutputKey.Set(context, outputkey);
                            }
                        }
                    }
                    
                        // Set once after all cards are processed. The tracking loop below reads it
                        // back through Output.Get, so it must be set first.
                        Output.Set(context, outputEthCardsPropVals);

                    // This records one entry per single-value output, in a fixed order. Each entry
                    // holds only the last card's value or an empty string.
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output PortKey", outputPortGroupKey, context);
                        TrackData("Output DeviceName", outDeviceName, context);
                        TrackData("Output NetworkID", outputNetworkID, context);
                        TrackData("Output AddressType", outputAddressType, context);
                        TrackData("Output Connected", outputConnected, context) ;
                        TrackData("Output ControllerKey", outputControllerKey, context);
                        TrackData("Output Mac Address", outputMacAddress, context);
                        TrackData("Output WakeOnLanEnabled", outputWakeOnLanEnabled, context);
                        TrackData("Output Label", outputLabel, context);
                        TrackData("Output Summary", outputSummary, context);
                        TrackData("Output ID", outputID, context);
                        TrackData("Output Key", outputkey, context);
                    }
                     

                    // A second pass under the same flag dumps every pair in Output, with a line of
                    // asterisks before each pair. For two cards with eleven pairs each, that is 22
                    // separators and 44 value records.
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Output.Get is called again on each iteration. It returns the collection
                        // stored above, and nothing changes it during the loop.
                        for (int i = 0; i < Output.Get(context).Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < Output.Get(context)[i].Count; j++)
                            {
                                TrackData("Output[" + i + "][" + j + "]", Output.Get(context)[i][j], context);
                            }
                        }

                    }

                    // The original argument and the resolved connection are both passed in, so
                    // Utils can decide from the argument whether to close it. This is skipped on
                    // any exception, because control jumps straight to the catch.
                    RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception e)
                {
                    // Any failure from lookup, property access or tracking lands here. The generic
                    // marker is tracked before the detailed message.
                    TrackData("", "Error getting Attributes", context);
                    // The message quotes e.Message. When the inner exception's ToString is
                    // non-empty, it is appended on a new line with its full text, which includes
                    // its stack trace.
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"" ;
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);
                    // When StopOnError is anything but Yes, the error is only tracked. The
                    // activity then completes normally with whatever outputs were set before the
                    // failure.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
