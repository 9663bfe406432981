/*
 * Creates a secondary virtual machine for a given VM on a chosen host, over a VMware connection
 * from an earlier activity. Execute first resolves the target host, either directly from a host ID
 * or by looking up an IP address in the connection's search index. It then builds a VirtualMachine
 * reference from VM. With Wait true it calls CreateSecondaryVM_Task and polls until the task ends;
 * otherwise it starts the asynchronous call and continues. A failure at any step becomes a tracked
 * status message, rethrown only when StopOnError is Yes.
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
    [DisplayName("VM Create Secondary")]
    [CustomDescription("Creates secondary virtual machine for the specified virtual machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMCreateSecondarySVCDesigner))]
    public sealed class VMCreateSecondarySVC : RALVIDORActivityBase
    {
        public VMCreateSecondarySVC()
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
        [Description("Specify the virtual machine you want to create secondary virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [DisplayName("VirtualMachine ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// The value is passed to FindByIp, so it is matched against host IP addresses.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Enter the name of the host")]
        [DisplayName("Host")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Takes priority over Location. Any non-empty value is used directly as a HostSystem ID,
        /// with no server lookup.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [DisplayName("Host ID")]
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
                    // FindByIp searches this index from the connection's service content.
                    var svcRoot = VMwareStack.sic.searchIndex;

                    ManagedObjectReference currentHost = new ManagedObjectReference();
                    // A non-empty host ID wins, and Location is then ignored even if it holds a
                    // value.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        currentHost.type = "HostSystem";
                        currentHost.Value = LocationID.Get(context);
                    }
                    else
                    { 
                        // Reached only when no host ID is given, so at least one of the two host
                        // arguments must be filled.
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty) throw new Exception("The specified location is invalid or it was not found.");
                        // Passing null as the datacenter searches every datacenter, and false asks
                        // for a host rather than a VM. No match yields null.
                        currentHost = VMwareStack.service.FindByIp(svcRoot, null, Location.Get(context), false);
                    }
                    // The not-found case is tracked here and again by the catch block, so it
                    // appears twice in tracking.
                    if (currentHost == null) { this.TrackData("", "The specified location was not found", context); throw new Exception("The specified location is invalid or it was not found."); }
                    ManagedObjectReference searchVM = new ManagedObjectReference();
                    searchVM.type = "VirtualMachine";
                    // The user text is reduced to the bare managed-object ID before the empty
                    // check on the next line runs.
                    searchVM.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty) throw new Exception("The specified Virtual Machine is invalid.");

                    // Only text equal to "true" after trimming and lowercasing waits. A null Wait
                    // throws here and is handled by the catch block.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {

                        // The secondary is placed on the resolved host. The returned task
                        // reference is what getTaskInfo polls.
                        var ts1 = VMwareStack.service.CreateSecondaryVM_Task(searchVM, currentHost);
                        var info = new TaskInfo();
                        // Starting from running guarantees at least one server query in the loop.
                        info.state = TaskInfoState.running;
                        // Polls with no delay until the task reaches success or error.
                        while (((info.state != TaskInfoState.success) && (info.state != TaskInfoState.error)))
                        {
                            info = VMwareSVC.getTaskInfo(VMwareStack, ts1);
                        }
                        // A failed task's localized message is rethrown so that the catch block
                        // formats and tracks it.
                        if ((info.error != null))
                            throw new System.Exception(info.error.localizedMessage);
                    }
                    else
                    {

                        // Starts the call and does not wait for or inspect its outcome.
                        VMwareStack.service.CreateSecondaryVM_TaskAsync(searchVM, currentHost);
                    }
                    // Reached only on the success path.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), VMwareStack);
                }
                catch (Exception ex)
                {
                    // For example, the message boom becomes: An error has occurred. The error is
                    // "boom". The full inner exception text follows on a new line when present.
                    var strStatus = "An error has occurred. The error is \"" + ex.Message.ToString(CultureInfo.InvariantCulture) + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) strStatus += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", strStatus, context);
                    // Unless StopOnError is Yes, the failure is swallowed after tracking and the
                    // workflow goes on.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(strStatus);
                }
            }
        }
    }
}
