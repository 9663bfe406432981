/*
 * Shuts down a XenServer host through a XenAPI session taken from an earlier connection activity.
 * Execute resolves the session, disables the host it references, shuts it down and then closes the
 * connection. There is no output argument, so a failure shows only in tracking or, when
 * StopOnError is Yes, as a thrown exception.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ShowInToolboxAttribute(true)]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [Designer(typeof(XenServerShutDownDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [CustomDescription("Shuts down Citrix Host")]
    [DisplayName("ShutDown Host")]
    public sealed class HostShutDown : RALVIDORActivityBase
    {
        public HostShutDown()
        {
        }

        /// <summary>
        /// Holds the session object from the connect activity; Classes.HelperPersistance resolves
        /// it into a XenAPI.Session and later receives it again for CloseConnection.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Parameters"), DisplayName("Connection"), Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> input { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    XenAPI.Session session = Classes.HelperPersistance.CheckPersistanceConnection(input.Get(context));
                    // The host is disabled before shutdown because XenAPI accepts a shutdown only
                    // for a disabled host with no running CynoTec.
                    XenAPI.Host.disable(session, session.this_host);
                    // Both calls act on session.this_host, so the host shut down is the one the
                    // session refers to; disable must come first or the shutdown request is
                    // refused.
                    XenAPI.Host.shutdown(session, session.this_host);
                    // Only reached when both XenAPI calls return without throwing.
                    Classes.HelperPersistance.CloseConnection(input.Get(context), session);
                }
                catch (Exception e)
                {
                    string sError = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        sError += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    // Unlike the other error paths, the tracked text carries an extra "Error : "
                    // prefix, while the rethrown message does not.
                    TrackData("", "Error : " + sError, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sError);
                    }
                }
            }
        }
    }
}
