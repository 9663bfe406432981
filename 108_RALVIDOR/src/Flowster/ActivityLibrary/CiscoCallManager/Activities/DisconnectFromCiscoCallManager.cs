/*
 * Workflow activity that closes a Cisco Call Manager session produced by
 * ConnectToCiscoCallManager. When Enabled is Yes, it casts the Connection input to
 * CallManagerSession, calls Close and then sets the argument to null, tracking success if
 * TrackOutputs is Yes. Failures follow the same path as in the connect activity: they are always
 * tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    #region ACTIVITY DISCONNECT FROM CISCO CALL MANAGER

    /// <summary>
    /// ACTIVITY DISCONNECTFROMCISCOCALLMANAGER
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From Call Manager")]
    [CustomDescriptionAttribute("Disconnects the specified Cisco Call Manager connection")]
    [ActivityTreePathAttribute("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(DisconnectFromCiscoCallManagerDesigner))]
    public sealed class DisconnectFromCiscoCallManager : RALVIDORActivityBase
    {
        public DisconnectFromCiscoCallManager()
        {
        }


        /// <summary>
        /// Typed Object to match the connect activity's output; Execute expects the bound value to
        /// be a CallManagerSession.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from 'Connect To Cisco Call Manager' activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Connection { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            //Check if the activity is enabled
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // A null Connection makes the Close call throw NullReferenceException, and any
                // other type makes the cast throw InvalidCastException; both end up in the catch
                // below.
                try
                {
                    ((CallManagerSession)Connection.Get(context)).Close();

                    // Runs only after Close returns, so if Close throws, the argument keeps its
                    // value.
                    Connection.Set(context, null);

                    //IF TRACK STEP OUTPUTS TRUE, OUTPUT DATA
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Success is reported only when TrackOutputs is Yes, whereas errors are
                        // always tracked.
                        TrackData("Disconnection completed successfully", "Done", context);
                    }

                }
                catch (Exception ex)
                {
                    /*CATCH-THROW EXCEPTION*/
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Appends the inner exception's full ToString, including its stack trace, when
                    // one is present.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMsg, context);

                    // When StopOnError is not Yes the failure is only tracked, and the workflow
                    // continues with the session possibly still open.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the message text is kept; the original exception is not attached as
                        // the inner exception.
                        throw new Exception(errMsg);
                    }
                }
            }
        }


    }
    #endregion //_______________________________________________________________________________________________________
}
