/*
 * Runs a bash script or a single command on a Unix host over an SSH connection supplied through
 * InputConnection, and publishes the console text, a result code and a split list as outputs.
 * Execute builds the final script by putting in workflow values and $UsingPassword:{name}
 * placeholders, creates a bookmark, and does the SSH work inside the lambda given to
 * BookmarkThread. That lambda writes outputs through the bookmark and resumes it in a finally
 * block. The KeepShell and Enable TTY Yes/No strings pick one of three paths: a shell stream kept
 * on the connection, an 'ssh -t' call in a fresh shell stream, or a plain SshCommand with its exit
 * status. Both shell paths go through ExpectSSH, which passes each command to SendCommand to write
 * it to the ShellStream and collect the reply lines. Known passwords are masked as *PASSWD* in the
 * output text and list before they are set or tracked.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Sftp;
using System;
using System.Activities;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Validation;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// Execute commands through SSH in a Unix machine
    /// </summary>
    /// <remarks>
    /// Alternatively, activity can become idle, whether TrackData are enabled. In this case, execution status will be logged through the workflow tracking feature
    /// </remarks>

    [Designer(typeof(SSHscriptExecDesigner))]
    [CustomDescription("Executes a SSH script")]
    [ShowInToolbox(true)]
    [DisplayName("SSHscriptExecutionV2")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    public sealed class SSHscriptExecV2 : RALVIDORActivityBase
    {
        /// <summary>
        /// Instance-level password list; GetPasswords returns its union with the passwords
        /// decrypted from the script's placeholders, so both sets are masked in outputs.
        /// </summary>
        List<string> passwords = new List<string>();
        /// <summary>
        /// Sets designer defaults. Idle is enabled, TTY and KeepShell are off, the response timeout
        /// is 3 seconds and history removal is on.
        /// </summary>
        public SSHscriptExecV2()
            : base()
        {
            //plugin type has idle enabled by default
            _CanInduceIdle = true;

            // Yes/No options are stored as the enum member names and later compared with ==
            // against YesNo.Yes/No.ToString(), so those checks are case-sensitive
            // (RemoveFromHistory alone is lowercased before comparing).
            this.EnableTTY = YesNoEditor.YesNo.No.ToString();
            this.KeepShellStream = YesNoEditor.YesNo.No.ToString();
            // InArgument<int> converts implicitly from the constant, so the default timeout is 3
            // seconds.
            this.SSHTimeout = 3;
            this.RemoveFromHistory = YesNoEditor.YesNo.Yes.ToString();

        }

        #region Properties


        /// <summary>
        /// Untyped connection object; Execute passes it to Helper.CheckPersistanceConnection to get
        /// a LinuxConnection, and later hands it to Helper.CloseConnection together with that
        /// connection.
        /// </summary>
        [Category("Parameters"), DisplayName("Input"), Description("SSH connection"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }

        /// <summary>
        /// Enter Unix machine username.
        /// </summary>
        /// <value>The user.</value>
        [Description("Enter Unix machine username.")]
        [Category("Parameters"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        DisplayName("Agent Username"),
        ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }
        /// <summary>
        /// Enter the password for the Unix machine username provided
        /// </summary>
        /// <value>The password.</value>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters"),
        Browsable(true),
        DisplayName("Agent Password"),
        Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)
        /// </summary>
        /// <value>The password binding.</value>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters"),
        Browsable(true),
        DisplayName("Agent Password Binding"),
        ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Enter the SSH console response timeout. Set 0 for infinity, if an expected string is set. It will automatically interpret as 1, if not expected string is set to prevent infinity loops.
        /// </summary>
        /// <remarks>Timeout, Set 0 for infinity, if an expected string is set. It will automatically interpret as 1, if not expected string is set to prevent infinity loops</remarks>
        [DefaultValue(""),
        Category("Parameters"),
        RequiredArgument,
        DisplayName("SSH Console Response Timeout"),
        Description("Enter the SSH console response timeout. Set 0 for infinity, if an expected string is set. It will automatically interpret as 1, if not expected string is set to prevent infinity loops. This option is required only if TTY or KeepShellStream are enabled"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Enter the expected SSH console response text. The activity will wait till was returned on the console or till the timeout is reached.
        /// </summary>
        /// <value>The SSH expected text.</value>
        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("SSH Keepshell Response String"),
        Description("Enter the expected SSH console response text. The activity will wait till was returned on the console or till the timeout is reached. This option is required only if TTY or KeepShellStream are enabled"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SSHExpectedText { get; set; }

        /// <summary>
        /// Enter Command to be executed. For example: 'ls -l' (lists the content of a directory). In order to bypass terminal colors(codes) use 'ls -l --color=never'
        /// </summary>
        /// <value>The SSH command.</value>
        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("Command"),
        Description("Enter Command to be executed. For example: 'ls -l' (lists the content of a directory). In order to bypass terminal colors(codes) use 'ls -l --color=never'"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SSHCommand { get; set; }

        /// <summary>
        /// Enter the bash script. Use $using:variableName for external workflow variables / arguments or $UsingPassword:{GV_MyPassword} to use passwords or ${using:varname.propertyName[index]} when using properties and/or indexes. In order to bypass terminal colors(codes) use 'ls -l --color=never'. This parameter takes precedence over Command parameter
        /// </summary>
        /// <value>The script.</value>
        [DefaultValue(""),
        Category("Parameters"),
        RequiredArgument,
        DisplayName("Script"),
        Description("Enter the bash script. Use $using:variableName for external workflow variables / arguments or $UsingPassword:{GV_MyPassword} to use passwords or ${using:varname.propertyName[index]} when using properties and/or indexes. In order to bypass terminal colors(codes) use 'ls -l --color=never'. This parameter takes precedence over Command parameter"),
        Browsable(true),
        ShowDropDown(true),
        ScriptType(RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ScriptTypeAttribute.ScriptTypes.SSH),
        Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string Script { get; set; }

        /// <summary>
        /// Enter the teletype expected character e.g. #, $, etc (only if TTY or KeepShell is enabled)
        /// </summary>
        /// <value>The expected TTY string.</value>
        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("Expected TTY String"),
        Description("Enter the teletype expected character e.g. #, $, etc (only if TTY or KeepShell is enabled)"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Expected { get; set; }

        /// <summary>
        /// Remembers shell commands executions. This parameter takes precedence over TTY option
        /// </summary>
        /// <value>The keep shell option.</value>
        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("KeepShell"),
        Description("Remembers shell commands executions. This parameter takes precedence over TTY option"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string KeepShellStream { get; set; }

        /// <summary>
        /// Removes from history the command execution
        /// </summary>
        /// <value>The remove from history option.</value>
        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("Remove From History"),
        Description("Removes from history the command execution"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string RemoveFromHistory { get; set; }

        /// <summary>
        /// Enables TTY (teletype) for SSH. This parameter will be ignored if KeepShell is enabled
        /// </summary>
        /// <value>The TTY option.</value>
        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("Enable TTY"),
        Description("Enables TTY (teletype) for SSH. This parameter will be ignored if KeepShell is enabled"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string EnableTTY { get; set; }

        /// <summary>
        /// Output of SSH command execution
        /// </summary>
        /// <value>The SSH output.</value>
        [
        Category("Read-Only Output"),
        DisplayName("Output"),
        Description("Output of SSH command execution"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        ShowDropDown(true),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Outputs the execution's result code
        /// </summary>
        /// <value>The output result code.</value>
        [Category("Read-Only Output"),
         DisplayName("Output Result Code"),
         Description("Outputs the execution's result code"),
         Browsable(true),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
         ShowDropDown(true),
         Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }

        /// <summary>
        /// Outputs a list of results
        /// </summary>
        /// <value>The script result list</value>
        [Category("Read-Only Output"),
         DisplayName("Output Results List"),
         Description("Outputs a list of results"),
         Browsable(true),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
         ShowDropDown(true),
         Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputList { get; set; }

        /// <summary>
        /// Enter the separator used to split the script/comand result in Output Results List E.g. ',','.',':', etc.  By default is newline / vbLf. E.g. printf 'hello\\r\\nworld\\r\\n\\'
        /// </summary>
        [Category("Parameters"),
        DisplayName("Split Separator"),
        Description("Enter the separator used to split the script/comand result in Output Results List E.g. ',','.',':', etc.  By default is newline / vbLf. E.g. printf 'hello\\r\\nworld\\r\\n\\'"),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Separator { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Delete some lines
        /// </summary>
        /// <param name="s">string</param>
        /// <param name="linesToRemove">linesToRemove</param>
        /// <returns>string</returns>
        public string DeleteLines(string s, int linesToRemove)
        {
            // Each character of Environment.NewLine is a separate separator, and the count of
            // linesToRemove + 1 leaves the rest of the string unsplit in the last piece, which
            // Skip then returns. With "\r\n" as newline, DeleteLines("a\r\nb", 1) splits at the
            // '\r' only and returns "\nb". If there are too few pieces, FirstOrDefault gives null.
            return s.Split(Environment.NewLine.ToCharArray(), linesToRemove + 1).Skip(linesToRemove).FirstOrDefault();
        }

        /// <summary>
        /// Runs commands at SSH command line, and expects a continuation string at the return
        /// </summary>
        /// <param name="sshClient">SSH client</param>
        /// <param name="keepShellStream">Shell stream to reuse, or null to create a new one</param>
        /// <param name="login">Login</param>
        /// <param name="password">Password</param>
        /// <param name="expected">Expected SSH response</param>
        /// <param name="sshTimeout">SSH response timeout</param>
        /// <param name="expectedText">Continuation string</param>
        /// <param name="commands">Commands to be executed</param>
        /// <returns>Responses, as received by the SSH console, and the shell stream used</returns>
        public ExpectedOutput ExpectSSH(SshClient sshClient, ShellStream keepShellStream, string login, string password, string expected, int sshTimeout, string expectedText, params string[] commands)
        {

            // Declared before the try so it can hold either a newly opened stream or the caller's
            // kept one.
            ShellStream shellStream = null;

            // Any exception in this block is swallowed and the method falls through to return
            // null.
            try
            {
                // Terminal modes sent with the shell request; only the ECHO entry is set.
                IDictionary<Renci.SshNet.Common.TerminalModes, uint> modes = new Dictionary<Renci.SshNet.Common.TerminalModes, uint>();
                modes.Add(Renci.SshNet.Common.TerminalModes.ECHO, 53);
                // A null stream means no shell is kept yet, so a new one is opened; otherwise the
                // kept stream is reused and the remote shell keeps its state from earlier runs.
                if (keepShellStream == null)
                {
                    // SSH.NET parameters: terminal name "dumb", 80 columns by 24 rows, 800 by 600
                    // pixels, and a 1024-byte buffer.
                    shellStream = sshClient.CreateShellStream("dumb", 80, 24, 800, 600, 1024, modes);

                    string stty1 = "stty -echo";
                    // Turns off remote echo so later commands are not read back as output lines.
                    // getStream true reads until a 2-second read gets nothing, which drains the
                    // banner and prompt before the real commands are sent.
                    SendCommand(stty1, shellStream, sshTimeout, true);

                }
                else
                {
                    // A reused stream gets no stty call; it keeps the echo setting from when it
                    // was created.
                    shellStream = keepShellStream;
                }

                List<string> outputCommands = new List<string>();

                foreach (var cmd in commands)
                {
                    // Commands run one after another in the same shell, and their lines are
                    // appended in order; each call waits according to sshTimeout and expectedText.
                    outputCommands.AddRange(SendCommand(cmd, shellStream,sshTimeout,false,expectedText));

                }

                // Lines are joined with Environment.NewLine. The stream is returned so the caller
                // can store it on the connection for the next run.
                return new ExpectedOutput
                {
                    ExpectedString = string.Join(Environment.NewLine, outputCommands),
                    ShellstreamOutput = shellStream
                };
            }
            catch 
            {
            }

            // Reached only when the try block threw; callers get null instead of an
            // ExpectedOutput.
            return null;

        }

        /// <summary>
        /// Send command by stream
        /// </summary>
        /// <param name="cmd">The comand</param>
        /// <param name="shellStream">The current shell stream</param>
        /// <param name="timeout">timeout in seconds for receiving the response (specify 0 or a negative number to disable timeout).</param>
        /// <param name="getStream">read the whole response with a short timeout</param>
        /// <param name="expectedText">expected text during communication</param>
        /// <returns>List of received lines</returns>
        public static List<string> SendCommand(string cmd, ShellStream shellStream, int timeout, bool getStream = false, string expectedText = "")
        {
            // Collected reply lines. They are returned even when an exception cuts reading short,
            // so a partial reply is possible.
            List<string> output = new List<string>();

            try
            {

                // Loop flag used only by the expected-text branch with timeout 0.
                Boolean isSendingStream = true;

                StreamReader readerSteam = new StreamReader(shellStream);
                // The writer wraps the ShellStream directly and is not disposed, since disposing a
                // StreamWriter also closes the stream under it.
                StreamWriter writerStream = new StreamWriter(shellStream);
                // AutoFlush pushes each write to the stream at once, so the command leaves without
                // an explicit Flush.
                writerStream.AutoFlush = true;

                // WriteLine appends the writer's newline, which ends the command line for the
                // remote shell.
                writerStream.WriteLine(cmd);



                string line;

                if (getStream == true)
                {

                    // ShellStream.ReadLine(TimeSpan) returns null when no line arrives in time, so
                    // this loop stops after the first 2-second quiet gap.
                    while ((line = shellStream.ReadLine(TimeSpan.FromSeconds(2))) != null)
                    { //continuously read response async (2 seconds response timeout)
                        output.Add(line);
                    }

                }
                else
                {

                    // No expected text: replies are collected for a fixed time, or until a quiet
                    // gap when timeout is 0 or less.
                    if (
                        (String.IsNullOrEmpty(expectedText) == true) &&
                        (getStream == false)
                        )
                    {

                        // Deadline loop. Each pass waits up to 2 s for a line and sleeps 1 s when
                        // none comes, so the end can overrun. For the default timeout of 3 and a
                        // silent command, one 2 s read plus a 1 s sleep reaches the deadline and
                        // the loop stops after about 3 s.
                        if (timeout > 0)
                        {

                            DateTime end = DateTime.Now;
                            //wait and collect anything until timeout is reached
                            DateTime end1 = DateTime.Now.AddSeconds(timeout);
                            // Compare > 0 means the deadline end1 is still later than the
                            // last-sampled time end.
                            while (DateTime.Compare(end1, end) > 0)
                            {

                                string sline = shellStream.ReadLine(TimeSpan.FromSeconds(2));

                                if (sline == null)
                                {
                                    // The pause after an empty read keeps the loop from spinning
                                    // while the remote side is quiet.
                                    System.Threading.Thread.Sleep(1000);
                                }
                                else
                                {
                                    output.Add(sline);
                                }


                                // Refreshing end after every pass is what lets the deadline check
                                // ever fail.
                                end = DateTime.Now;

                            }

                        }
                        else
                        {
                            //timeout is 0 - infinite until no more line (not recommended unless you know what you are doing)
                            while ((line = shellStream.ReadLine(TimeSpan.FromSeconds(1))) != null)
                            {
                                // Timeout of 0 or less with no expected text: lines are kept until
                                // a 1-second ReadLine returns null, so any pause in the output
                                // ends the read.
                                output.Add(line);
                            }
                        }

                    }

                    // Expected text given: reading stops as soon as a line contains it, and the
                    // matching line is kept in the output.
                    if (
                        (String.IsNullOrEmpty(expectedText) == false) &&
                        (getStream == false)
                        )
                    {


                        // With timeout 0 there is no deadline. The loop ends only when a line
                        // contains expectedText or the stream throws.
                        if (timeout == 0)
                        {

                            while (isSendingStream == true)
                            {

                                // ReadLine without a timeout waits for a full line; a null result
                                // leads to a 100 ms pause before trying again.
                                string sline = shellStream.ReadLine();

                                if (sline == null)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    continue;
                                }

                                output.Add(sline);

                                // Substring match, case-sensitive. For example, "$" matches any
                                // line ending in a "$" prompt.
                                if (sline.Contains(expectedText))
                                {

                                    isSendingStream = false;

                                    break;

                                }

                            }

                        }
                        else
                        {

                            // Timeout above 0 with expected text: the same deadline loop as above,
                            // but each ReadLine itself may wait the full timeout. With timeout 3
                            // and a silent stream, one 3 s read plus a 1 s sleep ends the loop
                            // after about 4 s.
                            DateTime end = DateTime.Now;//timeout
                            //wait and collect anything until timeout is reached
                            DateTime end1 = DateTime.Now.AddSeconds(timeout);


                            // Never set to false in this branch; the loop ends by the deadline or
                            // by the early return below.
                            isSendingStream = true;

                            while (isSendingStream == true && (DateTime.Compare(end1, end) > 0))
                            {

                                string sline = shellStream.ReadLine(TimeSpan.FromSeconds(timeout));

                                if (sline == null)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                }
                                else
                                {
                                    output.Add(sline);

                                    if (sline.Contains(expectedText))
                                    {

                                        // Returns as soon as the match arrives, without waiting
                                        // for the deadline.
                                        return output;

                                    }
                                }

                                end = DateTime.Now;

                            }


                        }

                    }

                }

            }
            catch (Exception ex)
            {
                // Errors are written to the console and not rethrown; the caller gets the lines
                // read so far.
                Console.WriteLine(@"exception: " + ex.ToString());
            }

            return output;

        }

        /// <summary>
        /// Get values from Script control
        /// </summary>
        /// <param name="context">A NativeActivityContext</param>
        /// <param name="script">Script as ref</param>
        /// <returns>List of string</returns>
        List<string> GetValuedScript(NativeActivityContext context, ref string script)
        {
            // Receives the decrypted value of each password placeholder found, so they can be
            // masked in outputs later.
            var output = new List<string>();

            // The data context exposes the workflow variables and arguments in scope as property
            // descriptors.
            WorkflowDataContext dataContext = context.DataContext;

            //get workflow properties
            foreach (PropertyDescriptor propertyDescriptor in dataContext.GetProperties())
            {
                //get propert name
                string propName = propertyDescriptor.Name;

                // The value is read through the descriptor against the data context; null values
                // are skipped.
                var opArgValue = propertyDescriptor.GetValue(dataContext);

                //check null
                if (opArgValue == null)
                    continue;

                //check only scring argument
                if (
                    opArgValue.GetType().Equals(typeof(string)))
                {
                    //load data
                    string _Value = (string)opArgValue;

                    // Placeholder built from the variable name: a variable GV_MyPassword matches
                    // the text "$UsingPassword:{GV_MyPassword}". Only exact string-typed values
                    // get here.
                    var matchingScriptVar = "$UsingPassword:{" + propName + "}";

                    if (script.Contains(matchingScriptVar))
                    {
                        //decrypt
                        _Value = Decrypt.TripleDES(_Value, Classes.Globals.GetString(Classes.Globals.lsb));
                        // The plaintext is kept for masking, and Replace then writes it into the
                        // script at every occurrence of the placeholder.
                        output.Add(_Value);

                        //embed the new value into script
                        script = script.Replace(matchingScriptVar, _Value);

                    }

                }
            }

            // Holds one entry per string variable whose placeholder appeared in the script; empty
            // when none did.
            return output;
        }

        /// <summary>
        /// Because script is passed by ref, any placeholders replaced before an exception stay
        /// replaced in the caller's script. The swallowed error only leaves linkedPasswords empty.
        /// </summary>
        List<string> GetPasswords(NativeActivityContext ctx, ref string script)
        {
            var linkedPasswords = new List<string>();

            try
            {
                linkedPasswords = GetValuedScript(ctx, ref script);
            }
            catch
            {

            }

            // Union drops duplicates and keeps order, with field entries first.
            return passwords.Union(linkedPasswords).ToList();
        }

        /// <summary>
        /// Masks each password with *PASSWD*. Null or whitespace output is returned unchanged.
        /// Example: passwords ["s3cret"] turn "pw=s3cret" into "pw=*PASSWD*".
        /// </summary>
        string OutputReplaced(List<string> passwords, string Output)
        {

            if (String.IsNullOrWhiteSpace(Output) == false)
            {
                foreach (var passwd in passwords)
                {
                    try
                    {
                        // string.Replace throws on a null or empty search value, so each replace
                        // is guarded on its own and one empty entry does not stop the others.
                        // Order matters when one password contains another.
                        Output = Output.Replace(passwd, "*PASSWD*");

                    }
                    catch
                    {

                    }
                }
            }

            return Output;

        }

        /// <summary>
        /// Deletes the newest remote history entry whose first word equals the password, only when
        /// RemoveFromHistory is Yes in any letter case.
        /// </summary>
        void ExecuteHistory(SshClient client, string password)
        {

            if (RemoveFromHistory.ToLower() == YesNoEditor.YesNo.Yes.ToString().ToLower())
            {
                // RunCommand runs "history" in its own exec channel and returns its standard
                // output.
                var historyString = client.RunCommand("history").Result;

                // Lines are walked newest first, so the most recent match is the one removed.
                foreach (var histLine in historyString.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).AsEnumerable().Reverse())
                {

                    var parts = histLine.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    // parts[0] is the entry number and parts[1] the first word of the command. For
                    // "  12  s3cret", parts are ["12","s3cret"], and the command sent is "history
                    // -d 12".
                    if (parts.Count() > 1 && parts[1].Equals(password))
                    {
                        client.RunCommand("history -d " + parts[0]);
                        break;
                    }

                }
            }
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than "Yes" skips the activity entirely, and no outputs are set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // All arguments are read here on the workflow thread, since the
                // NativeActivityContext is only valid during Execute and cannot be used inside the
                // bookmark lambda.
                string SSHCommandValue = SSHCommand.Get(context);

                string PasswordBindingValue = PasswordBinding.Get(context);

                string ExpectedValue = Expected.Get(context);

                string SSHExpectedTextValue = SSHExpectedText.Get(context);

                int SSHTimeoutValue = SSHTimeout.Get(context);

                string separator = Separator.Get(context);

                object InputConnectionValue = InputConnection.Get(context);

                // Script is a plain string property, so this is the raw text with its $using and
                // $UsingPassword markers still in place.
                string scriptValue = Script;

                // Captured by the bookmark lambda. It gathers the script passwords and the
                // connection password so all of them are masked in outputs.
                List<string> resultingPasswds = new List<string>();

                try
                {
                    // Raised here and handled by the outer catch below, which tracks it and
                    // rethrows only when StopOnError is Yes.
                    if (String.IsNullOrEmpty(scriptValue) == true && String.IsNullOrEmpty(SSHCommandValue))
                    {
                        throw new Exception("Please complete script or command parameter");
                    }

                    var scriptExecuted = "";

                    // A non-empty script takes precedence over the command parameter.
                    if (String.IsNullOrEmpty(scriptValue) == false)
                    {

                        HashSet<string> varsUsed;
                        // The names gathered in varsUsed by the first call are the ones the second
                        // call resolves against the context.
                        scriptExecuted = InlineScriptDialog.RemoveUsingPrefix(scriptValue, out varsUsed, false);
                        scriptExecuted = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, scriptExecuted, varsUsed, false);

                        try
                        {
                            // Password placeholders are handled after the $using markers; a
                            // failure here leaves resultingPasswds empty and execution goes on.
                            resultingPasswds = GetPasswords(context, ref scriptExecuted);
                        }
                        catch
                        {

                        }

                    }
                    else
                    {
                        if (String.IsNullOrEmpty(SSHCommandValue) == false)
                        {
                            // A command is sent as entered, with no variable or password
                            // substitution.
                            scriptExecuted = SSHCommandValue;
                        }
                    }

                    // Work after this point runs inside the lambda. Results go through bookmarkId,
                    // and the finally block resumes the bookmark whether the lambda succeeds or
                    // fails.
                    string bookmarkId = CreateBookmark(context);

                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                    {

                        try
                        {


                            // A non-null PasswordBinding is preferred over the Password property,
                            // even when it is empty.
                            if (PasswordBindingValue == null)
                            {
                                Decrypt.TripleDES(Password, Classes.Globals.GetString(Classes.Globals.lsb));
                            }
                            else
                            {
                                Decrypt.TripleDES(PasswordBindingValue, Classes.Globals.GetString(Classes.Globals.lsb));
                            }


                            // The SSH client and the credentials used for masking both come from
                            // this connection object.
                            LinuxConnection connection = Helper.CheckPersistanceConnection(InputConnectionValue);
                            var sshClient = connection.SshClient;
                            // A keep-alive every minute helps hold the session open during long
                            // waits for output.
                            sshClient.KeepAliveInterval = TimeSpan.FromMinutes(1);


                            // KeepShell path. The connection's password is added for masking
                            // before any output is produced.
                            if (KeepShellStream == YesNoEditor.YesNo.Yes.ToString())
                            {

                                var currentPassword = connection.Password;
                                resultingPasswds.Add(currentPassword);

                                var keepShellObject = connection.KeepShellStream;



                                // The stream kept on the connection is passed in; on first use it
                                // is null, so ExpectSSH opens one and disables echo.
                                var exp = this.ExpectSSH(sshClient, keepShellObject, connection.User, connection.Password, ExpectedValue, SSHTimeoutValue, SSHExpectedTextValue, scriptExecuted);

                                // Stores the stream used so the next run on this connection
                                // continues in the same remote shell.
                                connection.KeepShellStream = exp.ShellstreamOutput;

                                var output = exp.ExpectedString;

                                if (output != null)
                                {
                                    BookmarkSetValue(bookmarkId, Output, OutputReplaced(resultingPasswds, output));
                                    // The shell path has no exit status, so a reply is reported as
                                    // code 0.
                                    BookmarkSetValue(bookmarkId, OutputResultCode, 0);
                                    BookmarkTrackData(bookmarkId, "Result Code: 0");
                                    BookmarkSetValue(bookmarkId, OutputList, SSHUtils.GetListByString(OutputReplaced(resultingPasswds, output), separator));
                                }
                                else
                                {
                                    BookmarkSetValue(bookmarkId, OutputResultCode, -1);
                                    BookmarkTrackData(bookmarkId, "Result Code: -1");
                                }

                                // Tracked output is masked the same way as the Output value.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "Output: " + OutputReplaced(resultingPasswds, output));
                                }

                            }

                            //execute using shell_exec
                            if (EnableTTY == YesNoEditor.YesNo.Yes.ToString())
                            {

                                // TTY is honoured only when KeepShell is No, which is what gives
                                // KeepShell precedence.
                                if (KeepShellStream == YesNoEditor.YesNo.No.ToString())
                                {

                                    var sshcmd = "ssh -t {0}@{1} '{2}'";
                                    // Runs the script through a nested ssh call with -t to force a
                                    // pseudo-terminal. User "ops" on host "srv1" with script "ls
                                    // -l" gives: ssh -t ops@srv1 'ls -l'.
                                    sshcmd = string.Format(sshcmd, connection.User, sshClient.ConnectionInfo.Host, scriptExecuted);

                                    // Passing null opens a fresh shell stream each time, so no
                                    // state carries over between runs.
                                    string output = ExpectSSH(sshClient, null, connection.User, connection.Password, ExpectedValue, SSHTimeoutValue, SSHExpectedTextValue, sshcmd).ExpectedString;

                                    var currentPassword = connection.Password;
                                    resultingPasswds.Add(currentPassword);

                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && output != null)
                                    {
                                        BookmarkTrackData(bookmarkId, "Output: " + OutputReplaced(resultingPasswds, output));
                                        BookmarkTrackData(bookmarkId, "Output: " + 0);
                                    }

                                    if (output != null)
                                    {

                                        BookmarkSetValue(bookmarkId, Output, OutputReplaced(resultingPasswds, output));

                                        BookmarkSetValue(bookmarkId, OutputResultCode, 0);

                                        BookmarkSetValue(bookmarkId, OutputList, SSHUtils.GetListByString(OutputReplaced(resultingPasswds, output), separator));
                                    }
                                    else
                                    {
                                        BookmarkSetValue(bookmarkId, OutputResultCode, -1);
                                    }

                                }

                            }

                            // Neither TTY nor KeepShell: the script runs as a single exec-channel
                            // command.
                            if (EnableTTY == YesNoEditor.YesNo.No.ToString())
                            {

                                if (KeepShellStream == YesNoEditor.YesNo.No.ToString())
                                {

                                    var currentPassword = connection.Password;
                                    resultingPasswds.Add(currentPassword);

                                    var sshCmd = sshClient.CreateCommand(scriptExecuted);

                                    // Execute blocks until the remote command finishes. Result
                                    // then holds its standard output, and ExitStatus holds its
                                    // exit code.
                                    sshCmd.Execute();

                                    if (sshCmd != null)
                                    {

                                        BookmarkSetValue(bookmarkId, Output, OutputReplaced(resultingPasswds, sshCmd.Result));

                                        // The remote exit code is passed through, so a failing
                                        // script yields its own nonzero code rather than -1.
                                        BookmarkSetValue(bookmarkId, OutputResultCode, sshCmd.ExitStatus);

                                        BookmarkSetValue(bookmarkId, OutputList, SSHUtils.GetListByString(OutputReplaced(resultingPasswds, sshCmd.Result), separator));
                                    }

                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && sshCmd != null)
                                    {
                                        BookmarkTrackData(bookmarkId, "Output: " + OutputReplaced(resultingPasswds, sshCmd.Result));
                                        BookmarkTrackData(bookmarkId, "Output: " + sshCmd.ExitStatus);
                                    }

                                }

                            }

                            // Reached only when no exception was thrown; on failure the catch
                            // below runs instead.
                            Helper.CloseConnection(InputConnectionValue, connection);



                        }
                        catch (Exception ex)
                        {
                            // Errors on the bookmark thread are tracked and mapped to code -1 but
                            // not rethrown, so StopOnError is not consulted for them.
                            BookmarkTrackData(bookmarkId, "Exception -> " + ex.Message);
                            BookmarkSetValue(bookmarkId, OutputResultCode, -1);
                        }
                        finally
                        {
                            //resume bookmark
                            ResumeBookmark(bookmarkId);
                        }


                    });
                }
                catch (Exception ex)
                {
                    // Handles errors raised on the workflow thread: the missing script or command
                    // check, variable substitution, and bookmark setup.
                    TrackData("", "Error: " + ex.Message, context);

                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Inner exception details are appended when present, to give the tracked
                    // message more context.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", message, context);

                    // With StopOnError set to Yes, the activity faults with the built message;
                    // otherwise the error is only tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) //validate yesNoEditor Yes/No
                        throw new Exception(message);
                }
            }


        }
        #endregion

        #region Helper Classes
        /// <summary>
        /// Pairs the joined reply text with the shell stream that produced it, so the KeepShell
        /// path can keep the stream on the connection.
        /// </summary>
        public class ExpectedOutput
        {
            private string _expected;
            private ShellStream _shellstream;

            public string ExpectedString
            {
                set { _expected= value; }
                get { return _expected; }
            }
            /// <summary>
            /// The stream used for the commands; it is either newly created or the kept one passed
            /// in.
            /// </summary>
            public ShellStream ShellstreamOutput
            {
                set { _shellstream = value; }
                get { return _shellstream; }
            }
        }
        #endregion
    }
}
