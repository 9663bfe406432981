/*
 * Reboots the XenServer host that a supplied connection is attached to, as a workflow activity.
 * Execute turns the Connection input into a XenAPI Session, disables the host, reboots it, then
 * hands the session back for closing. Nothing runs unless Enabled is "Yes". Any exception becomes
 * a tracked error message and is rethrown only when StopOnError is "Yes"; otherwise the workflow
 * carries on.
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

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ShowInToolbox(true)]
    [Designer(typeof(RebootXenServerDesigner))]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [CustomDescription("Reboots Citrix Host ")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("Host Reboot")]
    public sealed class HostReboot : RALVIDORActivityBase
    {
        public HostReboot()
        {
        }

        /// <summary>
        /// Typed as object so the connect activity's output can be passed straight in; it is turned
        /// into a Session at run time.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [DefaultValue("")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        public InArgument<object> input { get; set; }

        //this is the start of the main runtime workflow functionality

        protected override void Execute(NativeActivityContext context)
        {
            //execute only if not disabled
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Session session = HelperPersistance.CheckPersistanceConnection(input.Get(context));
                    // Disabling comes first so that no new CynoTec can be started on the host while it
                    // goes down for the reboot.
                    Host.disable(session, session.this_host);
                    // Both calls target session.this_host, so the rebooted host is whichever one
                    // this session was opened against, not one chosen by name.
                    Host.reboot(session, session.this_host);
                    // Reached after both host calls return; the original input is passed back
                    // along with the session.
                    HelperPersistance.CloseConnection(input.Get(context), session);
                }
                catch (Exception ex)
                {
                    // Example: a failure with message "timeout" and no inner exception gives: An
                    // error has occurred. The error is "timeout".
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", "Error : " + message, context);

                    // With StopOnError set to anything but "Yes", the error is only tracked and
                    // the activity completes normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
