/*
 * Extracts part of an input string using a starting position and a length that arrive as text and
 * are converted with Convert.ToInt32. When start plus length fits inside the input, exactly that
 * many characters are taken; otherwise everything from the start to the end is returned. The
 * result is read back from Output for tracking. Errors follow the shared pattern of tracking and
 * then rethrowing only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [System.ComponentModel.Designer(typeof(Designers.SubstringDesigner))]
    [DisplayName("Substring")]
    [CustomDescription("Takes the value of an input string and returns a substring from the given position. Example: InputString \"c:\\windows\", Length \"3\", Starting Position \"3\", creates Result: \"win\"")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class Substring : RALVIDORActivityBase
    {
        /// <summary>
        /// Both numeric inputs default to the text "0". With no other configuration, the first
        /// branch therefore takes Substring(0, 0) and the result is an empty string.
        /// </summary>
        public Substring()
        {
            length = (InArgument<string>)"0";
            startingPosition = (InArgument<string>)"0";
        }
        [Category("Parameters")]
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("InputString")]
        [Description("Enter the input string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> input { get; set; }
        [Category("Parameters")]
        [DefaultValue("0")]
        [DisplayName("Starting Position")]
        [Description("Enter the starting position from where to extract substring (the first letter is at position 0)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> startingPosition { get; set; }
        [Category("Parameters")]
        [DefaultValue(0)]
        [DisplayName("Length")]
        [Description("Enter the length of substring")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> length{ get; set; }
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the extracted substring")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Worked case: "c:\windows" has 10 characters. With start 3 and length 3, 6 <=
                    // 10, so the result is "win". With start 8 and length 5, the sum 13 exceeds
                    // 10, so the else branch returns "ws". Convert.ToInt32 returns 0 for a null
                    // string and throws on non-numeric text.
                    if (Convert.ToInt32(length.Get(context)) + Convert.ToInt32(startingPosition.Get(context)) <= input.Get(context).Length)
                    {
                        Output.Set(context, input.Get(context).Substring(Convert.ToInt32(startingPosition.Get(context)), Convert.ToInt32(length.Get(context))));
                    }
                    else
                    {
                        // Substring throws when the start is greater than the input's length or
                        // when the start or length is negative. The catch then tracks the message,
                        // and Output stays unset unless StopOnError rethrows.
                        Output.Set(context, input.Get(context).Substring(Convert.ToInt32(startingPosition.Get(context))));
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Output is read back within the same execution, so the tracked text is
                        // exactly the value just assigned.
                        TrackData("Result", Output.Get(context), context);
                    }
                }
                catch (Exception ex)
                {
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
