/*
 * Sends a file to its print handler by starting it through the shell with the "Print" verb, and
 * reports the outcome in OutputStatus. Success means only that Process.Start returned without an
 * exception; the code neither waits for the started process nor checks the print job. On failure,
 * OutputStatus is set to false, the status and error are tracked, and the error is rethrown only
 * when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Diagnostics;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [System.ComponentModel.DisplayName("Print File")]
    [CustomDescriptionAttribute("Prints the given file")]
    [ActivityTreePathAttribute("Flowster Solutions/File Operations")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers.PrintFileDesigner))]
    [ShowInToolbox(true)]
    public sealed class PrintFile : RALVIDORActivityBase
    {
        private string[] sOptions = { "replace", "append" };

        public PrintFile()
        {
        }

        /// <summary>
        /// Full path of the file to print. Which program prints it depends on the Print verb
        /// registered for its file type.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("File Path")]
        [System.ComponentModel.Description("Enter file full path")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// True once the print process starts and false when starting it throws; left unset when
        /// Enabled is not "Yes".
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Output Status")]
        [System.ComponentModel.Description("Outputs the result of the execution: True if the execution was succesfull or False otherwise")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool success = false;
                    try
                    {
                        // The file path itself is the command: the shell resolves it to the
                        // handler registered for the Print verb of its file type, with a hidden
                        // window requested.
                        ProcessStartInfo info = new ProcessStartInfo(FilePath.Get(context))
                        {
                            Verb = "Print",
                            CreateNoWindow = true,
                            WindowStyle = ProcessWindowStyle.Hidden
                        };
                        // Process.Start returns once the process is launched, so success does not
                        // wait for printing to finish.
                        Process.Start(info);
                        success = true;
                    }
                    catch (Exception error)
                    {
                        // Any start failure goes on to the outer catch, which sets OutputStatus to
                        // false.
                        throw error;
                    }

                    // Reached only with success true, since any failure jumps to the outer catch
                    // first.
                    this.OutputStatus.Set(context, success);
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("Status", success.ToString(), context);
                }
                catch (System.Exception ex)
                {
                    this.OutputStatus.Set(context, false);
                    // The status just set is read back, so the tracked value on this path is
                    // always "False".
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) this.TrackData("Status", this.OutputStatus.Get(context).ToString(), context);
                    
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", "Error : " + sError, context);
                    // Rethrown as a new Exception that carries only the formatted text, so the
                    // workflow sees the message but not the original exception type.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) throw new System.Exception(sError);
                }
            }
        }



    }
}
