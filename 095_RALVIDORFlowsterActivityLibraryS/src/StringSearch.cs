/*
 * A workflow activity that finds the first position of TextToFind inside Source and writes that
 * zero-based index to an integer Output, or -1 when the text is absent. Execute runs only when the
 * inherited Enabled switch is Yes and may track the index as text. Any exception becomes a tracked
 * message that is rethrown only when StopOnError is Yes.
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
    [CustomDescription("Searches if a String occurs in another String and returns the position on which it is first encountered. If it is not found, the output will be -1")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Search")]
    [Designer(typeof(StringSearchDesigner))]

    public sealed class StringSearch : RALVIDORActivityBase
    {

        public StringSearch() : base()
        {
        }

        /// <summary>
        /// Required. A null value makes IndexOf throw ArgumentNullException, which the catch block
        /// records.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("StringToFind")]
        [Description("Enter the text(String) you want to be searched in InputString parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TextToFind { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("InputString")]
        [Description("Enter the input string where you want the StringToFind value to be searched")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Source { get; set; }

        // Holds the value that will be the output of the string operation
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the position in the InputString parameter where the StringToFind text was first encountered. If the value is -1, the StringToFind value was not found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> Output { get; set; }

        // C# activity execution logic
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // IndexOf(string) uses a culture-sensitive comparison, and an empty TextToFind
                    // returns 0. Example: Source "hello" with TextToFind "l" gives 2, and "z"
                    // gives -1.
                    Output.Set(context, Source.Get(context).IndexOf(TextToFind.Get(context)));
                    // For tracking, the index is searched a second time and converted to its
                    // decimal string, for example "2".
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Result", Source.Get(context).IndexOf(TextToFind.Get(context)).ToString(), context);
                }
                catch (Exception e)
                {
                    // The message includes the exception's text and, when there is one, the inner
                    // exception's full ToString.
                    string exceptionMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    // Errors are tracked under an empty key even when TrackOutputs is not Yes.
                    TrackData("", exceptionMessage, context);

                    // When StopOnError is not Yes, the failure stays in the tracking data only and
                    // the activity completes normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }
    }
}
