/*
 * Closes a GVManager REST session created by the connect activity and used by the delete
 * activities. Execute casts the Connection input, calls Close, sets the argument to null and, when
 * TrackOutputs is "Yes", tracks a completion entry. Failures are tracked and rethrown only when
 * StopOnError is "Yes".
 */
using System;
using System.ComponentModel;
using System.Web.Script.Serialization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    using Activities = System.Activities;

    [ActivityTreePathAttribute("Flowster Solutions/Global Variables Manager")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [CustomDescriptionAttribute("Disconnects the specified GVManager connection")]
    [DisplayName("Disconnect From GVManager")]
    [Designer(typeof(DisconnectFromGVManagerDesigner))]
    public sealed class DisconnectFromGVManager : RALVIDORActivityBase
    {
        /// <summary>
        /// Adds nothing to CustomData, whereas each delete activity stores a GVType kind there.
        /// </summary>
        public DisconnectFromGVManager() : base()
        {
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GVManager Connection. The Output from Connect To GVManager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Activities.RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public Activities.InArgument<Object> Connection { get; set; }

        protected override void Execute(Activities.NativeActivityContext context)
        {
            // When Enabled is not "Yes", the session is left open.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null or non-session value makes the cast or the Close call throw, and the
                    // catch block reports it.
                    RALVIDORRestAPISession conn = (RALVIDORRestAPISession)Connection.Get(context);

                    conn.Close();
                    // Runs only after Close returns, so a Close that throws leaves the argument
                    // unchanged.
                    Connection.Set(context, null);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracked only after both Close and the reset succeed.
                        TrackData("Disconnection completed successfully", "Done", context);
                    }
                }
                catch (Exception ex)
                {
                    String message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", message, context);
                    // Otherwise the failure is only tracked and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
