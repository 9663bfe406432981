/*
 * Installs a Debian package on a remote Linux host by running dpkg against a given file, as a
 * workflow activity. Execute first decrypts the agent password, then chooses one of two routes. If
 * a Linux Execution Agent connection is detected and no Input connection is bound, the command
 * goes through LinuxExecutionAgentCall.Run. Otherwise it runs over the SSH client of the
 * connection supplied in Input. Both routes write the command text to Output and a code to
 * OutputResultCode, and can track both; exceptions are tracked and rethrown only when StopOnError
 * is Yes.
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
    [ActivityTreePath("Flowster Solutions/UNIX Server/Ubuntu LTS")]
    [CustomDescription("Install a package file. Installation consists of the following steps: 1. Extract the control files of the new package. 2. If another version of the same package was installed befor the new " +
        "installation, execute prerm script of the old package. 3. Run preinst script, if provided by the package. 4. Unpack the new files, and at the same time back up the old files, so that if something goes wrong, they can be restored. 5. If another version of the same package was installed before the new installation, execute the postrm script of the old package. Note that this script is executed after the preinst script of the new package, because new files are written at the same time old files are removed.")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(ServerBootOperationsDesigner))]
    [ShowInToolbox(true)]
    [DisplayName("PackageManagement")]
    public sealed class PackageManagement : RALVIDORActivityBase
    {
        public PackageManagement()
        {
        }

        #region Parameters

        /// <summary>
        /// Its value picks the route in Execute: null together with a detected agent connection
        /// means the agent is used; otherwise it goes to Helper.CheckPersistanceConnection and
        /// later to Helper.CloseConnection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }

        /// <summary>
        /// Read only on the agent route, where it is passed to LinuxExecutionAgentCall.Run together
        /// with the decrypted password.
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
        /// Holds encrypted text; Execute decrypts it with TripleDES only when PasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Whenever it evaluates to a non-null value it takes precedence over Password and is
        /// decrypted with the same key string.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Wrapped by QuoteArgument before being appended to the dpkg command, so spaces and quotes
        /// in the name stay inside one shell argument.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Package File")]
        [Description("Enter the package file name e.g. flashpluginnonfree_2.8.2+squeeze1_i386.deb.")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }
        #endregion

        #region Read-Only Outputs

        /// <summary>
        /// On the SSH route it is set only when the command produced non-empty text; on the agent
        /// route it gets whatever Run returned, null included.
        /// </summary>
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
        /// Wraps the value in single quotes for a POSIX shell and turns each embedded quote into
        /// '\'' (close, escaped quote, reopen). Example: a'b.deb becomes 'a'\''b.deb', and null
        /// becomes ''.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the name of the Yes enum value; any other value
            // makes the activity do nothing and leaves both outputs unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    string password = "";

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
                        // --force-architecture makes dpkg install the package even when its
                        // architecture does not match the host's; the file path is the only user
                        // value placed in the command.
                        string returnVal = LinuxExecutionAgentCall.Run("dpkg  --force-architecture -i " + QuoteArgument(this.FilePath.Get(context)),
                            this.Username.Get(context), password);

                        this.Output.Set(context, returnVal);
                        // Run returns only a string, so on this route the result code is fixed at
                        // 0 whatever dpkg did.
                        this.OutputResultCode.Set(context, 0);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && returnVal != null)
                        {
                            this.TrackData("Output", returnVal, context);
                            this.TrackData("Output Result Code", "0", context);
                        }
                        // Returning here skips the whole SSH route, including
                        // CheckPersistanceConnection and CloseConnection.
                        return;
                    }

                    var connection = Helper.CheckPersistanceConnection(InputConnection.Get(context));

                    var client = connection.SshClient;

                    var ftpclient = connection.SftpClient;

                    // When the connection reports IsBooted, only a "Disconnected" error entry is
                    // tracked, and the activity returns without running dpkg or touching the
                    // outputs.
                    if (connection.IsBooted)
                    {
                        this.TrackData("Error", "Disconnected", context);
                        return;
                    }

                    var run = "dpkg  --force-architecture -i " + QuoteArgument(this.FilePath.Get(context));
                    // SSH.NET's RunCommand blocks until the remote command ends; Result then holds
                    // its standard output and ExitStatus its exit code.
                    var cmd = client.RunCommand(run);
                    var result = "";

                    if (cmd != null)
                    {
                        result = cmd.Result;
                        // An empty result leaves Output unset, while the tracking below still
                        // records the empty string.
                        if (result != "")
                            this.Output.Set(context, result);
                        this.OutputResultCode.Set(context, cmd.ExitStatus);
                    }


                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && cmd != null)
                    {
                        this.TrackData("Output", result, context);
                        this.TrackData("Output Result Code", cmd.ExitStatus.ToString(), context);
                    }

                    Helper.CloseConnection(InputConnection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // The bare message is tracked first, then a longer one that appends the inner
                    // exception's full ToString text, which includes its stack trace.
                    this.TrackData("", "Error: " + ex.Message, context);


                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", message, context);

                    // If StopOnError is not Yes the exception is swallowed and the workflow goes
                    // on, possibly with unset outputs. Otherwise a new Exception carrying only the
                    // composed text is thrown, and the original is not attached as InnerException.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
