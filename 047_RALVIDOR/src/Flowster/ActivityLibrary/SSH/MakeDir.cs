/*
 * Creates a directory on a Linux host as a workflow activity by running mkdir -p on the path,
 * which ShellQuote wraps in single quotes. Execute takes one of two routes. When a Linux Execution
 * Agent connection exists for the context and no InputConnection is bound, it sends the command
 * with the username and decrypted password through LinuxExecutionAgentCall.Run and judges success
 * by a "[RESULT_0]" marker in the reply. Otherwise it gets an SSH connection from InputConnection
 * through Helper, runs the command with SSH.NET and reports the exit status. Results go to Output
 * and OutputResultCode and are tracked when TrackOutputs is Yes.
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
    [DisplayName("MakeDir")]
    [CustomDescription("Make a directory to linux")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(ServerGroupAddDesigner))]
    [ShowInToolbox(true)]
    public sealed class MakeDir : RALVIDORActivityBase
    {
        #region Variables - Properties

        #region InputConnection

        /// <summary>
        /// The argument is typed Object so it can carry the output of an SSH connection activity.
        /// Execute passes it to Helper.CheckPersistanceConnection and Helper.CloseConnection. The
        /// agent route is allowed only when it evaluates to null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }

        #endregion


        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }


        /// <summary>
        /// This is a plain string rather than an InArgument, so it is fixed at design time and
        /// holds the encrypted text. It is decrypted only when PasswordBinding evaluates to null at
        /// run time.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        #region PasswordBinding

        /// <summary>
        /// A non-null value here takes the place of Password. It goes through the same TripleDES
        /// decryption with the same key, so it must be encrypted the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        #endregion

        #region Directory

        /// <summary>
        /// ShellQuote keeps a path with spaces or quotes as one shell word. Because of -p, an
        /// existing directory or missing parent directories do not make mkdir fail.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Directory Path")]
        [Description("Enter the path of the new directory")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Directory { get; set; }

        #endregion

        #region Output

        /// <summary>
        /// On the agent route this gets the raw reply on failure and an empty string on success. On
        /// the SSH route it gets the command's standard output, and only when that output is
        /// non-empty.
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
            // The string comparison means any other value, including null, makes Execute do
            // nothing and leaves both outputs unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Decryption runs before a route is chosen, so a decryption error reaches the
                    // catch block even on the SSH route, which does not use pass.
                    string pass = "";

                    // Must decrypt the password because is encrypted in activity's parameters property.
                    if (PasswordBinding.Get(context) == null)
                        pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    else
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

                    // Called from a Linux machine string with the command executed
                    String cmd;

                    string stdOut = "";
                    // Both conditions must hold for the agent route. Binding a connection forces
                    // the SSH route even when an agent is available.
                    if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && this.InputConnection.Get(context) == null)
                    {
                        // Use this method if Linux Execution Agents is installed
                        cmd = "mkdir -v -p " + ShellQuote(Directory.Get(context));

                        // On this route -v makes mkdir print each directory it creates. Success is
                        // read from the "[RESULT_0]" marker in the returned text, not from an exit
                        // code.
                        stdOut = LinuxExecutionAgentCall.Run(cmd, Username.Get(context), pass);


                        // This block only tracks, apart from the Output and OutputResultCode it
                        // sets on success. The block after it always runs and overwrites Output
                        // with an empty string in that case.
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

                        // The final outputs come from here, whatever TrackOutputs is. A reply of
                        // "mkdir: created directory '/data/x'\n[RESULT_0]" gives Output "" and
                        // code 0. A reply without the marker gives Output set to that reply and
                        // code -1. A null reply matches neither branch, so both outputs stay
                        // unset.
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
                        // Resolves the bound value into a LinuxConnection, which exposes the
                        // SshClient used here and the IsBooted flag.
                        LinuxConnection conn = Helper.CheckPersistanceConnection(this.InputConnection.Get(context));

                        SshClient client = conn.SshClient;

                        // When IsBooted is true, no command runs and the outputs stay unset.
                        // CloseConnection is not reached, and because no exception is thrown,
                        // StopOnError has no effect.
                        if (conn.IsBooted)
                        {
                            TrackData("Error", "Disconnected", context);
                            return;
                        }

                        SftpClient sftpClient = conn.SftpClient;
                        // This command has no -v, so mkdir normally prints nothing on success and
                        // Output is left unset.
                        cmd = "mkdir -p " + ShellQuote(Directory.Get(context));

                        // RunCommand waits for the remote command to end. If it throws, control
                        // goes to the catch block and CloseConnection is skipped.
                        SshCommand sc = client.RunCommand(cmd);

                        stdOut = "";
                        if (sc != null)
                        {
                            stdOut = sc.Result;
                            // Result holds only standard output. mkdir writes its errors to
                            // standard error, so a failure shows as a non-zero OutputResultCode
                            // while Output stays unset.
                            if (stdOut != "")
                            {
                                this.Output.Set(context, stdOut);
                            }

                            this.OutputResultCode.Set(context, sc.ExitStatus);
                        }



                        // Tracking is skipped when sc is null. The tracked Output may be an empty
                        // string even though the Output argument was not set.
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
                    // The inner exception's full ToString, including its stack trace, is appended.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        str += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Unless StopOnError is Yes, the error ends here and the workflow continues,
                    // with Output and OutputResultCode possibly unset.
                    TrackData("", str, context);

                    // If the activity must throw an exception...
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(str);
                }
            }
        }

        /// <summary>
        /// Single quotes stop the shell from expanding anything inside the value. Each embedded '
        /// becomes '\'' (close the quote, add an escaped quote, reopen), so /tmp/it's becomes
        /// '/tmp/it'\''s'. Null yields "", which leaves the command with no path operand, while an
        /// empty string yields ''.
        /// </summary>
        private static string ShellQuote(string value)
        {
            if (value == null)
                return "";

            return "'" + value.Replace("'", "'\\''") + "'";
        }
    }
}
