/*
 * Closes a DataCore connection created earlier in the workflow and writes the closed object back
 * to the connection argument. It records success when TrackOutputs is Yes, and handles errors the
 * same way the other DataCore activities do.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    /// <summary>
    /// NativeActivity for disconnecting from the specified connection
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From DataCore")]
    [CustomDescription("Disconnects the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromDataCoreDesigner))]
    public sealed class DisconnectFromDataCore : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Holds the DataCore connection as InArgument<object>
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Called when the activity is executing. 
        /// </summary>
        /// <param name="context"><c>NativeActivityContext</c> The current context of the NativeActivity.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Skipped entirely unless Enabled is "Yes", in which case the connection stays open.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A value of any type other than DataCoreConnection fails this cast, and the
                    // catch block then handles it.
                    DataCoreConnection dataCoreConnection = (DataCoreConnection)session.Get<object>(context);
                    dataCoreConnection.Close();
                    // The closed connection object is written back to the bound argument through
                    // the context, which replaces the value the workflow holds there.
                    session.Set(context, dataCoreConnection);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The fixed text is the tracked key and "Done" is the tracked value.
                        TrackData("Disconnection completed successfully", "Done", context);
                    }
                }
                catch (Exception e)
                {
                    // The message combines the exception text with the inner exception's full
                    // text, when there is one.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    //track the error
                    TrackData("", errorMessage, context);
                    // Unless StopOnError is "Yes", a failed close is only tracked, and the
                    // workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(errorMessage));
                    }
                }
            }
        }
    }
}
