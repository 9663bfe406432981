/*
 * Deletes one named snapshot of a XenServer virtual machine and reports the result through a
 * message and a boolean code. It gets a session from the Connection input through
 * HelperPersistance, finds the VM by its name label, lists that VM's snapshots, and destroys the
 * first one whose name label matches. Success, "not found" and any exception each set both
 * outputs, and these are tracked when TrackOutputs is "Yes". The connection is handed back to
 * HelperPersistance.CloseConnection only after the lookup finishes without an exception.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [DisplayName("VMSnapshot Delete")]
    [CustomDescription("Deletes a snapshot of the selected Virtual Machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [Designer(typeof(DeleteSnapshotDesigner))]
    [ShowInToolbox(true)]
    public sealed class SnapshotDelete : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session.The Output from Connect to Connect To Citrix activity should be used as input for this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Virtual Machine")]
        [Description("Enter Virtual machine name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Snapshot name")]
        [Description("Enter the name of the snapshot to be deleted")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> snapshotName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Operation execution result message")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Code")]
        [Description("Outputs code as a bool: false=fail, true=success")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputCode { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    List<XenAPI.XenRef<XenAPI.VM>> cynotec = new List<XenAPI.XenRef<XenAPI.VM>>();
                    List<XenAPI.XenRef<XenAPI.VM>> all = new List<XenAPI.XenRef<XenAPI.VM>>();
                    // The Connection input is typed object; HelperPersistance turns it into a live
                    // XenAPI.Session that the later calls share.
                    XenAPI.Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    // Name labels need not be unique, so this returns a list; only its first entry
                    // is used below.
                    all = XenAPI.VM.get_by_name_label(session, vmName.Get(context));
                    // If no VM has the given name, all[0] throws ArgumentOutOfRangeException,
                    // which the catch reports as Output with OutputCode false.
                    List<XenAPI.XenRef<XenAPI.VM>> snapshots = XenAPI.VM.get_snapshots(session, all[0]);
                    bool found = false;
                    foreach (XenAPI.XenRef<XenAPI.VM> v in snapshots)
                    {
                        // Each snapshot's full record is fetched just to read name_label; Equals
                        // is an ordinal, case-sensitive comparison, so "Daily" does not match
                        // "daily".
                        if (XenAPI.VM.get_record(session, v).name_label.Equals(snapshotName.Get(context)))
                        {
                            // Destroy removes the snapshot VM object on the server; the break
                            // ensures that at most one snapshot is deleted even when several share
                            // the name.
                            XenAPI.VM.destroy(session, v);
                            Output.Set(context, "Snapshot deleted.");
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output", "Snapshot deleted.", context); }
                            OutputCode.Set(context, true);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output Code", (true).ToString(), context); }
                            found = true;
                            break;
                        }
                    }
                    // Reached with found false when the VM has no snapshots or none has a matching
                    // name; this is reported as a normal result, not an exception.
                    if (!found)
                    {
                        Output.Set(context, "Snapshot not found.");
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output", "Snapshot not found.", context); }
                        OutputCode.Set(context, false);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output Code", (false).ToString(), context); }
                    }
                    // Runs only on the success path; the catch block does not call
                    // CloseConnection.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (System.Exception exc)
                {
                    // The raw exception message becomes the Output, so downstream steps see a
                    // failure text instead of one of the two fixed messages.
                    Output.Set(context, exc.Message);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output", exc.Message, context); }
                    OutputCode.Set(context, false);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output Code", (false).ToString(), context); }
                    // This composed text is used only for the rethrow below; unlike the other
                    // activities, this catch does not log it through TrackData.
                    string strError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    // With StopOnError not "Yes", the workflow continues and the failure is
                    // visible only through Output and OutputCode.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(strError);
                    }
                }
            }
        }
    }
}
