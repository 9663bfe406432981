/*
 * Defines a new Hyper-V virtual machine on the host reached through the workflow connection, after
 * checking that no machine already has the requested name and that the named base machine exists.
 * Execute drives the flow: it validates both names, uses FindVirtualMachine for the two existence
 * checks, builds the system settings as CIM-DTD 2.0 text through
 * GetVirtualSystemGlobalSettingDataInstance, and calls DefineSystem on the virtual system
 * management service. Only the new name and the generation reach DefineSystem; the resource
 * settings and the reference configuration are passed as null. The outcome goes to OutputCreated
 * and to the tracking log.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// Definition of the HyperV Clone Virtual Machine activity
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Clone VM")]
    [CustomDescription("Clones a vm on a HyperV host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolbox(true)]
    [Designer(typeof(CloneVMDesigner))]
    public sealed class CloneVMV2 : RALVIDORActivityBase
    {
        public CloneVMV2()
            : base()
        {
            // Stored as the enum member's name; GetVirtualSystemGlobalSettingDataInstance maps
            // only the exact string "Generation2" to subtype 2, so this default and any other
            // non-empty value give subtype 1.
            Generations = GenerationsEditor.Generations.Generation1.ToString();
        }

        /// <summary>
        /// Read twice per run: once to obtain the management scope and once to close it after the
        /// work finishes without an exception.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm to be created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Base Machine Name")]
        [Description("Name of the base virtual machine name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BaseMachineName { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so its value is fixed in the designer and
        /// cannot be bound to a workflow variable.
        /// </summary>
        [Description("Virtual machine generation 1 (Provides the same virtual hardware to the virtual machine as in previous versions of Hyper-V) / generation 2 ( Provides the following new functionality on a virtual machine: \r\nSecure Boot (enabled by default), Boot from a SCSI virtual hard disk, Boot from a SCSI virtual DVD, PXE boot by using a standard network adapter, UEFI firmware support ) ")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM Set Generation Type")]
        [Editor(typeof(GenerationsEditor), typeof(PropertyValueEditor))]
        public string Generations { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Folder")]
        [Description("Full path where the virtual machine will be created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineFolder { get; set; }

        /// <summary>
        /// Set only once DefineSystem has returned; when an exception is caught it is left unset.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Created")]
        [Description("A bool value indicating if the vm was successfully created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputCreated { get; set; }

        /// <summary>
        /// Creates an unsaved settings instance, names it and optionally sets its subtype, then
        /// returns it serialized, because DefineSystem takes SystemSettings as embedded-instance
        /// text rather than as an object.
        /// </summary>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname, string generation="")
        {
            ManagementPath classPath = new ManagementPath("Msvm_VirtualSystemSettingData");
            ManagementClass vssdClass = new ManagementClass(scope, classPath, null);

            ManagementObject vssdDefault;

            // Use the Virtual Machine
            vssdDefault = vssdClass.CreateInstance();

            vssdDefault["ElementName"] = vmname;
            // An empty generation leaves VirtualSystemSubtype unset; any non-empty value sets
            // subtype 2 for "Generation2" and subtype 1 for anything else, for example
            // "Generation1" or "Gen2".
            if (generation != "")
            {
                vssdDefault["VirtualSystemSubtype"] = generation == "Generation2" ? "Microsoft:Hyper-V:SubType:2" : "Microsoft:Hyper-V:SubType:1";
            }
            
            // The text is captured before disposal, since only the serialized form leaves this
            // method.
            var text = vssdDefault.GetText(TextFormat.CimDtd20);
            vssdDefault.Dispose();
            vssdClass.Dispose();

            return text;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but "Yes", the activity does nothing and leaves
            // OutputCreated unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the scope	
                    var scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    ManagementObject newVm = null;

                    //VM name
                    string machineName = VMName.Get(context);
                    
                    //Base VM name
                    string baseMachineName = BaseMachineName.Get(context);

                    // Validate input
                    if (string.IsNullOrEmpty(machineName))
                    {
                        throw (new ArgumentNullException("machineName"));
                    }

                    if (string.IsNullOrEmpty(baseMachineName))
                    {
                        throw (new ArgumentNullException("baseMachineName"));
                    }

                    // Only the null check matters here, so the found object is disposed at once.
                    using (var vm = FindVirtualMachine(machineName, scope))
                    {                        
                        // Too bad, a VM with that name already exists
                        if (vm != null)
                        {
                            // A duplicate name stops the run before any call changes the host.
                            throw (new ArgumentOutOfRangeException("machineName", machineName, "Virtual machine already exists."));
                        }
                    }

                    // Get the base VM
                    using (var vm = FindVirtualMachine(baseMachineName, scope))
                    {
                        // The base machine must exist, but nothing from it is read or passed on.
                        if (vm == null)
                        {
                            throw (new ArgumentOutOfRangeException("baseMachineName", baseMachineName, "Base virtual machine does not exist."));
                        }
                    }

                    // Get the Virtual System Management Service to execute the command
                    using (ManagementObject virtualSystemService = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService"))
                    {

                        // Get the input parameters for the DefineSystem method.
                        using (var inParameters = virtualSystemService.GetMethodParameters("DefineSystem"))
                        {
                            // With no resource settings and no reference configuration, the new
                            // machine is defined from SystemSettings alone.
                            inParameters["ResourceSettings"] = null;
                            inParameters["ReferenceConfiguration"] = null;
                            // Generations is passed as is; an empty string would skip the subtype
                            // entirely.
                            inParameters["SystemSettings"] = GetVirtualSystemGlobalSettingDataInstance(scope, machineName, Generations);

                            // Invoke the method on the object representing the Msvm_VirtualSystemManagementService class 
                            using (var outParameters = virtualSystemService.InvokeMethod("DefineSystem", inParameters, null))
                            {
                                // A null result is turned into an exception so the catch block
                                // logs it and, when StopOnError is set, rethrows it.
                                if (outParameters == null)
                                {
                                    throw (new ArgumentException("Could not execute creation of new virtual machine!"));
                                }

                                // The execution completed and a return code of 4096 indicating the DefineSystem call did NOT complete
                                if ((uint)outParameters["ReturnValue"] == 4096)
                                {
                                    // The command is executed asynchronously. So check the job object to know if it succeeded these
                                    // actions are processed asynchronously in a job
                                    if (Utility.JobCompleted(outParameters, scope))
                                    {
                                        // Get the created virtual machine
                                        newVm = new ManagementObject(outParameters["ResultingSystem"].ToString());
                                        // ResultingSystem holds a WMI object path; reading
                                        // ElementName through the new ManagementObject fetches it
                                        // from the host.
                                        this.TrackData("", string.Format("{0} was created successfully.", newVm["ElementName"]), context);
                                        OutputCreated.Set(context, true);
                                    }
                                    else
                                    {
                                        // A job that started but did not complete counts as a
                                        // failure and is reported without an exception.
                                        this.TrackData("", "Failed to define virtual system", context);
                                        OutputCreated.Set(context, false);
                                    }
                                }
                                else if ((uint)outParameters["ReturnValue"] == 0)
                                {
                                    // The command has completed successfully, the new object is returned
                                    newVm = new ManagementObject(outParameters["ResultingSystem"].ToString());
                                    // A zero return means the machine was defined synchronously,
                                    // so ResultingSystem is already valid.
                                    this.TrackData("", string.Format("{0} was created successfully.", newVm["ElementName"]), context);
                                    OutputCreated.Set(context, true);
                                }
                                else
                                {
                                    // Any other return code is logged with its value and reported
                                    // as false.
                                    this.TrackData("", string.Format("Define virtual system failed with error {0}", outParameters["ReturnValue"]), context);
                                    OutputCreated.Set(context, false);
                                }

                            }
                        }

                    }
                    // Reached only when nothing above threw; on an exception this step is skipped.
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception exc)
                {
                    // Builds one message from the exception and, when present, its inner
                    // exception's full text.
                    string errMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                        errMsg = errMsg + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    this.TrackData("", errMsg, context);
                    // With StopOnError set to "Yes", the run fails with a plain Exception carrying
                    // the composed message; otherwise the error is only logged.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errMsg);
                }
            }
        }

        /// <summary>
        /// Returns the first Msvm_ComputerSystem whose ElementName matches exactly, or null if
        /// there is none; the caller must dispose the result.
        /// </summary>
        private ManagementObject FindVirtualMachine(string machineName, ManagementScope scope)
        {
            if (string.IsNullOrEmpty(machineName))
            {
                throw (new ArgumentNullException("machineName"));
            }

            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote is not doubled again; for example O'Neil becomes O\'Neil and a\b becomes a\\b.
            string escapedName = machineName.Replace("\\", "\\\\").Replace("'", "\\'");
            ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem WHERE ElementName='" + escapedName + "'");
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
            {
                ManagementObject vm = null;
                // Stops at the first match, so when several machines share a name the first one
                // WMI yields is used.
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    vm = queryObj;
                    break;
                }

                return vm;
            }
        }
    }
}
