/*
 * Runs as a workflow activity that releases a Citrix host connection by setting its Connection
 * input argument to null. It makes no XenAPI call and has no outputs, so whatever holds the
 * session object is left to the caller that produced it. It acts only when the activity's Enabled
 * setting equals the string "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect from Citrix")]
    [CustomDescription("Disconnects From Citrix Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [Designer(typeof(DisconnectFromXenServerDesigner))]
    [ShowInToolbox(true)]
    public sealed class DisconnectFromXenServer : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string to the enum member's name, so any other value skips
            // the whole body silently.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Clearing the bound argument is the only step; the session object itself is
                    // neither logged off nor closed here.
                    input.Set(context, null);
                }
                catch (System.Exception exc)
                {
                    // On failure the property itself, not just its runtime value, is set to null
                    // before the error is logged.
                    input = null;
                    // The message quotes the exception text and, when present, appends the inner
                    // exception's full ToString, which includes its stack trace.
                    string strError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", "Error : " + strError, context);
                    // The rethrown exception carries only this composed text; the original
                    // exception is not attached as its inner exception.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(strError);
                    }
                }
            }
        }
    }
}
