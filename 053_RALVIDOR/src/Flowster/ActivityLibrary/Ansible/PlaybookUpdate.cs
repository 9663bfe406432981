/*
 * Overwrites an existing playbook file on a remote host with script text, using SSH to check and
 * empty the file and SFTP to write it, as a workflow activity. Execute builds credentials through
 * GetAnsibleConnection and decrypts the passphrase. It then picks key authentication from a key
 * path or key text, falling back to the password when neither is set. It connects, checks that the
 * file exists, truncates it, fills the $using placeholders in Script from the workflow context and
 * writes the result. Output becomes true on success; failures are tracked and rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Text;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// The designer attributes place the activity under the Ansible toolbox path, and the base
    /// class supplies Enabled, TrackOutputs, StopOnError and TrackData used in Execute.
    /// </summary>
    [Designer(typeof(LinuxInstallDesigner))]
    [ShowInToolbox(true)]
    [DisplayName("Playbook Update")]
    [CustomDescription("Updates the specified playbook")]
    [ActivityTreePath("Flowster Solutions/Ansible")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    public sealed class PlaybookUpdate : Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {

        public PlaybookUpdate() : base()
        {
            // The port and timeout defaults are set here through the implicit conversion from int
            // to InArgument<int>, because the DefaultValue("") attributes below give them no
            // usable value.
            SSHPort = 22;
            SSHTimeout = 60;
        }

        [Browsable(true)]
        [Category("Connection Parameters")]
        [DisplayName("Username")]
        [Description("Enter Username to connect to the SSH Ansible host")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Plain string rather than an argument; GetAnsibleConnection runs it through TripleDES
        /// decryption, so the stored value must be the encrypted form.
        /// </summary>
        [Browsable(true)]
        [Category("Connection Parameters")]
        [DisplayName("Password")]
        [Description("Enter the password for the username provided")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this evaluates to anything non-null, even an empty string, it replaces Password; it
        /// must also hold encrypted text.
        /// </summary>
        [Browsable(true)]
        [Category("Connection Parameters")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [RequiredArgument]
        [Browsable(true)]
        [Category("Connection Parameters")]
        [DisplayName("Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        [RequiredArgument]
        [Browsable(true)]
        [Category("Connection Parameters")]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        [RequiredArgument]
        [Browsable(true)]
        [Category("Connection Parameters")]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Checked before CertificateContent; the value is handed to SSH.NET as a path to a key
        /// file on the machine running the workflow.
        /// </summary>
        [Browsable(true)]
        [Category("Connection Parameters")]
        [DisplayName("Certificate Path")]
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Used only when the path argument evaluates to null; the text is turned into bytes with
        /// Encoding.Default before SSH.NET parses it.
        /// </summary>
        [Browsable(true)]
        [Category("Connection Parameters")]
        [DisplayName("Certificate Content")]
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Decrypted like Password; if the decrypted result is an empty string, the key is loaded
        /// without a passphrase.
        /// </summary>
        [Browsable(true)]
        [Category("Connection Parameters")]
        [DisplayName("Passphrase")]
        [Description("Enter the passphrase for the selected certificate")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Passphrase { get; set; }

        [Browsable(true)]
        [Category("Connection Parameters")]
        [DisplayName("Passphrase Binding")]
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// A plain string, so the $using placeholders are resolved only at run time, in Execute.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("Script")]
        [Description("Enter the ansible script. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.Cmd)] // 062 has no ScriptTypes.Lttng; Cmd is its plain-text editor
        public string Script { get; set; }

        /// <summary>
        /// The same value is single-quoted for the shell commands but passed unquoted to SFTP,
        /// where no shell parses it.
        /// </summary>
        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the file path of the playbook to be updated. If the file does not exist, the activity will throw an error. E.g. /home/user/MyPlaybook.yml")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Only ever set to true; an error path leaves it untouched.
        /// </summary>
        [Browsable(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs true or false if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public OutArgument<Boolean> Output { get; set; }

        /// <summary>
        /// Returns host, port, timeout, username and the decrypted password, or null if reading the
        /// arguments throws. Decryption happens before the try, so a decryption failure propagates
        /// to the caller instead of producing null.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            var password = "";

            // The check is for null only, so the binding wins whenever it is set at all.
            if (this.PasswordBinding.Get(context) == null)
            {
                password = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                password = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }

            try
            {
                return new AnsibleConnectionCredentials()
                {
                    Host = this.Hostname.Get(context),
                    Port = this.SSHPort.Get(context),
                    TimedOut = this.SSHTimeout.Get(context),
                    Password = password,
                    Username = this.Username.Get(context),
                };
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Wraps the value in single quotes and turns each embedded quote into '\'' (close, escaped
        /// quote, reopen), so the shell sees one literal word; for example O'Brien becomes
        /// 'O'\''Brien' and null becomes ''.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is stored as text and compared with the YesNo.Yes name; any other value
            // skips the whole operation and leaves Output unset.
            if (this.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    var ansibleConnection = this.GetAnsibleConnection(context);

                    Renci.SshNet.PrivateKeyFile pkFile = null;

                    var passphrase = "";

                    // Same precedence as the password: a non-null binding replaces the static
                    // Passphrase.
                    if (this.PassphraseBinding.Get(context) == null)
                    {
                        passphrase = Decrypt.TripleDES(this.Passphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passphrase = Decrypt.TripleDES(this.PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // A key path wins over key text; if both evaluate to null, pkFile stays null
                    // and the password is used instead.
                    if (this.Certificate.Get(context) != null)
                    {
                        var certificate = this.Certificate.Get(context);

                        if (passphrase != "")
                        {
                            pkFile = new Renci.SshNet.PrivateKeyFile(certificate, passphrase);
                        }
                        else
                        {
                            pkFile = new Renci.SshNet.PrivateKeyFile(certificate);
                        }

                    }
                    else if (this.CertificateContent.Get(context) != null)
                    {
                        var certificateContent = this.CertificateContent.Get(context);

                        if (passphrase != "")
                        {
                            // The key text is wrapped in a MemoryStream because this constructor
                            // reads key data from a stream rather than a file path.
                            pkFile = new Renci.SshNet.PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certificateContent)), passphrase);
                        }
                        else
                        {
                            pkFile = new Renci.SshNet.PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certificateContent)));
                        }
                    }

                    Renci.SshNet.SftpClient sftp = null;

                    Renci.SshNet.SshClient ssh = null;

                    // Both clients get the same credentials but hold separate connections, one for
                    // shell commands and one for the file transfer.
                    if (pkFile == null)
                    {
                        sftp = new Renci.SshNet.SftpClient(ansibleConnection.Host, ansibleConnection.Port, ansibleConnection.Username, ansibleConnection.Password);

                        ssh = new Renci.SshNet.SshClient(ansibleConnection.Host, ansibleConnection.Port, ansibleConnection.Username, ansibleConnection.Password);
                    }
                    else
                    {
                        sftp = new Renci.SshNet.SftpClient(ansibleConnection.Host, ansibleConnection.Port, ansibleConnection.Username, pkFile);

                        ssh = new Renci.SshNet.SshClient(ansibleConnection.Host, ansibleConnection.Port, ansibleConnection.Username, pkFile);
                    }

                    // Only the SSH client connects here; SFTP connects later, once the file is
                    // known to exist.
                    ssh.Connect();

                    var quotedPath = QuoteShellArgument(FilePath.Get(context));

                    // ls succeeds only for an existing path, which then echoes yes; otherwise echo
                    // no runs. The check inspects standard output from Result, not the exit
                    // status.
                    if (ssh.RunCommand("(ls " + quotedPath + " && echo yes) || echo no").Result.Contains("yes"))
                    {
                        // Emptying the file first means the write below starts from zero length,
                        // so no bytes of the old playbook remain after the new text.
                        ssh.RunCommand("truncate -s 0 " + quotedPath);

                        sftp.Connect();

                        System.Collections.Generic.HashSet<string> elements;

                        // The first call returns the script text and fills elements with the
                        // referenced names; the second needs both, together with the context, to
                        // substitute the current workflow values, so the order cannot be swapped.
                        var script = InlineScriptDialog.RemoveUsingPrefix(this.Script, out elements, false);
                        script = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, script, elements, false);

                        // Writes the substituted text to the raw, unquoted path, since SFTP takes
                        // it directly rather than through a shell.
                        sftp.WriteAllText(this.FilePath.Get(context), script);

                        sftp.Disconnect();
                    }
                    else
                    {
                        // Caught by the handler below, so a missing file is reported like any
                        // other error.
                        throw new Exception("File not found");
                    }

                    ssh.Disconnect();
                    sftp.Disconnect();

                    // Disposal follows disconnection and is reached only on the success path.
                    ssh.Dispose();
                    sftp.Dispose();

                    // The success message is tracked only when TrackOutputs is Yes; Output is set
                    // either way.
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        this.TrackData("Result", "Operation executed succesfully", context);
                    }

                    Output.Set(context, true);
                    return;
                }
                catch (Exception e)
                {
                    // The short message is tracked first, then a longer one that adds the full
                    // inner exception text when there is one.
                    this.TrackData("", "Error: " + e.Message, context);
                    var errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errorMessage, context);
                    // With StopOnError other than Yes the error is swallowed, so the workflow
                    // continues and Output keeps its previous value.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
            // Reached when the activity is disabled or after an error that was not rethrown.
            return;
        }
    }
}
