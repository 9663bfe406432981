/*
 * Workflow activity that disables a secondary virtual machine from its primary virtual machine.
 * When Enabled is "Yes", Execute gets a client from the connection input and resolves a host
 * reference, taking HostID as it is or else searching by the HostName text. It then builds
 * references for the primary VM, fetched as a view, and for the secondary VM, passed only as a
 * reference. With Wait set to "true" it starts DisableSecondaryVM_Task and polls until the task
 * succeeds or fails; otherwise it calls DisableSecondaryVM. Failures are tracked and rethrown only
 * when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// These attributes place the activity in the toolbox under the Virtual Machine tree path and
    /// tie it to VMDisableSecondarySVCDesigner on the design surface.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("VM Disable secondary")]
    [CustomDescription("Disables secondary virtual machine of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMDisableSecondarySVCDesigner))]
    public sealed class VMDisableSecondarySVC : RALVIDORActivityBase
    {
        public VMDisableSecondarySVC() : base()
        {
            // The string "true" converts implicitly to a literal InArgument, so the task-and-poll
            // path below is the default.
            this.Wait = "true";
        }

        /// <summary>
        /// VMware Host connection
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        /// <summary>
        /// Virtual Machine ID
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to make the call to disable the secondary virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }
        /// <summary>
        /// VirtualMachine ID
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SVirtualMachine ID")]
        [Description(" Specify the secondary virtual machine you want to enable(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity). This field must specify a secondary virtual machine that is part of the fault tolerant group that this virtual machine is currently associated with. It can only be invoked from the primary virtual machine in the group")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMtarget { get; set; }
        /// <summary>
        /// HostName
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostName")]
        [Description("Enter the Name of the host")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }
        /// <summary>
        /// HostID
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Wait { get; set; }

        /// <summary>
        /// The execution logic of the activity 
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //Starts the activity execution only if is set to Enabled.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Every step from connecting to closing runs inside this try, so the explicit
                // throws below also end in the shared catch.
                try
                {
                    // The connection object from the connect activity is turned into the client
                    // whose inner client.client issues the vSphere calls.
                    VMwareSVC.Connect client = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                                        
                    //Getting the host
                    ManagedObjectReference hostmor = new ManagedObjectReference();

                    //If the host id is present, use it - if it's not, look for the host by its IP/name
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        // A non-empty HostID becomes a HostSystem reference directly, with no
                        // lookup, and HostName is then ignored.
                        hostmor.Type = "HostSystem";
                        hostmor.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // Host lookup needs one of the two inputs: with both HostID and HostName
                        // null or empty, the activity fails here.
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty)
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        // findByIp searches for the host using the HostName text; a miss is caught
                        // by the null check below.
                        hostmor = VMwareSVC.findByIp(client.client, null, Location.Get(context), false);
                    }

                    // A host that was not found is tracked here, and the catch tracks the thrown
                    // message again.
                    if (hostmor == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    //Getting the primary vm
                    ManagedObjectReference mor = new ManagedObjectReference();
                    mor.Type = "VirtualMachine";
                    // The id is taken out of the VM input, which is either an entered id or a
                    // value bound from a Get VM activity.
                    mor.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // A null or empty primary VM input is rejected, and the catch below tracks the
                    // message.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // Only the primary VM is fetched as a view, because the disable call is made
                    // on the primary.
                    VirtualMachine vmTwo = (VirtualMachine)client.client.GetView(mor, null);

                    //Getting the secondary vm
                    ManagedObjectReference mortarget = new ManagedObjectReference();
                    mortarget.Type = "VirtualMachine";
                    // The secondary VM is only turned into a reference and is never fetched; the
                    // server resolves it when the disable call receives it.
                    mortarget.Value = VMwareSVC.getVMidFromCustomString(VMtarget.Get(context));
                    // A null or empty secondary VM input is rejected with the same message as the
                    // primary one.
                    if (VMtarget.Get(context) == null || VMtarget.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // Wait is trimmed and lowercased before the comparison, so " True " selects
                    // the task path, while text such as "yes" selects the direct call. A null Wait
                    // would throw on Trim and land in the catch.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        ManagedObjectReference taskmor = vmTwo.DisableSecondaryVM_Task(mortarget);

                        // Seeding the state as running makes the loop ask the server for the task
                        // state at least once.
                        TaskInfo ti2 = new TaskInfo();
                        ti2.State = TaskInfoState.running;
                        // Polling stops on success or on error. The end state is not read
                        // afterwards, and the activity goes on to close the connection either way.
                        while (ti2.State != TaskInfoState.success && ti2.State != TaskInfoState.error)
                        {
                            ti2 = VMwareSVC.getTaskInfo(client, taskmor);
                        }
                    }
                    else
                    {
                        // Without waiting, the non-task form of the call is used, so there is no
                        // task reference to poll.
                        vmTwo.DisableSecondaryVM(mortarget);
                    }

                    //Closing connection
                    Classes.Utils.CloseConnection(connection.Get(context), client);
                }
                catch (Exception ex)
                {
                    // For example, a message "Not found" gives: An error has occurred. The error
                    // is "Not found".
                    string track = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is appended through ToString, so its type and stack
                    // trace are part of the tracked text.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        track += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", track, context);
                    // Only with StopOnError "Yes" does the failure reach the workflow; otherwise
                    // the activity ends after tracking.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(track);
                    }
                }
            }

        }

    }
}
