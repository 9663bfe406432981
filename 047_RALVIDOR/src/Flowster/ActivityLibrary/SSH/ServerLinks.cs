/*
 * Creates a symbolic link on a UNIX host as a workflow activity by running `ln -s` with the Target
 * path first and the link path (Directory) second, each wrapped by QuoteArgument. Execute decrypts
 * the agent password, then sends the command either through a Linux Execution Agent, when one is
 * available and no connection is bound, or over the SSH.NET client from
 * Helper.CheckPersistanceConnection. The SSH route releases that handle through
 * Helper.CloseConnection once the command has run. Results go to Output and OutputResultCode, and
 * exceptions are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.IO;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    [DisplayName("ServerLinks")]
    [CustomDescription("Make symbolic links between files. Create a link to TARGET in the specified PATH")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(ServerGroupAddDesigner))]
    [ShowInToolbox(true)]
    public sealed class ServerLinks : RALVIDORActivityBase
    {
        #region Parameters Stuff

        /// <summary>
        /// Left null, this lets an available agent run the command; when it is set, the command
        /// always runs over this connection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }

        /// <summary>
        /// Passed to the agent only; the SSH route authenticates through the connection handle
        /// instead.
        /// </summary>
        [Description("Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Encrypted designer value, decrypted and used only when PasswordBinding yields null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// A non-null value overrides Password and is decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        /// <summary>
        /// Configuration property Target
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Target Path")]
        [Description("Enter the name of the target - original file. e.g. /full/path/of/original/file ")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Target { get; set; }

        /// <summary>
        /// Configuration property Directory
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Symbolic Link Path")]
        [Description("Enter the path of the symbolic link. e.g. /full/path/of/soft/link/file ")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Directory { get; set; }

        /// <summary>
        /// Set to the agent's reply on the agent route, or to stdout on the SSH route when that is
        /// not empty.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH command execution")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        //Output Result Code
        /// <summary>
        /// Configuration Parameter OutputResultCode
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result Code")]
        [Description("Outputs the execution's result code")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputResultCode { get; set; }


        #endregion Parameters Stuff


        /// <summary>
        /// Execute function called when the activity is started.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // The Enabled string must equal the enum name of Yes; otherwise Execute returns at
            // once without touching the outputs.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string PasswordUser = "";

                    // The password is decrypted before the route is known, so a decryption failure
                    // is reported through the catch block either way.
                    if (PasswordBinding.Get(context) == null)
                    {
                        PasswordUser = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        PasswordUser = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Both conditions must hold; a bound InputConnection sends the command over
                    // SSH even when an agent is available.
                    if (SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context)==null)
                    {
                        // The link path must be given second. Example: Target `/opt/app v2` and
                        // Directory `/usr/bin/app` give `ln -s '/opt/app v2' '/usr/bin/app'`. If
                        // the second path is an existing directory, ln places the link inside it.
                        String ResultAgent = SSHCommands.Classes.LinuxExecutionAgent.LinuxExecutionAgentCall.Run("ln -s " + QuoteArgument(Target.Get(context)) + " " + QuoteArgument(Directory.Get(context)), Username.Get(context), PasswordUser); //Execute agetn
                        Output.Set(context, ResultAgent);
                        // The agent route always reports 0, whatever the agent returned.
                        OutputResultCode.Set(context, 0);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && ResultAgent != null)
                        {
                            TrackData("Output", ResultAgent, context);
                            TrackData("Output Result Code", "0", context);
                        }
                        // Returns straight away so that nothing after the agent call runs.
                        return;
                    }
                    else
                    {
                        //Check if there is a persistant connection and return a new connection if not.
                        LinuxConnection LinuxConnectionHandle = Helper.CheckPersistanceConnection(InputConnection.Get(context));
                        Renci.SshNet.SshClient Client = LinuxConnectionHandle.SshClient;

                        // A true IsBooted only records a "Disconnected" error; no link is made and
                        // the outputs stay unset.
                        if (LinuxConnectionHandle.IsBooted)
                        {
                            TrackData("Error", "Disconnected", context);
                        }
                        else
                        {
                            string CommandString = "ln -s " + QuoteArgument(Target.Get(context)) + " " + QuoteArgument(Directory.Get(context));

                            // The call blocks until the remote ln ends, so ExitStatus is ready
                            // when it returns.
                            Renci.SshNet.SshCommand result = Client.RunCommand(CommandString);

                            string ResultString = "";
                            if (result != null)
                            {
                                ResultString = result.Result;
                                // ln usually prints nothing on success, so Output is usually left
                                // unset on this route.
                                if (ResultString != "")
                                {
                                    Output.Set(context, ResultString);
                                }
                                // A failure such as an existing link name appears here as a
                                // non-zero status, not as an exception.
                                OutputResultCode.Set(context, result.ExitStatus);
                            }

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result != null)
                            {
                                TrackData("Output", ResultString, context);
                                TrackData("Output Result Code", result.ExitStatus.ToString(), context);
                            }

                            //Check if there is a persistant connection and close the connection if not.
                            Helper.CloseConnection(InputConnection.Get(context), LinuxConnectionHandle);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Two entries are tracked: the bare message first, then the fuller message
                    // built below.
                    TrackData("", "Error: " + ex.Message, context);

                    //Handle error
                    string ExceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is appended with its full ToString text, including its
                    // type and stack trace.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ExceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", ExceptionMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the composed text survives in the new exception; with StopOnError
                        // not Yes, the failure is recorded and the workflow moves on.
                        throw new Exception(ExceptionMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a value in single quotes so the shell treats it as one literal argument.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // A null argument becomes `''`, so ln still gets two arguments.
            if (value == null)
            {
                return "''";
            }
            // Embedded single quotes become `'\''`. Example: `a'b` becomes `'a'\''b'`, which the
            // shell reads as one word.
            return "'" + value.Replace("'", "'\\''") + "'";
        }
    }
}
