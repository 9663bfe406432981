/*
 * Runs an Ansible playbook on a remote host as a workflow activity, over an SSH session opened
 * with SSH.NET. GetAnsibleConnection collects host, port, timeout, username and a decrypted
 * password. Execute then picks key or password authentication, runs ansible-playbook with the
 * shell-quoted path and arguments, and closes the client before reading the result. On exit status
 * zero, the full output and the lines after the PLAY RECAP marker go to the two output arguments.
 * Otherwise an exception carries the error text, and the outer catch tracks it and rethrows only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;


namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// Workflow activity listed in the toolbox. All work happens in Execute, which does nothing
    /// unless the inherited Enabled setting equals the string form of YesNo.Yes.
    /// </summary>
    [DisplayName("Playbook Execute")]
    [CustomDescription("Executes the specified playbook")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [ActivityTreePath("Flowster Solutions/Ansible")]
    [ShowInToolbox(true)]
    [Designer(typeof(LinuxInstallDesigner))]
    public sealed class PlaybookExecute : RALVIDORActivityBase
    {

        public PlaybookExecute()
            : base()
        {
            // The int converts implicitly into an InArgument<int> holding a literal, so a new
            // activity starts out targeting port 22.
            this.SSHPort = 22;
            this.SSHTimeout = 60;
        }


        /// <summary>
        /// Checked first in Execute: when it evaluates to non-null, the file at this path is loaded
        /// as the private key and CertificateContent is not consulted.
        /// </summary>
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }


        /// <summary>
        /// Used only when Certificate is null. The text becomes bytes through Encoding.Default and
        /// is read as a key from a memory stream.
        /// </summary>
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }


        /// <summary>
        /// Stored with the activity and passed through Decrypt.TripleDES before use. Used only when
        /// PassphraseBinding evaluates to null.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Passphrase { get; set; }


        /// <summary>
        /// Any non-null value, even an empty one, replaces Passphrase and is decrypted the same
        /// way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }


        [Description("Enter Username to connect to the SSH Ansible host")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }


        /// <summary>
        /// Decrypted before use. Ignored when PasswordBinding evaluates to non-null, or when a key
        /// file is loaded.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }


        /// <summary>
        /// Any non-null value, even an empty one, replaces Password and is decrypted the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> Hostname { get; set; }


        /// <summary>
        /// Passed with Hostname to the SshClient constructor; the constructor above seeds 22.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<int> SSHPort { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<int> SSHTimeout { get; set; }


        /// <summary>
        /// Quoted by QuoteForShell, so spaces or shell metacharacters in the path stay one argument
        /// to ansible-playbook.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the file path of the playbook that will be executed e.g. /home/user/MyPlaybook.yml")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Null becomes empty. The whole string is quoted as a single value after --extra-vars, and
        /// Ansible splits it into its key=value pairs.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Arguments")]
        [Description("Enter the playbook arguments e.g. myArgument1=test1 myArgument2=test2")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Args { get; set; }


        /// <summary>
        /// The password comes from PasswordBinding when that evaluates to non-null, else from the
        /// stored Password, and is decrypted in both cases. Returns null if reading the arguments
        /// into the object throws.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {

            string password = "";

            if (this.PasswordBinding.Get(context) == null)
            {
                password = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                password = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }

            // Only argument evaluation sits inside this try. A decryption failure above propagates
            // to the catch in Execute.
            try
            {
                return new AnsibleConnectionCredentials
                {
                    Host = this.Hostname.Get(context),
                    Port = this.SSHPort.Get(context),
                    TimedOut = this.SSHTimeout.Get(context),
                    Password = password,
                    Username = this.Username.Get(context)
                };
            }
            catch
            {

            }

            // Reached only when building the credentials object threw.
            return null;
        }


        /// <summary>
        /// Holds full standard output on success, or standard error when a failed run wrote to it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the playbook result")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// One entry per line after the PLAY RECAP banner. After a failure it is empty when the
        /// banner is absent.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output RECAP")]
        [Description("Outputs the playbook RECAP result")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputRecap { get; set; }


        /// <summary>
        /// Wraps a value in single quotes for a POSIX shell, ending and reopening the quote around
        /// each embedded quote: it's becomes 'it'\''s'. Null is treated as empty and yields ''.
        /// </summary>
        private static string QuoteForShell(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }


        /// <summary>
        /// Every exception raised inside, including those thrown for a failed playbook, reaches the
        /// catch at the end. Outputs may already be partly set when that happens.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    AnsibleConnectionCredentials connection = GetAnsibleConnection(context);

                    // Stays null unless a certificate argument is set, which leads to password
                    // authentication below.
                    PrivateKeyFile privateKeyFile = null;

                    string passphrase = "";

                    if (this.PassphraseBinding.Get(context) == null)
                    {
                        passphrase = Decrypt.TripleDES(this.Passphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passphrase = Decrypt.TripleDES(this.PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    

                    if (this.Certificate.Get(context) != null)
                    {

                        string certificatePath = this.Certificate.Get(context);

                        // An empty decrypted passphrase means the key is read without one.
                        if (passphrase != "")
                        {
                            privateKeyFile = new PrivateKeyFile(certificatePath, passphrase);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(certificatePath);
                        }

                    }
                    else if (this.CertificateContent.Get(context) != null)
                    {

                        string certificateContent = this.CertificateContent.Get(context);

                        if (passphrase != "")
                        {
                            // Encoding.Default is the process's default encoding, so the content
                            // is read as whatever bytes that encoding produces.
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(System.Text.Encoding.Default.GetBytes(certificateContent)),
                            passphrase);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(System.Text.Encoding.Default.GetBytes(certificateContent)));
                        }

                        
                    }


                    SshClient client = null;

                    // A key, when loaded, takes precedence, and connection.Password is then not
                    // used.
                    if (privateKeyFile == null)
                    {
                        client = new SshClient(connection.Host, connection.Port, connection.Username, connection.Password);
                    }
                    else
                    {
                        client = new SshClient(connection.Host, connection.Port, connection.Username, privateKeyFile);
                    }

                    // Connection or authentication failures throw here and go to the catch below.
                    client.Connect();

                    string args = (this.Args.Get(context) ?? "");

                    // With FilePath /home/u/site.yml and Args x=1 y=2, this runs ansible-playbook
                    // '/home/u/site.yml' --extra-vars 'x=1 y=2'. RunCommand waits for completion
                    // and captures stdout, stderr and the exit status.
                    SshCommand cmd = client.RunCommand("ansible-playbook " + QuoteForShell(this.FilePath.Get(context)) + " --extra-vars " + QuoteForShell(args));

                    // Disconnecting here is fine because cmd already holds Result, Error and
                    // ExitStatus.
                    client.Disconnect();
                    client.Dispose();


                    if (cmd.ExitStatus == 0)
                    {

                        // Splits stdout on the recap banner and takes the text after it. Leftover
                        // banner asterisks are trimmed, then the text is split on newlines with
                        // blank lines dropped. For example, "...PLAY RECAP ****...***\nweb1 : ok=3
                        // changed=1\n" gives ["web1 : ok=3 changed=1"], and lines keep any
                        // trailing \r. RemoveEmptyEntries drops an empty leading part, so [1]
                        // needs text both before and after the banner; otherwise the
                        // IndexOutOfRangeException is handled by the catch below.
                        List<string> recapLines = cmd.Result.Split(new string[] { "PLAY RECAP **********" }, StringSplitOptions.RemoveEmptyEntries)[1].TrimStart('*').Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Result", cmd.Result, context);
                        }

                        Output.Set(context, cmd.Result);
                        OutputRecap.Set(context, recapLines);

                    }
                    else
                    {

                        #region Error Handling

                        // Ansible can exit non-zero with output only on stdout, so the message is
                        // built from stdout first.
                        string outputResult = cmd.Result;

                        string finalMessage = "";


                        //identify where you need to start from in the original output result
                        if (!string.IsNullOrEmpty(outputResult))
                        {
                            // The message starts at the Gathering Facts banner when present,
                            // otherwise at the start of the output.
                            int index = outputResult.IndexOf("TASK [Gathering Facts] **********");

                            if (index < 0)
                            {
                                index = 0;
                            }

                            // Replaces the literal four-character text \r\n (backslashes included)
                            // with real newlines, and removes every @.
                            finalMessage = outputResult.Substring(index).Replace("\\r\\n", Environment.NewLine).Replace("@", "");

                            // Same recap parse as on success, but guarded, so missing or
                            // leading-only banner text yields an empty list.
                            string[] recapParts = outputResult.Split(new string[] { "PLAY RECAP **********" }, StringSplitOptions.RemoveEmptyEntries);

                            List<string> recapLines = recapParts.Length > 1
                                ? recapParts[1].TrimStart('*').Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList()
                                : new List<string>();

                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "ExitCode: " + cmd.ExitStatus.ToString() + " | " + "Result: " + cmd.Result.Replace("\\r\\n", Environment.NewLine).Replace("@", ""), context);
                            }

                            OutputRecap.Set(context, recapLines);

                        }


                        // Non-empty stderr takes priority over stdout, both for Output and for the
                        // thrown message.
                        if (!string.IsNullOrEmpty(cmd.Error))
                        {

                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "ExitCode: " + cmd.ExitStatus.ToString() + " | " + "Error Message: " + cmd.Error, context);
                            }

                            Output.Set(context, cmd.Error);

                            throw new Exception(cmd.Error);

                        }
                        else
                        {
                            // The message is empty when stdout was empty too.
                            throw new Exception(finalMessage);
                        }

                        #endregion

                    }


                }
                catch (Exception exc)
                {
                    // Tracked whatever TrackOutputs says, before the wrapped message below.
                    TrackData("", "Error: " + exc.Message, context);

                    string message = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    // The inner exception's full ToString, stack trace included, is appended to
                    // the message.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    // With any other setting the failure is only tracked, and the activity
                    // completes normally.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }

                }

            }
        }
    }
}
