/*
 * Workflow activity that runs a free-text script on the host behind a connection argument and
 * returns the command's text output. Execute takes the SshClient from the GaldalorConnection,
 * rewrites the script's $using references with two InlineScriptDialog helpers, runs the result as
 * a single command and both tracks and outputs its Result. ExpectSSH offers a separate interactive
 * path that drives a shell stream prompt by prompt.
 */
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("SSH Execute Script")]
    [CustomDescriptionAttribute("Executes galdalor script via SSH")]
    [ActivityTreePathAttribute("Flowster Solutions/Storage/Galdalor")]
    [ShowInToolbox(true)]

    [Designer(typeof(GetContactsDesigner))]
    public sealed class SSHScriptExecution : RALVIDORActivityBase
    {
        public SSHScriptExecution()
            : base()
        {

        }


        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection.The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> NaConnection { get; set; }

        /// <summary>
        /// Script is a plain string set at design time rather than an argument, so workflow values
        /// reach it only through the $using substitution in Execute.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Script")]
        [Description("Enter the galdalor script. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.SSH)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string Script { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the Galdalor script execution result")]
        [Browsable(true)]

        [ShowDropDown(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Opens an xterm shell stream, waits for the first text matching $ or &gt;, then writes
        /// each command and appends what Expect returns up to the next $ or &gt;; output that
        /// itself contains $ or &gt; ends a wait early, an empty array yields an empty string, and
        /// any exception stops the loop and returns what was gathered so far.
        /// </summary>
        public string ExpectSSH(SshClient sshClient, string login, string password, string[] commands)
        {
            string res = "";

            try
            {

                IDictionary<Renci.SshNet.Common.TerminalModes, uint> terminalModes = new Dictionary<Renci.SshNet.Common.TerminalModes, uint>();
                terminalModes.Add(Renci.SshNet.Common.TerminalModes.ECHO, 53);

                ShellStream shellStream = sshClient.CreateShellStream("xterm", 80, 24, 800, 600, 1024, terminalModes);

                // The first prompt is read but not added to the result; the first command's
                // capture overwrites it.
                string prompt = shellStream.Expect(new Regex(@"[$>]"));

                foreach (string command in commands)
                {
                    shellStream.WriteLine(command);
                    prompt = shellStream.Expect(new Regex(@"[$>]"));
                    res += prompt;
                }
            }
            catch
            {

            }

            return res;

        }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    SshClient sshClient = ((GaldalorConnection)NaConnection.Get(context)).SshClient;

                    HashSet<string> usingVariablesInScript;
                    // The set returned through the out parameter feeds
                    // ReplaceUsingVariablesWithValues, so the two calls must run in this order.
                    string scriptCode = InlineScriptDialog.RemoveUsingPrefix(this.Script, out usingVariablesInScript);
                    scriptCode = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, scriptCode, usingVariablesInScript);

                    // The whole substituted script goes out as one RunCommand call, not through a
                    // shell stream as in ExpectSSH.
                    SshCommand sshCommandExecution = sshClient.RunCommand(scriptCode);

                    // The result is tracked whatever TrackOutputs holds, unlike in ResizeQuota and
                    // ResizeVolumes.
                    TrackData("", sshCommandExecution.Result, context);
                    Output.Set(context, sshCommandExecution.Result);
                }
                catch (Exception ex)
                {
                    // On failure Output stays unset, and the rethrown exception keeps only the
                    // original message.
                    TrackData(ex.Message, "failed", context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(ex.Message);
                    }
                }
            }
        }
    }
}
