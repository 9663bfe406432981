/*
 * Workflow activity that inserts one line into an existing text file at a zero-based position.
 * When the inherited Enabled setting is Yes, Execute loads every line into a List and clamps the
 * requested index into the valid range. It then inserts the line and rewrites the whole file
 * before setting Output to true. Any exception, including a missing file, sets Output to false and
 * is tracked; it faults the workflow only when StopOnError is Yes.
 */
#region Using declarations
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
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

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Insert Line")]
    [CustomDescription("Insert a line at a specified position in a text file")]
    [ActivityTreePath("Flowster Solutions/File Operations/Text File")]
    [Designer(typeof(insertLineDesigner))]
    [ShowInToolbox(true)]
    public sealed class insertLine : RALVIDORActivityBase
    {
        #region Class Methods

        // A constructor for our class
        public insertLine()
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
        [DisplayName("Line")]
        [Description("Specify the string to be inserted in the file")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Line { get; set; }

        /// <summary>
        /// Zero-based position the new line will occupy. Values outside 0 to the line count are
        /// clamped rather than rejected, as the branching in Execute shows.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Index")]
        [Description("Specify the index where the line will be inserted")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Index { get; set; }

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
                    string line = Line.Get(context);
                    int index = Index.Get(context);

                    // Unlike appending, File.ReadAllLines needs the file to exist, so a missing
                    // file throws here before anything is written. The whole file is held in
                    // memory, with line terminators stripped.
                    var existingLines = new List<string>(File.ReadAllLines(path));
                    // Valid positions run from 0 to Count inclusive. For a 3-line file, index 1
                    // makes the new text the second line and index 3 places it after the last
                    // line. Index 10 falls to the second branch and also appends, and index -2
                    // falls to the last branch and puts it first.
                    if (existingLines.Count >= index && index > -1)
                        existingLines.Insert(index, line);
                    else if (index > -1) // Index past the end: insert as last line of the file
                        existingLines.Insert(existingLines.Count, line);
                    else if (index <= -1) // Negative index: put it at start
                        existingLines.Insert(0, line);

                    // The file is rewritten in full: every line, including the last, gets the
                    // platform's line terminator, and the text is written as UTF-8 without a byte
                    // order mark. Original line endings and encoding are therefore not preserved.
                    File.WriteAllLines(path, existingLines);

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

                    // Composes one message from the exception text and, when present, the complete
                    // inner exception string with its type and stack trace.
                    string msgError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        msgError += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + msgError, context);

                    // Rethrowing as a plain Exception makes the workflow fault; otherwise
                    // execution continues with Output false.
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
