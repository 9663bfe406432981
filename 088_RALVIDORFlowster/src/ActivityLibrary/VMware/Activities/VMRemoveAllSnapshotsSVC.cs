/*
 * Removes every snapshot of one virtual machine as a workflow activity. Execute resolves the
 * connection into a VMwareSVC.Connect and builds a VirtualMachine reference from the VM argument.
 * It then starts RemoveAllSnapshots_Task; when Wait is "true" it polls VMwareSVC.getTaskInfo until
 * the task reports success or error, otherwise it fires the Async proxy call and moves on.
 * Utils.CloseConnection runs after success. Errors go to TrackData and are rethrown only under
 * StopOnError "Yes".
 */
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Activity used for removing all snapshots of a VM
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("VM Remove All Snapshots")]
    [CustomDescriptionAttribute("Removes All Snapshots of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMRemoveAllSnapshotsSVCDesigner))]
    public sealed class VMRemoveAllSnapshotsSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// The "true" default makes the activity poll the snapshot-removal task to completion
        /// unless changed.
        /// </summary>
        public VMRemoveAllSnapshotsSVC()
        {
            //defaults
            this.Wait = "true";
        }

        /// <summary>
        /// Value from the Connect to host activity; both PersistanceConnectionCheck and
        /// CloseConnection receive it.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// VMwareSVC.getVMidFromCustomString derives the reference Value from this text.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to remove all snapshots (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM
        {
            get;
            set;
        }

        /// <summary>
        /// Compared with "true" after Trim and ToLower; any other text skips the polling loop.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("true")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait
        {
            get;
            set;
        }

        /// <summary>
        /// Does nothing unless Enabled is the string "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //check if the activity is enabled
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime startTime = System.DateTime.Now;

                    // Every later server call goes through the service and sic members of this
                    // returned object.
                    VMwareSVC.Connect vmConnect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference objmor = new ManagedObjectReference();

                    ManagedObjectReference HostManager = vmConnect.sic.searchIndex;

                    ManagedObjectReference mor_Host = new ManagedObjectReference();

                    mor_Host.type = "VirtualMachine";

                    // The reference names the VM by type "VirtualMachine" and this derived Value.
                    mor_Host.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));

                    // An empty or null VM argument becomes an exception handled by the catch
                    // below.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // A null Wait throws at Trim and is handled by the catch block.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The _Task call returns at once with a reference to a server-side task;
                        // completion is learned only by polling it.
                        ManagedObjectReference removeAllSnapshot = vmConnect.service.RemoveAllSnapshots_Task(mor_Host);

                        TaskInfo taskInfo = new TaskInfo();

                        // Seeding the state with running guarantees the loop below queries the
                        // server at least once.
                        taskInfo.state = TaskInfoState.running;

                        // Both success and error end the loop, and execution continues to
                        // CloseConnection in either case.
                        while (taskInfo.state != TaskInfoState.success && taskInfo.state != TaskInfoState.error)
                        {
                            // Each pass replaces taskInfo with fresh state for the task reference
                            // returned above.
                            taskInfo = VMwareSVC.getTaskInfo(vmConnect, removeAllSnapshot);
                        }
                    }
                    else
                    {
                        // The Async proxy call neither returns nor waits for the task, so
                        // completion is not tracked here.
                        vmConnect.service.RemoveAllSnapshots_TaskAsync(mor_Host);
                    }

                    DateTime finalTime = System.DateTime.Now;
                    // Seconds plus Milliseconds / 1000 of the elapsed span; 3 s and 250 ms give
                    // 3.25.
                    double time = ((finalTime - startTime).Milliseconds / 1000.0) + (finalTime - startTime).Seconds;

                    // Runs only on the success path; the catch block does not close the
                    // connection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), vmConnect);
                }
                catch (Exception ex)
                {
                    // Builds the logged text from the outer message, adding the inner exception's
                    // full text when present.
                    string userError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            userError = userError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }

                    // The error is logged before deciding whether to stop the workflow.
                    this.TrackData("", userError, context);

                    // "Yes" rethrows a new Exception carrying only the message text; any other
                    // value lets the workflow continue.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(userError);
                    }
                }
            }
        }
    }
}
