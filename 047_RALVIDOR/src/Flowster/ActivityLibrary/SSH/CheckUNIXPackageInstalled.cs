/*
 * Checks whether a named package is installed on a UNIX host by running "yum list installed" with
 * the name quoted for the shell, then writes a boolean result and a result code to the workflow.
 * Execute picks one of two routes. When a Linux execution agent is available and no connection
 * object is bound, the command goes through the agent, and success is read from a "[RESULT_0]"
 * marker in the reply text. Otherwise the command runs over the SSH client taken from the bound
 * connection, and the real exit status is used. Both routes share the password decryption up front
 * and the error handler at the end, which tracks the failure and rethrows only when StopOnError is
 * Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using Renci.SshNet;
using System.Text;
using Unity;
using Renci.SshNet.Common;
using System.Windows;
using System.Net.NetworkInformation;
using System.Activities.Expressions;
using Newtonsoft.Json;
using System.Activities.Statements;
using System.Web;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    // Define an activity
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("CheckPackageInstalled")]
    [CustomDescriptionAttribute("Check if a package is installed")]
    [ActivityTreePathAttribute("Flowster Solutions/UNIX Server")]
    [Designer(typeof(LinuxInstallDesigner))]
    [ShowInToolbox(true)]
    public sealed class CheckUNIXPackageInstalled : RALVIDORActivityBase
    {

        #region Edit Inputs Outside Wizard

        /// <summary>
        /// Account name sent to the execution agent together with the decrypted password; the SSH
        /// route does not read it.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Holds encrypted text, not a plain password: Execute decrypts it with TripleDES, and it
        /// is used only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.PasswordEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }


        /// <summary>
        /// When this evaluates to non-null it takes precedence over Password and is decrypted with
        /// the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }



        /// <summary>
        /// Leaving this unbound, or bound to null, selects the agent route when an agent connection
        /// exists; otherwise its value is passed to Helper.CheckPersistanceConnection to obtain the
        /// SSH client.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<object> InputConnection { get; set; }


        /// <summary>
        /// Carries the package name: it is shell-quoted into the yum command and, on the agent
        /// route, also searched for in the returned text.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the name of the package")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> InstallerPath { get; set; }


        /// <summary>
        /// True when the package appears installed; the test used differs per route, as traced in
        /// Execute.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Set to 0 or -1 on the agent route, and to the remote exit status on the SSH route.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
                         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }
        #endregion

        public CheckUNIXPackageInstalled()
        {

        }

        /// <summary>
        /// Turns the value into one shell word by wrapping it in single quotes and replacing each
        /// embedded quote with '\'' (close, escaped quote, reopen); for example, O'x becomes
        /// 'O'\''x'. Null and empty both return an empty string with no quotes, so the command then
        /// ends with no package argument.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value ?? "";
            }

            return "'" + value.Replace("'", "'\\''") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {

            // When the activity is disabled nothing runs and both outputs keep whatever they held.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string password = "";

                    // A bound value wins over the designer-set Password; both hold encrypted text
                    // decrypted with the same key.
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // The agent route needs both an agent connection and no bound InputConnection;
                    // a bound connection always forces the SSH route.
                    if (SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)
                    {
                        string operation = SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.Run("yum list installed " + QuoteShellArgument(InstallerPath.Get(context)), Username.Get(context), password);

                        // With tracking on, a reply lacking the "[RESULT_0]" marker, or a null
                        // reply, is recorded as a failure with code -1 in the tracking data only;
                        // the outputs themselves are set by the block below.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            if (operation != null && operation.Contains("[RESULT_0]"))
                            {
                                TrackData("Output", operation, context);
                                TrackData("Output Result Code", "0", context);
                                // Case-insensitive substring match of the package name anywhere in
                                // the reply; for example, "httpd" matches a line "httpd.x86_64
                                // ...", and a name that is a prefix of another listed package also
                                // matches.
                                Output.Set(context, operation.ToLower().Contains(InstallerPath.Get(context).ToLower()));
                                OutputResultCode.Set(context, 0);
                            }
                            else
                            {
                                TrackData("Output", "Command could not be executed. One of the reason could be incorrect credentials.", context);
                                TrackData("Output Result Code", "-1", context);

                            }
                        }

                        // Sets the outputs whether or not tracking is on, repeating the values set
                        // above on success; a null reply sets neither output.
                        if (operation != null && !(operation.Contains("[RESULT_0]")))
                        {
                            Output.Set(context, false);
                            OutputResultCode.Set(context, -1);
                        }
                        else if(operation != null)
                        {
                            Output.Set(context, operation.ToLower().Contains(InstallerPath.Get(context).ToLower()));
                            OutputResultCode.Set(context, 0);
                        }

                        // The agent route returns here, so the SSH code below, including
                        // CloseConnection, is not reached.
                        return;
                    }


                    LinuxConnection linuxConnection = Helper.CheckPersistanceConnection(InputConnection.Get(context));
                    SshClient client = linuxConnection.SshClient;

                    // A connection flagged as booted, which ServerBootOperations does after a
                    // zero-status shutdown, is reported as "Disconnected", and the method returns
                    // without running the command or closing the connection.
                    if (linuxConnection.IsBooted)
                    {
                        TrackData("Error", "Disconnected", context);
                        return;
                    }
                    else
                    {
                        SshCommand result = client.RunCommand("yum list installed " + QuoteShellArgument(InstallerPath.Get(context)));

                        string output = "";
                        if (result != null)
                        {
                            output = result.Result;

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result != null)
                            {
                                TrackData("Output", output, context);
                                TrackData("Output Result Code", result.ExitStatus.ToString(), context);
                            }

                            // Unlike the agent route, this tests the reply for the word
                            // "installed" in any case rather than for the package name, so a
                            // header such as "Installed Packages" is enough for true; Output and
                            // the exit code are set even when the exit status is non-zero.
                            Output.Set(context, output.ToLower().Contains("installed"));
                            OutputResultCode.Set(context, result.ExitStatus);
                        }
                    }


                    // Reached only on the SSH route after the command; an exception above skips it
                    // and goes straight to the handler.
                    Helper.CloseConnection(InputConnection.Get(context), linuxConnection);
                    
                }
                catch (Exception ex)
                {
                    // Tracks the bare message first, then a fuller one that appends the inner
                    // exception's text when there is one.
                    TrackData("", "Error: " + ex.Message, context);

                    string exceptionMessage = ("An error has occurred. The error is \"" + ex.Message.ToString() + "\"");

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage = exceptionMessage + ("\nAdditional error info: \"" + ex.InnerException.ToString() + "\"");
                    }
                    TrackData("", exceptionMessage, context);

                    // When StopOnError is not Yes, the exception is swallowed, the outputs stay
                    // unset and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
