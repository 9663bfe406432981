/*
 * Edits the configuration of one existing virtual machine through the VMware.Vim client as a
 * workflow activity. Execute reads the bound workflow arguments and the plain string flags set in
 * the designer, and builds a single VirtualMachineConfigSpec covering boot options, CPU and memory
 * allocation, flags, one extra config entry and tools settings. It submits that spec with
 * ReconfigVM_Task, then polls the returned task until it reaches success or error. The outcome
 * goes to Output, which can optionally be tracked, and the connection is then closed. Any
 * exception is reported through TrackData and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Workflow activity that reconfigures a virtual machine. The attributes place it in the
    /// toolbox under the given tree path and give it the EditVMDesigner surface. Most settings are
    /// optional: Execute copies each one into the spec only when its argument is bound or its
    /// string is non-empty.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Edit")]
    [CustomDescriptionAttribute("Edits the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(EditVMDesigner))]
    public sealed class VMEdit : RALVIDORActivityBase
    {
        /// <summary>
        /// Gives Ethernet0pciSlotNumber a literal default of "192". Execute writes that argument
        /// into ExtraConfig on every run, so this value is sent unless the user replaces it.
        /// </summary>
        public VMEdit()
        {
            this.Ethernet0pciSlotNumber = new InArgument<String>("192");
        }
        /// <summary>
        /// The connection object is resolved into a service by Utils.PersistanceConnectionCheck at
        /// the start of Execute. The same object is handed back to Utils.CloseConnection once the
        /// task result has been written.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Connection"), Description("VMware Host connection. The Output from Connect to host activity should be used as Input here"), Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Converted by VMwareSVC.getVMidFromCustomString into the Value of a VirtualMachine
        /// reference. Execute throws when this argument is null or an empty string.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("VirtualMachine ID"), Description("Specify the virtual machine you want to edit (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)"), Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }


        /// <summary>
        /// Receives "Completed" when the reconfigure task succeeds, or the task error's
        /// LocalizedMessage when it fails. It is left unset when an exception is caught or the
        /// activity is disabled.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"), Description("Outputs the result message from the editing action")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        /// <summary>
        /// Copied to spec.MemoryMB only when an expression is bound. Otherwise the spec leaves
        /// memory size unset.
        /// </summary>
        [DefaultValue("")]
        [Category("General Settings"), DisplayName("Memory"), Description("Enter the size of the virtual machine's memory, in MB. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> MemoryMB { get; set; }

        /// <summary>
        /// Copied to spec.NumCPUs only when an expression is bound.
        /// </summary>
        [DefaultValue("")]
        [Category("General Settings"), DisplayName("Number of CPUs"), Description("Enter the number of virtual processors in the virtual machine.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int32> numCPUs { get; set; }

        /// <summary>
        /// A plain string fixed at design time rather than a workflow argument. When non-empty it
        /// is parsed with Convert.ToBoolean, which accepts "true" or "false" in any letter case and
        /// throws FormatException for anything else. That exception is handled by Execute's catch
        /// block.
        /// </summary>
        [DefaultValue("")]
        [Category("General Settings"), DisplayName("Disable Acceleration"), Description("Flag to turn off video acceleration for the virtual machine console window.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]        
        public String disableAcceleration { get; set; }

        /// <summary>
        /// Parsed like disableAcceleration and written to flags.DiskUuidEnabled only when
        /// non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("General Settings"), DisplayName("Disk UUid Enabled"), Description("Indicates whether disk UUIDs are being used by this virtual machine. If this flag is set to false, disk UUIDs are not exposed to the guest.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]    
        public String diskUuidEnabled { get; set; }

        /// <summary>
        /// Parsed like the other flag strings and written to flags.EnableLogging only when
        /// non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("General Settings"), DisplayName("Enable Logging"), Description("Enable logging for a virtual machine.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]        
        public String enableLogging { get; set; }



        /// <summary>
        /// Written to the boot options as a Boolean when non-empty, and omitted when empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Boot Options"), DisplayName("Enter BIOS Setup"), Description("If set to 'true', then the virtual machine will drop into BIOS setup upon the next boot. This flag will subsequently be reset to 'false' so that subsequent boots proceed normally. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String enterBIOSSetup { get; set; }

        /// <summary>
        /// Copied to the boot options' BootDelay only when an expression is bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Boot Options"), DisplayName("Boot Delay"), Description("Delay in milliseconds to add to the boot time of a virtual machine.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> bootDelay { get; set; }

        /// <summary>
        /// Also gates bootRetryDelay: the delay is applied only when this string is non-empty,
        /// whether it holds true or false.
        /// </summary>
        [DefaultValue("")]
        [Category("Boot Options"), DisplayName("Boot Retry Enabled"), Description("Enable boot retry")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String bootRetryEnabled { get; set; }

        /// <summary>
        /// Ignored whenever bootRetryEnabled is empty, even if an expression is bound here.
        /// </summary>
        [DefaultValue("")]
        [Category("Boot Options"), DisplayName("Boot Retry Delay"), Description("Retry Delay in milliseconds to add to the boot time of a virtual machine.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> bootRetryDelay { get; set; }



        /// <summary>
        /// Copied unchanged into flags.HtSharing with no conversion or checking, so the spec
        /// carries whatever string the editor stored.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources"), DisplayName("Hyperthreaded Sharing"), Description("Specifies how the VCPUs of a virtual machine are allowed to share physical cores on a hyperthreaded system. Two VCPUs are 'sharing' a core if they are both running on logical CPUs of the core at the same time.")]
        [Browsable(true)]
        [Editor(typeof(VMhtSharingEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String htSharing { get; set; }


        
        /// <summary>
        /// Written to cpu.Limit only when bound. The unit follows the description (MHz).
        /// </summary>
        [DefaultValue("")]
        [Category("Resources"), DisplayName("CPU Limit"), Description("Limit the utilization of the virtual machine,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of virtual machines independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MHz ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> cpuLimit { get; set; }

        /// <summary>
        /// Written to cpu.Reservation only when bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources"), DisplayName("CPU Reservation"), Description("Amount of resource that is guaranteed available to the virtual machine. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MHz. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> cpuReservation { get; set; }

        /// <summary>
        /// Used only inside the cpuSharesLevel branch. If the level string is empty, a bound value
        /// here is dropped and no Shares object is sent.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources"), DisplayName("CPU Shares"), Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int32> cpuShares { get; set; }

        /// <summary>
        /// Mapped in Execute by exact, case-sensitive comparison against the names custom, high and
        /// low from VMSharesLevelEditor.SharesLevel. Any other non-empty text becomes normal.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources"), DisplayName("CPU Shares Level"), Description("Set the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map_\r\nto a predefined size, then the level is set as custom.If custom	-> Shares value is specified in the 'shares' parameter, if high	->  Shares = 2000 * number of virtual CPUs,_\r\nif low -> Shares = 500 * number of virtual CPUs, or if normal -> Shares = 1000 * number of virtual CPUs ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public String cpuSharesLevel { get; set; }


        /// <summary>
        /// Written to mem.Limit only when bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources"), DisplayName("Memory Limit"), Description("Limit the utilization of the virtual machine,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of virtual machines independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MB ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> memoryLimit { get; set; }

        /// <summary>
        /// Written to mem.Reservation only when bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources"), DisplayName("Memory Reservation"), Description("Amount of resource that is guaranteed available to the virtual machine. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MB. ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int64> memoryReservation { get; set; }

        /// <summary>
        /// Like cpuShares, this is dropped unless memorySharesLevel is non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources"), DisplayName("Memory Shares"), Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int32> memoryShares { get; set; }

        /// <summary>
        /// Mapped to SharesLevel with the same case-sensitive rules as cpuSharesLevel.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources"), DisplayName("Memory Shares Level"), Description("This is the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom. ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public String memorySharesLevel { get; set; }



        /// <summary>
        /// This and the following tools strings are each written to ToolsConfigInfo as a Boolean
        /// only when non-empty. Any text other than true or false raises FormatException.
        /// </summary>
        [DefaultValue("")]
        [Category("Tools"), DisplayName("After PowerOn"), Description("Specify whether or not scripts should run after the virtual machine powers on.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String afterPowerOn { get; set; }

        /// <summary>
        /// Written to tools.AfterResume when non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Tools"), DisplayName("After Resume"), Description("Specify whether or not scripts should run after the virtual machine resumes.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String afterResume { get; set; }

        /// <summary>
        /// Written to tools.BeforeGuestReboot when non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Tools"), DisplayName("Before Guest Reboot"), Description("Specify whether or not scripts should run before the virtual machine reboots. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String beforeGuestReboot { get; set; }

        /// <summary>
        /// Written to tools.BeforeGuestShutdown when non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Tools"), DisplayName("Before Guest Shutdown"), Description("Specify whether or not scripts should run before the virtual machine powers off. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String beforeGuestShutdown { get; set; }

        /// <summary>
        /// Written to tools.BeforeGuestStandby when non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Tools"), DisplayName("Before Guest Standby"), Description("Specify whether or not scripts should run before the virtual machine suspends. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String beforeGuestStandby { get; set; }

        /// <summary>
        /// Written to tools.SyncTimeWithHost when non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Tools"), DisplayName("Sync Time With Host"), Description("Specify whether or not the tools program will sync time with the host time.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String syncTimeWithHost { get; set; }


        /// <summary>
        /// Unlike the other settings, this value is sent on every run. Execute uses it as the value
        /// of the lowercase key "ethernet0.pciSlotNumber" in ExtraConfig.
        /// </summary>
        [DefaultValue("")]
        [Category("Configuration Parameters"), DisplayName("Ethernet0.pciSlotNumber"), Description("Edit the Ethernet0.pciSlotNumber parameter value")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Ethernet0pciSlotNumber { get; set; }


        /// <summary>
        /// Runs the whole edit synchronously inside one try block: resolve the connection, fetch
        /// the VM view, build the spec, start the task, wait for it, report the result and close
        /// the connection.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the enum name "Yes". Any other value returns at once, with
            // Output untouched and nothing tracked.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
                // Set only when the polled task ends in the success state.
                bool success = false;

                var service = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));//create a new connection or use a persistance one
                // The reference pairs the fixed type name "VirtualMachine" with the ID extracted
                // from the VM string.
                ManagedObjectReference vmMor = new ManagedObjectReference(){Type = "VirtualMachine",Value = VMwareSVC.getVMidFromCustomString(VM.Get(context))};
                // A null property filter requests the view without narrowing its properties. The
                // result is cast to VirtualMachine so ReconfigVM_Task can be called on it.
                VirtualMachine vmMob = (VirtualMachine)service.client.GetView(vmMor, null);
                // A null or empty VM string aborts with an exception, which the catch block turns
                // into tracked error text.
                if (VM.Get(context) == null || VM.Get(context) == string.Empty) { throw new Exception("The specified Virtual Machine is invalid."); }

                // Spec properties that no input sets stay unset and are left out of the request.
                VirtualMachineConfigSpec spec = new VirtualMachineConfigSpec();
                // Testing Expression rather than the value tells an unbound argument apart from
                // one bound to zero. A bound 0 is still sent.
                if (MemoryMB.Expression != null) { spec.MemoryMB = MemoryMB.Get(context);}
                if (numCPUs.Expression != null) { spec.NumCPUs = numCPUs.Get(context); }
                // Always attached to the spec, even when no boot setting was given.
                VirtualMachineBootOptions options = new VirtualMachineBootOptions();
                // For example, "True" sets EnterBIOSSetup to true, while "yes" throws
                // FormatException.
                if(!String.IsNullOrEmpty(enterBIOSSetup))options.EnterBIOSSetup = Convert.ToBoolean(enterBIOSSetup);
                if (bootDelay.Expression != null) options.BootDelay = bootDelay.Get(context) ;
                // BootRetryDelay is nested here, so it depends on bootRetryEnabled being set.
                if (!String.IsNullOrEmpty(bootRetryEnabled))
                {
                    options.BootRetryEnabled = Convert.ToBoolean(bootRetryEnabled);
                    if (bootRetryDelay.Expression != null)options.BootRetryDelay = bootRetryDelay.Get(context);
                }
                		
                spec.BootOptions = options;


        // A CPU allocation object is always attached. It is empty when no CPU input is set.
        ResourceAllocationInfo cpu = new ResourceAllocationInfo();
                if (cpuReservation.Expression != null) cpu.Reservation = cpuReservation.Get(context);
                if (cpuLimit.Expression != null) cpu.Limit = cpuLimit.Get(context);
        
                if (!String.IsNullOrEmpty(cpuSharesLevel))
                    {
                        SharesInfo cpuShare = new SharesInfo();
                        // Worked example: "high" gives SharesLevel.high, but "High" matches none
                        // of the names and falls through to SharesLevel.normal.
                        cpuShare.Level = cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? SharesLevel.custom : (cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? SharesLevel.high : cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? SharesLevel.low : SharesLevel.normal);
                        // Shares is set only when bound, independent of which level was chosen.
                        if (cpuShares.Expression != null) cpuShare.Shares = cpuShares.Get(context);
                        cpu.Shares = cpuShare;
                    }             
              

                // Built the same way as the CPU allocation and always attached.
                ResourceAllocationInfo mem = new ResourceAllocationInfo();
                if (memoryReservation.Expression != null) mem.Reservation = memoryReservation.Get(context);
                if (memoryLimit.Expression != null) mem.Limit = memoryLimit.Get(context);
                if (!String.IsNullOrEmpty(memorySharesLevel))
                {
                    SharesInfo memShare = new SharesInfo();
                    // Same case-sensitive mapping as for CPU, with normal as the fallback.
                    memShare.Level = memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.custom.ToString()) ? SharesLevel.custom : (memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? SharesLevel.high : memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? SharesLevel.low : SharesLevel.normal);
                    if (memoryShares.Expression != null) memShare.Shares = memoryShares.Get(context);
                    mem.Shares = memShare;
                }

                spec.CpuAllocation = cpu;
                spec.MemoryAllocation = mem;

                // The flags object is always attached, holding only the flags whose strings are
                // non-empty.
                VirtualMachineFlagInfo flags = new VirtualMachineFlagInfo();
                if(!String.IsNullOrEmpty(disableAcceleration))flags.DisableAcceleration = Convert.ToBoolean(disableAcceleration);
                if(!String.IsNullOrEmpty(diskUuidEnabled))flags.DiskUuidEnabled = Convert.ToBoolean(diskUuidEnabled);
                if(!String.IsNullOrEmpty(enableLogging))flags.EnableLogging = Convert.ToBoolean(enableLogging);
                // No Boolean parse here: the text goes through unchanged.
                if (!String.IsNullOrEmpty(htSharing)) flags.HtSharing = htSharing;
                spec.Flags = flags;


                // Replaces ExtraConfig with a single entry on every run, using the argument's
                // current value for the one key.
                spec.ExtraConfig = new OptionValue[] { new OptionValue() { Key = @"ethernet0.pciSlotNumber", Value = Ethernet0pciSlotNumber.Get(context) } };


                // The tools object is always attached, holding only the non-empty settings.
                ToolsConfigInfo tools = new ToolsConfigInfo();
                if(!String.IsNullOrEmpty(afterPowerOn))tools.AfterPowerOn = Convert.ToBoolean(afterPowerOn);
                if(!String.IsNullOrEmpty(afterResume))tools.AfterResume = Convert.ToBoolean(afterResume);
                if(!String.IsNullOrEmpty(beforeGuestReboot))tools.BeforeGuestReboot = Convert.ToBoolean(beforeGuestReboot);
                if(!String.IsNullOrEmpty(beforeGuestShutdown))tools.BeforeGuestShutdown = Convert.ToBoolean(beforeGuestShutdown);
                if(!String.IsNullOrEmpty(beforeGuestStandby))tools.BeforeGuestStandby = Convert.ToBoolean(beforeGuestStandby);
                if(!String.IsNullOrEmpty(syncTimeWithHost)) tools.SyncTimeWithHost = Convert.ToBoolean(syncTimeWithHost);
                spec.Tools = tools;
                // Returns a task reference right away. The reconfiguration is finished only when
                // that task reaches a terminal state.
                ManagedObjectReference task = vmMob.ReconfigVM_Task(spec);

                // Seeded with the running state so the polling loop is entered at least once.
                TaskInfo info = new TaskInfo(){ State = TaskInfoState.running};
                // Calls getTaskInfo repeatedly until the state is success or error. Any other
                // state, such as queued or running, keeps the loop going.
                while (info.State != TaskInfoState.success && info.State != TaskInfoState.error)
                {
                    info = VMwareSVC.getTaskInfo(service, task);
                }
                if (info.State == TaskInfoState.success) { success = true; }
                if (!success)
                {
                    // Uses the error info from the final TaskInfo returned by getTaskInfo.
                    Output.Set(context, info.Error.LocalizedMessage);
                }
                else         
                {
                    Output.Set(context, "Completed");
                }

                // When TrackOutputs is "Yes", the Output value just written is tracked under the
                // key "Output".
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output", Output.Get(context).ToString(), context); }

                // Reached only after the task has finished and Output has been written.
                Classes.Utils.CloseConnection(connection.Get(context), service);
            }
           catch (Exception e)
           {
               //Displays an error message to the flowster solution and to the work item tracking system.
               string errString = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
               // The inner exception is appended through ToString, so its type and stack trace
               // become part of the tracked text.
               if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                   errString = errString + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
               // The error text is tracked under an empty key, whether or not the activity then
               // stops.
               TrackData("", errString, context);
               // The rethrown exception carries only the composed message string; the caught
               // exception is not attached to it. When StopOnError is not "Yes", the error is
               // swallowed after tracking.
               if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                   throw (new Exception(errString));
           }
            

        }
    }
}
