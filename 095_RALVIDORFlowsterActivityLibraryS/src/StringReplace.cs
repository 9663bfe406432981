/*
 * A workflow activity that replaces every occurrence of OldText in Source with NewText and writes
 * the new string to Output. Execute does nothing unless the inherited Enabled switch is Yes. The
 * replacement is computed once for Output and again for the tracking record when TrackOutputs is
 * Yes. Exceptions are caught, tracked as a message, and rethrown as a new exception only when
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
    [CustomDescription("Replaces all occurences of OldText parameter in InputString parameter with NewText value")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Replace")]
    [Designer(typeof(StringReplaceDesigner))]

    public sealed class StringReplace : RALVIDORActivityBase
    {
        public StringReplace() : base()
        {
        }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("InputString")]
        [Description("Enter the input string that will be checked if it contains the OldText value")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Source { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("OldText")]
        [Description("Enter the text value to be replaced")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> OldText { get; set; }

        /// <summary>
        /// Not required. A null NewText makes Replace delete every occurrence of OldText.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("NewText")]
        [Description("Enter the text value that will replace OldText")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NewText { get; set; }

        // Holds the value that will be the output of the string operation
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the final string with the OldText value replaced with NewText value")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        // C# activity execution logic
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // String.Replace compares ordinally, so matching is case-sensitive. Example:
                    // "a-b-c" with OldText "-" and NewText "+" gives "a+b+c". An empty OldText
                    // raises ArgumentException and a null one raises ArgumentNullException, and
                    // the catch handles both.
                    Output.Set(context, Source.Get(context).Replace(OldText.Get(context), NewText.Get(context)));
                    // The tracked value is recomputed from the arguments instead of being read
                    // from Output. For the same inputs both give the same string.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Result", Source.Get(context).Replace(OldText.Get(context), NewText.Get(context)), context);
                }
                catch (Exception e)
                {
                    // The inner exception is appended with its full ToString, stack trace
                    // included, before the message is tracked under an empty key.
                    string exceptionMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    TrackData("", exceptionMessage, context);

                    // Unless StopOnError is Yes, the failure is only tracked and the activity
                    // completes normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }
    }
}
