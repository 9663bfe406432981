/*
 * Runs a command line through cmd.exe as a workflow activity. At run time, Execute picks the text
 * to run, resolving $using references in Command against the workflow context, or taking
 * CommandBlock when it is set. It then starts the process, collects its stdout, stderr and exit
 * code, and writes them to the three output arguments. Failures are tracked and only propagate
 * when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Services;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox under the given tree path and
    /// bind CmdDesigner as its visual designer.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName("Cmd")]
    [CustomDescriptionAttribute("Runs a Windows CMD.exe command")]
    [ActivityTreePath("Flowster Solutions/Windows Server")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(CmdDesigner))]
    public sealed class Cmd : RALVIDORActivityBase
    {
        public string UID = "17";

        /// <summary>
        /// Command starts empty, so Execute treats it as absent until the user enters text.
        /// </summary>
        public Cmd()
        {
            Command = string.Empty;
        }

        /// <summary>
        /// Command is a plain string fixed at design time, not an InArgument; any $using references
        /// in it are resolved against the context in Execute.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("Enter Command that you want to be executed. For example: mkdir \"C:\\\\TalveNix \" (this command creates a folder with the specified path). Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.Cmd)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public String Command { get; set; }

        /// <summary>
        /// The timeout is given in seconds and converted to milliseconds in Execute; for example,
        /// the default 2 becomes 2000.
        /// </summary>
        [DefaultValue(2)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description("Enter the number of seconds to wait for the Command to execute.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Timeout { get; set; }

        /// <summary>
        /// When CommandBlock evaluates to non-blank text it is run instead of Command, and no
        /// $using substitution is applied to it.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CommandBlock")]
        [Description("Enter Command that you want to be executed. For example: mkdir \"C:\\\\TalveNix \" (this command creates a folder with the specified path)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CommandBlock { get; set; }
        
        /// <summary>
        /// A nonzero exit code throws before this is set, so when set it always holds "0".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the Command ExitCode as a String")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the Command Output Result ")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputResult { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Error")]
        [Description("Outputs the Command Output Error as a String")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputError { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the enum name as a string; when it is not Yes, nothing runs
            // and no outputs are set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string output = string.Empty;
                    string errors = string.Empty;
                    string cmds = string.Empty;

                    // At least one of the two sources must hold non-whitespace text; otherwise the
                    // catch block below handles the exception.
                    if(string.IsNullOrWhiteSpace(Command) && string.IsNullOrWhiteSpace(CommandBlock.Get(context)))
                    {
                        throw new Exception("Please enter the Command or CommandBlock to be executed");
                    }
                    
                    if(!string.IsNullOrWhiteSpace(Command))
                    {
                        HashSet<string> extVariables;
                        // This strips the $using prefixes and collects the referenced variable
                        // names, which the next call replaces with their current values from the
                        // context.
                        string updatedCommand = InlineScriptDialog.RemoveUsingPrefix(Command, out extVariables);
                        cmds = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, updatedCommand, extVariables);
                    }

                    // CommandBlock wins when both are set: with Command "dir" and CommandBlock
                    // "echo hi", "echo hi" runs.
                    string cmd = string.IsNullOrWhiteSpace(CommandBlock.Get(context)) ? cmds : CommandBlock.Get(context);
                    int cmdTimeout = Timeout.Get(context) * 1000;
                    
                    // /C makes cmd.exe run the text and then exit. Redirecting the streams
                    // requires UseShellExecute to be false.
                    Process process = Process.Start(new ProcessStartInfo("cmd.exe", "/C " + cmd)
                    {
                        CreateNoWindow = true,
                        UseShellExecute = false,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true
                    });

                    // Stderr is drained asynchronously while stdout is read synchronously, so
                    // neither pipe buffer fills up and stalls the child process.
                    Task<string> errorsTask = process.StandardError.ReadToEndAsync();
                    output = process.StandardOutput.ReadToEnd();
                    errors = errorsTask.Result;
                    
                    process.WaitForExit(cmdTimeout);


                    // The exit code is read before Close, which releases the process handle.
                    int exitCode = process.ExitCode;
                    process.Close();

                    // The exception carries the collected stderr text and is handled by the catch
                    // block below.
                    if (exitCode != 0)
                    {
                        throw new Exception("Command execution failed with ExitCode: " + exitCode + " Errormessage: " + errors);
                    }

                    Output.Set(context, exitCode.ToString());
                    OutputResult.Set(context, output);
                    OutputError.Set(context, errors);

                    // track outputs (if wanted)
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("OutputExitCode", exitCode.ToString(), context);
                        base.TrackData("Output", output, context);
                        base.TrackData("OutputError", errors, context);
                    }
                }
                catch (Exception ex)
                {
                    // Every failure is tracked twice: first the raw message, then the fuller
                    // message including inner exception details.
                    base.TrackData("", "Error: " + ex.Message, context);

                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", errMsg, context);

                    // Otherwise the exception is swallowed and the activity completes with its
                    // output arguments left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(errMsg); }
                }
            }
        }
    }
}
