/*
 * Reverts a named virtual machine to one of its named snapshots by replacing its disks. Execute
 * looks the VM up by name label and uses the first match. It then scans that VM's snapshots for
 * one whose name label equals the requested name. On the first hit it halts the VM, removes its
 * current disk attachments and attaches copies of the snapshot's disks. Output and OutputCode
 * report the result as text and as a bool, and are tracked when TrackOutputs is "Yes". Errors are
 * also tracked, and are rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using XenAPI;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ShowInToolbox(true)]
    [Designer(typeof(RestoreToSnapshotDesigner))]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [CustomDescription("Restores the specified Virtual Machine from the selected snapshot")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.tag_16x16.png")]
    [DisplayName("Restore VM to Snapshot")]
    public sealed class RestoreToSnapshot : RALVIDORActivityBase
    {
        public RestoreToSnapshot()
        {
        }

        /// <summary>
        /// Typed as object so the connect activity's output can be passed straight in; it is turned
        /// into a Session at run time.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// Matched against the server's VM name label, which need not be unique; only the first VM
        /// returned is restored.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Virtual Machine")]
        [Description("Enter Virtual machine name that will be restored")]
        public InArgument<string> vmName { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Snapshot name")]
        [DefaultValue("")]
        [Description("Enter name of the snapshot")]
        public InArgument<string> snapshotName { get; set; }

        /// <summary>
        /// Holds "Restore successful." after the try block completes, otherwise the caught
        /// exception's message.
        /// </summary>
        [Category("Read-Only Output")]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Output")]
        [Description("Outputs a message with the execution result")]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// True after the try block completes, false whenever the catch block runs.
        /// </summary>
        [Category("Read-Only Output")]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Output Code")]
        [Description("Outputs code as a bool: false=fail, true=success")]
        public OutArgument<bool> OutputCode { get; set; }

        //this is the start of the main runtime workflow functionality

        protected override void Execute(NativeActivityContext context)
        {
            //execute only if not disabled
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    List<XenRef<VM>> selectedHostVM = new List<XenRef<VM>>();
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    // If no VM has this name label the list is empty, so indexing [0] below
                    // throws; that lands in the catch block and reports false.
                    selectedHostVM = VM.get_by_name_label(session, vmName.Get(context));
                    List<XenRef<VM>> snapshots = VM.get_snapshots(session, selectedHostVM[0]);
                    // The VM record, and with it the power state checked below, is read once here,
                    // before any snapshot is examined.
                    VM tempvm = VM.get_record(session, selectedHostVM[0]);

                    foreach (XenRef<VM> snap in snapshots)
                    {
                        // String.Equals gives an exact, case-sensitive match; a null snapshot name
                        // throws at ToString and is reported through the catch block.
                        if (VM.get_record(session, snap).name_label.Equals(snapshotName.Get(context).ToString()))
                        {
                            // Shutdown if it's running
                            if (tempvm.power_state != vm_power_state.Halted)
                            {
                                // The VM is halted first so the disk swap below works on a stopped
                                // guest; a VM that is already Halted is left as it is.
                                VM.hard_shutdown(session, selectedHostVM[0]);
                            }
                            // Removes the VM's current disk attachments so the snapshot's set can
                            // take their place.
                            foreach (XenRef<VBD> ghostVbd in VM.get_VBDs(session, selectedHostVM[0]))
                            {
                                XenRef<VDI> ghostVdi = VBD.get_VDI(session, ghostVbd);
                                // An empty or OpaqueRef:NULL reference means no disk sits behind
                                // this VBD, as with an empty CD drive; such a VBD is skipped and
                                // stays attached.
                                if (!String.IsNullOrEmpty(ghostVdi.opaque_ref) && ghostVdi.opaque_ref != "OpaqueRef:NULL")
                                {
                                    VDI theVdi = VDI.get_record(session, ghostVdi);
                                    try
                                    {
                                        // The disk itself is destroyed only when the server lists
                                        // destroy among its allowed operations; otherwise it is
                                        // kept and only its attachment goes.
                                        if (theVdi.allowed_operations.Contains(vdi_operations.destroy))
                                            VDI.destroy(session, ghostVdi);
                                    }
                                    catch (Failure thrown)
                                    {
                                        // Failures from either destroy are swallowed, so the loop
                                        // goes on to the next attachment.
                                        ;// consume the failure quietly.
                                    }
                                    try
                                    {
                                        VBD.destroy(session, ghostVbd);
                                    }
                                    catch (Failure fail)
                                    {
                                        ;
                                    }
                                }
                            }
                            // Rebuilds the VM's attachments from the snapshot's own VBDs and skips
                            // any that have no disk behind them.
                            foreach (XenRef<VBD> vbdx in VM.get_VBDs(session, snap))
                            {
                                VBD tempVbd = VBD.get_record(session, vbdx);
                                XenRef<VDI> tempVdi = VBD.get_VDI(session, vbdx);

                                if (!String.IsNullOrEmpty(tempVdi.opaque_ref) && tempVdi.opaque_ref != "OpaqueRef:NULL")
                                {
                                    VDI tmpRec = VDI.get_record(session, tempVdi);
                                    VBD newVbd = new VBD();
                                    // CD attachments reuse the same VDI. Other disks are cloned,
                                    // so the snapshot's own disks stay untouched and can be
                                    // restored from again.
                                    if (tempVbd.type == vbd_type.CD)
                                    {
                                        newVbd.VDI = tempVbd.VDI;
                                    }
                                    else
                                    {
                                        // Null passes no driver parameters to the clone.
                                        XenRef<VDI> newClonedVdi = VDI.clone(session, VBD.get_VDI(session, vbdx), null);
                                        newVbd.VDI = newClonedVdi;
                                    }

                                    // The new VBD points at the live VM but copies device slot,
                                    // mode, bootable flag and type from the snapshot's VBD.
                                    newVbd.VM = selectedHostVM[0];
                                    newVbd.userdevice = tempVbd.userdevice;
                                    newVbd.mode = tempVbd.mode;
                                    newVbd.bootable = tempVbd.bootable;
                                    newVbd.type = tempVbd.type;
                                    VBD.create(session, newVbd);
                                }
                            }
                            // Only the first snapshot with a matching name is applied.
                            break;
                        }
                    }
                    Output.Set(context, "Restore successful.");
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output", "Restore successful.", context); }
                    OutputCode.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output Code", true.ToString(), context); }

                    HelperPersistance.CloseConnection(xenSession.Get(context), session);

                }


                catch (Exception ex)
                {
                    // Failure mirrors the success path: the exception message becomes Output,
                    // OutputCode becomes false, and both are tracked the same way.
                    Output.Set(context, ex.Message);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output", ex.Message, context); }
                    OutputCode.Set(context, false);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output Code", false.ToString(), context); }

                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", "Error : " + message, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
            }
        }
    }
}
