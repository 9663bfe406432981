/*
 * Workflow activity that removes every snapshot of a virtual machine whose name matches the given
 * name. Execute resolves the connection and VM view, copies the inputs into private properties,
 * and reads the VM's snapshot tree once. RemoveSnapshots walks the root level, and
 * removeSnapSubChildren recurses through child lists. For each match they start
 * RemoveSnapshot_Task, optionally poll it, and set removeStatus. That flag becomes the
 * OutputStatus result and is tracked when TrackOutputs is Yes, and errors are tracked and rethrown
 * only when StopOnError is Yes.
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
    /// The attributes register the activity under the Virtual Machine toolbox path with a delete
    /// icon and its designer. Enabled, StopOnError, TrackOutputs and TrackData come from
    /// RALVIDORActivityBase.
    /// </summary>
    [ShowInToolbox(true)]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [CustomDescription("Removes the specified Snapshot from the existing virtual machine")]
    [DisplayName("VM Remove Snapshot")]
    [Designer(typeof(VMRemoveSnapshotDesigner))]
    public sealed class VMRemoveSnapshot : RALVIDORActivityBase
    {
        public VMRemoveSnapshot()
            : base()
        {
            // The literal converts implicitly to InArgument<string>, so removal tasks are polled
            // by default.
            this.Wait = "true";
            // The default becomes the text of TrueFalse.False, which Boolean.Parse in Execute
            // reads as false.
            this.removeChildren = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        #region Properties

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
        /// The name is matched with String.Equals, which is ordinal and case-sensitive. A null name
        /// matches nothing, so nothing is removed and the status stays false.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [DisplayName("Snapshot Name")]
        [Description("Enter the Name of the existing Snapshot ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> SnapShotName
        {
            get;
            set;
        }
        /// <summary>
        /// This is a plain string property rather than an argument, so it is set at design time and
        /// cannot be bound. Boolean.Parse accepts "True" or "False" in any case, and any other text
        /// throws FormatException, which the catch block reports.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Remove Children")]
        [Description("Choose whether to remove the entire snapshot subtree")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string removeChildren { get; set; }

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

        /// <summary>
        /// The output is true when at least one snapshot with the given name had its removal task
        /// started, and false otherwise.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus
        {
            get;
            set;
        }

        /// <summary>
        /// These four properties are shared between Execute and the recursive helpers. Execute must
        /// assign them before calling RemoveSnapshots, because the helpers read wait,
        /// removeAllChildren and snapshotNm and write removeStatus.
        /// </summary>
        private bool wait { get; set; }
        private bool removeAllChildren { get; set; }
        private String snapshotNm { get; set; }

        private bool removeStatus { get; set; }

        #endregion Properties

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    DateTime start = DateTime.Now;

                    VMware6x.Classes.VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference vmMoRef = new ManagedObjectReference();
                    vmMoRef.Type = "VirtualMachine";
                    vmMoRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    VMware.Vim.VirtualMachine virtualMachine = (VMware.Vim.VirtualMachine)connObj.client.GetView(vmMoRef, null);
                    removeAllChildren = Boolean.Parse(removeChildren);
                    // The Wait text is trimmed and lower-cased before parsing, so only "true" or
                    // "false" are accepted. A value such as "yes" throws FormatException.
                    wait = Boolean.Parse(Wait.Get(context).Trim().ToLower());
                    snapshotNm = SnapShotName.Get(context);

                    // The tree is read once from the view. The helpers walk this same tree and do
                    // not read it again after each removal.
                    VMware.Vim.VirtualMachineSnapshotInfo snapInfo = virtualMachine.Snapshot;

                    // The flag is reset on every execution so that a previous run's result cannot
                    // carry over into OutputStatus.
                    removeStatus = false;

                    RemoveSnapshots(connObj, snapInfo);

                    OutputStatus.Set(context, removeStatus);

                    // When TrackOutputs is Yes, the flag is recorded under "Remove Status" as
                    // "True" or "False".
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Remove Status", removeStatus.ToString(), context);
                    }
                        
                    DateTime end = DateTime.Now;
                    TimeSpan durationTS = end - start;
                    Double _LastExecutionTime = ((double)durationTS.Milliseconds / 1000);
                    String _LastExecutionTimeFormatted = durationTS.Seconds.ToString();

                    // CloseConnection receives the original connection input and the object that
                    // PersistanceConnectionCheck returned for it.
                    Classes.Utils.CloseConnection(connection.Get(context), connObj);


                }

                catch (Exception e)
                {
                    // The message quotes the exception text and adds the inner exception's
                    // ToString on a new line when that text is non-empty.
                    String errString = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                        errString = errString + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", errString, context);

                    // When StopOnError is Yes, the message is rethrown to fault the workflow.
                    // Otherwise the activity completes, and OutputStatus is left unset if the
                    // failure came before the Set call.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errString);
                    }
                }

            }
        }

        /// <summary>
        /// The method walks the root snapshot list and removes every entry whose name equals
        /// snapshotNm. Deeper levels are delegated to removeSnapSubChildren. A VM with no snapshots
        /// returns immediately, which leaves removeStatus false.
        /// </summary>
        private void RemoveSnapshots(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.Connect connObj, VirtualMachineSnapshotInfo snapshotInfo)
        {
            if (snapshotInfo == null || snapshotInfo.RootSnapshotList == null)
                return;

            foreach (VirtualMachineSnapshotTree snapshotTree in snapshotInfo.RootSnapshotList)
            {
                // Matching continues past the first hit, so every snapshot with this name is
                // removed. With removeAllChildren false and a tree A > B(X) > C(X), both B and C
                // are removed.
                if (snapshotTree.Name.Equals(snapshotNm))
                {
                    VirtualMachineSnapshot snapshot = (VirtualMachineSnapshot)connObj.client.GetView(snapshotTree.Snapshot, null);
                    // The removeAllChildren flag is passed to the host task and decides whether
                    // the whole subtree under this snapshot is removed with it.
                    ManagedObjectReference mor = snapshot.RemoveSnapshot_Task(removeAllChildren, null);

                    // With wait set, the local state is seeded as running and the task is polled,
                    // with no delay, until it reports error or success.
                    if (wait)
                    {
                        VMware.Vim.TaskInfo info = new VMware.Vim.TaskInfo();
                        info.State = VMware.Vim.TaskInfoState.running;
                        while (!info.State.Equals(VMware.Vim.TaskInfoState.error) && !info.State.Equals(VMware.Vim.TaskInfoState.success))
                        {
                            info = VMwareSVC.getTaskInfo(connObj, mor);
                        }
                    }
                    
                    // The flag is set once the task has been started, whether or not it was polled
                    // to completion.
                    removeStatus = true;
                    // When the subtree was removed with its parent, its children are not visited.
                    // Otherwise they are still searched for further snapshots with the same name.
                    if (!removeAllChildren)
                        removeSnapSubChildren(connObj, snapshotTree.ChildSnapshotList);
                }
                else
                {
                    // A non-matching node is kept, and the search goes on through its children.
                    removeSnapSubChildren(connObj, snapshotTree.ChildSnapshotList);
                }
            }
        }

        /// <summary>
        /// The method applies the same matching rules as RemoveSnapshots to one child list and
        /// recurses level by level. A null list, which marks a node with no children, ends that
        /// branch.
        /// </summary>
        private void removeSnapSubChildren(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.Connect connObj, VirtualMachineSnapshotTree[] virtualMachineSnapshotTree)
        {
            if (virtualMachineSnapshotTree != null)
            {
                foreach (VirtualMachineSnapshotTree vmSnapshotTree in virtualMachineSnapshotTree)
                {
                    // The match is ordinal and case-sensitive, and a null snapshotNm never
                    // matches.
                    if (vmSnapshotTree.Name.Equals(snapshotNm))
                    {
                        VirtualMachineSnapshot snapshot = (VirtualMachineSnapshot)connObj.client.GetView(vmSnapshotTree.Snapshot, null);
                        ManagedObjectReference mor = snapshot.RemoveSnapshot_Task(removeAllChildren, null);

                        if (wait)
                        {
                            VMware.Vim.TaskInfo info = new VMware.Vim.TaskInfo();
                            info.State = VMware.Vim.TaskInfoState.running;
                            while (!info.State.Equals(VMware.Vim.TaskInfoState.error) && !info.State.Equals(VMware.Vim.TaskInfoState.success))
                            {
                                info = VMwareSVC.getTaskInfo(connObj, mor);
                            }
                        }
                        
                        // removeStatus only changes from false to true, so one match anywhere in
                        // the tree makes the output true.
                        removeStatus = true;

                        // When removeAllChildren is false, the children of the removed snapshot
                        // are still scanned for further matches. When it is true, they were
                        // removed along with it and are skipped.
                        if (!removeAllChildren)
                            removeSnapSubChildren(connObj, vmSnapshotTree.ChildSnapshotList);
                    }
                    else
                    {
                        // A non-matching node stays in place, and its children are searched.
                        removeSnapSubChildren(connObj, vmSnapshotTree.ChildSnapshotList);
                    }
                }
            }
        }


    }
}
