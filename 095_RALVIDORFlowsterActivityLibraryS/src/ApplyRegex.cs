/*
 * Runs a regular expression over an input string and returns the text of the first match. Execute
 * reads the Pattern and Source arguments from the workflow context, builds a Regex, takes its
 * first Match and writes that match's Value to Output. When output tracking is on, the same value
 * is recorded through TrackData. Any failure, including a malformed pattern, is caught and
 * recorded, and it is rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [CustomDescription("Takes a String as an input and checks if its value matches a regex pattern and returns the result")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Regex")]
    [Designer(typeof(RegexDesigner))]
    public sealed class ApplyRegex : RALVIDORActivityBase
    {
        public ApplyRegex()
            : base()
        {
        }


        /// <summary>
        /// Select Pattern
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Pattern")]
        [Description("Enter the regex pattern. E.g. '[0-9].[0-2]' pattern will search for 2 digits separated by a dot, and the second must be in the {0,1,2} set ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Pattern { get; set; }

        /// <summary>
        /// Select InputString
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("InputString")]
        [Description("Enter the input string for which the regex pattern will be applied")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Source { get; set; }


        /// <summary>
        /// Setup Outputs
        /// </summary>
        /// 
        /// Output Result
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the resulting string after the regex pattern was applied")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        /// <summary>
        /// Main sequence
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name "Yes". Any other value skips the
            // whole body, so Output is never set.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // A new Regex is built from the pattern on each run. An invalid pattern throws
                    // here and ends up in the catch block below.
                    Regex rgx = new Regex(this.Pattern.Get(context));
                    // Match returns only the first match, and its Value is an empty string when
                    // nothing matches, so Output is then "" rather than null. Example: pattern
                    // "[0-9].[0-2]" on "v3.1x" matches "3.1".
                    Match mth = rgx.Match(Source.Get(context));
                    Output.Set(context, mth.Value);

                    //Setup Tracking Outputs
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Result", mth.Value, context);
                    }

                }
                catch (Exception exc)
                {
                    // The message combines the exception's own text with the full text of any
                    // inner exception.
                    var errorMessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    // The error is recorded under an empty key, whatever TrackOutputs is set to.
                    this.TrackData("", errorMessage, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The workflow receives a new plain Exception whose message is the
                        // combined text built above.
                        throw new Exception(errorMessage);
                    }

                }

            }

        }

    }
}
