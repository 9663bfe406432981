/*
 * Closes a connection object created by the connect activity. Execute casts the bound value back
 * to AlgoSecConnection, calls Close on it, writes the same object back to the argument, and tracks
 * a success message when TrackOutputs is Yes. A null value or a value of another type throws at
 * the Close call or the cast. Like any other exception, that becomes a tracked error, which is
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.AlgoSec;
using RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Activities
{
    #region Methods

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From AlgoSec")]
    [CustomDescription("Disconnects the specified AlgoSec account")]
    [ActivityTreePath("Flowster Solutions/Network/AlgoSec")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromAlgoSecDesigner))]
    public sealed class DisconnectFromAlgoSec : RALVIDORActivityBase
    {
        #region Constructors

        public DisconnectFromAlgoSec()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Typed as object to accept the connect activity's object output directly.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AlgoSec Connection. The Output from Connect To AlgoSec activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }
        #endregion

        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Get data from InArguments
                    AlgoSecConnection result = (AlgoSecConnection)session.Get(context);

                    //Call Close function for AlgoSec
                    result.Close();

                    //Set output data
                    session.Set(context, result);

                    // Success is tracked only when Close returned without throwing.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Disconnection completed successfully", "Done", context);
                    }
                }
                catch (Exception e)
                {
                    // Same message composition as the other activities, so downstream parsing of
                    // tracked errors sees one format.
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    //Track error
                    TrackData("", error, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Fail the activity
                        throw new Exception(error);
                    }
                }
            }
        }

        #endregion
    }

    #endregion
}
