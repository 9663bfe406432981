/*
 * Workflow activity that scans a text file line by line and collects every line containing a given
 * piece of text. When the inherited Enabled setting is Yes, Execute reads the path and search text
 * and streams the file through a StreamReader. It then sets Output to the matching lines and Found
 * to whether any line matched. With TrackOutputs set to Yes it records only true or false, not the
 * lines themselves. Errors are composed into a tracked message and rethrown only when StopOnError
 * is Yes.
 */
#region Using declarations
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities.TextFile
{
    #region Class Definition

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Find Text2")]
    [CustomDescription("Finds and returns the lines that contain a specific text from a text file")]
    [ActivityTreePath("Flowster Solutions/File Operations/Text File")]
    [Designer(typeof(findTextDesigner))]
    [ShowInToolbox(true)]
    public sealed class findText2 : RALVIDORActivityBase
    {
        #region Class Methods

        // A constructor for our class
        public findText2()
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

        #endregion

        #region Output Properties

        /// <summary>
        /// Holds the matching lines in file order, without their line terminators; a file with no
        /// matches yields an empty collection rather than null.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a Collection containing the matching lines")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Found")]
        [Description("Outputs true, if found, false, if not.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Found { get; set; }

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
                    string line = string.Empty;

                    // Lines are gathered here in the order they are read, and duplicates are kept,
                    // so two identical matching lines appear twice.
                    Collection<string> foundLines = new Collection<string>();

                    // The StreamReader detects the encoding from a byte order mark and otherwise
                    // reads UTF-8. ReadLine splits on \n, \r\n or \r and returns null at end of
                    // file, which ends the loop.
                    StreamReader file = new StreamReader(path);
                    while ((line = file.ReadLine()) != null)
                    {
                        // Contains is an ordinal, case-sensitive test: searching "Error" matches
                        // "Error 42" but not "error 42". An empty search text matches every line,
                        // and a null one throws on the first line, which sends control to the
                        // catch block.
                        if (line.Contains(searchText)) {
                            foundLines.Add(line);
                        }
                    }

                    file.Close();

                    // Set the output
                    Output.Set(context, foundLines);

                    // Found is derived from the count: with 3 matching lines out of 10, Output
                    // holds those 3 and Found is true; with none, Output is empty and Found is
                    // false.
                    if (foundLines != null && foundLines.Count > 0)
                        Found.Set(context, true);
                    else
                        Found.Set(context, false);

                    // Set result (track output if defined)
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Track the output message
                        if (foundLines != null && foundLines.Count > 0)
                        {
                            TrackData("Output", "true", context);
                        } else
                        {
                            TrackData("Output", "false", context);
                        }
                    }
                }
                catch (Exception exc)
                {


                    // This path assigns neither Output nor Found. The error text is built from the
                    // exception message plus the full inner exception when one exists.
                    string msgError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        msgError += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + msgError, context);

                    // Only with StopOnError set to Yes does the workflow fault, through a plain
                    // Exception carrying the composed text.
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
