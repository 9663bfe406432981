/*
 * Compares two workflow string arguments and writes the result of String1.CompareTo(String2) to an
 * integer output, optionally recording it through the base class's tracking. Execution runs only
 * when the Enabled setting equals the name of the Yes option. Failures are turned into a tracked
 * message and then either rethrown or swallowed, depending on StopOnError.
 */
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [System.ComponentModel.Designer(typeof(Designers.StringCompareDesigner))]
    [DisplayName("Compare")]
    [CustomDescription("Compares String1 with String2 and returns 0 if they are the same, a negative value if String1 is lower than String2 and a positive value otherwise")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class StringCompare : RALVIDORActivityBase
    {
        public StringCompare()
        {
        }
        [Category("Parameters")]
        [DisplayName("String1")]
        [RequiredArgument]
        [Description("Enter the first String")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> String1 { get; set; }
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("String2")]
        [Description("Enter the second String")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> String2 { get; set; }
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the result of the comparison between String1 and String2")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> Output { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // CompareTo uses the current culture, so only the sign of the result matters.
                    // For example, "apple" against "banana" gives a negative number, and equal
                    // strings give 0. A null String1 throws here and is handled by the catch,
                    // which leaves Output unset.
                    Output.Set(context, String1.Get(context).CompareTo(String2.Get(context)));

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The comparison runs a second time for the tracked value instead of
                        // reading Output back.
                        TrackData("Result", String1.Get(context).CompareTo(String2.Get(context)).ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    // The message holds the outer exception text plus the full inner exception
                    // string when one exists. It is tracked with an empty label, and when
                    // StopOnError is not Yes the workflow continues with Output not assigned.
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
