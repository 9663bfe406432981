/*
 * Compares two files in three separate ways during a workflow step and publishes each result
 * through its own output argument. Both paths are checked for existence first. Then the raw bytes
 * are compared, then the text after reduction to ASCII, and last a line-by-line text diff is
 * built. The byte and ASCII flags are set by every run that gets past the file reads. Any failure
 * outside the line diff reaches the shared error handler, which tracks the message and rethrows
 * only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    /// <summary>
    /// Workflow activity listed in the File Operations toolbox group; it reuses the file search
    /// designer and icon.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(fileSearchDesigner))]
    [DisplayName("File Compare")]
    [CustomDescription("Compare two files. Changes of simple textfiles can be returned with line numbers. For other files are only the byte and ascii compare available!")]
    public sealed class fileCompare : RALVIDORActivityBase
    {
        /// <summary>
        /// Does nothing unless Enabled is exactly the string form of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A missing first file sets ByteCompare to false and throws. The outer handler
                    // at the end of this method catches that exception, so the workflow only
                    // faults when StopOnError is Yes. ASCIICompare and both text outputs stay
                    // unset in that case.
                    FileInfo fi = new FileInfo(File1Path.Get(context));
                    if (!fi.Exists)
                    {
                        TrackData("", "File "+fi.Name+ " doesn't exist!", context);
                        ByteCompare.Set(context, false);
                        throw new Exception("File " + fi.Name + " doesn't exist!");
                    }
                    // Repeats the existence check for the second file, reusing the same FileInfo
                    // variable.
                    fi = new FileInfo(File2Path.Get(context));
                    if (!fi.Exists)
                    {
                        TrackData("", "File " + fi.Name + " doesn't exist!", context);
                        ByteCompare.Set(context, false);
                        throw new Exception("File " + fi.Name + " doesn't exist!");
                    }

                    Boolean resEq = false;

                    // Both files are loaded whole into memory. The paths are read from the context
                    // again rather than taken from the FileInfo objects.
                    byte[] myFile1Bytes = File.ReadAllBytes(File1Path.Get(context));
                    byte[] myFile2Bytes = File.ReadAllBytes(File2Path.Get(context));

                    // Files of different length count as unequal without a byte scan. For equal
                    // lengths the loop stops at the first differing index: two 10-byte files that
                    // differ at index 3 leave resEq false after four iterations.
                    if (myFile1Bytes.Length == myFile2Bytes.Length)
                    {
                        for (int i = 0; i < myFile1Bytes.Length; i++)
                        {
                            if (myFile1Bytes[i] != myFile2Bytes[i])
                            {
                                resEq = false;
                                break;
                            }
                            else
                            {
                                resEq = true;
                            }
                        }
                        if (resEq)
                        {
                            TrackData("Byte Compare", "Files are equal", context);
                            ByteCompare.Set(context, true);

                        }
                        else
                        {
                            TrackData("Byte Compare", "Files are not equal", context);
                            ByteCompare.Set(context, false);
                        }

                    }
                    else
                    {
                        TrackData("Byte Compare", "Files are not equal!", context);
                        ByteCompare.Set(context, false);
                    }

                    // The text is decoded by File.ReadAllText, encoded as code page 1252 and then
                    // converted to ASCII, where every character ASCII cannot represent becomes
                    // '?'. Two files that differ only in such characters, such as 'é' against 'è',
                    // therefore compare equal here while the byte compare reports a difference.
                    byte[] file1BytesASCII = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(1252), System.Text.Encoding.ASCII, System.Text.Encoding.GetEncoding(1252).GetBytes(File.ReadAllText(File1Path.Get(context))));
                    byte[] file2BytesASCII = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(1252), System.Text.Encoding.ASCII, System.Text.Encoding.GetEncoding(1252).GetBytes(File.ReadAllText(File2Path.Get(context))));
                    // SequenceEqual requires the same length and the same byte at every position.
                    if (file1BytesASCII.SequenceEqual(file2BytesASCII))
                    {
                        TrackData("ASCI Compare","Files are equal", context);
                        ASCIICompare.Set(context, true);
                    }
                    else
                    {
                        TrackData("ASCI Compare", "Files are not equal!", context);
                        ASCIICompare.Set(context, false);
                    }

                    // Keys are zero-based line indexes of file 1 and values are "old => new" text.
                    // Each index is visited once, so no key is added twice.
                    Dictionary<int, string> changedLines = new Dictionary<int, string>();
                    // Try read a simple text file.
                    try
                    {
                        string[] file1Lines = File.ReadAllLines(File1Path.Get(context));
                        string[] file2Lines = File.ReadAllLines(File2Path.Get(context));

                            // Only the indexes of file 1 are walked. A pair where either line is
                            // null or empty is skipped, so a line that was blanked or filled in is
                            // not reported. string.Compare uses the current culture's rules rather
                            // than ordinal values.
                            for (int i = 0; i < file1Lines.Length; i++)
                            {
                                try
                                {
                                    if (!string.IsNullOrEmpty(file1Lines[i]) && !string.IsNullOrEmpty(file2Lines[i]))
                                    {
                                        if (string.Compare(file1Lines[i], file2Lines[i]) != 0)
                                        {
                                            changedLines.Add(i, file1Lines[i] + " => " + file2Lines[i]);
                                        }
                                    }
                                }
                                catch
                                {
                                    // Reached when file 2 has fewer lines, because indexing past
                                    // its end throws. The line is then recorded with nothing after
                                    // the arrow: "end" at index 5 is stored as "end => ".
                                    changedLines.Add(i,  file1Lines[i] + " => ");
                                }
                            }

                        if (changedLines.Count > 0)
                        {
                            // Joining the dictionary uses KeyValuePair.ToString, so a change at
                            // index 2 reads "[2, abc => abd]". When no line differs, neither text
                            // output is set.
                            TextCompare.Set(context, string.Join(Environment.NewLine,changedLines));
                            TextCompareDictionary.Set(context, changedLines);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Text Compare", string.Join(Environment.NewLine, changedLines), context);
                            }

                        }
                    }
                    catch(Exception ex) { 
                        // A failure while reading or diffing lines lands here instead of in the
                        // outer handler, so it never stops the workflow. The message and the empty
                        // outputs are only produced when TrackOutputs is Yes.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Text Compare","File is no simple Textfile and can't compared by lines! "+ex.Message, context);
                            TextCompare.Set(context, "");
                            TextCompareDictionary.Set(context, changedLines);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Appends the inner exception's full text when there is one and tracks the
                    // result. A new plain Exception is thrown only if StopOnError is Yes, and the
                    // caught exception is not attached to it.
                    string exMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        exMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exMsg, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(exMsg); }
                }
            }
        }

        /// <summary>
        /// Required path of the first file; it is read from the context several times during one
        /// run.
        /// </summary>
        [Browsable(true), Category("Parameters"), Description("Specify the full path (including the filename) of the file."), DisplayName("File 1")]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue(""), RequiredArgument, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        public InArgument<string> File1Path { get; set; }

        /// <summary>
        /// Required path of the second file, handled the same way as File 1.
        /// </summary>
        [Browsable(true), Category("Parameters"), Description("Specify the full path (including the filename) of the file."), DisplayName("File 2")]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue(""), RequiredArgument, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        public InArgument<string> File2Path { get; set; }

        [Category("Read-Only Output"), Description("Return true if files are equeal on byte compare, else false as boolean."), DisplayName("Byte Compare"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> ByteCompare { get; set; }


        /// <summary>
        /// Receives the result of the ASCII-reduced comparison.
        /// </summary>
        [Category("Read-Only Output"), Description("Return true if files are equeal on byte compare, else false as boolean."), DisplayName("ASCII Compare"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> ASCIICompare { get; set; }

        /// <summary>
        /// Newline-joined diff entries. It is left unset when the files match line by line.
        /// </summary>
        [Category("Read-Only Output"), Description("Return Text diff's as String. Content [line, Text of File 1 => Text of File 2]"), DisplayName("Text Compare"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> TextCompare { get; set; }

        /// <summary>
        /// Holds the same entries as TextCompare, keyed by zero-based line index.
        /// </summary>
        [Category("Read-Only Output"), Description("Return Text diff's as Dictionary <int,string>. Content <line, Text of File 1 => Text of File 2>"), DisplayName("Text Compare as Dictionary"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Dictionary<int, string>> TextCompareDictionary { get; set; }

        public fileCompare()
        {
        }
    }
}
