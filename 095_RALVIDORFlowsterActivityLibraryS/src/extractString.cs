/*
 * Splits an input string at the first occurrence of a separator and returns either the part before
 * it or the part after it. The constructor sets the defaults. Execute reads the input, the
 * separator and the Before/After choice, then finds the separator with a case-insensitive search
 * in the current culture. It writes the chosen substring to Output and reads it back for tracking.
 * Failures are recorded and rethrown only when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [CustomDescription("Extracts a string before or after the given sign. Example: Import value \"c:\\windows\", Select text \"After\", Sign character: \"\\\", creates output: \"windows\"")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Extract String")]
    [Designer(typeof(extractStringDesigner))]
    public sealed class extractString : RALVIDORActivityBase
    {
        public string[] befAfter;

        public extractString()
            : base()
        {
            // String values turn into literal InArguments here, so a new activity starts with
            // "Before" and the separator "=".
            this.beforeAfter = BeforeAfterEditor.BeforeAfter.Before.ToString();
            this.sign = "=";
        }

        /// <summary>
        /// Input: InputString
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("InputString")]
        [Description("Enter the input string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> input { get; set; }

        /// <summary>
        /// Input: Sign character
        /// </summary>
        [DefaultValue("=")]
        [Category("Parameters")]
        [DisplayName("Separator string")]
        [Description("Enter the separator string")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> sign { get; set; }

        [DefaultValue("=")]
        [Category("Parameters")]
        [DisplayName("Select text")]
        [Description("Choose to extract Before or After the Sign character parameter")]
        [Browsable(true)]
        [Editor(typeof(BeforeAfterEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> beforeAfter { get; set; }

        /// <summary>
        /// Output_Result
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the extracted string from the InputString")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }




        /// <summary>
        /// Main sequence
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    int i;
                    string txt = input.Get(context);
                    string remov = sign.Get(context);
                    // IndexOf finds the first occurrence and ignores case under the current
                    // culture. It returns -1 when the separator is absent.
                    i = txt.IndexOf(remov, System.StringComparison.CurrentCultureIgnoreCase);
                    // Only the exact string "Before" takes the first branch, and every other
                    // choice extracts after the separator. Example: for "c:\windows" with
                    // separator "\", i is 2, so Before gives "c:" and After gives Substring(3),
                    // which is "windows". When the separator is absent, Before throws because the
                    // length is -1, and After starts at index separator length minus 1.
                    if (beforeAfter.Get(context) == BeforeAfterEditor.BeforeAfter.Before.ToString()) this.Output.Set(context, txt.Substring(0, i));
                    else this.Output.Set(context, txt.Substring(i + remov.Length));

                    //Setup Tracking Outputs
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads back the value just written to Output, so the tracked value is the
                        // stored result.
                        this.TrackData("Result", Output.Get(context), context);
                    }



                }
                catch (Exception exc)
                {
                    // The message combines the exception's own text with any inner exception's
                    // full text, and it is recorded under an empty key.
                    var errorMessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errorMessage, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }

                }

            }

        }

    }
}
