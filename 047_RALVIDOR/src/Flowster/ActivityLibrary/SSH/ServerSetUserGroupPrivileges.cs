/*
 * Changes the owner, and optionally the group, of a path and everything beneath it by running
 * chown -R on a Unix host. Execute decrypts the agent password and then chooses a route. If the
 * context reports a Linux execution agent and no connection is bound, the command goes through the
 * agent with its own login. Otherwise it runs on the SshClient of the connection that Helper
 * resolves from InputConnection, which is closed through Helper once the command has finished.
 * Each route sets Output and OutputResultCode, and both are tracked when TrackOutputs is Yes.
 * Exceptions are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using Renci.SshNet;
using System.ComponentModel;
using RALVIDOR.Helpers.Cryptography;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("ServerSetUserGroupPrivileges")]
    [CustomDescription("Add user/group privileges for a specified path. It operates on files and directories recursively")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [Designer(typeof(ServerGroupAddDesigner))]
    [ShowInToolbox(true)]
    public sealed class ServerSetUserGroupPrivileges : RALVIDORActivityBase
    {
        public ServerSetUserGroupPrivileges()
            : base()
        {

        }

        /// <summary>
        /// Leaving this unbound is what allows the agent route; any bound value sends the command
        /// over the SSH connection that Helper resolves from it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection.If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }

        /// <summary>
        /// Owner that chown assigns. It is separate from Username, which is only the login used for
        /// the agent call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Enter the name of the user ")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserName { get; set; }

        /// <summary>
        /// Optional. When it evaluates to null the :group part is left out, but an empty string
        /// still adds :'' to the command.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("GroupName")]
        [Description("Enter the name of the user group ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupName { get; set; }

        /// <summary>
        /// Operand of chown -R, so ownership changes on every file and directory below it as well.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the name of the file path ")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// Used only on the agent route, where it is passed to the agent together with the
        /// decrypted password.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Encrypted text that is decrypted with TripleDES when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Execution Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// A non-null value replaces Password as the encrypted source that gets decrypted.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        //Output variables

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        /// <summary>
        /// Set to 0 on the agent route and to the remote exit status on the SSH route.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }


        /// <summary>
        /// Outputs stay unset when the activity is disabled, when the connection is booted, or when
        /// an exception is swallowed.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is text compared with the Yes member's name; any other value makes the
            // activity do nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // Decryption happens before the route is chosen, so a failure here goes to the
                    // catch block even when the SSH route, which ignores pas, would have run.
                    string pas = "";
                    if (PasswordBinding.Get(context) == null)
                        pas = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    else
                        pas = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

                    // The agent route needs both a reported agent and no bound connection.
                    if (SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) == true && this.InputConnection.Get(context) == null)
                    {
                        // With UserName svc, GroupName staff and Path /srv/app the agent receives
                        // chown -R 'svc':'staff' '/srv/app'. With GroupName null it receives chown
                        // -R 'svc' '/srv/app'.
                        string tempConnection = SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.Run("chown -R " + QuoteArgument(this.UserName.Get(context)) + (GroupName.Get(context) != null ? ":" + QuoteArgument(GroupName.Get(context)) : "") + " " + QuoteArgument(this.Path.Get(context)), this.Username.Get(context), pas);
                        this.Output.Set(context, tempConnection);
                        // The agent returns only text, so 0 is reported as the result code
                        // regardless of what chown did.
                        this.OutputResultCode.Set(context, 0);

                        // Nothing is tracked when the agent returned null, though Output has
                        // already been set to null.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && tempConnection != null)
                        {
                            TrackData("Output", tempConnection, context);
                            TrackData("Output Result Code", "0", context);
                        }

                        // Ends the agent route before any SSH connection is resolved.
                        return;
                    }

                    LinuxConnection LSConnection = Helper.CheckPersistanceConnection(this.InputConnection.Get(context));

                    SshClient ssh = LSConnection.SshClient;

                    // Same command text as on the agent route, rebuilt for the SSH client.
                    string commandParam = "chown -R " + QuoteArgument(this.UserName.Get(context)) + (this.GroupName.Get(context) != null ? ":" + QuoteArgument(this.GroupName.Get(context)) : "") + " " + QuoteArgument(this.Path.Get(context));

                    // A booted connection is tracked as Disconnected, and the method returns
                    // before running chown and before CloseConnection.
                    if (LSConnection.IsBooted)
                    {
                        TrackData("Error", "Disconnected", context);
                        return;
                    }

                    SshCommand commandInfo = ssh.RunCommand(commandParam);

                    string result = "";

                    // When RunCommand gives back null, both outputs stay unset and tracking is
                    // skipped.
                    if (commandInfo != null)
                    {
                        result = commandInfo.Result;

                        // An empty result, which is usual for a chown that succeeds, leaves Output
                        // unassigned.
                        if (result != "")
                            this.Output.Set(context, result);

                        this.OutputResultCode.Set(context, commandInfo.ExitStatus);
                    }

                    // The tracked output is recorded even when it is empty.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && commandInfo != null)
                    {
                        TrackData("Output", result, context);
                        TrackData("Output Result Code", commandInfo.ExitStatus.ToString(), context);
                    }

                    // Runs only after the command completed without throwing.
                    Helper.CloseConnection(this.InputConnection.Get(context), LSConnection);
                }
                catch (Exception e)
                {
                    TrackData(string.Empty, "Error: " + e.Message, context);

                    // The message includes e.Message and, when present, the full inner exception
                    // text on a following line.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData(string.Empty, errorMessage, context);

                    // Only a StopOnError of Yes turns the tracked error into a thrown exception;
                    // otherwise execution simply ends.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }

        // Wraps a value in single quotes so the shell treats it as one literal argument
        private static string QuoteArgument(string value)
        {
            // Null yields an empty string, which removes the argument instead of quoting it.
            if (value == null)
                return "";

            // Each embedded quote closes the quoted run, inserts an escaped quote and reopens it,
            // so a'b becomes 'a'\''b'.
            return "'" + value.Replace("'", "'\\''") + "'";
        }
    }
}
