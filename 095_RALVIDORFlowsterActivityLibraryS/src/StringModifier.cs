/*
 * A workflow activity that applies one named text transformation to a string input and writes the
 * result to its output argument. Execute first checks the inherited Enabled switch. It then
 * compares the Operation text against each supported name in turn and runs the matching string
 * method on Input. The trim variants use the InputTrimmed characters when they are given.
 * Afterwards it may record the result through TrackData, and any exception becomes a tracked
 * message that is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [CustomDescription("Performs a chosen operation on the InputString parameter")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Modifier")]
    [Designer(typeof(StringModifierDesigner))]

    public sealed class StringModifier : RALVIDORActivityBase
    {
        public StringModifier() : base()
        {
            // Sets the initial operation so that a newly created activity upper-cases its input.
            // The string converts implicitly to a literal InArgument and matches the DefaultValue
            // declared on the property.
            Operation = "To Upper";
        }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("InputString")]
        [Description("Enter the input string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Input { get; set; }

        /// <summary>
        /// Optional. Each character of this string is trimmed on its own, not the string as a
        /// whole, and when it is unset or null the trim operations fall back to removing white
        /// space.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Trimmed characters")]
        [Description("Enter the characters that will be trimmed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> InputTrimmed { get; set; }

        [DefaultValue("To Upper")]
        [Category("Parameters")]
        [DisplayName("Operation")]
        [Description("Represents the operations available to be applied on the InputString parameter.Choose from the drop down list the desired operation")]
        [Editor(typeof(StringOperationsEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> Operation { get; set; }

        // Holds the value that will be the output of the string operation
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the resulting string after the chosen operation")]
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
                    // The checks are independent ifs using culture-sensitive, case-sensitive
                    // CompareTo, so names must match exactly: "to upper" matches none of them and
                    // no branch sets Output. A null Operation or Input throws
                    // NullReferenceException, which the catch below handles.
                    if (Operation.Get(context).CompareTo("To Upper") == 0)
                        Output.Set(context, Input.Get(context).ToUpper());
                    if (Operation.Get(context).CompareTo("To Lower") == 0)
                        Output.Set(context, Input.Get(context).ToLower());
                    // Example: with InputTrimmed "xy" and Input "xyaxyx", x and y are stripped
                    // from both ends until another character is met, giving "a".
                    if (Operation.Get(context).CompareTo("Trim") == 0)
                        if (InputTrimmed != null && InputTrimmed.Get(context) != null)
                            Output.Set(context, Input.Get(context).Trim(InputTrimmed.Get(context).ToArray()));
                        else
                            Output.Set(context, Input.Get(context).Trim());
                    if (Operation.Get(context).CompareTo("Trim End") == 0)
                        if (InputTrimmed != null && InputTrimmed.Get(context) != null)
                            Output.Set(context, Input.Get(context).TrimEnd(InputTrimmed.Get(context).ToArray()));
                        else
                            Output.Set(context, Input.Get(context).TrimEnd());
                    if (Operation.Get(context).CompareTo("Trim Start") == 0)
                        if (InputTrimmed != null && InputTrimmed.Get(context) != null)
                            Output.Set(context, Input.Get(context).TrimStart(InputTrimmed.Get(context).ToArray()));
                        else
                            Output.Set(context, Input.Get(context).TrimStart());
                    // The invariant variants ignore the current culture's casing rules, unlike the
                    // To Upper and To Lower branches above.
                    if (Operation.Get(context).CompareTo("To upper invariant") == 0)
                        Output.Set(context, Input.Get(context).ToUpperInvariant());
                    if (Operation.Get(context).CompareTo("To lower invariant") == 0)
                        Output.Set(context, Input.Get(context).ToLowerInvariant());
                    // Normalize with no argument converts to Unicode normalization form C.
                    if (Operation.Get(context).CompareTo("Normalize") == 0)
                        Output.Set(context, Input.Get(context).Normalize());

                    // Tracking reads back the value just written to Output.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Result", Output.Get(context), context);
                }
                catch (Exception e)
                {
                    // The message embeds the exception's text, and the inner exception is appended
                    // with its full ToString, stack trace included.
                    string exceptionMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    // The error is always tracked under an empty key, whatever the TrackOutputs
                    // setting.
                    TrackData("", exceptionMessage, context);

                    // The workflow sees a failure only when StopOnError is Yes, as a new exception
                    // that carries the built message alone. Otherwise the activity completes
                    // normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }
    }
}
