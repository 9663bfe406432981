/*
 * Removes one line, chosen by zero-based position, from a text file by reading every line into
 * memory, dropping that entry and writing the whole file back. Execute does work only when the
 * Enabled setting equals "Yes"; otherwise nothing is read and Output stays unset. On success
 * Output is true. Any exception sets Output to false and records an error entry through TrackData.
 * The error is rethrown only when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities.TextFile
{
    // Activity's name used in the designer
    [System.ComponentModel.Designer(typeof(deleteLineDesigner))]
    [DisplayName("Delete Line")]
    // Activity's tree path
    [ActivityTreePath("Flowster Solutions/File Operations/Text File")]
    // Activity's icon used in the designer
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [CustomDescription("Deletes a line from a text file based on the given line number")]
    [ShowInToolbox(true)]
    public sealed class deleteLine : RALVIDORActivityBase
    {
        [DefaultValue(""), RequiredArgument, Category("Parameters")]
        [Description("Specify the full path (including the filename) of the file")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DisplayName("File")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor)), ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Read as a zero-based position: 0 removes the first line. A value below 0, or at or past
        /// the line count, makes RemoveAt throw, and the catch block handles it.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Index")]
        [Description("Specify the line number of the line which will be deleted from the file")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Index { get; set; }

        // ************************* OUTPUT ***************
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // get input
                    string filePath = this.FilePath.Get(context);
                    int idx = this.Index.Get(context);

                    // The file is read in full before it is rewritten, because WriteAllLines
                    // truncates the same path it writes to.
                    string[] lines = File.ReadAllLines(filePath);
                    List<string> toWrite = new List<string>(lines);
                    // Example: with lines a, b, c and Index 1, the file is left with a, c. The
                    // list copy is needed because an array cannot shrink.
                    toWrite.RemoveAt(idx);

                    lines = toWrite.ToArray();

                    // WriteAllLines puts a line break after every line, including the last, and
                    // writes UTF-8 whatever encoding the file was read in.
                    File.WriteAllLines(filePath, lines);

                    this.Output.Set(context, (true));

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the literal "true" is tracked, not the remaining file content.
                        this.TrackData("Output", "true", context);
                    }

                }
                catch (System.Exception e)
                {
                    // Output is set to false first, so it is already false whether or not the
                    // error is rethrown below.
                    this.Output.Set(context, (false));

                    string errMsg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The inner exception is added through ToString, so the message carries its
                    // type and stack trace as well as its text.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", "Error : " + errMsg, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the built message text; the caught
                        // exception is not attached as its inner exception.
                        throw new System.Exception(errMsg);
                    }

                }


            }

        }

    }
}
