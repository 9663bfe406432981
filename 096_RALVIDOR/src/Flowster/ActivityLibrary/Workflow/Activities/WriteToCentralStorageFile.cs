/*
 * Appends one timestamped line of text to a per-workflow file in the central storage folder and
 * reports the outcome through three outputs. Execute takes the content from the inline script with
 * $using references, or else from the plain input argument. It checks the extension and builds the
 * path from the CentralStorageExtension's Path and WfExtension. The folder is created on demand
 * and the file is only appended to, never overwritten. Write errors set Output to false and are
 * tracked, and they stop the workflow only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [DisplayName("Write Data To Storage")]
    [CustomDescriptionAttribute("Writes data to a central storage file")]
    [ActivityTreePathAttribute("Flowster Solutions/Workflow")]
    [Designer(typeof(LogTrackDataDesigner))]
    [ShowInToolboxAttribute(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    public sealed class WriteToCentralStorageFile : RALVIDORActivityBase
    {
        /// <summary>
        /// Ignored whenever ContentStringUsing is non-empty; a null value results in an empty
        /// content.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input String")]
        [Description("Enter content to be written in the file")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> contentString { get; set; }

        /// <summary>
        /// Becomes the text after the dot in the file name; a value that is empty once spaces are
        /// removed makes Execute throw before anything is written.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input Extension")]
        [Description("Enter the extension for the file e.g. txt, csv, html, htm, sh, ps, etc")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> extension { get; set; }

        #region Content String Custom Using
        /// <summary>
        /// Takes precedence over contentString; its $using references are replaced with the current
        /// values of workflow variables when the activity runs.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Content Formatted")]
        [Description("Enter content to be written in the file. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public String ContentStringUsing { get; set; }
        #endregion

        /// <summary>
        /// True after a successful append, false when the write throws, and left unset when no
        /// central storage path is available.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Execution Result")]
        [Description("Outputs the result of the execution: True if the execution was succesfull or False otherwise")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Execution String")]
        [Description("Outputs the string that will be appended to central storage file")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<String> OutputLine { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Full Path")]
        [Description("Outputs the path of the execution log file")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<String> OutputFullPath { get; set; }

        private string[] sOptions = new string[2] { "replace", "append" };
        public WriteToCentralStorageFile()
        {
        }
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes nothing is written and no output is set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                String contentString = "";
                if (!string.IsNullOrEmpty(this.ContentStringUsing))
                {
                    // RemoveUsingPrefix strips the $using markers and returns the referenced names
                    // in OutList, which the next call needs to substitute each name with its
                    // value.
                    contentString = InlineScriptDialog.RemoveUsingPrefix(this.ContentStringUsing, out HashSet<String> OutList);
                    contentString = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, contentString, OutList);
                }
                else
                {
                    if (this.contentString.Get(context) != null)
                        contentString = this.contentString.Get(context);
                }
                // This check sits outside the try, so a blank extension always faults the
                // activity, whatever StopOnError says.
                if (this.extension.Get(context).Replace(" ", "") == "")
                {
                    throw new Exception("Please set an extension");
                }
                try
                {
                    #region Get Path
                    var CentralStorage = context.GetExtension<CentralStorageExtension>();
                    // With no extension registered or an empty Path nothing is written, no output
                    // is set, and an error is tracked even when TrackOutputs is No.
                    if (CentralStorage != null)
                    {
                        String centralStoragePath = CentralStorage.Path;
                        if (!string.IsNullOrEmpty(centralStoragePath))
                        {
                            String folder = "WorkflowExecutions";
                            // With Path C:\Store, WfExtension X1 and extension csv the file is
                            // C:\Store\WorkflowExecutions\Flowster_X1.csv, so every run sharing
                            // the same WfExtension and extension writes to one file.
                            String file = "Flowster_" + CentralStorage.WfExtension + "." + this.extension.Get(context);
                            String absolutePath = Path.Combine(centralStoragePath, folder, file);
                            String dir = Path.Combine(centralStoragePath, folder);
                            // The folder must exist first because File.AppendAllText creates a
                            // missing file but not a missing directory.
                            if (!Directory.Exists(dir))
                                Directory.CreateDirectory(dir);
                            // The line starts with the local time as HH:mm:ss dd.MM.yyyy in square
                            // brackets, has no space before the content, and ends with the
                            // platform newline.
                            string lineToWrite = "[" + DateTime.Now.ToString("HH:mm:ss dd.MM.yyyy") + "]" + contentString + Environment.NewLine;
                            // Creates the file if missing; existing lines are kept.
                            File.AppendAllText(absolutePath, lineToWrite);
                            Output.Set(context, true);
                            OutputLine.Set(context, lineToWrite);
                            OutputFullPath.Set(context, absolutePath);

                            #region Track outputs
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.TrackData("", "-------------------------", context);
                                this.TrackData("Execution Line", lineToWrite, context);
                                this.TrackData("Execution Result String", Output.Get(context).ToString(), context);
                                this.TrackData("Path", absolutePath, context);
                                this.TrackData("", "-------------------------", context);
                            }
                            #endregion
                        }
                        else
                        {
                            #region Track outputs
                            this.TrackData("Error", "Please set the Central Storage Path", context);
                            #endregion
                        }
                    }
                    else
                    {
                        #region Track outputs
                        this.TrackData("Error", "Please set the Central Storage Path", context);
                        #endregion
                    }
                    #endregion
                }
                catch (Exception exx)
                {
                    // Only Output is reset here; OutputLine and OutputFullPath are not touched.
                    Output.Set(context, false);
                    #region Track outputs
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("ExecutionResultString", Output.Get(context).ToString(), context);
                    }
                    #endregion
                    #region Error Handling
                    var ErrMessage = "An error has occurred. The error is \"" + exx.Message.ToString() + "\"";
                    if (exx.InnerException != null && exx.InnerException.ToString().Length > 0)
                    {
                        ErrMessage += "\nAdditional error info: \"" + exx.InnerException.ToString() + "\"";
                    }
                    #endregion
                    #region Track outputs
                    // Tracked regardless of TrackOutputs, and the same message is rethrown when
                    // StopOnError is Yes.
                    this.TrackData("", "Error : " + ErrMessage, context);
                    #endregion
                    #region "Stop On Error" handling
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(ErrMessage);
                    #endregion
                }
            }
        }
    }
}
