/*
 * Extracts a zip archive into a destination directory on a Linux host as a workflow activity by
 * running unzip with both paths single-quoted by ShellQuote. Execute takes one of two routes. When
 * a Linux Execution Agent connection exists for the context and no InputConnection is bound, it
 * sends the command with the username and decrypted password through LinuxExecutionAgentCall.Run
 * and reads success from a "[RESULT_0]" marker in the reply. Otherwise it uses the SSH connection
 * from InputConnection, runs the command with SSH.NET and reports the exit status. Results go to
 * Output and OutputResultCode, tracked when TrackOutputs is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// Enabled, TrackOutputs and StopOnError are strings inherited from RALVIDORActivityBase, which
    /// also supplies TrackData. Execute compares each of them with the name of a YesNo enum member.
    /// </summary>
    [DisplayName("UnzipFile")]
    [CustomDescription("Unzip a file by a specific path to linux")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.icon_zip_16x16.png")]
    [Designer(typeof(LinuxUnzipDesigner))]
    [ShowInToolbox(true)]
    public sealed class UnzipFile : RALVIDORActivityBase
    {
        #region Properties
        #region InputConnection

        /// <summary>
        /// The argument is typed Object so it can carry the output of an SSH connection activity.
        /// It is resolved by Helper.CheckPersistanceConnection and released by
        /// Helper.CloseConnection. A null value here is required for the agent route.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }

        #endregion
        #region Username

        /// <summary>
        /// This is used only on the agent route, together with the decrypted password. The SSH
        /// route relies on credentials already held by the connection.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        #endregion
        #region Password

        /// <summary>
        /// This plain string is fixed at design time and holds encrypted text. It is decrypted only
        /// when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        #endregion
        #region PasswordBinding

        /// <summary>
        /// A non-null value replaces Password. It is decrypted with the same TripleDES call and
        /// key, so it must already be encrypted the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        #endregion

        #region FilePath

        /// <summary>
        /// The path is passed to unzip as the archive argument after ShellQuote, so spaces and
        /// quotes do not split it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("File Path")]
        [Description("Enter the path of the zip file")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }

        #endregion

        #region Destination Path

        /// <summary>
        /// The path goes after -d, which tells unzip to extract into this directory instead of the
        /// current working directory.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Destination Path")]
        [Description("Enter the destination path of the extracted file(s)")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestinationPath { get; set; }

        #endregion

        #region Output

        /// <summary>
        /// On the agent route this ends as the raw reply on failure and an empty string on success.
        /// On the SSH route it gets unzip's standard output, set only when non-empty.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        #region OutputResultCode

        /// <summary>
        /// The agent route sets 0 or -1 from the marker check. The SSH route sets the remote exit
        /// status.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }

        #endregion
        #endregion


        /// <summary>
        /// When overridden runs the activity's execution logic
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than the Yes name, null included, skips the whole activity and
            // leaves the outputs unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Decryption happens before a route is chosen, so a bad password value raises
                    // an error even on the SSH route, which never uses pass.
                    string pass = "";

                    // Must decrypt the password because is encrypted in activity's parameters property.
                    if (PasswordBinding.Get(context) == null)
                        pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    else
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

                    // Called from a Linux machine string with the command executed
                    String cmd;

                    string stdOut = "";
                    // An agent must be available and InputConnection must evaluate to null.
                    // Binding a connection always selects the SSH route.
                    if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && this.InputConnection.Get(context) == null)
                    {
                        // Use this method if Linux Execution Agents is installed
                        cmd = "unzip " + ShellQuote(FilePath.Get(context)) + " -d " + ShellQuote(DestinationPath.Get(context));

                        // The agent reports through its returned text, and success is recognised
                        // only by the "[RESULT_0]" marker inside it.
                        stdOut = LinuxExecutionAgentCall.Run(cmd, Username.Get(context), pass);

                        // These provisional values of the reply and 0 are replaced by the final
                        // block below whenever the reply is non-null. Only a null reply keeps
                        // them, leaving Output null and the code 0.
                        this.Output.Set(context, stdOut);
                        this.OutputResultCode.Set(context, 0);

                        // This block decides only what is tracked. It repeats the success
                        // assignments, but the block after it still has the last word.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            if (stdOut != null && stdOut.Contains("[RESULT_0]"))
                            {
                                TrackData("Output", stdOut, context);
                                TrackData("Output Result Code", "0", context);
                                this.Output.Set(context, stdOut);
                                this.OutputResultCode.Set(context, 0);
                            }
                            else
                            {
                                // The fixed message is tracked instead of the reply. The raw reply
                                // still reaches Output through the block below.
                                TrackData("Output", "Command could not be executed. One of the reason could be incorrect credentials.", context);
                                TrackData("Output Result Code", "-1", context);
                            }
                        }
                        // The final outputs come from here, whatever TrackOutputs is. A reply
                        // ending in "[RESULT_0]" gives Output "" and code 0, while a reply without
                        // the marker keeps the whole reply in Output with code -1.
                        if (stdOut != null && stdOut.Contains("[RESULT_0]") == false)
                        {
                            this.Output.Set(context, stdOut);
                            this.OutputResultCode.Set(context, -1);
                        }
                        else if (stdOut != null)
                        {
                            this.Output.Set(context, "");
                            this.OutputResultCode.Set(context, 0);
                        }
                    }
                    else
                    {
                        // Resolves the bound value into a LinuxConnection exposing the SshClient
                        // and the IsBooted flag.
                        LinuxConnection conn = Helper.CheckPersistanceConnection(this.InputConnection.Get(context));

                        SshClient client = conn.SshClient;

                        // When IsBooted is true, nothing is extracted and the outputs stay unset.
                        // CloseConnection is not reached, and because no exception is thrown,
                        // StopOnError has no effect.
                        if (conn.IsBooted)
                        {
                            TrackData("Error", "Disconnected", context);
                            return;
                        }

                        // This builds the same quoted command as the agent route. For example,
                        // /tmp/a b.zip and /opt/out become unzip '/tmp/a b.zip' -d '/opt/out'.
                        cmd = "unzip " + ShellQuote(FilePath.Get(context)) + " -d " + ShellQuote(DestinationPath.Get(context));

                        // RunCommand waits for unzip to finish. If it throws, control goes to the
                        // catch block and CloseConnection is skipped.
                        SshCommand sc = client.RunCommand(cmd);
                        stdOut = "";

                        if (sc != null)
                        {
                            stdOut = sc.Result;
                            // Result holds standard output, where unzip normally lists the files
                            // it extracts. Messages written to standard error do not appear here.
                            if (stdOut != "")
                            {
                                this.Output.Set(context, stdOut);
                            }

                            // A non-zero unzip exit status passes through unchanged, so callers
                            // must check this code because no exception is raised for it.
                            this.OutputResultCode.Set(context, sc.ExitStatus);

                        }



                        // Tracking is skipped when sc is null. The tracked output may be an empty
                        // string even when the Output argument was left unset.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && sc != null)
                        {
                            TrackData("Output", stdOut, context);
                            TrackData("Output Result Code", sc.ExitStatus.ToString(), context);
                        }

                        // Kill the connection
                        Helper.CloseConnection(this.InputConnection.Get(context), conn);
                    }

                }
                catch (Exception ex)
                {
                    // The bare message is tracked here and again inside the longer text built
                    // below, both under an empty key.
                    TrackData("", "Error: " + ex.Message, context);

                    string str = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString, stack trace included, is appended.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        str += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Unless StopOnError is Yes, the error is absorbed here and the workflow
                    // continues, with the outputs possibly unset or holding the agent route's
                    // provisional values.
                    TrackData("", str, context);

                    // If the activity must throw an exception...
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(str);
                }
            }
        }

        /// <summary>
        /// Wrapping the value in single quotes disables all shell expansion inside it. Each
        /// embedded ' becomes '\'', so it's.zip becomes 'it'\''s.zip'.
        /// </summary>
        private static string ShellQuote(string value)
        {
            if (value == null)
                return "";

            // Null returns "" before this line, which drops that argument from the unzip command.
            // An empty string becomes '', which is still passed as an argument.
            return "'" + value.Replace("'", "'\\''") + "'";
        }
    }
}
