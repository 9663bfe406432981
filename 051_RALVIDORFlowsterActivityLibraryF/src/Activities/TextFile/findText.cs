/*
 * Collects every line of a text file that contains a given piece of text and returns the matches
 * in file order as a Collection<string>. Lines are streamed one at a time through a StreamReader,
 * so only matching lines are kept in memory. Work happens only when Enabled is "Yes". Failures are
 * tracked, and they are rethrown only when StopOnError is "Yes". On failure Output is not
 * assigned.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities.TextFile
{
    // Activity's name used in the designer
    [System.ComponentModel.Designer(typeof(findTextDesigner))]
    [DisplayName("Find Text")]
    // Activity's tree path
    [ActivityTreePath("Flowster Solutions/File Operations/Text File")]
    // Activity's icon used in the designer
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [CustomDescription("Finds and returns the lines that contain a specific text from a text file")]
    [ShowInToolbox(false)]
    public sealed class findText : RALVIDORActivityBase
    {
        [DefaultValue(""), RequiredArgument, Category("Parameters")]
        [Description("Specify the full path (including the filename) of the file")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor)), ShowDropDown(true), DisplayName("File")]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Matching uses String.Contains, which is ordinal and case-sensitive, so "Error" does not
        /// match a line holding "error".
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("SearchText")]
        [Description("Specify the text to be found in lines within the file")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SearchText { get; set; }

        // ************************* OUTPUT ***************
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a Collection containing the matching lines")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // get input
                    string filePath = this.FilePath.Get(context);
                    string skey = this.SearchText.Get(context);

                    string line = string.Empty;
                    Collection<string> toReturn = new Collection<string>();

                    // StreamReader honours a byte order mark and otherwise reads as UTF-8. A
                    // missing file throws here and goes to the catch block.
                    StreamReader file = new StreamReader(filePath);
                    // ReadLine returns null only at end of stream and strips the line break, so
                    // the returned lines carry no trailing newline.
                    while ((line = file.ReadLine()) != null)
                    {
                        // A null search text makes Contains throw ArgumentNullException, which the
                        // catch block handles like any other failure.
                        if (line.Contains(skey)) {
                            toReturn.Add(line);
                        }

                    }
                    // The reader is closed before Output is set, which releases the file handle
                    // once all matches are gathered.
                    file.Close();

                    // Each matching line is added, so duplicate lines appear as repeated entries.
                    // With no matches the collection is empty, not null.
                    this.Output.Set(context, toReturn);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracks the literal "true" rather than the matched lines or their count.
                        this.TrackData("Output", "true", context);
                    }

                }
                catch (System.Exception e)
                {
                    // Output is not set anywhere on this path.
                    string errMsg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", "Error : " + errMsg, context);

                    // When StopOnError is not "Yes", the error is only tracked and execution
                    // continues past this activity.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(errMsg);
                    }

                }


            }

        }

    }

}
