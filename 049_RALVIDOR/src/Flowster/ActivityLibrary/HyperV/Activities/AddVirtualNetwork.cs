/*
 * Adds a synthetic Ethernet port to an existing Hyper-V virtual machine through WMI and reports
 * whether it was added. Execute gets a ManagementScope from the workflow's connection argument and
 * looks up Msvm_VirtualSystemManagementService and the target computer system. It fills a default
 * port settings object with the adapter name, an optional static MAC and a fresh GUID identifier,
 * and passes it as CIM-DTD text to AddVirtualSystemResources. The return code chooses between
 * waiting on a job, immediate success and failure. The result goes to OutputCreated and, when
 * TrackOutputs is Yes, to a tracked message; exceptions are tracked and rethrown only when
 * StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.Globalization;
    using System.Management;
    using System.Runtime.CompilerServices;

    /// <summary>A add virtual network.</summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Virtual Network")]
    [CustomDescription("Creates a virtual network for the specified VM")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddVirtualNetworkDesigner))]
    public sealed class AddVirtualNetwork : RALVIDORActivityBase
    {
        /// <summary>Gets or sets the connection.</summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        
        /// <summary>Gets or sets the name of the vm.</summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm to be created")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>Gets or sets the name of the network adapter.</summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Network Adapter Name")]
        [Description("Name of the network adapter")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NetworkAdapterName { get; set; }
        
        /// <summary>Gets or sets the address.</summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Address")]
        [Description("Specify the MAC Address")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Address { get; set; }

        /// <summary>Gets or sets the output created.</summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Created")]
        [Description("A bool value indicating if the vm was successfully created")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputCreated { get; set; }
        
        /// <summary>Gets the virtual system global setting data instance.</summary>
        /// <param name="scope">The scope.</param>
        /// <param name="vmname">The vmname.</param>
        /// <returns>The virtual system global setting data instance.</returns>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname)
        {            
            // Binds the Msvm_VirtualSystemGlobalsettingData class to the caller's scope so that an
            // instance can be spawned from it. CreateInstance only builds the instance in memory;
            // nothing is written to the host.
            ManagementPath path = new ManagementPath("Msvm_VirtualSystemGlobalsettingData");
            ManagementClass globalSettingsDataClass = new ManagementClass(scope, path, null);

            // Create a new System Setting Data object for the Virtual System. 
            ManagementObject instance = globalSettingsDataClass.CreateInstance();

            // Set the ElementName property. 
            instance["ElementName"] = vmname;

            // Serialize the object and return the string. 
            string serializedSystemSetting = instance.GetText(TextFormat.CimDtd20);

            // Both objects are disposed only after GetText, because the returned string does not
            // depend on them. Only ElementName is assigned, so for vmname "Web01" the text carries
            // that name and nothing else set here.
            instance.Dispose();
            globalSettingsDataClass.Dispose();

            // The result is CIM-DTD 2.0 XML, the same serialized form Execute uses for the port
            // settings passed to the WMI method.
            return serializedSystemSetting;
        }

        /// <summary>When implemented in a derived class, performs the execution of the activity.</summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with the name of the Yes enum value. Any other value
            // skips the whole body, so nothing is tracked and OutputCreated is not written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {               
                // Every failure below, including the explicit throw and WMI exceptions, goes to
                // the catch block. Helper.CloseConnection runs only on the path that reaches the
                // end of this block.
                try
                {
                    // flagCreated becomes true only in the two success branches. retMessage holds
                    // the text that is tracked later when TrackOutputs is Yes.
                    bool flagCreated = false;                    
                    string retMessage = string.Empty;   
                    // The scope comes from the connection object supplied by an earlier connect
                    // activity. The same connection and scope are passed to Helper.CloseConnection
                    // at the end.
                    ManagementScope scope = Helper.PersistanceConnectionCheck(this.connection.Get(context));
                    // The nested usings hold the service, the target VM, the method parameters and
                    // the port settings, and dispose them in reverse order once result handling
                    // finishes.
                    using (ManagementObject virtualSystemManagementService = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService"))
                    {
                        // Utility.GetTargetComputer resolves VMName within the scope; the WMI path
                        // of the object it returns becomes TargetSystem below.
                        using (ManagementObject targetComputer = Utility.GetTargetComputer(this.VMName.Get(context), scope))
                        {
                            using (ManagementBaseObject inParams = virtualSystemManagementService.GetMethodParameters("AddVirtualSystemResources"))
                            {
                                // Starts from the default settings that
                                // Utility.GetResourceAllocationsettingDataDefault returns for
                                // resource type 10 and the given subtype string, then overrides
                                // only the fields set below.
                                using (ManagementObject newEthernetPortSettingData = Utility.GetResourceAllocationsettingDataDefault(scope, 10, "Microsoft Synthetic Ethernet Port", null))
                                {
                                    // Null and empty Address are treated the same:
                                    // StaticMacAddress is false and Address keeps its default. Any
                                    // non-empty text is passed through as given.
                                    if (!String.IsNullOrEmpty(this.Address.Get(context)))
                                    {
                                        newEthernetPortSettingData["StaticMacAddress"] = true;
                                        newEthernetPortSettingData["Address"] = this.Address.Get(context);
                                    }
                                    else
                                    {
                                        newEthernetPortSettingData["StaticMacAddress"] = false;
                                    }
                                    
                                    newEthernetPortSettingData["ElementName"] = this.NetworkAdapterName.Get(context);
                                    // Each run gets a new identifier wrapped in braces. The
                                    // doubled braces in the format string are literal, so a GUID
                                    // 12345678-1234-1234-1234-1234567890ab becomes
                                    // "{12345678-1234-1234-1234-1234567890ab}".
                                    newEthernetPortSettingData["VirtualSystemIdentifiers"] = new string[] { string.Format(CultureInfo.InvariantCulture, "{{{0}}}", Guid.NewGuid()) };

                                    // The method takes settings as serialized text, so the port
                                    // goes in as a one-element array holding its CIM-DTD 2.0 XML.
                                    inParams["ResourcesettingData"] = new string[] { newEthernetPortSettingData.GetText(TextFormat.CimDtd20) };
                                    // TargetSystem is the full WMI path string of the VM found
                                    // above, which ties the new port to that machine.
                                    inParams["TargetSystem"] = targetComputer.Path.Path;

                                    // Invoke method.
                                    ManagementBaseObject outParams = virtualSystemManagementService.InvokeMethod("AddVirtualSystemResources", inParams, null);
                                    // A null result is turned into an exception so that it reaches
                                    // the catch block and is tracked there.
                                    if (outParams == null)
                                    {
                                        throw new ArgumentException("Could not add virtual network!");
                                    }
                                    // ReturnValue is unboxed straight to uint, so it must arrive
                                    // as a uint32. The value 4096 defers the decision to
                                    // Utility.JobCompleted with outParams and the scope, and 0
                                    // counts as immediate success.
                                    if ((uint)outParams["ReturnValue"] == 4096u)
                                    {
                                        if (RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.JobCompleted(outParams, scope))
                                        {
                                            // Casting NewResources to string[] and reading index 0
                                            // needs at least one returned path. A missing or empty
                                            // array throws into the catch block before
                                            // OutputCreated is set.
                                            ManagementObject newEthernetPortsObject = new ManagementObject(((string[])outParams["NewResources"])[0]);
                                            retMessage = "Resources were added successfully.";
                                            flagCreated = true;
                                        }
                                        else
                                        {
                                            retMessage = "Failed to add resources";
                                        }
                                    }
                                    else if ((uint)outParams["ReturnValue"] == 0u)
                                    {
                                        ManagementObject newEthernetPortsObject = new ManagementObject(((string[])outParams["NewResources"])[0]);
                                        retMessage = "Resources were added successfully.";
                                        flagCreated = true;
                                    }
                                    else
                                    {
                                        // Any other code is reported by its number; for example, a
                                        // ReturnValue of 5 gives "Add virtual system synthetic
                                        // Ethernet failed with error:5", and flagCreated stays
                                        // false.
                                        retMessage = string.Format("Add virtual system synthetic Ethernet failed with error:{0}", outParams["ReturnValue"]);
                                    }

                                    // outParams is not held in a using, so it is disposed here
                                    // after its last read.
                                    outParams.Dispose();
                                };
                            }
                        }
                    }
                    // OutputCreated is written only on this path. After an exception it keeps
                    // whatever value the workflow already held.
                    this.OutputCreated.Set(context, flagCreated);
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {    
                        // If TrackOutputs is anything but Yes, the result message is dropped and
                        // only OutputCreated carries the outcome.
                        this.TrackData(string.Empty, retMessage, context);
                    }
                    // close the HyperV connection
                    Helper.CloseConnection(this.connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // Builds the message from the exception text plus, when present, the inner
                    // exception's full ToString output, which includes its type and stack trace.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // Errors are always tracked. When StopOnError is not Yes, the exception is
                    // swallowed and the workflow carries on.
                    this.TrackData(string.Empty, message, context);
                    // The rethrown Exception carries only the composed message, not the caught
                    // exception as its inner exception.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
