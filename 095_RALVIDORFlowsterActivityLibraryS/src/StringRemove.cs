/*
 * A workflow activity that removes a run of characters from Source, starting at StartPosition, and
 * writes the shortened string to Output. Execute runs only when the inherited Enabled switch is
 * Yes. It either removes everything from the start position onward or removes exactly Count
 * characters, then may track the result. Any exception is caught, tracked as a message, and
 * rethrown as a new exception only when StopOnError is Yes.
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
    [CustomDescription("Removes a set amount of characters from an input string starting with a specified start position")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Remove")]
    [Designer(typeof(StringRemoveDesigner))]

    public sealed class StringRemove : RALVIDORActivityBase
    {


        public StringRemove() : base()
        {
        }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("InputString")]
        [Description("Enter the input string ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Source { get; set; }

        /// <summary>
        /// Zero-based index into Source. It must lie between 0 and the length of Source; otherwise
        /// Remove throws ArgumentOutOfRangeException and the catch block handles it.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("StartPosition")]
        [Description("Enter the starting position where the characheters will be removed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> StartPosition { get; set; }

        /// <summary>
        /// Not required, so the property may be left null, in which case Execute removes everything
        /// from StartPosition to the end.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Count")]
        [Description("Enter the number of characters to remove. If no value is entered or the value is invalid, the remaining characters after StartPosition will be removed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> Count { get; set; }

        // Holds the value that will be the output of the string operation
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the final string with the characters removed from the specified position")]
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
                    // Count is treated as invalid when it is absent, negative or larger than the
                    // number of characters left after StartPosition, and then the whole remainder
                    // is dropped. Example: Source "abcdef" with StartPosition 2 leaves 4
                    // characters, so Count 10 yields "ab", while Count 3 takes the else branch and
                    // yields "abf".
                    if (Count == null || Count.Get(context) < 0 || Count.Get(context) > Source.Get(context).Length - StartPosition.Get(context))
                        Output.Set(context, Source.Get(context).Remove(StartPosition.Get(context)));
                    else
                        Output.Set(context, Source.Get(context).Remove(StartPosition.Get(context), Count.Get(context)));
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Result", Output.Get(context), context);
                }
                catch (Exception e)
                {
                    // Errors are handled as in the other string activities: the inner exception's
                    // full text is appended, the message is tracked under an empty key, and it is
                    // rethrown only when StopOnError is Yes.
                    string exceptionMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    TrackData("", exceptionMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }
    }
}
