/*
 * Creates a group on a remote Linux host by running groupadd with the group name. The command goes
 * through a Linux execution agent when one is available and no SSH connection is bound; otherwise
 * it runs over the SSH connection supplied by an earlier activity. Execute decrypts the password,
 * picks the route, and writes Output and OutputResultCode, mirroring them as tracking records when
 * TrackOutputs is Yes. On both routes the name passes through ShellQuote, so the remote shell
 * receives it as one literal argument. Exceptions are tracked and rethrown only when StopOnError
 * is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Windows;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation;
using Renci.SshNet;
using Renci.SshNet.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Helpers.Cryptography;


namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox and tree and bind it to
    /// ServerGroupAddDesigner; they play no part in execution.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("ServerAddGroup")]
    [CustomDescriptionAttribute("Add a group to Linux")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [Designer(typeof(ServerGroupAddDesigner))]
    [ShowInToolbox(true)]
    public sealed class LinuxGroupAdd : RALVIDORActivityBase
    {
        #region Parameters
        /// <summary>
        /// Only the agent route reads Username; the SSH route uses whatever credentials the input
        /// connection already holds.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Stored encrypted and fixed at design time; it is decrypted only when PasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get;  set; }


        /// <summary>
        /// Any non-null value, including an empty string, takes precedence over Password as the
        /// text to decrypt.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        /// <summary>
        /// Binding this forces the SSH route. It is also cast straight to LinuxConnection at the
        /// disconnection check, so a value of another type raises InvalidCastException into the
        /// catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }

        /// <summary>
        /// RequiredArgument makes the designer demand a binding, but the value can still be null or
        /// empty at run time; ShellQuote decides how those reach groupadd.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("GroupName")]
        [Description("Enter the name of the group ")]
        [Browsable(true)]
        [RequiredArgument()]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> groupName { get; set; }

        #endregion

        # region Read-Only Parameters

        /// <summary>
        /// On the agent route this holds the text true on success and the raw agent reply
        /// otherwise. On the SSH route it is standard output and is left unassigned when that is
        /// empty.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Remote exit status on the SSH route; 0 or -1 on the agent route, unset when the agent
        /// reply is null.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode{ get; set; }

        #endregion

        /// <summary>
        /// Wraps the value in single quotes and rewrites each embedded quote as '\'' (close quote,
        /// escaped quote, reopen), so the shell sees one word with no expansion; for example
        /// O'Brien becomes 'O'\''Brien'. Null yields an empty string and so no argument at all,
        /// while an empty string yields '' as an explicit empty argument.
        /// </summary>
        private static string ShellQuote(string value)
        {
            if (value == null)
            {
                return "";
            }
            return "'" + value.Replace("'", "'\\''") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled is the string Yes, the group is not created and no output is
            // assigned.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Decrypt the password 
                    string decryppass = "";
                    // The password is decrypted before the route is chosen, so a decryption
                    // failure ends in the catch block even when the SSH route would not need it.
                    if (this.PasswordBinding.Get(context) == null)
                    {
                        decryppass = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        decryppass = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    LinuxConnection connection;
                    SshClient sshclient;
                    // The agent route needs both an available agent and an unbound Input.
                    if (SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && this.InputConnection.Get(context)==null)
                    {
                        // The agent marks success with [RESULT_0] in its reply; a null reply skips
                        // every assignment below and leaves both outputs unset.
                        string output = SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.Run("groupadd " + ShellQuote(this.groupName.Get(context)), this.Username.Get(context), decryppass);
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Tracking only reports here; the block that follows sets the final
                            // values.
                            if ((output != null) && output.Contains("[RESULT_0]"))
                            {
                                this.TrackData("Output", output, context);
                                this.TrackData("Output Result Code", "0", context);
                                this.Output.Set(context, output);
                                this.OutputResultCode.Set(context, 0);
                            }
                            else
                            {
                                this.TrackData("Output", "Command could not be executed. One of the reason could be incorrect credentials.", context);
                                this.TrackData("Output Result Code", "-1", context);
                            }
                        }
                        // These final assignments override the tracked ones: a reply with the
                        // marker ends as Output true and code 0, and one without it ends as the
                        // raw reply with -1.
                        if ((output != null) && !output.Contains("[RESULT_0]"))
                        {
                            this.Output.Set(context, output);
                            this.OutputResultCode.Set(context, -1);
                        }
                        else if (output!=null)
                        {
                            this.Output.Set(context, "true");
                            this.OutputResultCode.Set(context, 0);
                        }
                        // Returning keeps the SSH route from running groupadd a second time.
                        return;
                    }
                    // Reached when no agent is available and Input is unbound; the error is
                    // tracked and the activity returns without throwing, whatever StopOnError
                    // says.
                    if (this.InputConnection.Get(context) == null)
                    {
                        this.TrackData("Error", "Null reference to the connection input object. Verify that a Linux SSH Connection activity is connected to this.", context);
                        return;
                    }
                    connection = Helper.CheckPersistanceConnection(this.InputConnection.Get(context));
                    sshclient = connection.SshClient;                    

                    // A dropped session is reported as Disconnected and the command is not sent.
                    if (((LinuxConnection)this.InputConnection.Get(context)).IsBooted)
                    {
                        this.TrackData("Error", "Disconnected", context);
                        return;
                    }
                    var sftpclient = ((LinuxConnection)this.InputConnection.Get(context)).SftpClient;

                    var command = "groupadd " + ShellQuote(this.groupName.Get(context));
                    SshCommand os = sshclient.RunCommand(command);
                    var ret = "";
                    // SshCommand.Result is standard output only; error text written to standard
                    // error never reaches Output.
                    if (os != null)
                    {
                        ret = os.Result;
                        // An empty result leaves Output unassigned, while the exit status is still
                        // written.
                        if (ret != "")
                        {
                            this.Output.Set(context, ret);
                        }
                        this.OutputResultCode.Set(context, os.ExitStatus);
                    }
                    // Tracking records an empty string when there was no output, and the exit
                    // status as text.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && os != null)
                    {
                        this.TrackData("Output", ret, context);
                        this.TrackData("Output Result Code", os.ExitStatus.ToString(), context);
                    }
                    // The connection is passed back to the helper only on this successful path;
                    // early returns and exceptions skip it.
                    Helper.CloseConnection(this.InputConnection.Get(context), connection);
                }
                catch (Exception e)
                {
                    // The error is tracked twice under an empty key: the bare message, then the
                    // message with inner-exception detail.
                    this.TrackData("", "Error: " + e.Message, context);
                    string expMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        expMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", expMessage, context);
                    // When StopOnError is not Yes, the exception is swallowed and the outputs may
                    // stay unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the composed text is carried; the original exception is not
                        // attached as inner.
                        throw new Exception(expMessage);
                    }
                }
            }
        }
    }
}
