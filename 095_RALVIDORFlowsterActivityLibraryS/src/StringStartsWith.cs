/*
 * A workflow activity that tests whether OriginalString begins with StartText and writes the
 * boolean answer to Output. Execute runs only when the inherited Enabled switch is Yes and may
 * track the answer as text. Any exception becomes a tracked message that is rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [CustomDescription("Returns a boolean value showing whether a string starts with a given string value")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("StartsWith")]
    [Designer(typeof(StringStartsWithDesigner))]

    public sealed class StringStartsWith : RALVIDORActivityBase
    {

        public StringStartsWith() : base()
        {
        }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("InputString")]
        [Description("Enter the input string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> OriginalString { get; set; }

        /// <summary>
        /// Required. An empty StartText always yields true, and a null one makes StartsWith throw
        /// ArgumentNullException, which the catch handles.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("StartString")]
        [Description("Enter the starting string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> StartText { get; set; }

        // Holds the value that will be the output of the string operation
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs a boolean value representing whether the InputString starts with StartString")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        // C# activity execution logic
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // StartsWith(string) compares with the current culture and is case-sensitive.
                    // Example: "Workflow" with "Work" gives true, and with "work" gives false.
                    Output.Set(context, OriginalString.Get(context).StartsWith(StartText.Get(context)));
                    // The test is repeated for tracking and recorded as "True" or "False" through
                    // bool.ToString.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Result", OriginalString.Get(context).StartsWith(StartText.Get(context)).ToString(), context);
                }
                catch (Exception e)
                {
                    // The inner exception, when there is one, is appended with its full ToString,
                    // stack trace included.
                    string exceptionMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    // The error is tracked under an empty key regardless of TrackOutputs.
                    TrackData("", exceptionMessage, context);

                    // The rethrown exception carries only the built message, not the original
                    // exception object. Without StopOnError the activity completes normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }
    }
}
