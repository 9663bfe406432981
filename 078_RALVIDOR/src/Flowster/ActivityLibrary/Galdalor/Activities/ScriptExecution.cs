/*
 * Runs a user-written, multi-line script through an interactive shell on the connection's SSH
 * client. Execute first replaces $using references with workflow values through
 * InlineScriptDialog, then splits the script into lines. ExpectSSH sends one line at a time and
 * waits for a prompt character before sending the next. The collected text is always tracked and
 * set to Output. Errors are tracked as "failed" and rethrown, with the message only, when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using Renci.SshNet;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Xaml;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Execute Script")]
    [CustomDescription("Executes galdalor script")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetContactsDesigner))]
    public sealed class ScriptExecution : RALVIDORActivityBase
    {
        #region Constructors
        public ScriptExecution()
        {
        }
        #endregion

        #region Instance Properties

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection.The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> NaConnection { get; set; }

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
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Opens a new shell stream on each call. It waits for the first '$' or '&gt;' before
        /// writing anything, then appends whatever each command printed up to the next such
        /// character. Any exception is swallowed and the text gathered so far is returned. For
        /// example, a failure on the third command returns the output of the first two. An empty
        /// commands array returns an empty result.
        /// </summary>
        public string ExpectSSH(SshClient sshClient, string login, string password, string[] commands)
        {
            string resultData = "";
            try
            {
                IDictionary<Renci.SshNet.Common.TerminalModes, uint> termkvp =
    new Dictionary<Renci.SshNet.Common.TerminalModes, uint>();
                termkvp.Add(Renci.SshNet.Common.TerminalModes.ECHO, 53);

                // Per SSH.NET, the arguments are the terminal name, 80 columns by 24 rows, an 800
                // by 600 pixel size, a 1024-byte buffer and the terminal modes above.
                ShellStream stream = sshClient.CreateShellStream("xterm", 80, 24, 800, 600, 1024, termkvp);

                var loginResult = stream.Expect(new Regex(@"[$>]"));

                foreach (var command in commands)
                {
                    stream.WriteLine(command);
                    // The pattern matches a single '$' or '>' anywhere in the stream. Output that
                    // contains either character ends this wait early, and the rest of it is read
                    // as part of the next command's result.
                    var commandResult = stream.Expect(new Regex(@"[$>]"));
                    resultData = resultData + commandResult;
                }
            }
            catch { }


            return resultData;
        }
        #endregion

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNo.Yes.ToString())
            {
                try
                {

                    // The cast to GaldalorConnection throws for any other object type. The outer
                    // catch handles that failure.
                    var sshClient = ((GaldalorConnection)NaConnection.Get(context)).SshClient;
                    var pass = ((GaldalorConnection)NaConnection.Get(context)).Password;

                    // Determine the using variables from the script
                    HashSet<string> neededVariables;

                    string script = InlineScriptDialog.RemoveUsingPrefix(Script, out neededVariables);

                    // Replace vars with variables values
                    script = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, script, neededVariables);

                    // Splitting on "\n" alone leaves a trailing "\r" on lines of a CRLF script.
                    // Blank lines are dropped, so no empty command is written to the shell.
                    var sshOutput = ExpectSSH(sshClient, sshClient.ConnectionInfo.Username, pass, (script).Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));



                    // The output is tracked whatever the TrackOutputs setting is.
                    TrackData("", sshOutput, context);
                    Output.Set(context, sshOutput);
                }
                catch (Exception e)
                {
                    TrackData(e.Message, "failed", context);
                    if (this.StopOnError == YesNo.Yes.ToString())
                    {
                        // Only the message is passed on. The original exception type and stack
                        // trace are not kept.
                        throw new Exception(e.Message);
                    }
                }
            }
        }
        #endregion
    }
}
