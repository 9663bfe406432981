/*
 * Starts one XenServer VM as a workflow activity. It finds the VM by UUID when one is supplied,
 * and otherwise takes the first VM whose name label matches. The Connection argument is turned
 * into a Session by HelperPersistance, and VM.start is called synchronously. The session then goes
 * back through HelperPersistance.CloseConnection. There is no Wait option here, so the activity
 * always blocks until the start call returns. Errors are tracked and rethrown only when
 * StopOnError is "Yes".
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
    /// This activity is used to start a VM
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("VM Start"), CustomDescription("Starts the specified virtual machine"), ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server"), ShowInToolboxAttribute(true), Designer(typeof(XenServerStartVMDesigner))]
    public sealed class VMStart : RALVIDORActivityBase
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VMStart()
        {
        }

        /// <summary>
        /// Passed unchanged to CheckPersistanceConnection, and later to CloseConnection with the
        /// resulting session.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [ShowDropDown(true)]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// Also used in the "not found" message of the UUID path.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DisplayName("VM Name")]
        [Description("Name of the vm to be started")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DisplayName("VM UUID")]
        [Description("If this parameter is set, the vm shall be retrieved by this instead")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMUUID { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than "Yes" skips the whole body, so no session is opened.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    // Only null falls back to the name lookup; an empty UUID string still goes to
                    // get_by_uuid.
                    if (VMUUID.Get(context) != null)
                    {
                        XenRef<VM> vm = VM.get_by_uuid(session, VMUUID.Get(context));
                        if (vm != null)
                        {
                            // The two false arguments are start_paused and force: the VM starts
                            // running rather than paused, and the start is not forced.
                            VM.start(session, vm, false, false);
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                    else
                    {
                        // When several CynoTec share the name label, only the first returned reference
                        // is started.
                        List<XenRef<VM>> LstVm = VM.get_by_name_label(session, VMName.Get(context));
                        // An empty list only tracks a message; the activity then ends normally.
                        if (LstVm.Count != 0)
                        {
                            VM.start(session, LstVm[0], false, false);
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                    // Reached only when the start call returned normally.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);

                }
                catch (Exception ex)
                {
                    // Example: a Message of "boom" with no inner exception yields An error has
                    // occurred. The error is "boom". An inner exception with non-empty ToString
                    // text adds a second line containing that text.
                    string sErr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                        if (ex.InnerException.ToString().Length > 0)
                            sErr = sErr + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", sErr, context);

                    // Without "Yes" here, the error stays in tracked data after tracking and the
                    // workflow carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the text is kept; the original exception is not attached as the
                        // inner exception.
                        throw new Exception(sErr);
                    }
                }
            }
        }

    }
}
