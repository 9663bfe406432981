/*
 * Returns the length of an input string as an integer output and, when TrackOutputs is Yes,
 * records it as text. Execution is skipped unless Enabled is Yes. Failures follow the shared
 * pattern: the error is tracked, then rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [System.ComponentModel.Designer(typeof(Designers.StringLengthDesigner))]
    [DisplayName("Length")]
    [CustomDescription("Returns the length of the InputString parameter")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class StringLength : RALVIDORActivityBase
    {
        public StringLength()
        {
        }
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("InputString")]
        [Description("Enter the input string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> InputString { get; set; }
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the length of the InputString parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> Output { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Length counts UTF-16 code units, not visible characters. "abc" gives 3, but
                    // a character outside the Basic Multilingual Plane, such as many emoji, adds
                    // 2. A null input throws here and is handled by the catch.
                    Output.Set(context, InputString.Get(context).Length);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Length is read again for tracking, and the value matches what was just
                        // assigned to Output.
                        TrackData("Result", InputString.Get(context).Length.ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    // The error string combines the exception message with the inner exception's
                    // full text. It is tracked under an empty label, and when StopOnError is not
                    // Yes execution continues with Output not set.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", error, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
