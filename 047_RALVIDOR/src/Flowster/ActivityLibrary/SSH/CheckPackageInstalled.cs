/*
 * Checks whether a Debian-style package is installed on a Linux host by running dpkg-query on the
 * name in InstallerPath, and turns the reply into a boolean Output and an integer
 * OutputResultCode. Execute first decrypts a password, then picks one of two routes. When a Linux
 * Execution Agent connection is available and InputConnection is null, the command goes through
 * LinuxExecutionAgentCall.Run with the username and password. Otherwise it runs over the SshClient
 * resolved by Helper.CheckPersistanceConnection, and that connection is closed afterwards. Results
 * also go to TrackData when TrackOutputs is Yes, and exceptions are rethrown only when StopOnError
 * is Yes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using Renci.SshNet;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Helpers.Cryptography;
namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// These attributes only decide where the activity appears in the designer tree and which
    /// designer and icon it uses; they play no part in execution.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/UNIX Server/Ubuntu LTS")]
    [ShowInToolbox(true), Designer(typeof(LinuxInstallDesigner)), DisplayName("CheckPackageInstalled"),
        ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png"),
        CustomDescription("Check if a package is installed")]
    public sealed class CheckPackageInstalled : RALVIDORActivityBase
    {
        public CheckPackageInstalled()
        {
        }

        
        /// <summary>
        /// Either a connection object produced by an earlier activity, or null. Null, together with
        /// an available agent connection, selects the agent route in Execute; any other value is
        /// resolved by Helper.CheckPersistanceConnection.
        /// </summary>
        [Category("Parameters"),
      DisplayName("Input"),
      Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used"),
      Browsable(true),
      Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
      
     ShowDropDown(true)]
        public InArgument<System.Object> InputConnection { get; set; }

        /// <summary>
        /// Read only on the agent route; the SSH route authenticates through the connection held in
        /// InputConnection.
        /// </summary>
        [Description("Enter Unix machine username."),
        Category("Parameters"),
        Browsable(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        DisplayName("Agent Username"),
        ShowDropDown(true)]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Held in encrypted form, and decrypted with TripleDES in Execute only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided"),
        Category("Parameters"),
        Browsable(true),
        DisplayName("Agent Password"),
        Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// A non-null value here takes precedence over Password and is decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)"),
        Category("Parameters"),
        Browsable(true),
        DisplayName("Agent Password Binding"),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
        ShowDropDown(true)]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Holds the package name, quoted by QuoteArgument and appended to the dpkg-query command
        /// on both routes.
        /// </summary>
        [Category("Parameters"),
        DisplayName("Package Name"),
        Description("Enter the name of the package"),
        Browsable(true),
        RequiredArgument,
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)),
        ShowDropDown(true)]
        public InArgument<string> InstallerPath { get; set; }



        /// <summary>
        /// True when the lowercased command reply contains the text install, e.g. a Status reply of
        /// install ok installed.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"),
        Description("Output of SSH command execution"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor)),
        ShowDropDown(true)]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// On the SSH route this is the remote command's exit status; on the agent route it is
        /// either 0 or -1.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output Result Code"),
        Description("Outputs the execution's result code"),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor)),
        ShowDropDown(true)]
        public OutArgument<int> OutputResultCode { get; set; }

        /// <summary>
        /// Wraps the value in single quotes and rewrites each embedded quote as '\'' so the shell
        /// treats the value as one literal word; e.g. ab'c becomes 'ab'\''c', and null becomes ''.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        #region " Activity Overrides "
        protected override void Execute(NativeActivityContext context)
        {

            // Unless Enabled is the string form of Yes, the activity does nothing and leaves both
            // outputs unset.
            if (base.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {


                string password = "";

                // A bound encrypted password wins, otherwise the designer-entered Password is
                // used; both are decrypted with the key string returned by
                // Globals.GetString(Globals.lsb).
                if (PasswordBinding.Get(context) == null)
                {
                    password = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                }
                else
                {
                    password = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                }

                // Both conditions must hold, so binding any connection forces the SSH route even
                // when an agent is available.
                if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)
                {
                    

                    // The agent returns the command's text reply, which may be null; the username
                    // and the decrypted password authenticate the call to the agent.
                    string output= LinuxExecutionAgentCall.Run("dpkg-query -W -f='${Status}\n' " + QuoteArgument(InstallerPath.Get(context)), Username.Get(context), password);

                    // With tracking on, a non-null reply is logged with code 0 before the outputs
                    // are set; a null reply leaves everything untouched in this block.
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (output != null)
                        {
                            base.TrackData("Output", output,context);
                            base.TrackData("Output Result Code", "0", context);
                            Output.Set(context, output.ToLower().Contains("install"));
                            OutputResultCode.Set(context, 0);
                        }
                    }
                    else
                    {
                        if (output != null)
                        {
                            Output.Set(context, output.ToLower().Contains("install"));
                            OutputResultCode.Set(context, 0);
                        }
                    }

                    // A reply containing the [RESULT_0] marker counts as a successful agent
                    // execution; with tracking on, any other reply is logged as a failure with
                    // code -1.
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                       
                        if (output!=null && output.Contains("[RESULT_0]"))
                        {
                            base.TrackData("Output", output, context);
                            base.TrackData("Output Result Code", "0", context);
                            Output.Set(context, output.ToLower().Contains(InstallerPath.Get(context)));
                            OutputResultCode.Set(context, 0);
                        }
                        else
                        {
                            base.TrackData("Output", "Command could not be executed. One of the reason could be incorrect credentials.", context);
                            base.TrackData("Output Result Code", "-1", context);
                        }
                    }

                    // This block runs whether or not tracking is on and sets the values the
                    // workflow finally receives, replacing any set above; a reply without the
                    // marker yields code -1, with Output still taken from the text.
                    if (output != null && !output.Contains("[RESULT_0]"))
                    {
                        Output.Set(context, output.ToLower().Contains("install"));
                        OutputResultCode.Set(context, -1);
                    }
                    else
                    {
                        Output.Set(context, true);
                        OutputResultCode.Set(context, 0);
                    }

                    // Returning here prevents the SSH route below from also running.
                    return;

                }


                



                // The helper resolves the bound input into an object that exposes SshClient and
                // IsBooted; the same input and resolved object are handed back to
                // Helper.CloseConnection at the end.
                var connectionInput = RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Helper.CheckPersistanceConnection(InputConnection.Get(context));
                var ssh = connectionInput.SshClient;


                // When IsBooted is true, only Disconnected is tracked and the method returns
                // without setting outputs or reaching CloseConnection.
                if (connectionInput.IsBooted == true)
                {
                    base.TrackData("Error", "Disconnected", context);
                    return;
                }

                // Execute a (SHELL) command
                var cmd = (SshCommand)ssh.RunCommand("dpkg-query -W -f='${Status}\n' " + QuoteArgument(InstallerPath.Get(context)));

                // res stays empty when RunCommand yields null, and in that case tracking and both
                // outputs are skipped.
                string res = "";
                if (cmd != null)
                {
                    res = cmd.Result;
                }


                if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && cmd != null)
                {
                    base.TrackData("Output", res,context);
                    base.TrackData("Output Result Code", cmd.ExitStatus.ToString(), context);
                }

                if (cmd != null)
                {
                    // For example, a reply of install ok installed with exit status 0 sets Output
                    // to true and OutputResultCode to 0.
                    Output.Set(context, res.ToLower().Contains("install"));
                    OutputResultCode.Set(context, cmd.ExitStatus);
                }

                // Reached only on the normal SSH path; the catch block below does not close the
                // connection.
                RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Helper.CloseConnection(InputConnection.Get(context), connectionInput);


            }
            catch (Exception ex)
            {
                // The error is tracked twice, first as the bare message and then with any inner
                // exception text. Unless StopOnError is Yes, the activity completes normally with
                // its outputs possibly unset.
                base.TrackData("", "Error: " + ex.Message,context);

                string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                base.TrackData("", errorMessage,context);

                if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(errorMessage);
                }
            }

        }

        #endregion //Activity Overrides
        
    }

}
