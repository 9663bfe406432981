/*
 * Reconfigures one VMware virtual machine as a workflow step. Execute copies each supplied
 * argument and string property into a VirtualMachineConfigSpec, covering memory and CPU count,
 * boot options, CPU and memory allocation, flags, one fixed extra configuration key and tools
 * settings. It sends the spec with ReconfigVM_Task and polls the returned task until it reports
 * success or error. The outcome text goes to Output, and also into tracked data when TrackOutputs
 * is Yes. Any exception becomes one message that is tracked and is rethrown only when StopOnError
 * is Yes, and nothing runs unless Enabled is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Hidden from the toolbox and edited through EditVMDesigner. Only connection and VM are
    /// required. An InArgument counts as supplied when it has an expression bound, and a string
    /// property counts when it is not null or empty; anything not supplied is left out of the spec,
    /// so the host keeps the current value for it.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Edit")]
    [CustomDescriptionAttribute("Edits the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(EditVMDesigner))]

    public sealed class VMEdit : RALVIDORActivityBase
    {
        /// <summary>
        /// Gives the extra configuration entry a starting value, so a new activity sends
        /// ethernet0.pciSlotNumber with the value "192" unless the user edits the argument.
        /// </summary>
        public VMEdit()
        {
            // The string converts implicitly into an InArgument<string> holding a literal, so
            // Execute reads "192" through Get even though no expression was typed in the designer.
            Ethernet0pciSlotNumber = "192";
        }

        #region Arguments

        #region Common
      
        /// <summary>
        /// Host connection string
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument] // Mandatory  
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        // The activity target object property
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// VMwareSVC.getVMidFromCustomString converts this string into the managed object ID. A
        /// null or empty value makes Execute throw "The specified Virtual Machine is invalid.",
        /// which is then handled by the catch block.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument] // Mandatory  
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to edit (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Set to "Completed" when the task succeeds, or to the task error's localized message when
        /// it fails. It stays unset when an exception is caught before the task finishes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result message from the editing action")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion Common

        #region General Settings
        /// <summary>
        /// Read only when an expression is bound. The value then goes to memoryMB together with its
        /// Specified flag, so an unbound argument leaves the VM's memory unchanged.
        /// </summary>
        [DefaultValue("")]
        [Category("General Settings")]
        [DisplayName("Memory")]
        [Description("Enter the size of the virtual machine's memory, in MB. ")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<long>  MemoryMB { get; set; }
        
        /// <summary>
        /// Follows the same pattern as MemoryMB and is copied into numCPUs only when bound.
        /// </summary>
        [DefaultValue("")]
        [Category("General Settings")]
        [DisplayName("Number of CPUs")]
        [Description("Enter the number of virtual processors in the virtual machine.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> numCPUs { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed in the workflow definition and
        /// not evaluated per run. Empty means leave the flag unchanged. Otherwise Convert.ToBoolean
        /// must parse it, for example "True" or "false", and any other text throws into the catch
        /// block.
        /// </summary>
        [DefaultValue("")]
        [Category("General Settings")]
        [DisplayName("Disable Acceleration")]
        [Description("Flag to turn off video acceleration for the virtual machine console window.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string disableAcceleration { get; set; }

        /// <summary>
        /// Parsed like disableAcceleration and written to flags.diskUuidEnabled.
        /// </summary>
        [DefaultValue("")]
        [Category("General Settings")]
        [DisplayName("Disk UUid Enabled")]
        [Description("Indicates whether disk UUIDs are being used by this virtual machine. If this flag is set to false, disk UUIDs are not exposed to the guest.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string diskUuidEnabled { get; set; }

        /// <summary>
        /// Parsed like disableAcceleration and written to flags.enableLogging.
        /// </summary>
        [DefaultValue("")]
        [Category("General Settings")]
        [DisplayName("Enable Logging")]
        [Description("Enable logging for a virtual machine.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string enableLogging { get; set; }

        #endregion General Settings
        #region Boot Options
        /// <summary>
        /// Parsed with Convert.ToBoolean when non-empty and sent as bootOptions.enterBIOSSetup.
        /// </summary>
        [DefaultValue("")]
        [Category("Boot Options")]
        [DisplayName("Enter BIOS Setup")]
        [Description("If set to 'true', then the virtual machine will drop into BIOS setup upon the next boot. This flag will subsequently be reset to 'false' so that subsequent boots proceed normally. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string enterBIOSSetup { get; set; }

        /// <summary>
        /// Copied to bootOptions.bootDelay only when an expression is bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Boot Options")]
        [DisplayName("Boot Delay")]
        [Description("Delay in milliseconds to add to the boot time of a virtual machine.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<long> bootDelay { get; set; }

        /// <summary>
        /// Also gates bootRetryDelay. The delay is sent only when this string is non-empty, whether
        /// it parses to true or to false.
        /// </summary>
        [DefaultValue("")]
        [Category("Boot Options")]
        [DisplayName("Boot Retry Enabled")]
        [Description("Enable boot retry")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string bootRetryEnabled { get; set; }

        /// <summary>
        /// Ignored whenever bootRetryEnabled is empty, even if an expression is bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Boot Options")]
        [DisplayName("Boot Retry Delay")]
        [Description("Retry Delay in milliseconds to add to the boot time of a virtual machine.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<long> bootRetryDelay { get; set; }
        #endregion Boot Options

        #region Resources

        /// <summary>
        /// Not parsed or checked. Any non-empty text is passed as is to flags.htSharing, so it must
        /// already be a value the host accepts; the choices offered come from VMhtSharingEditor.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Hyperthreaded Sharing")]
        [Description("Specifies how the VCPUs of a virtual machine are allowed to share physical cores on a hyperthreaded system. Two VCPUs are 'sharing' a core if they are both running on logical CPUs of the core at the same time.")]
        [Browsable(true)]
        [Editor(typeof(VMhtSharingEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string htSharing { get; set; }

        /// <summary>
        /// Copied to cpuAllocation.limit when bound. The number is sent unchanged, so -1 reaches
        /// the host exactly as given.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("CPU Limit")]
        [Description("Limit the utilization of the virtual machine,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of virtual machines independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MHz ")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<long> cpuLimit { get; set; }

        /// <summary>
        /// Copied to cpuAllocation.reservation when bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("CPU Reservation")]
        [Description("Amount of resource that is guaranteed available to the virtual machine. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MHz. ")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<long> cpuReservation { get; set; }

        /// <summary>
        /// Read only inside the cpuSharesLevel branch. When cpuSharesLevel is empty, this value is
        /// never evaluated or sent, even if bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("CPU Shares")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> cpuShares { get; set; }

        /// <summary>
        /// Compared case-sensitively against the names low, normal and high from
        /// VMSharesLevelEditor.SharesLevel. Any other non-empty text becomes SharesLevel.custom:
        /// "normal" maps to normal, while "Normal" falls through to custom.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("CPU Shares Level")]
        [Description("Set the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map_\r\nto a predefined size, then the level is set as custom.If custom\t-> Shares value is specified in the 'shares' parameter, if high\t->  Shares = 2000 * number of virtual CPUs,_\r\nif low -> Shares = 500 * number of virtual CPUs, or if normal -> Shares = 1000 * number of virtual CPUs ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string cpuSharesLevel { get; set; }

        /// <summary>
        /// Copied to memoryAllocation.limit when bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Memory Limit")]
        [Description("Limit the utilization of the virtual machine,and it will not exceed it even if there are available resources. This is typically used to ensure a consistent performance of virtual machines independent of available resources. If set to -1, then there is no fixed limit on resource usage (only bounded by available resources and shares). Units are MB ")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<long> memoryLimit { get; set; }

        /// <summary>
        /// Copied to memoryAllocation.reservation when bound.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Memory Reservation")]
        [Description("Amount of resource that is guaranteed available to the virtual machine. Reserved resources are not wasted if they are not used. If the utilization is less than the reservation, the resources can be utilized by other running virtual machines. Units are MB. ")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<long> memoryReservation { get; set; }

        /// <summary>
        /// Like cpuShares, this is sent only when memorySharesLevel is non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Memory Shares")]
        [Description("The number of shares allocated. Used to determine resource allocation in case of resource contention. This value is only set if level is set to custom. If level is not set to custom, this value is ignored. Therefore, only shares with custom values can be compared.")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> memoryShares { get; set; }

        /// <summary>
        /// Mapped to a SharesLevel by the same case-sensitive rule as cpuSharesLevel.
        /// </summary>
        [DefaultValue("")]
        [Category("Resources")]
        [DisplayName("Memory Shares Level")]
        [Description("This is the allocation level, it is a simplified view of shares. Levels map to a pre-determined set of numeric values for shares. If the shares value does not map to a predefined size, then the level is set as custom. ")]
        [Editor(typeof(VMSharesLevelEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string memorySharesLevel { get; set; }

        #endregion Resources
        #region Tools

        /// <summary>
        /// This and the other Tools strings are parsed with Convert.ToBoolean when non-empty and
        /// copied into the matching ToolsConfigInfo field. Empty leaves the setting unchanged, and
        /// unparsable text throws.
        /// </summary>
        [DefaultValue("")]
        [Category("Tools")]
        [DisplayName("After PowerOn")]
        [Description("Specify whether or not scripts should run after the virtual machine powers on.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string afterPowerOn { get; set; }

        [DefaultValue("")]
        [Category("Tools")]
        [DisplayName("After Resume")]
        [Description("Specify whether or not scripts should run after the virtual machine resumes.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string afterResume { get; set; }

        [DefaultValue("")]
        [Category("Tools")]
        [DisplayName("Before Guest Reboot")]
        [Description("Specify whether or not scripts should run before the virtual machine reboots. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string beforeGuestReboot { get; set; }

        [DefaultValue("")]
        [Category("Tools")]
        [DisplayName("Before Guest Shutdown")]
        [Description("Specify whether or not scripts should run before the virtual machine powers off. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string beforeGuestShutdown { get; set; }

        [DefaultValue("")]
        [Category("Tools")]
        [DisplayName("Before Guest Standby")]
        [Description("Specify whether or not scripts should run before the virtual machine suspends. ")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string beforeGuestStandby { get; set; }

        [DefaultValue("")]
        [Category("Tools")]
        [DisplayName("Sync Time With Host")]
        [Description("Specify whether or not the tools program will sync time with the host time.")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string syncTimeWithHost { get; set; }

        #endregion Tools

        #region Configuration Parameters

        /// <summary>
        /// Always sent as the value of the extraConfig key "ethernet0.pciSlotNumber". Unlike every
        /// other setting, Execute does not check whether it was supplied.
        /// </summary>
        [DefaultValue("")]
        [Category("Configuration Parameters")]
        [DisplayName("Ethernet0.pciSlotNumber")]
        [Description("Edit the Ethernet0.pciSlotNumber parameter value")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Ethernet0pciSlotNumber { get; set; }

        #endregion Configuration Parameters
        #endregion Arguments

        #region Workflow
        /// <summary>
        /// Builds the spec one section at a time, then runs and waits for the reconfigure task. The
        /// sections do not depend on each other, but all of them must be attached to the spec
        /// before ReconfigVM_Task is called.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the name of the YesNo enum value. Any other value,
            // including null, skips the whole activity without output or tracking.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Becomes true only when the polled task ends in success, and decides which
                    // text goes to Output.
                    bool Task_Successful = false;
                    // Turns the connection argument into a live VMwareSVC.Connect. The same
                    // argument and the returned object are passed to CloseConnection after the
                    // task is done.
                    VMwareSVC.Connect connect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                  
                    // Reference to the VM that ReconfigVM_Task acts on, built from a type name and
                    // an ID rather than fetched from the server.
                    ManagedObjectReference VM_MO_REF = new ManagedObjectReference();
                    // Must be the managed object type name "VirtualMachine" for the server to
                    // resolve the reference.
                    VM_MO_REF.type = "VirtualMachine";
                    // Converts the user's VM string into the ID form the API expects.
                    VM_MO_REF.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // Rejects null or empty input. The exception is handled by the catch block
                    // like any other failure, so StopOnError decides whether it propagates.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    //Instantiate ConfigSpec
                    VirtualMachineConfigSpec VM_Config_Spec = new VirtualMachineConfigSpec();


                    #region Common

                    //Memory
                    if ((object)MemoryMB.Expression != null)
                    {
                        VM_Config_Spec.memoryMB = (long)MemoryMB.Get(context);
                        // In these serialized proxy types, a value field is written only when its
                        // matching Specified flag is true. Setting the value alone would leave the
                        // setting unchanged on the host.
                        VM_Config_Spec.memoryMBSpecified = true;
                    }
                    //NumCPUs
                    if ((object)numCPUs.Expression != null)
                    {
                        VM_Config_Spec.numCPUs = (int)numCPUs.Get(context);
                        // Without this flag, the CPU count would not be serialized into the
                        // request.
                        VM_Config_Spec.numCPUsSpecified = true;
                    }
                    #endregion Common

                    #region Boot Options

                    // Created even when no boot option is supplied, so an empty bootOptions object
                    // is always attached to the spec.
                    VirtualMachineBootOptions VM_BootOptions = new VirtualMachineBootOptions();

                    //enterBIOSSetup
                    if (!String.IsNullOrEmpty(enterBIOSSetup))
                    {
                        // Throws FormatException for any text other than a true or false spelling,
                        // which ends the run in the catch block.
                        VM_BootOptions.enterBIOSSetup = System.Convert.ToBoolean(enterBIOSSetup);
                        VM_BootOptions.enterBIOSSetupSpecified = true;
                    }
                    //bootDelay
                    if ((object)bootDelay.Expression != null)
                    {
                        VM_BootOptions.bootDelay = (long)bootDelay.Get(context);
                        VM_BootOptions.bootDelaySpecified = true;
                    }
                    //bootRetryEnabled
                    if (!String.IsNullOrEmpty(bootRetryEnabled))
                    {
                        // Parsed the same way as enterBIOSSetup, so "false" is still sent and
                        // still allows a bound retry delay to be sent with it.
                        VM_BootOptions.bootRetryEnabled = System.Convert.ToBoolean(bootRetryEnabled);
                        VM_BootOptions.bootRetryEnabledSpecified = true;
                        //bootRetryDelay
                        if ((object)bootRetryDelay.Expression != null)
                        {
                            // Nested so that a retry delay is only ever sent together with the
                            // retry flag.
                            VM_BootOptions.bootRetryDelay = (long)bootRetryDelay.Get(context);
                            VM_BootOptions.bootRetryDelaySpecified = true;
                        }
                    }

                    // Attached unconditionally. Fields whose Specified flag stayed false are not
                    // serialized.
                    VM_Config_Spec.bootOptions = VM_BootOptions; 

                    #endregion Boot Options

                    #region Resources
                    // Holds the CPU reservation, limit and shares, which the argument descriptions
                    // give in MHz.
                    ResourceAllocationInfo VM_CPU_rAI = new ResourceAllocationInfo();
                    //CPU Reservation
                    if ((object)cpuReservation.Expression != null)
                    {
                        VM_CPU_rAI.reservation = (long)cpuReservation.Get(context);
                        VM_CPU_rAI.reservationSpecified = true;
                    }
                    //CPU Limit
                    if ((object)cpuLimit.Expression != null)
                    {
                        VM_CPU_rAI.limit = (long)cpuLimit.Get(context);
                        VM_CPU_rAI.limitSpecified = true;
                    }

                    // Shares are sent only when a level was chosen. With no level, the shares
                    // argument is not read at all.
                    if (!String.IsNullOrEmpty(cpuSharesLevel))
                    {

                        // Created fresh in this branch, so a level is always sent together with
                        // whatever shares value follows.
                        SharesInfo cpuShares_Info = new SharesInfo();
                        //CPU Share Lavel
                        cpuShares_Info.level = cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? SharesLevel.low : cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.normal.ToString()) ? SharesLevel.normal : cpuSharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? SharesLevel.high : SharesLevel.custom;
                        //CPU Shares
                        if ((object)cpuShares.Expression != null)
                        {
                            // When cpuShares is unbound, this field keeps whatever value
                            // SharesInfo starts with, and only the level is set explicitly.
                            cpuShares_Info.shares = (int)cpuShares.Get(context);

                        }

                        // Assigned only inside this branch, so with no level the CPU allocation
                        // carries no shares object.
                        VM_CPU_rAI.shares = cpuShares_Info;
                    }

                    // The memory allocation follows the same rules as the CPU allocation, with
                    // values in MB.
                    ResourceAllocationInfo VM_Mem_rAI = new ResourceAllocationInfo();

                    //Memory Reservation
                    if ((object)memoryReservation.Expression != null)
                    {
                        VM_Mem_rAI.reservation = (long)memoryReservation.Get(context);
                        VM_Mem_rAI.reservationSpecified = true;
                    }

                    //Memory Limit
                    if ((object)memoryLimit.Expression != null)
                    {
                        VM_Mem_rAI.limit = (long)memoryLimit.Get(context);
                        VM_Mem_rAI.limitSpecified = true;
                    }

                    // Same rule as for CPU: memoryShares is read only when a level string is
                    // present.
                    if (!String.IsNullOrEmpty(memorySharesLevel))
                    {

                        SharesInfo memoryShares_Info = new SharesInfo();
                        //Memory Share Lavel
                        memoryShares_Info.level = memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.low.ToString()) ? SharesLevel.low : memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.normal.ToString()) ? SharesLevel.normal : memorySharesLevel.Equals(VMSharesLevelEditor.SharesLevel.high.ToString()) ? SharesLevel.high : SharesLevel.custom;
                        //Memory Shares
                        if ((object)memoryShares.Expression != null)
                        {
                            memoryShares_Info.shares = (int)memoryShares.Get(context);
                        }
                        // Assigned only when a memory shares level was given.
                        VM_Mem_rAI.shares = memoryShares_Info;
                    }

                    // Both allocations are attached even when every field in them stayed unset.
                    VM_Config_Spec.cpuAllocation = VM_CPU_rAI;
                    VM_Config_Spec.memoryAllocation = VM_Mem_rAI;

                    #endregion Resources

                    #region General Settings
                    // Collects disableAcceleration, diskUuidEnabled, enableLogging and htSharing
                    // for the spec's flags.
                    VirtualMachineFlagInfo VM_genFlag = new VirtualMachineFlagInfo();
                    //disableAcceleration
                    if (!String.IsNullOrEmpty(disableAcceleration))
                    {
                        VM_genFlag.disableAcceleration = System.Convert.ToBoolean(disableAcceleration);
                        VM_genFlag.disableAccelerationSpecified = true;
                    }
                    //diskUuidEnabled
                    if (!String.IsNullOrEmpty(diskUuidEnabled))
                    {
                        VM_genFlag.diskUuidEnabled = System.Convert.ToBoolean(diskUuidEnabled);
                        VM_genFlag.diskUuidEnabledSpecified = true;
                    }
                    //enableLogging
                    if (!String.IsNullOrEmpty(enableLogging))
                    {
                        VM_genFlag.enableLogging = System.Convert.ToBoolean(enableLogging);
                        VM_genFlag.enableLoggingSpecified = true;
                    }
                    //htSharing
                    if (!String.IsNullOrEmpty(htSharing))
                    {
                        // There is no Specified flag for this string field; assigning it is what
                        // causes it to be sent.
                        VM_genFlag.htSharing = htSharing;
                    }
                    // Attached even when empty, like the other sections.
                    VM_Config_Spec.flags = VM_genFlag;
                    #endregion General Settings

                    #region Configuration Parameters

                    // Replaces extraConfig with this single entry on every run. The key is fixed,
                    // and the value is whatever the argument evaluates to, "192" by default from
                    // the constructor.
                    VM_Config_Spec.extraConfig = new OptionValue[]
                        {
                            new OptionValue() { key = "ethernet0.pciSlotNumber", value = Ethernet0pciSlotNumber.Get(context) },
                        };


                    #endregion Configuration Parameters

                    #region Tools
                    // Collects the script and time-sync settings, following the same
                    // empty-or-parse pattern as the flags section.
                    ToolsConfigInfo VM_Tools_Conf = new ToolsConfigInfo();

                    //afterPowerOn
                    if (!String.IsNullOrEmpty(afterPowerOn))
                    {
                        VM_Tools_Conf.afterPowerOn = System.Convert.ToBoolean(afterPowerOn);
                        VM_Tools_Conf.afterPowerOnSpecified = true;
                    }
                    //afterResume
                    if (!String.IsNullOrEmpty(afterResume))
                    {
                        VM_Tools_Conf.afterResume = System.Convert.ToBoolean(afterResume);
                        VM_Tools_Conf.afterResumeSpecified = true;
                    }
                    //beforeGuestReboot
                    if (!String.IsNullOrEmpty(beforeGuestReboot))
                    {
                        VM_Tools_Conf.beforeGuestReboot = System.Convert.ToBoolean(beforeGuestReboot);
                        VM_Tools_Conf.beforeGuestRebootSpecified = true;
                    }
                    //beforeGuestShutdown
                    if (!String.IsNullOrEmpty(beforeGuestShutdown))
                    {
                        VM_Tools_Conf.beforeGuestShutdown = System.Convert.ToBoolean(beforeGuestShutdown);
                        VM_Tools_Conf.beforeGuestShutdownSpecified = true;
                    }
                    //beforeGuestStandby
                    if (!String.IsNullOrEmpty(beforeGuestStandby))
                    {
                        VM_Tools_Conf.beforeGuestStandby = System.Convert.ToBoolean(beforeGuestStandby);
                        VM_Tools_Conf.beforeGuestStandbySpecified = true;
                    }
                    //syncTimeWithHost
                    if (!String.IsNullOrEmpty(syncTimeWithHost))
                    {
                        VM_Tools_Conf.syncTimeWithHost = System.Convert.ToBoolean(syncTimeWithHost);
                        VM_Tools_Conf.syncTimeWithHostSpecified = true;
                    }

                    // Attached unconditionally, so a run with no tools settings sends an empty
                    // tools object.
                    VM_Config_Spec.tools = VM_Tools_Conf;
                    #endregion Tools

                    #region Config Task
                    
                    //Reconfigure the VM
                    ManagedObjectReference taskMOR = connect.service.ReconfigVM_Task(VM_MO_REF, VM_Config_Spec);

                    //Monitor the task
                    TaskInfo taskInfoObj = new TaskInfo();
                    // Starting in the running state forces at least one call to getTaskInfo before
                    // the loop can end.
                    taskInfoObj.state = TaskInfoState.running;
                    // Exits only on error or success, so any other state keeps the loop going.
                    // Each pass calls getTaskInfo again immediately, with no pause between calls.
                    while (taskInfoObj.state != TaskInfoState.error && taskInfoObj.state != TaskInfoState.success)
                    {
                        // Replaces the local object on every pass with the task's current
                        // information from the server.
                        taskInfoObj = VMwareSVC.getTaskInfo(connect, taskMOR);
                    }
                    //Task is done

                    if (taskInfoObj.state == TaskInfoState.success)
                    {
                        // The only place the flag becomes true; every other ending leaves it
                        // false.
                        Task_Successful = true;
                    }

                    if (!Task_Successful)
                    {
                        // On error, the task's localized message becomes the output text instead
                        // of an exception. A failed reconfiguration therefore does not reach the
                        // catch block or StopOnError.
                        Output.Set(context, taskInfoObj.error.localizedMessage);
                    }
                    else
                    {
                        // Fixed success text that does not depend on what was changed.
                        Output.Set(context, "Completed");
                    }

                    #endregion Config Task                    
                    #region Track Outputs
                    // TrackOutputs is compared as a string, the same way as Enabled.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Output was set on both branches just above, so Get returns the message
                        // written in this run.
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }
                    #endregion Track Outputs

                    // Reached only when every earlier step completed without throwing; the catch
                    // block does not call it.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), connect);
                }
                catch (Exception ex)
                {
                    // The main message always comes first, quoted after a fixed prefix.
                    string errormessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        // InnerException.ToString includes the inner exception's type, message and
                        // stack trace, all of which are appended after the main message.
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            errormessage = errormessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }
                    // Tracked under an empty name, unlike the "Output" key used for normal
                    // results.
                    TrackData("", errormessage, context);
                    // When StopOnError is anything but Yes, the error is only tracked and the
                    // activity completes normally, with Output possibly unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new exception carrying only the combined text is thrown, so the caught
                        // exception is not attached as its inner exception.
                        throw new Exception(errormessage);
                    }
                }
            }
        }
        #endregion Workflow
    }
}
