/*
 * Takes a snapshot of a virtual machine found by name label and gives the new snapshot the
 * supplied name. Execute turns the connection input into a Session, looks the VM up, calls
 * VM.snapshot on the first match and sets OutputCode to true. When nothing matches it closes the
 * connection and throws. The catch block handles every exception: it sets OutputCode to false,
 * tracks the error and rethrows only when StopOnError is "Yes".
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
    [Designer(typeof(takeSnapshotDesigner))]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [CustomDescription("Takes a snapshot of the selected Virtual Machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.snapshot_16x16.png")]
    [DisplayName("Take VM Snapshot")]
    public sealed class takeSnapshot : RALVIDORActivityBase
    {
        public takeSnapshot()
        {
        }

        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// Matched exactly against the VM name label on the server.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Virtual Machine")]
        [Description("Enter Virtual machine name")]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// Name label given to the new snapshot; RestoreToSnapshot later finds snapshots by this
        /// same label.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Snapshot name")]
        [DefaultValue("")]
        [Description("Enter the name of the new snapshot")]
        public InArgument<string> snapshotName { get; set; }

        /// <summary>
        /// True once the snapshot call returns, false whenever the catch block runs.
        /// </summary>
        [Category("Read-Only Output")]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Output Code")]
        [Description("Outputs code: false=fail, true=success")]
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
                    var sessionVM = VM.get_all_records(session);

                    // Name labels are not unique; when several CynoTec share the name, only the first
                    // returned is snapshotted.
                    selectedHostVM = VM.get_by_name_label(session, vmName.Get(context));

                    // Both checks must pass: an empty list would make [0] throw, and a null first
                    // entry is treated the same as no match.
                    if (selectedHostVM.Count > 0 && selectedHostVM[0] != null) 
                    {
                        // OutputCode becomes true only after this call returns without throwing.
                        VM.snapshot(session, selectedHostVM[0], snapshotName.Get(context));
                        OutputCode.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output Code", true.ToString(), context); }
                    }
                    else 
                    {
                        // The connection is closed here because the throw skips the close after
                        // the if/else.
                        HelperPersistance.CloseConnection(xenSession.Get(context), session);
                        throw new Exception("No vm was found with name '"+vmName.Get(context)+"'");
                    }
                    

                    HelperPersistance.CloseConnection(xenSession.Get(context), session);

                }


                catch (Exception ex)
                {
                    // OutputCode is false for any failure, including the no-match case thrown
                    // above.
                    OutputCode.Set(context, false);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output Code", false.ToString(), context); }

                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", "Error : " + message, context);

                    // The rethrown exception carries the composed text, with inner exception
                    // details when present.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
            }
        }
    }
}
