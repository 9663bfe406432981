/*
 * Runs a bash script or single command on a Unix host as a workflow activity and publishes the
 * text, the result code and a split list as outputs. Execute resolves the script text: inline
 * variables first, then $UsingPassword placeholders decrypted with TripleDES. It then decrypts the
 * login password and tries a Linux execution agent. If that path is not taken or throws, it opens
 * an SSH connection and runs the text in one of three ways: over a kept shell stream, as an ssh -t
 * call inside a fresh shell stream, or as a plain SSH command. ExpectSSH and SendCommand drive the
 * shell-stream modes by waiting for a prompt and reading lines until a read times out. Passwords
 * collected along the way are replaced in the text outputs by OutputReplaced, and Globals turns
 * UTF-16 key bytes into the SecureString that decryption takes.
 */
using RALVIDOR.Helpers.Cryptography;
#region Using Directives
using System;
using System.Activities;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.ComponentModel;

using System.Activities.Statements;




using System.IO;
using System.Collections.Generic;
using System.Threading;
using Renci.SshNet.Common;

using Renci.SshNet.Messages.Connection;
using System.Text.RegularExpressions;
using System.Linq;
using System.Text;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// Workflow activity; its behaviour is driven by the Yes/No strings KeepShellStream, EnableTTY
    /// and the base Enabled/StopOnError, each compared against the exact YesNo enum names.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("SSHscriptExecution")]
    [CustomDescriptionAttribute("Executes a SSH script")]
    [ActivityTreePathAttribute("Flowster Solutions/UNIX Server")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.SSH.Designers.SSHscriptExecDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class SSHscriptExec : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Pairs the joined text read from a shell with the stream itself, so a caller can store
        /// the stream and reuse it for later commands.
        /// </summary>
        public class ExpectedOutput
        {
            string _expected;
            Renci.SshNet.ShellStream _shellstream;
            public string ExpectedString { get { return _expected; } set { _expected = value; } }
            public Renci.SshNet.ShellStream ShellstreamOutput { get { return _shellstream; } set { _shellstream = value; } }
        }
        /// <summary>
        /// Instance-level password list that GetPasswords unions with the passwords found in the
        /// script.
        /// </summary>
        List<string> passwords = new List<string>();
        /// <summary>
        /// Defaults: no TTY, no kept shell, a 3-second console timeout (used as seconds by
        /// TimeSpan.FromSeconds), and history removal on.
        /// </summary>
        public SSHscriptExec()
        {
            EnableTTY = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString();
            KeepShellStream = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString();
            SSHTimeout = 3;
            RemoveFromHistory = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
        }

        #region Arguments

        /// <summary>
        /// Connection object handed to Helper.CheckPersistanceConnection; when null and an
        /// execution agent is available, the agent path is used instead of SSH.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection
        {
            get;
            set;
        }


        /// <summary>
        /// Sent to the execution agent together with the decrypted password; the SSH paths take the
        /// user from the connection object instead.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
          typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Holds encrypted text; Execute decrypts it with TripleDES only when PasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public string Password { get; set; }


        /// <summary>
        /// When it evaluates to non-null, its value is decrypted in place of Password.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
          typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }



        /// <summary>
        /// Seconds to wait for the prompt in ExpectSSH and for each line in SendCommand; it is read
        /// only on the shell-stream paths.
        /// </summary>
        [Description("Enter the SSH console response timeout. This option is required only if TTY or KeepShellStream are enabled")]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("SSH Console Response Timeout")]
        public InArgument<int> SSHTimeout
        {
            get;
            set;
        }




        /// <summary>
        /// Used only when Script is null or empty; its text is sent unchanged, without variable or
        /// password substitution.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Command")]
        [Description("Enter Command to be executed. For example: 'ls -l' (lists the content of a directory). In order to bypass terminal colors(codes) use 'ls -l --color=never'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SSHCommand
        {
            get;
            set;
        }



        /// <summary>
        /// Compiled as a regular expression in ExpectSSH, so regex metacharacters keep their regex
        /// meaning; a null value falls back to "#".
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Expected String")]
        [Description("Enter the teletype expected character e.g. #, $, etc (only if TTY or KeepShell is enabled)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Expected
        {
            get;
            set;
        }

        /// <summary>
        /// With "Yes", the kept-shell branch runs and the TTY and plain-command branches are both
        /// skipped, because each of them also requires this to be "No".
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("KeepShell")]
        [Description("Remembers shell commands executions. This parameter takes precedence over TTY option")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor),
          typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        public string KeepShellStream
        { get; set; }

        /// <summary>
        /// Read by ExecuteHistory, which lower-cases it before comparing with the YesNo.Yes name.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Remove From History")]
        [Description("Removes from history the command execution")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor),
          typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string RemoveFromHistory
        { get; set; }

        /// <summary>
        /// Only "Yes" or "No" select a branch; any other string, together with KeepShell "No",
        /// leaves no branch to run the script.
        /// </summary>
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Enable TTY")]
        [Description("Enables TTY (teletype) for SSH. This parameter will be ignored if KeepShell is enabled")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor),
          typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string EnableTTY
        { get; set; }




        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output Results List")]
        [Description("Outputs a list of results")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputList
        {
            get;
            set;
        }

        /// <summary>
        /// Passed unchanged to SSHUtils.GetListByString to build OutputList from the output text.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Split Separator")]
        [Description("Enter the separator used to split the script/comand result in Output Results List E.g. ',','.',':', etc.  By default is newline. E.g. printf 'hello\\r\\nworld\\r\\n\\'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> Separator
        {
            get;
            set;
        }

        #endregion

        #region Parameters
        /// <summary>
        /// Splits on each character of Environment.NewLine separately, limited to linesToRemove + 1
        /// pieces, and returns the last piece; e.g. "a\nb\nc" with 1 gives "b\nc". It returns null
        /// when the text has fewer lines than requested.
        /// </summary>
        public string DeleteLines(string s, int linesToRemove)
        {
            return s.Split(Environment.NewLine.ToCharArray(), linesToRemove + 1).Skip(linesToRemove).FirstOrDefault();
        }

        /// <summary>
        /// Runs commands through an interactive shell: it reuses keepShellStream when given,
        /// otherwise it opens a new one. For each command it waits for the Expected prompt and then
        /// collects the reply lines. The lines are joined with Environment.NewLine and returned
        /// with the stream. Any exception yields null.
        /// </summary>
        public ExpectedOutput ExpectSSH(Renci.SshNet.SshClient sshClient, Renci.SshNet.ShellStream keepShellStream,string login, string password, NativeActivityContext context, params string[] commands)
        {
            
            Renci.SshNet.ShellStream shellStream = null;

            try
            {
                // Terminal mode table handed to CreateShellStream together with the terminal size
                // settings.
                IDictionary<Renci.SshNet.Common.TerminalModes, uint> modes = new Dictionary<Renci.SshNet.Common.TerminalModes, uint>();
                modes.Add(Renci.SshNet.Common.TerminalModes.ECHO, 53);

                // Expected is evaluated on each Get call; a null value falls back to "#".
                string ExpectedValue = Expected.Get(context) != null ? Expected.Get(context) : "#";
       
                if (keepShellStream == null)
                {
                    // A new "dumb" terminal: 80 columns by 24 rows, 800x600 pixels, 1024-byte
                    // buffer.
                    shellStream = sshClient.CreateShellStream("dumb", 80, 24, 800, 600, 1024, modes);
                    // Consumes the login banner up to the first prompt match before anything is
                    // written to the stream.
                    shellStream.Expect(new Regex(ExpectedValue ?? ""), TimeSpan.FromSeconds(SSHTimeout.Get(context)));
                    // stty -echo turns off the remote terminal's echo, so typed commands are not
                    // read back as output lines; its own reply lines are discarded here.
                    SendCommand("stty -echo", shellStream,SSHTimeout.Get(context));
                }
                else
                {
                    // A kept stream is assumed to be already past login and echo setup, so neither
                    // step is repeated.
                    shellStream = keepShellStream;
                }

                List<string> expectedStringList = new List<string>();

                foreach (string command in commands)
                {
                        // Expect's return value is not checked, so the command is sent whether or
                        // not the prompt matched within the timeout.
                        shellStream.Expect(new Regex(ExpectedValue??""), TimeSpan.FromSeconds(SSHTimeout.Get(context)));
                    
                    expectedStringList.AddRange(SendCommand(command, shellStream, SSHTimeout.Get(context)));
                }

                ExpectedOutput expectedOutput = new ExpectedOutput();
                expectedOutput.ExpectedString = String.Join(Environment.NewLine, expectedStringList);
                expectedOutput.ShellstreamOutput = shellStream;
                
            return expectedOutput;
                
            }
            catch
            {
                
            }

            return null;
        }

        /// <summary>
        /// Writes cmd plus a newline to the shell, then collects lines until ReadLine returns null
        /// after timeout seconds with no complete line. Each call therefore lasts at least timeout
        /// seconds; e.g. with 3, it returns about 3 s after the last line arrives. Exceptions are
        /// written to the console, and the lines gathered so far are returned.
        /// </summary>
        public static List<string> SendCommand(string cmd, Renci.SshNet.ShellStream shellStream, int timeout)
        {
            List<string> response = new List<string>();
            try
            {
                StreamReader reader = new StreamReader(shellStream);
                StreamWriter writer = new StreamWriter(shellStream);
                // Without AutoFlush the command would stay in the writer's buffer and never reach
                // the remote shell.
                writer.AutoFlush = true;
                writer.WriteLine(cmd);


                String responseLine;

                while ((responseLine = shellStream.ReadLine(TimeSpan.FromSeconds(timeout))) != null)
                {
                    response.Add(responseLine);
                }

            }
            catch (System.Exception exp)
            {
                Console.WriteLine("exception: " + exp.ToString());
            }

            return response;
        }

        /// <summary>
        /// Replaces $UsingPassword:{name} placeholders in script using workflow data-context
        /// values. Only non-null string variables whose placeholder appears in the script are used.
        /// Each is decrypted, every occurrence is replaced, and the plaintext is returned for later
        /// masking. E.g. a variable GV_Pwd and the script "echo $UsingPassword:{GV_Pwd}" turn the
        /// script into "echo " followed by the decrypted value.
        /// </summary>
        List<string> GetValuedScript(NativeActivityContext context, ref string script)
        {
            List<string> passList = new List<string>();
            WorkflowDataContext dataContext = context.DataContext;

            foreach (System.ComponentModel.PropertyDescriptor descriptor in dataContext.GetProperties())
            {
                string name = descriptor.Name;

                object value = descriptor.GetValue(dataContext);

                if (value != null)
                {
                    if (value.GetType().Equals(typeof(string)))
                    {
                            string str = (string)value;
                        string key = "$UsingPassword:{" + name + "}";

                        if (script.Contains(key))
                        {


                            // Decrypted with the key built from Globals.lsb; a value that fails
                            // decryption throws out of this method.
                            str = Decrypt.TripleDES(str, Classes.Globals.GetString(Classes.Globals.lsb));
                            passList.Add(str);
                            script = script.Replace(key, str);

                        }
                        
                    }
                }

            }
            return passList;
        }

        /// <summary>
        /// Any exception from substitution is swallowed, leaving script as it was at that point.
        /// Union then merges the instance list with the found passwords and drops duplicates.
        /// </summary>
        List<string> GetPasswords(NativeActivityContext ctx, ref string script)
        {
            List<string> passList = new List<string>();
            try
            {
                passList = GetValuedScript(ctx, ref script);
            }
            catch
            {
                
            }
          
            return passwords.Union(passList).ToList<string>();
        }
        #endregion

        #region Properties

        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Script")]
        [Description("Enter the bash script. Use $using:variableName for external workflow variables / arguments or $UsingPassword:{GV_MyPassword} to use passwords or ${using:varname.propertyName[index]} when using properties and/or indexes. In order to bypass terminal colors(codes) use 'ls -l --color=never'. This parameter takes precedence over Command parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.SSH)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.InlineScriptEditor),
          typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Script
        {
            get;
            set;
        }



        #endregion

        #region HelperMethods
        /// <summary>
        /// Replaces every occurrence of each password with "*PASSWD*"; e.g. "pw=abc" with ["abc"]
        /// gives "pw=*PASSWD*". Null or whitespace-only text is returned unchanged.
        /// </summary>
        string OutputReplaced(List<string> passwords, string Output)
        {

            if (!String.IsNullOrWhiteSpace(Output))
            {
                foreach (string str in passwords)
                {
                    try
                    {
                        // string.Replace throws for a null or empty search value; the catch skips
                        // that entry and carries on with the rest.
                        Output = Output.Replace(str, "*PASSWD*");
                    }
                    catch
                    {

                    }
                }
            }

            return Output;
        }

        /// <summary>
        /// Runs `history` in its own command channel and scans its lines from the newest. It
        /// deletes the first entry whose second space-separated token equals password, then stops.
        /// E.g. the line "  42  abc" splits into ["42", "abc"] and, for password "abc", runs
        /// "history -d 42".
        /// </summary>
        private void ExecuteHistory(Renci.SshNet.SshClient client, string password)
        {

            if (RemoveFromHistory.ToLower() == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {

                IEnumerable<string> files = client.RunCommand("history").Result.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).AsEnumerable().Reverse();
                foreach (string file in files)
                {
                    string[] values = file.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    if (values.Count() > 1 && values[1].Equals(password))
                    {
                        client.RunCommand("history -d " + values[0]);
                        break;
                    }
                }
            }
        }
        #endregion

        #region Execute

        /// <summary>
        /// Does nothing unless Enabled is "Yes". Errors from any step land in the outer catch,
        /// which tracks them and rethrows only when StopOnError is "Yes"; otherwise outputs stay
        /// unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                List<string> passlist = new List<string>();
                try
                {
                    #region Check SSH Parameters
                    var scriptText = "";
                    // Both inputs empty is the only case rejected before any connection is made.
                    if (String.IsNullOrEmpty(Script) &&
                   String.IsNullOrEmpty(SSHCommand.Get(context)))
                    {
                        throw new Exception("Please complete script or command parameter");
                    }

                    if (!String.IsNullOrEmpty(Script))
                    {
                        // Script wins over SSHCommand: the inline-script helpers first process
                        // $using prefixes and variable values, and only then are password
                        // placeholders substituted.
                        scriptText = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs.InlineScriptDialog.RemoveUsingPrefix(
                           Script, out var scriptCommonVars, false);
                        scriptText = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs.InlineScriptDialog.ReplaceUsingVariablesWithValues(
                        context, scriptText, scriptCommonVars, false);


                        try
                        {
                            passlist = GetPasswords(context, ref scriptText);
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(SSHCommand.Get(context)))
                        {
                            scriptText = SSHCommand.Get(context);
                        }
                    }

                    #endregion


                    string pass = "";
                    // A non-null binding replaces the designer-entered Password; either value must
                    // be TripleDES ciphertext for the lsb key.
                    if (PasswordBinding.Get(context) == null)
                    {
                        pass = Decrypt.TripleDES(Password, Classes.Globals.GetString(Classes.Globals.lsb));
                    }
                    else
                    {
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), Classes.Globals.GetString(Classes.Globals.lsb));

                    }

                 
          try
          {
                    // The agent path is taken only when an agent connection is reported and no
                    // InputConnection is bound. It returns early with result code 0, and any
                    // exception here is swallowed, so execution falls through to SSH.
                    if (ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)
                    {
                        string resultString = ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.Run(scriptText, Username.Get(context), pass);


                        Output.Set(context, OutputReplaced(passlist, resultString));
                        OutputResultCode.Set(context, 0);

                        // The split list uses the raw agent result, while Output holds the masked
                        // text.
                        OutputList.Set(context, ActivityLibrary.SSHCommands.Classes.SSHUtils.GetListByString(resultString, Separator.Get(context)));

                        if(TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && resultString!=null)
                        {
                            TrackData("Output", OutputReplaced(passlist, resultString), context);
                            TrackData("Output Result Code", "0", context);

                        }

                        return;
                    }
          }
          catch
          {

          }

                    // From here an SSH connection is required; it is closed at the end only when
                    // no exception has been thrown before then.
                    var connection = ActivityLibrary.SSHCommands.Classes.Helper.CheckPersistanceConnection(InputConnection.Get(context));
                    var client = connection.SshClient;

                    if (KeepShellStream == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        var conn = connection;
                        // The connection's password is added to the mask list so it does not
                        // appear in outputs.
                        string key = conn.Password;
                        passlist.Add(key);

                        var shellStream2 = conn.KeepShellStream;
                        // The whole script is sent as one command over the connection's stored
                        // stream, or over a new one when none is stored yet.
                        var r = ExpectSSH(client, shellStream2, connection.User, connection.Password, context, scriptText);

                        // For connections that are not PersistanceConnection, the returned stream
                        // is stored on the connection object so it can be reused.
                        if (!(InputConnection.Get(context) is ActivityLibrary.SSHCommands.Classes.PersistanceConnection))
                        {
                            conn.KeepShellStream = r.ShellstreamOutput;
                        }
                        string output = r.ExpectedString;

                        if (output != null && output != "")
                        {
                            Output.Set(context, OutputReplaced(passlist, output));
                            OutputResultCode.Set(context, 0);

                            OutputList.Set(context, ActivityLibrary.SSHCommands.Classes.SSHUtils.GetListByString(OutputReplaced(passlist, output), Separator.Get(context)));
                        }
                        else
                        {
                            // Empty or null shell text is reported as result code -1; no real exit
                            // status is read in this mode.
                            OutputResultCode.Set(context, -1);
                        }

                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {

                            TrackData("Shell Output", OutputReplaced(passlist, output), context);
                            // Tracked under the "Output" label, but this value is the result code.
                            TrackData("Output", OutputResultCode.Get(context).ToString(), context);
                        }
                    }

                    if (EnableTTY == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (KeepShellStream == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString())
                        {
                            // Wraps the script as `ssh -t user@host 'script'`, so the remote host
                            // opens a second session with a TTY from inside the shell stream.
                            string strCommand = @"ssh -t {0}@{1} '{2}'";
                            strCommand = string.Format(strCommand, connection.User, client.ConnectionInfo.Host, scriptText);

                            // A null stream makes ExpectSSH open and prepare a fresh shell.
                            string output = ExpectSSH(client,null, connection.User,
                            connection.Password, context, strCommand).ExpectedString;

                            string key = connection.Password;
                            passlist.Add(key);

                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && output != null)
                            {
                                TrackData("Output", OutputReplaced(passlist, output), context);
                                TrackData("Output", "0", context);
                            }
                            if (output != null && output != "")
                            {
                                Output.Set(context, OutputReplaced(passlist, output));
                                OutputResultCode.Set(context, 0);
                                OutputList.Set(context, ActivityLibrary.SSHCommands.Classes.SSHUtils.GetListByString(OutputReplaced(passlist, output), Separator.Get(context)));
                            }
                            else
                            {
                                OutputResultCode.Set(context, -1);
                            }

                        }


                    }
                    // Plain mode: a single SSH command channel; no prompt matching and no timeout
                    // value are involved.
                    if (EnableTTY == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString())
                    {
                        if (KeepShellStream == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString())
                        {

                            string key = connection.Password;
                            passlist.Add(key);

                            // Result holds the command's standard output and ExitStatus its exit
                            // code, both available after Execute returns.
                            var output = client.CreateCommand(scriptText);

                            output.Execute();
                            if (output != null)
                            {
                                Output.Set(context, OutputReplaced(passlist, output.Result));
                                OutputResultCode.Set(context, output.ExitStatus);

                                OutputList.Set(context, ActivityLibrary.SSHCommands.Classes.SSHUtils.GetListByString(OutputReplaced(passlist, output.Result), Separator.Get(context)));

                            }

                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && output != null)
                            {

                                TrackData("Output", OutputReplaced(passlist, output.Result), context);
                                TrackData("Output", output.ExitStatus.ToString(), context);
                            }
                        }


                    }

                    // Both the bound input and the resolved connection are passed so
                    // Helper.CloseConnection can decide what to close.
                    ActivityLibrary.SSHCommands.Classes.Helper.CloseConnection(InputConnection.Get(context), connection);
                }
                catch (System.Exception exc)
                {
                    TrackData("", "Error: " + exc.Message, context);

                    string msg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    // Adds the full inner exception text, stack trace included, when one is
                    // present.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {

                        msg = msg + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", msg, context);
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {

                        throw new Exception(msg);
                    }
                }
            }
        }
        #endregion
    }

    namespace Classes
    {
        internal static class Globals
        {
            /// <summary>
            /// Reinterprets the bytes as UTF-16 code units, two bytes per char, and appends them to
            /// a SecureString. Bytes from Encoding.Unicode.GetBytes therefore rebuild the same
            /// characters. An odd length makes BlockCopy throw, because the char array holds one
            /// byte fewer than it copies.
            /// </summary>
            internal static System.Security.SecureString GetString(byte[] bytes)
            {
                char[] values = new char[bytes.Length / 2];
                System.Buffer.BlockCopy(bytes, 0, values, 0, bytes.Length);
                System.Security.SecureString secureString = new System.Security.SecureString();

                foreach (char c in values)
                {
                    secureString.AppendChar(c);
                }
                return secureString;
            }
            /// <summary>
            /// Passed through GetString as the TripleDES decryption secret: the placeholder key the
            /// designer's PasswordDialog (RALVIDOR.Globals) encrypts with.
            /// </summary>
            internal static readonly byte[] lsb = System.Text.Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
            internal static readonly byte[] msb = System.Text.Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");
        }
    }
}
