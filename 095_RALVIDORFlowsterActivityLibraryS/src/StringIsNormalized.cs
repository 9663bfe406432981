/*
 * Reports whether an input string is already in Unicode normalization form C, the form the
 * parameterless String.IsNormalized checks, and writes the answer to a boolean output. It follows
 * the same Enabled, TrackOutputs and StopOnError pattern as the other string activities, comparing
 * each setting against the name of the Yes option.
 */
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [System.ComponentModel.Designer(typeof(Designers.StringIsNormalizedDesigner))]
    [DisplayName("IsNormalized")]
    [CustomDescription("Checks if a given string is normalized")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class StringIsNormalized : RALVIDORActivityBase
    {
        public StringIsNormalized()
        {
        }
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("InputString")]
        [Description("Enter the input string to check if it is normalized")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> String { get; set; }
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs a boolean value representing whether the String is normalized")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // For example, "é" stored as one precomposed character gives true, while "e"
                    // followed by a combining accent gives false. A null input, or a string with
                    // invalid Unicode, raises an exception that the catch handles, leaving Output
                    // unset.
                    Output.Set(context, String.Get(context).IsNormalized());

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The check is repeated for the tracked value instead of reading Output
                        // back.
                        TrackData("Result", String.Get(context).IsNormalized().ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", error, context);
                    // With StopOnError set to Yes, the tracked message is rethrown as a plain
                    // Exception, so the original exception type is not passed on to the caller.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
