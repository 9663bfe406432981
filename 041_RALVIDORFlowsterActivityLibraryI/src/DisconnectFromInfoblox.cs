/*
 * Clears an Infoblox connection inside a workflow: Execute reads the connection object bound from
 * a Connect To Infoblox activity, casts it and writes null back into the same argument. Work
 * happens only when the inherited Enabled setting equals the text of YesNo.Yes. Errors are logged
 * through TrackData and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    #region Activity Attributes

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From Infoblox")]
    [CustomDescription("Disconnects the specified Infoblox account")]
    [ActivityTreePath(@"Flowster Solutions/Network/Infoblox")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromInfobloxDesigner))]

    #endregion

    public sealed class DisconnectFromInfoblox : RALVIDORActivityBase
    {
        public DisconnectFromInfoblox()
        {
        }

        #region Parameters

        /// <summary>
        /// Typed as object so any workflow value can be bound here; Execute casts it to
        /// PersistableInfobloxConnection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Infoblox Connection. The Output from Connect To Infoblox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A bound value that is not a PersistableInfobloxConnection throws
                    // InvalidCastException here and goes to the catch below; a null value casts
                    // without error.
                    PersistableInfobloxConnection conn = (PersistableInfobloxConnection)session.Get(context);
                    conn = null;
                    // Only the argument value is nulled; no method is called on the connection
                    // object itself.
                    session.Set(context, conn);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Disconnection completed successfully", "Done", context);
                    }
                }
                catch (Exception ex)
                {
                    // The error text wraps the original message and adds the inner exception's
                    // full text when there is one. When StopOnError is not Yes, the activity ends
                    // normally after logging.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
