/*
 * Closes the connection to a Provisioning Server host that an earlier connect activity produced
 * and passed in as the Connection argument. Execute sends the session value through
 * HelperPVS.CheckPersistanceConnection and calls Close on the client it returns. Any failure is
 * turned into a tracked message, and it stops the workflow only when StopOnError is set to Yes.
 */
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect from PVS")]
    [CustomDescription("Disconnects from a Provisioning Server Host")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.DisconnectFromPVSDesigner))]
    [ShowInToolbox(true)]        
    public sealed class DisconnectFromPVS : RALVIDORActivityBase
    {
        public DisconnectFromPVS()
        { }

        #region Parameters

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled holds the editor's text, so it is compared with the enum name "Yes". Any
            // other value makes the activity do nothing.
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Close is called on the client object itself rather than through
                    // HelperPVS.CloseConnection. Because this is the activity's only job, the
                    // client is not kept or closed anywhere else here.
                    HelperPVS.CheckPersistanceConnection(session.Get(context)).Close();
                }
                catch (Exception activity_exc)
                {
                    // The message quotes the exception text. The inner exception is appended
                    // through its full ToString, which includes its type and stack trace.
                    string err = "An error has occurred. The error is \"" + activity_exc.Message.ToString() + "\"";
                    if (activity_exc.InnerException != null && activity_exc.InnerException.ToString().Length > 0)
                    {
                        err = err + "\nAdditional error info: \"" + activity_exc.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked with an empty label, whether or not the workflow
                    // goes on to stop.
                    this.TrackData("", err, context);

                    // When StopOnError is not "Yes", the exception is swallowed after tracking and
                    // the workflow continues as if the disconnect had succeeded.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(err);
                    }
                }

            }
        }
    }
}
