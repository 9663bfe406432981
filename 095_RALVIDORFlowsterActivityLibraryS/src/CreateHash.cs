/*
 * Turns a collection of strings into one hash string for a workflow: Execute joins the Values
 * argument into a single text, passes it to Hash.GenerateHash and writes the result to OutputHash.
 * The inherited Enabled, TrackOutputs and StopOnError settings decide three things: whether
 * anything runs, whether the result is logged through TrackData, and whether a failure ends the
 * workflow or is only recorded.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Security.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Classes;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.Utils;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    /// <summary>
    /// CreateHash activity.
    /// </summary>
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Create Hash String")]
    [CustomDescription("Creates a hash string based on the specified values")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ShowInToolbox(false)]
    [Designer(typeof(CreateHashDesigner))]
    public sealed class CreateHash : RALVIDORActivityBase
    {
        #region Input Parameters

        [RequiredArgument]
        [Browsable(true)]
        [Description("Specify the collection of strings containing the values to be encrypted into a hashed string")]
        [Category("Parameters")]
        [DisplayName("Values")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Collection<string>> Values { get; set; }

        #endregion Input Parameters

        #region Output Read-Only Properties

        [Browsable(true)]
        [Description("Output Hashed String")]
        [Category("Read-Only Output")]
        [DisplayName("Output Hash")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputHash { get; set; }

        #endregion Output Read-Only Properties

        #region Activity Execute Event

        /// <summary>
        /// OutputHash is left unset when the activity is disabled, and also when an error is caught
        /// and StopOnError is not Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if(Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // The values are joined with a comma and a space, so {"a", "b"} becomes "a, b" and
                // an empty collection becomes an empty string. A null collection makes string.Join
                // throw, which lands in the catch below.
                try
                {
                    //Execute
                    var _outputString = Hash.GenerateHash(string.Join(", ", Values.Get(context)));

                    // Set the output arguments

                    OutputHash.Set(context, _outputString);

                    if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Hash string", _outputString, context);
                    }
                }
                catch(Exception ex)
                {
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception is appended through ToString, so its type and stack
                    // trace also end up in the message.
                    if(ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    // The new Exception carries only the built message; the caught exception is
                    // not attached as its inner exception.
                    if(StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        #endregion Activity Execute Event
    }
}
