/*
 * Disables a secondary virtual machine that belongs to a primary one, over a VMware connection
 * from an earlier activity. Execute resolves a host from Host ID or by IP lookup and stops if none
 * is found. It then builds VirtualMachine references for the primary (VM) and the secondary
 * (VMtarget) and passes both to DisableSecondaryVM_Task. With Wait true it polls the task until it
 * reaches success or error; otherwise it starts the asynchronous call and continues. Every failure
 * is formatted, tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Globalization;
using VimApi25;


namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [DisplayName("VM Disable secondary")]
    [CustomDescription("Disables secondary virtual machine of the specified virtual machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMDisableSecondarySVCDesigner))]
    public sealed class VMDisableSecondarySVC : RALVIDORActivityBase
    {
        public VMDisableSecondarySVC()
        {
            // The string converts implicitly to an InArgument<string>, so new instances wait for
            // the task by default.
            this.Wait = "true";
        }

        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [Description("Specify the virtual machine you want to make the call to disable the secondary virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [DisplayName("VirtualMachine ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Resolved exactly like VM, through getVMidFromCustomString into a VirtualMachine
        /// reference. The server expects it to name a secondary in the same group as VM.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [Description(" Specify the secondary virtual machine you want to enable(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity). This field must specify a secondary virtual machine that is part of the fault tolerant group that this virtual machine is currently associated with. It can only be invoked from the primary virtual machine in the group")]
        [DisplayName("SVirtualMachine ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> VMtarget { get; set; }

        /// <summary>
        /// Looked up with FindByIp, so the value is matched as a host IP address.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Enter the name of the host")]
        [DisplayName("HostName")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Any non-empty value takes priority over Location and is used as a HostSystem ID with no
        /// lookup.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored.")]
        [DisplayName("HostID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> LocationID { get; set; }


        [DefaultValue("true")]
        [Category("Parameters")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [DisplayName("Wait")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> Wait { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect VMwareStack = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    // This is the search index that FindByIp searches in.
                    var svcRoot = VMwareStack.sic.searchIndex;
                    ManagedObjectReference currentHost = new ManagedObjectReference();
                    // A non-empty host ID wins, and Location is then ignored.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        currentHost.type = "HostSystem";
                        currentHost.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // Reached only without a host ID, so one of the two host arguments must be
                        // set or the activity fails here.
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty) throw new Exception("The specified location is invalid or it was not found.");
                        // A null datacenter searches every datacenter, and false looks for a host
                        // rather than a VM. No match returns null.
                        currentHost = VMwareStack.service.FindByIp(svcRoot, null, Location.Get(context), false);
                    }
                    // The not-found case is tracked here and again in the catch block, so it is
                    // recorded twice.
                    if (currentHost == null) { this.TrackData("", "The specified location was not found", context); throw new Exception("The specified location is invalid or it was not found."); }
                    ManagedObjectReference searchVM = new ManagedObjectReference();
                    searchVM.type = "VirtualMachine";
                    // Converts the user text to the bare managed-object ID. The empty check on the
                    // next line runs only afterwards.
                    searchVM.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty) throw new Exception("The specified Virtual Machine is invalid.");
                    
                    ManagedObjectReference searchVMtarget = new ManagedObjectReference();
                    searchVMtarget.type = "VirtualMachine";
                    searchVMtarget.Value = VMwareSVC.getVMidFromCustomString(VMtarget.Get(context));
                    // Both VM and VMtarget must be non-empty, and either failure throws the same
                    // message, so the text alone does not tell which one was missing.
                    if (VMtarget.Get(context) == null || VMtarget.Get(context) == string.Empty) throw new Exception("The specified Virtual Machine is invalid.");


                    // Waiting applies only when the trimmed, lowercased text is exactly "true". A
                    // null Wait throws here and is reported by the catch block.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The primary comes first and the secondary second. The returned task
                        // reference is the one polled below.
                        var ts1 = VMwareStack.service.DisableSecondaryVM_Task(searchVM, searchVMtarget);
                        var info = new TaskInfo();
                        // Starting from running forces at least one status query.
                        info.state = TaskInfoState.running;
                        // Calls getTaskInfo repeatedly, with no pause, until the task reports
                        // success or error.
                        while (((info.state != TaskInfoState.success) && (info.state != TaskInfoState.error)))
                        {
                            info = VMwareSVC.getTaskInfo(VMwareStack, ts1);
                        }
                    }
                    else
                    {
                        // Starts the call and returns without waiting for or checking its outcome.
                        VMwareStack.service.DisableSecondaryVM_TaskAsync(searchVM, searchVMtarget);
                    }
                    // Reached only when nothing above has thrown.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), VMwareStack);
                }
                catch (Exception ex)
                {
                    // For example, the message boom becomes: An error has occurred. The error is
                    // "boom". The full inner exception is appended on a new line when present.
                    var strStatus = "An error has occurred. The error is \"" + ex.Message.ToString(CultureInfo.InvariantCulture) + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) strStatus += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // The status is recorded before any rethrow, so it is tracked whichever way
                    // StopOnError is set.
                    this.TrackData("", strStatus, context);
                    // Unless StopOnError is Yes, the error ends here and the workflow proceeds to
                    // the next activity.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(strStatus);
                }
            }
        }
    }
}
