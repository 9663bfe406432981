/*
 * Defines a new Hyper-V virtual system named VMName through WMI, after checking that no machine
 * already has that name and that a machine named BaseMachineName exists. Execute gets the scope
 * from the connection argument and uses FindVirtualMachine for both checks, which run a WQL query
 * on Msvm_ComputerSystem by ElementName. It then calls DefineSystem on
 * Msvm_VirtualSystemManagementService with a settings instance from
 * GetVirtualSystemGlobalSettingDataInstance that carries only the new name. Return code 4096 waits
 * on a job, 0 succeeds at once and anything else fails; each branch tracks a message and sets
 * OutputCreated. Validation errors are thrown inside the try, so they are tracked like WMI errors
 * and rethrown only when StopOnError is Yes.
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
    using System.Management;
    using System.Runtime.CompilerServices;

    /// <summary>A clone vm.</summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Clone VM")]
    [CustomDescription("Clones a vm on a HyperV host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(CloneVMDesigner))]
    public sealed class CloneVM : RALVIDORActivityBase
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

        /// <summary>Gets or sets the full name of the base machine.</summary>
        /// <value>The full name of the base machine.</value>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Base Machine Name")]
        [Description("Name of the base virtual machine name")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> BaseMachineName { get; set; }

        /// <summary>Gets or sets the full pathname of the machine file.</summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Folder")]
        [Description("Full path where the virtual machine will be created")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MachineFolder { get; set; }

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
            // Uses the Msvm_VirtualSystemSettingData class, whose serialized instance becomes the
            // SystemSettings argument of DefineSystem.
            ManagementPath path = new ManagementPath("Msvm_VirtualSystemSettingData");
            ManagementClass globalSettingsDataClass = new ManagementClass(scope, path, null);

            // Create a new System Setting Data object for the Virtual System. 
            ManagementObject instance = globalSettingsDataClass.CreateInstance();

            // Set the ElementName property. 
            instance["ElementName"] = vmname;

            // Serialize the object and return the string. 
            string serializedSystemSetting = instance.GetText(TextFormat.CimDtd20);

            // The string returned by GetText outlives both objects, so they can be disposed before
            // returning.
            instance.Dispose();
            globalSettingsDataClass.Dispose();

            // For vmname "Web01" the result is CIM-DTD 2.0 XML of an instance whose only property
            // set here is ElementName "Web01".
            return serializedSystemSetting;
        }

        /// <summary>When implemented in a derived class, performs the execution of the activity.</summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the text of the Yes enum value. Any other value makes the
            // activity do nothing and leaves OutputCreated unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {               
                // The checks and the WMI call below all throw into the catch block.
                // Helper.CloseConnection is reached only when this block completes.
                try
                {
                    // The scope comes from the connection produced by an earlier connect activity
                    // and is reused for the lookups, the settings class and the service.
                    ManagementScope scope = Helper.PersistanceConnectionCheck(this.connection.Get(context));
                    // newVirtualSystem stays null unless a success branch builds it from
                    // ResultingSystem.
                    ManagementObject newVirtualSystem = null;
                    string machineName = this.VMName.Get(context);
                    string baseMachineName = this.BaseMachineName.Get(context);

                    // The names are checked before any query, so an empty name is reported by its
                    // argument name and never reaches WQL.
                    if (string.IsNullOrEmpty(machineName))
                    {
                        throw new ArgumentNullException("machineName");
                    }
                    if (string.IsNullOrEmpty(baseMachineName))
                    {
                        throw new ArgumentNullException("baseMachineName");
                    }
                    // The new name must be free. A match throws ArgumentOutOfRangeException, and
                    // the using disposes the found object before the exception leaves the block.
                    using (ManagementObject machine = FindVirtualMachine(machineName, scope))
                    {
                        if (machine != null)
                        {
                            throw new ArgumentOutOfRangeException("machineName", machineName, "Virtual machine already exists.");
                        }
                    }
                    // The base machine must exist. This is its only use here: the name is checked
                    // but not passed to DefineSystem.
                    using (ManagementObject machine = FindVirtualMachine(baseMachineName, scope))
                    {
                        if (machine == null)
                        {
                            throw new ArgumentOutOfRangeException("baseMachineName", baseMachineName, "Base virtual machine does not exist.");
                        }
                    }
                    // The order matters: both lookups run before DefineSystem, so a duplicate name
                    // or a missing base machine stops the run before anything is defined.
                    using (ManagementObject virtualSystemService = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService"))
                    {
                        using (ManagementBaseObject inParams = virtualSystemService.GetMethodParameters("DefineSystem"))
                        {
                            // Neither resource settings nor a reference configuration is passed,
                            // so the call receives only the system settings below.
                            inParams["ResourceSettings"] = null;
                            inParams["ReferenceConfiguration"] = null;
                            inParams["SystemSettings"] = GetVirtualSystemGlobalSettingDataInstance(scope, machineName);
                            // outParams is held in a using, so it is disposed even when a branch
                            // below throws.
                            using (ManagementBaseObject outParams = virtualSystemService.InvokeMethod("DefineSystem", inParams, null))
                            {
                                if (outParams == null)
                                {
                                    throw new ArgumentException("Could not execute creation of new virtual machine!");
                                }
                                // ReturnValue is unboxed straight to uint. 4096 defers to
                                // Utility.JobCompleted with outParams and the scope, and 0 counts
                                // as immediate success. Messages here go to TrackData whether or
                                // not TrackOutputs is set.
                                if ((uint)outParams["ReturnValue"] == 4096u)
                                {
                                    if (RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes.Utility.JobCompleted(outParams, scope))
                                    {
                                        // ResultingSystem holds the new system's WMI path;
                                        // ToString throws if it is null. Reading ElementName loads
                                        // the object for the message, giving for example "Web01
                                        // was created successfully.".
                                        newVirtualSystem = new ManagementObject(outParams["ResultingSystem"].ToString());
                                        base.TrackData(string.Empty, string.Format("{0} was created successfully.", newVirtualSystem["ElementName"]), context);
                                        OutputCreated.Set(context, true);
                                    }
                                    else
                                    {
                                        base.TrackData(string.Empty, "Failed to define virtual system", context);
                                        OutputCreated.Set(context, false);
                                    }
                                }
                                else if ((uint)outParams["ReturnValue"] == 0u)
                                {
                                    newVirtualSystem = new ManagementObject(outParams["ResultingSystem"].ToString());
                                    base.TrackData(string.Empty, string.Format("{0} was created successfully.", newVirtualSystem["ElementName"]), context);
                                    OutputCreated.Set(context, true);
                                }
                                else
                                {
                                    // Other codes are reported by number; for example, 5 gives
                                    // "Define virtual system failed with error 5", and
                                    // OutputCreated is false.
                                    base.TrackData(string.Empty, string.Format("Define virtual system failed with error {0}", outParams["ReturnValue"]), context);
                                    OutputCreated.Set(context, false);
                                }
                            }
                        }
                    }
                    // close the HyperV connection
                    Helper.CloseConnection(this.connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // The message joins the exception text with, when present, the inner
                    // exception's full ToString, which includes its type and stack trace.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // This also covers the argument checks above, so a duplicate or missing
                    // machine name ends up as tracked text.
                    base.TrackData(string.Empty, message, context);
                    // When StopOnError is not Yes, the error is only tracked and OutputCreated
                    // keeps its prior value. Otherwise a new Exception with just the message is
                    // thrown.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
        
        /// <summary>Searches for the first virtual machine.</summary>
        /// <param name="machineName">The name of the machine.</param>
        /// <param name="scope">The scope.</param>
        /// <returns>The found virtual machine.</returns>
        private ManagementObject FindVirtualMachine(string machineName, ManagementScope scope)
        {
            // Repeats the emptiness check for direct callers, although Execute has already
            // rejected empty names.
            if (string.IsNullOrEmpty(machineName))
            {
                throw new ArgumentNullException("machineName");
            }

            // Backslashes are doubled first, then single quotes are escaped, so the name stays one
            // WQL string literal; for Web'01 the query ends in ElementName='Web\'01'. Doing quotes
            // first would let the added backslash be doubled again.
            string escapedName = machineName.Replace("\\", "\\\\").Replace("'", "\\'");
            // The match is an exact comparison on ElementName across every Msvm_ComputerSystem
            // instance in the scope.
            ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem WHERE ElementName='" + escapedName + "'");
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
            {
                ManagementObject virtualMachine = null;
                // Only the first result is kept. If several machines share the name, which one
                // comes back depends on the order WMI enumerates them.
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    virtualMachine = queryObj;
                    break;
                }

                // Returns null when nothing matches. The searcher is disposed here but the
                // returned object is not, so the caller owns it; Execute wraps each call in using.
                return virtualMachine;
            }
        }
    }
}
