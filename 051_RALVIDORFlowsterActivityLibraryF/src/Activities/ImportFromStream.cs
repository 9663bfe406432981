/*
 * Reads all the text from a StreamReader that arrives as an object, splits it with the Separator
 * argument used as a regular expression, and outputs the pieces as a Collection<string> together
 * with their count. Execute does nothing unless the inherited Enabled value is "Yes". When
 * TrackOutputs is "Yes", the count and then each element are passed to TrackData. Any exception,
 * including a failed cast or an invalid pattern, becomes one tracked message, which is rethrown
 * only when StopOnError is "Yes", so otherwise the workflow carries on past the error.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms.Design;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [DisplayName("Import from Stream")]
    [CustomDescription("Imports from a stream and returns a string")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [Designer(typeof(ImportFromStreamDesigner))]
    [ShowInToolbox(true)]
    public sealed class ImportFromStream : RALVIDORActivityBase
    {
        public ImportFromStream()
        {

        }

        #region ActivityProperties

        #region Parameters

        /// <summary>
        /// Typed as object so any workflow value can be bound. Execute casts it to StreamReader, so
        /// a value of any other type ends in the catch block as an InvalidCastException.
        /// </summary>
        [DefaultValue("")]

        [RequiredArgument]

        [Category("Parameters")]

        [DisplayName("Stream")]

        [Description("Enter a stream to import from")]

        [Browsable(true)]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<object> ObjectStreamProp { get; set; }

        [Category("Read-Only Output")]

        [DisplayName("Output String Collection")]

        [Description("Outputs a string collection imported from the initial stream." +
            "To use the elements of the collection, use Get Element From Collection activity ")]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public OutArgument<Collection<string>> OutputCollection { get; set; }

        [Category("Read-Only Output")]

        [DisplayName("Output Count")]

        [Description("Outputs an integer equal to the collection count")]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public OutArgument<int> CollectionCount { get; set; }


        /// <summary>
        /// The text is used as a .NET regular expression pattern, not as a literal, which is why
        /// the description's example doubles the backslash. Characters such as . or | keep their
        /// regex meaning.
        /// </summary>
        [Category("Parameters")]

        [DisplayName("Separator")]

        [Description("Enter a character to be used as separator(Ex. : \\\\)")]

        [Browsable(true)]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> SeparatorStringProperty { get; set; }
        #endregion

        #endregion

        #region Activity_Methods

        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null separator makes the Regex constructor throw, and that exception is
                    // handled by the catch block below.
                    Regex pattern = new Regex(SeparatorStringProperty.Get(context));
                    // ReadToEnd leaves the reader at the end of its stream. The StringReader then
                    // yields that same text once for the split.
                    StringReader s = new StringReader(((StreamReader)ObjectStreamProp.Get(context)).ReadToEnd());
                    // Example: the text "a,b,,c" with separator "," splits into "a", "b", "" and
                    // "c". Empty pieces between adjacent separators are kept, so the count here is
                    // 4.
                    string[] outputStrings = pattern.Split(s.ReadToEnd());
                    Collection<string> outputCollection = new Collection<string>();
                    foreach (string item in outputStrings)
                    {
                        // Regex.Split also returns the text matched by capturing groups in the
                        // pattern. Pieces whose text equals the separator string are dropped,
                        // using a culture-sensitive, case-sensitive comparison.
                        if (string.Compare(item, SeparatorStringProperty.Get(context)) != 0)
                        {
                            outputCollection.Add(item);
                        }
                    }
                    // The count is taken from the filtered collection, so it matches
                    // OutputCollection after separator pieces have been removed.
                    CollectionCount.Set(context, outputCollection.Count);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Collection Count", outputCollection.Count.ToString(), context);
                    }
                    OutputCollection.Set(context, outputCollection);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < outputCollection.Count; i++)
                        {
                            // Each element is tracked under a label that carries its zero-based
                            // index, for example "Output String Collection[0]".
                            TrackData("Output String Collection[" + i + "]", outputCollection[i], context);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // The message holds ex.Message and, when there is an inner exception, that
                    // exception's full ToString text, which includes its stack trace.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((null != ex.InnerException) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        #endregion
    }
}
