/*
 * Suspends one XenServer VM as a workflow activity. The Connection argument becomes a Session via
 * HelperPersistance. The VM is found by UUID if one is given, or else as the first match of its
 * name label. VM.suspend is then called and waits for the result, and the session is handed back
 * to HelperPersistance.CloseConnection. Errors are reported through TrackData and turned into a
 * thrown exception only when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// This activity is used to suspend a VM
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.pause_16x16.png")]
    [DisplayName("VM Suspend"), CustomDescription("Suspends the specified VM"), ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server"), ShowInToolboxAttribute(true), Designer(typeof(XenServerSuspendVMDesigner))]
    public sealed class VMSuspend : RALVIDORActivityBase
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VMSuspend()
        {
        }

        /// <summary>
        /// Given unchanged to CheckPersistanceConnection, and later to CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [ShowDropDown(true)]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DisplayName("VM Name")]
        [Description("Name of the vm to be suspended")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// Takes precedence over VMName when non-null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DisplayName("VM UUID")]
        [Description("If this parameter is set, the vm shall be retrieved by this instead")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMUUID { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than "Yes" makes Execute a no-op.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    // Any non-null value, an empty string included, is looked up as a UUID.
                    if (VMUUID.Get(context) != null)
                    {
                        XenRef<VM> vm = VM.get_by_uuid(session, VMUUID.Get(context));
                        if (vm != null)
                        {
                            // No asynchronous variant is used here, so the activity blocks until
                            // suspend returns or throws.
                            VM.suspend(session, vm);
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                    else
                    {
                        // Name labels need not be unique; only the first returned reference is
                        // suspended.
                        List<XenRef<VM>> LstVm = VM.get_by_name_label(session, VMName.Get(context));
                        // With no match, only a message is tracked and the activity completes
                        // normally.
                        if (LstVm.Count != 0)
                        {
                            VM.suspend(session, LstVm[0]);
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                    // Skipped when an exception was thrown above, since control moves straight to
                    // the catch block.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception ex)
                {
                    // Example: a Message of "denied" with no inner exception gives An error has
                    // occurred. The error is "denied". A non-empty inner exception adds a newline
                    // and its ToString text in quotes.
                    string sErr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                        if (ex.InnerException.ToString().Length > 0)
                            sErr = sErr + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", sErr, context);

                    // If StopOnError is not "Yes", the failure appears only in the tracked data.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sErr);
                    }
                }
            }
        }
    }
}
