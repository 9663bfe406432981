/*
 * Workflow activity that removes every snapshot of one virtual machine on a VMware host. Execute
 * resolves the connection, rejects a null or empty VM input, and fetches the VirtualMachine view.
 * It then either starts RemoveAllSnapshots_Task and polls its state or calls RemoveAllSnapshots
 * directly, depending on the Wait text. Finally it passes the connection to CloseConnection, and
 * any exception is tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Security.Cryptography;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The attributes list the activity under the Virtual Machine toolbox path with a delete icon
    /// and its own designer. Enabled, StopOnError and TrackData come from RALVIDORActivityBase.
    /// </summary>
    [ShowInToolbox(true)]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [CustomDescription("Removes All Snapshots of the specified virtual machine")]
    [DisplayName("VM Remove All Snapshots")]
    [Designer(typeof(VMRemoveAllSnapshotsSVCDesigner))]
    public sealed class VMRemoveAllSnapshotsSVC : RALVIDORActivityBase
    {
        public VMRemoveAllSnapshotsSVC()
            : base()
        {
            // The literal converts implicitly to InArgument<string>, so the task-and-poll branch
            // is the default.
            this.Wait = "true";
        }

        #region Properties

        /// <summary>
        /// The bound object is passed unchanged to PersistanceConnectionCheck and later to
        /// CloseConnection.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]

        public InArgument<object> connection
        {
            get;
            set;
        }

        [RequiredArgument]
        [Category("Parameters")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to remove all snapshots (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> VM
        {
            get;
            set;
        }

        /// <summary>
        /// Execute compares this value with "true" after trimming and lower-casing it. A null value
        /// throws inside the try block and is reported as an error.
        /// </summary>
        [Category("Parameters")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("true")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> Wait
        {
            get;
            set;
        }

        #endregion Properties

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs unless Enabled equals the text of YesNo.Yes.
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    DateTime start = DateTime.Now;

                    VMware6x.Classes.VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The reference combines the type name "VirtualMachine" with the ID that
                    // getVMidFromCustomString extracts from the VM input.
                    ManagedObjectReference vmMoRef = new ManagedObjectReference();
                    vmMoRef.Type = "VirtualMachine";
                    vmMoRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // A null or empty VM string throws before any call to the host.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    VMware.Vim.VirtualMachine virtualMachine = (VMware.Vim.VirtualMachine)connObj.client.GetView(vmMoRef, null);

                    // Only "true" in any case and with surrounding spaces, such as " TRUE ",
                    // selects the task branch. "false", "yes" or any other text takes the direct
                    // call in the else branch.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The call returns a reference to the server-side task, and that reference
                        // is what getTaskInfo polls.
                        ManagedObjectReference mor = virtualMachine.RemoveAllSnapshots_Task(null);
                        VMware.Vim.TaskInfo info = new VMware.Vim.TaskInfo();
                        // The local TaskInfo is seeded with the running state so that the loop
                        // below runs at least once.
                        info.State = VMware.Vim.TaskInfoState.running;
                        // The loop queries the task repeatedly, with no delay, and stops on either
                        // of the two final states, error or success.
                        while (!info.State.Equals(VMware.Vim.TaskInfoState.error) && !info.State.Equals(VMware.Vim.TaskInfoState.success))
                        {
                            info = VMwareSVC.getTaskInfo(connObj, mor);
                        }

                    }
                    else
                    {
                        // The direct method is used when Wait is not "true", and it returns
                        // without any task polling.
                        virtualMachine.RemoveAllSnapshots(null);
                    }


                    DateTime end = DateTime.Now;
                    TimeSpan durationTS = end - start;
                    Double _LastExecutionTime = ((double)durationTS.Milliseconds / 1000);
                    String _LastExecutionTimeFormatted = durationTS.Seconds.ToString();

                    // CloseConnection gets the original connection input and the object that
                    // PersistanceConnectionCheck returned for it.
                    Classes.Utils.CloseConnection(connection.Get(context), connObj);

                }

                catch (Exception e)
                {
                    // The message quotes the exception text and adds the inner exception's
                    // ToString on a second line when that text is non-empty.
                    String errString = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                        errString = errString + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    // The error is always tracked, with an empty key, whether or not the workflow
                    // is stopped.
                    TrackData("", errString, context);

                    // When StopOnError is Yes, the message is rethrown to fault the workflow. Any
                    // other value lets the activity complete.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errString);
                    }
                }

            }
        }

    }
}
