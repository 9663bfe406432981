/*
 * Runs a yum install of a caller-supplied package path on a Linux host as a workflow activity,
 * taking one of two routes. When a Linux execution agent connection is available and no SSH
 * connection is bound, the command goes through the agent with decrypted credentials, and success
 * is judged by a "[RESULT_0]" marker in the reply. Otherwise it runs over the SSH client of the
 * bound connection, and success comes from the remote exit status. Both routes fill Output and
 * OutputResultCode, and they send tracking data only when TrackOutputs is Yes. Exceptions are
 * tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;



namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// Installs an application on a linux machine using yum.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("ApplicationInstall")]
    [CustomDescription("Install an application by a specific path to linux")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [Designer(typeof(LinuxInstallDesigner))]
    [ShowInToolbox(true)]
    public sealed class AppInstall : RALVIDORActivityBase
    {

        #region Constructor
        public AppInstall()
        {
        }
        #endregion

        #region Properties

        #region Parameters

        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection - If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }

        /// <summary>
        /// Read only on the execution-agent route, where it is passed to the agent with the
        /// decrypted password.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Username { get; set; }

        /// <summary>
        /// Holds TripleDES-encrypted text rather than a plain password, and is decrypted in Execute
        /// only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public String Password { get; set; }

        /// <summary>
        /// When this evaluates to a non-null value it takes precedence over Password, and its text
        /// is decrypted the same way.
        /// </summary>
        [Description(@"Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; }

        [Category("Parameters")]
        [DisplayName("Installer Path")]
        [Description("Enter the path of the installer")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> InstallerPath { get; set; }

        #endregion

        #region Output

        /// <summary>
        /// Set to 0 or -1 on the agent route, and to the remote command's exit status on the SSH
        /// route.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }

        /// <summary>
        /// Left unset when the agent reply lacks the success marker, or when the SSH command prints
        /// nothing to standard output.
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

        #endregion

        #region Methods

        /// <summary>
        /// Quotes a value so the shell passes it as a single argument.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Each embedded quote becomes '\'' (close the quote, add an escaped quote, reopen), so
            // a path like it's yields 'it'\''s' and reaches yum as one word; null becomes ''.
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        #endregion

        #region Execution

        /// <summary>
        /// When overridden runs the activity's execution logic 
        /// </summary>
        /// <param name="context">The context to be used. </param>
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than "Yes" skips everything, and no output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The password is decrypted before the route is chosen, so a decryption
                    // failure lands in the catch block even on the SSH route.
                    string decryptedPassword = "";
                    if (PasswordBinding.Get(context) == null)
                    {
                        decryptedPassword = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        decryptedPassword = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // The two nested conditions both have to hold for the agent route; with an
                    // agent available but a connection bound, control falls through to the SSH
                    // route.
                    if (SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context))
                        if (InputConnection.Get(context) == null)
                        {
                            var testResult = SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.Run("yum -y install " + QuoteArgument(InstallerPath.Get(context)),
                                                                                             Username.Get(context), decryptedPassword);
                            // Only a non-empty reply containing "[RESULT_0]" counts as success;
                            // any other reply sets -1 and leaves Output unset.
                            if (testResult != null && testResult != "" && testResult.Contains("[RESULT_0]"))
                            {
                                Output.Set(context, testResult);
                                OutputResultCode.Set(context, 0);
                            }
                            else OutputResultCode.Set(context, -1);
                            // The tracked values mirror the outputs just set, with a fixed
                            // explanatory message in place of the agent's reply on failure.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                if (testResult != null && testResult.Contains("[RESULT_0]"))
                                {
                                    TrackData("Output", testResult, context);
                                    TrackData("Output Result Code", "0", context);
                                }
                                else
                                {
                                    TrackData("Output", "Command could not be executed. One of the reason could be incorrect credentials.", context);
                                    TrackData("Output Result Code", "-1", context);
                                }            
                            // Returning here keeps the same install from also running over SSH
                            // below.
                            return;
                        }

                    LinuxConnection connection = Helper.CheckPersistanceConnection(InputConnection.Get(context));
                    SshClient sshClient = connection.SshClient;

                    // A booted connection aborts before the command runs and before
                    // CloseConnection, so both outputs stay unset.
                    if (connection.IsBooted)
                    {
                        TrackData("Error", "Disconnected", context);
                        return;
                    }

                    // RunCommand blocks until the remote command finishes, so Result and
                    // ExitStatus are final when read.
                    Renci.SshNet.SshCommand command = sshClient.RunCommand("yum -y install " + QuoteArgument(InstallerPath.Get(context)));

                    string result = "";
                    if (command != null)
                    {
                        result = command.Result;
                        // The exit status is recorded even when standard output is empty, for
                        // example when yum writes only to standard error.
                        if (result != "")
                            Output.Set(context, result);
                        OutputResultCode.Set(context, command.ExitStatus);
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        if (command != null)
                        {
                            TrackData("Output", result, context);
                            TrackData("Output Result Code", command.ExitStatus.ToString(), context);
                        }

                    // Reached only when nothing above threw, so an exception skips this call.
                    Helper.CloseConnection(InputConnection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // The message is tracked twice, once bare and once with the inner exception's
                    // full text; unless StopOnError is Yes, the exception is swallowed and the
                    // activity completes normally.
                    TrackData("", "Error: " + ex.Message, context);
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", error, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }
        }

        #endregion
    }
}
