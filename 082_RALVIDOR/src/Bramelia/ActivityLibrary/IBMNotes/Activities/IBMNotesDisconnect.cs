/*
 * Ends use of an IBM Notes connection by writing null through its Connection argument, then
 * optionally tracks a success message. No close or dispose call is made on the connection object
 * itself. It has the same Enabled gate and two-level handler as the connect activity. The inner
 * catch records any failure with status failed, and the outer one rethrows only when StopOnError
 * is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect from IBM Notes")]
    [CustomDescription("Disconnect from IBM Notes")]
    [ActivityTreePathAttribute("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.LotusNotesConnectionDesigner))]
    public sealed class IBMNotesDisconnect : RALVIDORActivityBase
    {
        public IBMNotesDisconnect()
        {
        }

        /// <summary>
        /// Gets or sets the IBMNotesConnection parameter
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IBM Notes Host connection.The Output from Connect to IBM Notes activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> IBMNotesConnection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
            {
                try
                {
                    try
                    {
                        // This only assigns null through the argument, and nothing is called on
                        // the value it held before.
                        this.IBMNotesConnection.Set(context, null);

                        //
                        // Track any outputs
                        //
                        if (this.TrackOutputs == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                        {
                            // The success entry is written only when the Set call above did not
                            // throw, since an exception jumps straight to the inner handler.
                            this.TrackData("Disconnected succesfully", "done", context);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures stop here and never reach the outer handler, so StopOnError
                        // does not apply to them.
                        this.TrackData(ex.Message, "failed", context);
                    }
                }
                catch (Exception exception)
                {
                    string message = "An error has occurred. The error is \"" + exception.Message + "\"";
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", message, context);
                    // The outer branch can only be reached by an exception thrown from the inner
                    // handler's own TrackData call.
                    if (this.StopOnError == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                        throw new Exception(message);
                }
            }

        }

    }
}
