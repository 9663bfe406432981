/*
 * Workflow activity that replaces every occurrence of a search text with a replacement text
 * throughout a file. When the inherited Enabled setting is Yes, Execute reads the file line by
 * line through a StreamReader and builds a new list of lines with the replacements applied. It
 * closes the reader and then rewrites the file from that list. Output is set to true on success
 * and to false in the catch block, where the error is tracked and rethrown only if StopOnError is
 * Yes.
 */
#region Using declarations
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using System.Activities.Presentation.Model;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities.TextFile
{
    #region Class Definition

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Search and Replace Text")]
    [CustomDescription("Finds a section of text and replaces it with another one, in a text file")]
    [ActivityTreePath("Flowster Solutions/File Operations/Text File")]
    [Designer(typeof(searchAndReplaceDesigner))]
    [ShowInToolbox(true)]
    public sealed class searchAndReplace : RALVIDORActivityBase
    {
        #region Class Methods

        // A constructor for our class
        public searchAndReplace()
        {
            // To keep things short.
            // Other common properties are set inside the base class
        }

        #endregion

        #region Input Properties

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File")]
        [Description("Specify the full path (including the filename) of the file")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SearchText")]
        [Description("Specify the text to be found in lines within the file")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SearchText { get; set; }

        /// <summary>
        /// Text put in place of each match; a null value makes string.Replace remove the matches
        /// instead.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("ReplaceText")]
        [Description("Specify the text to be replaced in lines within the file")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ReplaceText { get; set; }

        #endregion

        #region Output Properties

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #region Inherited Methods

        // Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Get the value of Enabled property
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get input parameters value here
                    string path = FilePath.Get(context);
                    string searchText = SearchText.Get(context);
                    string replaceText = ReplaceText.Get(context);
                    string line = string.Empty;

                    // Every line is kept, changed or not, because this list later replaces the
                    // whole file content.
                    var modLines = new List<string>();

                    // ReadLine strips line terminators, so matches are found only within a single
                    // line, and a search text containing a line break never matches.
                    StreamReader file = new StreamReader(path);
                    while ((line = file.ReadLine()) != null) {
                        // Contains and Replace compare ordinally and case-sensitively, and Replace
                        // changes all non-overlapping occurrences: with search "a" and replacement
                        // "x", "a-b-a" becomes "x-b-x". An empty search text passes Contains but
                        // makes Replace throw, so the file is left untouched and the catch block
                        // runs.
                        if (line.Contains(searchText))
                        {
                            modLines.Add(line.Replace(searchText, replaceText));
                        } else
                        {
                            modLines.Add(line);
                        } 
                    }

                    // The reader must be closed before the write below, because it still holds the
                    // file open and File.WriteAllLines on the same path would otherwise fail with
                    // a sharing error.
                    file.Close();

                    // The file is always rewritten, even with no matches, with the platform line
                    // terminator after every line and as UTF-8 without a byte order mark.
                    File.WriteAllLines(path, modLines);

                    // Set the output
                    Output.Set(context, true);

                    // Set result (track output if defined)
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Track the output message
                        TrackData("Output", "true", context);

                    }
                }
                catch (Exception exc)
                {
                    // Set the output
                    Output.Set(context, false);

                    // Builds the tracked message from the exception text and, when present, the
                    // full inner exception string.
                    string msgError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        msgError += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + msgError, context);

                    // Only when StopOnError is Yes does the composed message become a plain
                    // Exception that faults the workflow.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msgError);
                    }
                }
            }
        }
        #endregion

        #region Class Helpers
        #endregion
    }
    #endregion
}
