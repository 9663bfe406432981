/*
 * Writes text to a file, either replacing its content or appending to it, and reports success as a
 * Boolean. The text comes from ContentStringUsing when that is non-empty, after its
 * using-references are processed against the workflow context, and otherwise from the
 * contentString argument. writeOptions chooses between a StreamWriter, which creates or truncates
 * the file, and File.AppendText. A write failure sets Output to false and is tracked, and it is
 * rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms.Design;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Write File")]
    [CustomDescription("Writes given content to a file")]

    //set the path of activity in the general activity tool box
    [ActivityTreePath("Flowster Solutions/File Operations")]

    //set the designer of the activity
    [Designer(typeof(writeFileDesigner))]


    //set the property to true if you want the activity to appear in Flowster Studio Tool Box
    [ShowInToolbox(true)]
    public sealed class writeFile : RALVIDORActivityBase
    {
        /// <summary>
        /// Index 0, "replace", is the default. Only the exact text at index 1, "append", switches
        /// Execute to appending.
        /// </summary>
        private string[] sOptions = new string[] { "replace", "append" };
        public writeFile()
        {
            // Assigning a string creates a literal InArgument through implicit conversion.
            writeOptions = sOptions[0];
        }
        #region ActivityProperties

        #region Parameters
        [DefaultValue("")]

        [Category("Parameters")]

        [DisplayName("InputString")]

        [Description("Enter content to be written in the file")]

        [Browsable(true)]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> contentString
        {
            get;

            set;
        }

        /// <summary>
        /// A plain string set at design time, not an argument. When it is non-empty it takes
        /// priority, and contentString is not read.
        /// </summary>
        [DefaultValue("")]

        [Category("Parameters")]

        [DisplayName("Content Formatted")]

        [Description("Enter content to be written in the file. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]

        [Browsable(true)]

        [ShowDropDown(true)]

        [Editor(typeof(InlineScriptEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string ContentStringUsing
        {
            get;

            set;
        }

        [DefaultValue("")]

        [RequiredArgument]

        [Category("Parameters")]

        [DisplayName("File Path")]

        [Description("Enter file full path")]

        [Browsable(true)]

        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        [ShowDropDown(true)]
        public InArgument<string> FilePath
        {
            get;
            set;
        }

        [DefaultValue("")]

        [Category("Parameters")]

        [DisplayName("Options")]

        [Description("Choose to append or to replace the actual content of the file with InputString value")]

        [Browsable(true)]

        [Editor(typeof(WriteFileOptionsEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]

        [ShowDropDown(true)]
        public InArgument<string> writeOptions
        {
            get;
            set;
        }
        #endregion

        #region ReadOnly
        [Category("Read-Only Output")]

        [DisplayName("ExecutionResultString")]

        [Description("Outputs the result of the execution: True if the execution was succesfull or False otherwise")]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion

        #endregion

        #region Activity_Methods

        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Stays empty when both inputs are empty or null. The file then still receives a
                // single line break.
                string contentStr = "";

                // Content resolution runs outside the try block, so an exception here leaves
                // Execute directly. In that case Output is not set, nothing is tracked and
                // StopOnError does not apply.
                if (!string.IsNullOrEmpty(this.ContentStringUsing))
                {
                    // RemoveUsingPrefix returns the text and, through the out parameter, the
                    // external variables it refers to. ReplaceUsingVariablesWithValues then
                    // receives both, together with the context.
                    contentStr = InlineScriptDialog.RemoveUsingPrefix(this.ContentStringUsing,out var externalVariables,false);
                    contentStr = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, contentStr, externalVariables, false);
                }
                else
                {
                    if(contentString.Get(context) != null)
                    { 
                        contentStr = contentString.Get(context);
                    }
                }

                try
                {
                    // An exact, case-sensitive comparison: null, "Append" or any other value goes
                    // to the replacing branch.
                    if (writeOptions.Get(context) == "append")
                    {
                        // File.AppendText creates the file if it is missing and writes at its end
                        // in UTF-8. Example: a file holding "a" plus a line break, appended with
                        // "b", ends as "a", a break, "b" and a break.
                        using (System.IO.StreamWriter file = System.IO.File.AppendText(FilePath.Get(context)))
                        {
                            file.WriteLine(contentStr);
                        }
                    }
                    else
                    {
                        // This StreamWriter constructor creates the file or truncates an existing
                        // one, so earlier content is lost. A missing directory throws and goes to
                        // the catch block.
                        using (TextWriter writer = new StreamWriter(FilePath.Get(context)))
                        {
                            writer.WriteLine(contentStr);
                        }
                    }
                    // Set only after the using block has disposed the writer, so true means the
                    // text was written and the file closed.
                    Output.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("ExecutionResultString", Output.Get(context).ToString(), context);
                    }

                }
                catch (Exception ex)
                {
                    // Output is set to false and tracked before the error message is built, so a
                    // workflow that continues can test it.
                    Output.Set(context, false);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("ExecutionResultString", Output.Get(context).ToString(), context);
                    }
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
