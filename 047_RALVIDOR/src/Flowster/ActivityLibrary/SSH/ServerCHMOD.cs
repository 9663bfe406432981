/*
 * Changes the permission bits of a remote path by running chmod with a mode string and the path,
 * as a workflow activity. It uses the same two routes as the other SSH activities. When an agent
 * connection is detected and no Input is bound, LinuxExecutionAgentCall.Run executes the command
 * under the agent username and decrypted password. Otherwise SshClient.RunCommand runs it over the
 * connection from Input, which is then released through Helper.CloseConnection. Results go to
 * Output and OutputResultCode and can be tracked; failures are tracked and rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using Renci.SshNet;


namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(LinuxInfoDesigner))]
    [ShowInToolbox(true)]
    [DisplayName("Set Path CHMOD")]
    [CustomDescription("Set CHMOD for a specified path")]
    public sealed class ServerCHMOD : RALVIDORActivityBase
    {
        public ServerCHMOD()
        {
        }

        #region Parameters

        /// <summary>
        /// Binding any non-null value forces the SSH route even when an agent connection exists;
        /// leaving it null only selects the agent when one is detected.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }

        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Encrypted text, decrypted in Execute only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// A non-null value overrides Password; both go through the same TripleDES decryption.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// The mode is not validated here: any text, such as 754 or u+x, is quoted and handed to
        /// chmod, which reports a bad mode through its own output and exit status.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("CHMOD")]
        [Description("Enter the value of the CHMOD(change mode). It is a number composed by: 4 stands for 'read', 2 stands for 'write', 1 stands for 'execute' and 0 stands for 'no permission'. E.g:754  - 7 is the combination of permissions 4+2+1 (read, write, and execute), 5 is 4+0+1 (read, no write, and execute), and 4 is 4+0+0 (read, no write, and no execute).")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CHMOD { get; set; }

        /// <summary>
        /// Quoted separately from the mode, so the command has the form chmod 'mode' 'path'.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the path ")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }
        #endregion

        #region Read-Only Outputs

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }
        #endregion

        /// <summary>
        /// Example: CHMOD 754 with path /tmp/it's gives chmod '754' '/tmp/it'\''s', and the shell
        /// joins the pieces back into the literal text.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes name skips everything, with no tracking and no
            // outputs set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    string password = "";

                    // The binding wins whenever it evaluates to non-null; the design-time Password
                    // is only a fallback.
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    //Determine if it is being called via LinuxExecutionAgent
                    if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)
                    {
                        // Mode and path are quoted separately so that each stays one argument even
                        // if it contains spaces.
                        string returnVal = LinuxExecutionAgentCall.Run("chmod " + QuoteArgument(this.CHMOD.Get(context)) + " " + QuoteArgument(this.FilePath.Get(context)),
                            this.Username.Get(context), password);

                        this.Output.Set(context, returnVal);
                        // Run yields only text, so 0 is recorded here even if chmod failed on the
                        // host.
                        this.OutputResultCode.Set(context, 0);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && returnVal != null)
                        {
                            this.TrackData("Output", returnVal, context);
                            this.TrackData("Output Result Code", "0", context);
                        }
                        return;
                    }

                    var connection = Helper.CheckPersistanceConnection(InputConnection.Get(context));

                    var client = connection.SshClient;

                    // A booted connection stops the activity after tracking "Disconnected"; chmod
                    // is not run and the outputs keep their previous values.
                    if (connection.IsBooted)
                    {
                        this.TrackData("Error", "Disconnected", context);
                        return;
                    }

                    var run = "chmod "+ QuoteArgument(this.CHMOD.Get(context))+ " " + QuoteArgument(this.FilePath.Get(context));
                    // RunCommand waits for chmod to finish; on success chmod normally prints
                    // nothing, so Result is often empty.
                    var cmd = client.RunCommand(run);
                    var result = "";

                    if (cmd != null)
                    {
                        result = cmd.Result;
                        // That common empty result leaves Output unset, while OutputResultCode
                        // still gets the exit status.
                        if (result != "")
                            this.Output.Set(context, result);
                        this.OutputResultCode.Set(context, cmd.ExitStatus);
                    }


                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && cmd != null)
                    {
                        this.TrackData("Output", result, context);
                        this.TrackData("Output Result Code", cmd.ExitStatus.ToString(), context);
                    }

                   
                    // Reached only when no exception occurred; the early returns above also skip
                    // it.
                    Helper.CloseConnection(InputConnection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    this.TrackData("", "Error: " + ex.Message, context);


                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString text, stack trace included, is appended
                    // only when it exists and is non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", message, context);

                    // A new Exception carrying just the composed message is thrown, which ends the
                    // workflow branch; with StopOnError not Yes the error is only tracked.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
