/*
 * Renames one virtual machine as a workflow activity. Execute resolves the connection into a
 * VMwareSVC.Connect, builds a VirtualMachine reference from the VM argument and starts Rename_Task
 * with NewName. When Wait is "true" it polls VMwareSVC.getTaskInfo until the task reports success
 * or error; otherwise it uses the Async proxy call and moves on. The connection then goes to
 * Utils.CloseConnection. Nothing runs unless Enabled is "Yes", and errors are logged and rethrown
 * only under StopOnError "Yes".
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
    /// Activity used for renaming a VM
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Rename")]
    [CustomDescriptionAttribute("Renames the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMRenameSVCDesigner))]
    public sealed class VMRenameSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Wait defaults to "true", so the rename task is polled to completion unless changed.
        /// </summary>
        public VMRenameSVC()
        {
            //defaults
            this.Wait = "true";
        }

        /// <summary>
        /// Value from Connect to host; PersistanceConnectionCheck converts it and CloseConnection
        /// receives it again.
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
        /// VMwareSVC.getVMidFromCustomString turns this text into the reference Value.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to rename(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM
        {
            get;
            set;
        }

        /// <summary>
        /// Passed to the server unchanged; the waiting branch sends it directly, while the
        /// non-waiting branch calls ToString on it, so a null name throws there and lands in the
        /// catch.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [DisplayName("New Virtual Machine Name")]
        [Description("Enter new name for the specified Virtual Machine")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewName
        {
            get;
            set;
        }

        /// <summary>
        /// Trimmed and lower-cased, then compared with "true"; any other text takes the non-waiting
        /// branch.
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
        /// Returns immediately unless Enabled is the string "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //check if the activity is enabled
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime startTime = System.DateTime.Now;

                    // The returned object supplies the service proxy used for the rename and for
                    // task polling.
                    VMwareSVC.Connect vmConnect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference objmor = new ManagedObjectReference();

                    ManagedObjectReference HostManager = vmConnect.sic.searchIndex;

                    ManagedObjectReference mor_Host = new ManagedObjectReference();

                    mor_Host.type = "VirtualMachine";

                    // The reference identifies the VM by type "VirtualMachine" and this derived
                    // Value.
                    mor_Host.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));

                    // Empty or null input is raised as an exception handled by the catch below.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // A null Wait throws at Trim and goes to the catch block.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Rename_Task returns at once with a task reference; the new name takes
                        // effect when that server task finishes.
                        ManagedObjectReference rename_Task = vmConnect.service.Rename_Task(mor_Host, this.NewName.Get(context));

                        TaskInfo taskInfo = new TaskInfo();

                        taskInfo.state = TaskInfoState.running;

                        // taskInfo was seeded as running so this loop polls at least once; success
                        // or error both end it, and CloseConnection follows either way.
                        while (taskInfo.state != TaskInfoState.success && taskInfo.state != TaskInfoState.error)
                        {
                            // Each call fetches the current state of the rename task returned
                            // above.
                            taskInfo = VMwareSVC.getTaskInfo(vmConnect, rename_Task);
                        }
                    }
                    else
                    {
                        // Fire-and-forget: the Async call starts the rename, and its outcome is
                        // not checked by this activity.
                        vmConnect.service.Rename_TaskAsync(mor_Host, this.NewName.Get(context).ToString());
                    }



                    DateTime finalTime = System.DateTime.Now;
                    // Seconds plus Milliseconds / 1000 of the elapsed span; 4 s and 50 ms give
                    // 4.05.
                    double time = ((finalTime - startTime).Milliseconds / 1000.0) + (finalTime - startTime).Seconds;

                    // Only reached after the rename call completed without throwing.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), vmConnect);
                }
                catch (Exception ex)
                {
                    // The message starts with the outer exception's Message; the inner exception's
                    // full text is appended when non-empty.
                    string userError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            userError = userError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }

                    // The error is always logged before the StopOnError check.
                    this.TrackData("", userError, context);

                    // "Yes" rethrows a new Exception with only the message text; any other value
                    // lets the workflow continue.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(userError);
                    }
                }
            }
        }
    }
}
