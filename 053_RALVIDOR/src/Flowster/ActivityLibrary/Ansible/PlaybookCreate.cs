/*
 * Writes an Ansible playbook file to a remote host over SSH as a workflow activity. Execute gets
 * the host, port, username and decrypted password through GetAnsibleConnection. It uses key-file
 * authentication when a certificate path or content is given and password authentication
 * otherwise, then opens an SFTP and an SSH session to the same host. The SSH session creates the
 * target file with touch, and the SFTP session writes the script into it once workflow variable
 * references are resolved. Results and errors go through TrackData, and StopOnError decides
 * whether a failure stops the workflow or is only logged.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using Renci.SshNet;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// The designer attribute reuses ServerGroupAddDesigner, and ShowInToolbox(false) keeps this
    /// activity out of the toolbox.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [DisplayName("Playbook Create")]
    [CustomDescription("Creates a new playbook")]
    [ActivityTreePath("Flowster Solutions/Ansible")]
    [Designer(typeof(ServerGroupAddDesigner))]
    [ShowInToolbox(false)]
    public sealed class PlaybookCreate : RALVIDORActivityBase
    {
        /// <summary>
        /// These assignments rely on the implicit conversion from int to InArgument&lt;int&gt;, so
        /// a new instance starts with port 22 and a 60-second timeout.
        /// </summary>
        public PlaybookCreate()
        {
            SSHPort = 22;
            SSHTimeout = 60;
        }

        #region Connection Parameters

        [Description("Enter Username to connect to the SSH Ansible host")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        [Description("Enter the password for the username provided")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; } //Input saved in encrypted form

        /// <summary>
        /// When this binding evaluates to non-null, GetAnsibleConnection decrypts it instead of
        /// Password, so a value passed in from outside the workflow overrides the stored one.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [Description("Enter DNS name or IP address of the SSH host")]
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("Host name / IP address")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        [Description("Enter the SSH port")]
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Port")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        [Description("Enter the SSH timeout (default 60 seconds)")]
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Timeout")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Execute checks this before CertificateContent, so a non-null path wins even when content
        /// is also set.
        /// </summary>
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Used only when Certificate is null. Its text is turned into bytes with Encoding.Default
        /// and read as a key from a memory stream. When both certificate parameters are null,
        /// password authentication is used.
        /// </summary>
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        [Description("Enter the passphrase for the selected certificate")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Passphrase { get; set; } //Input saved in encrypted form

        /// <summary>
        /// Follows the same rule as PasswordBinding: a non-null binding replaces the stored
        /// Passphrase before decryption.
        /// </summary>
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// Picks the password source first (the binding if non-null, the stored Password otherwise)
        /// and decrypts it with TripleDES, using a key taken from Globals. That decryption sits
        /// outside the try, so its failures reach Execute's catch. If reading any argument inside
        /// the try throws, the exception is swallowed and null is returned.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            string tmpPass = "";

            if (PasswordBinding.Get(context) == null)
            {
                tmpPass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                tmpPass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }

            try
            {
                return new AnsibleConnectionCredentials { Host = Hostname.Get(context), Port = SSHPort.Get(context), TimedOut = SSHTimeout.Get(context), Password = tmpPass, Username = Username.Get(context) };
            }
            catch
            {
                ;
            }

            return null;
        }

        #endregion Connection Parameters

        #region Parameters

        /// <summary>
        /// A plain string rather than an InArgument, so its text is fixed at design time. Workflow
        /// values enter only through the using references resolved in Execute.
        /// </summary>
        [Description("Enter the ansible script. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes or for the ansible format {{argument1}}")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Script")]
        [ShowDropDown(true)]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.Cmd)] // 062 has no ScriptTypes.YAML_vNext; Cmd is its plain-text editor
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Script { get; set; }

        /// <summary>
        /// Read twice in Execute: once quoted for the touch command and once unquoted for the SFTP
        /// write. A null value becomes an empty quoted argument for touch.
        /// </summary>
        [Description("Enter the file path where the playbook will be created e.g. /home/user/MyPlaybook.yml")]
        [Category("Parameters")]
        [DisplayName("Path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> FilePath { get; set; }

        #endregion Parameters

        #region Output

        /// <summary>
        /// Set to true only at the end of the success path. On failure, or when the activity is
        /// disabled, this code never sets it.
        /// </summary>
        [Description("Outputs true or false if operation succeeded")]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion Output

        /// <summary>
        /// Does nothing unless Enabled holds the string form of YesNo.Yes. Every later step sits
        /// inside one try, so a failure at any point jumps to the catch and skips the remaining
        /// steps.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AnsibleConnectionCredentials credentials = GetAnsibleConnection(context);

                    PrivateKeyFile privateKeyFile = null;
                    String passphraseString = "";

                    // The passphrase follows the same rule as the password: a non-null binding
                    // wins over the stored value, and either one is decrypted with the same key.
                    if (PassphraseBinding.Get(context) == null)
                    {
                        passphraseString = Decrypt.TripleDES(Passphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passphraseString = Decrypt.TripleDES(PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    if (Certificate.Get(context) != null)
                    {
                        string cert = Certificate.Get(context);

                        // An empty decrypted passphrase selects the constructor without one.
                        if (passphraseString != "")
                        {
                            privateKeyFile = new PrivateKeyFile(cert, passphraseString);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(cert);
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        string cert = CertificateContent.Get(context);
                        if (passphraseString != "")
                        {
                            // The key text is wrapped in a MemoryStream so PrivateKeyFile can read
                            // it without a file on disk.
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(cert)), passphraseString);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(cert)));
                        }
                    }

                    SftpClient sftp = null;
                    SshClient shClient = null;

                    // Without a key file, both clients authenticate with the decrypted password.
                    // With a key file, both use the key and the password is not passed.
                    if (privateKeyFile == null)
                    {
                        sftp = new SftpClient(credentials.Host, credentials.Port, credentials.Username, credentials.Password);
                        shClient = new SshClient(credentials.Host, credentials.Port, credentials.Username, credentials.Password);
                    }
                    else
                    { 
                        sftp = new SftpClient(credentials.Host, credentials.Port, credentials.Username, privateKeyFile);
                        shClient = new SshClient(credentials.Host, credentials.Port, credentials.Username, privateKeyFile);
                    }

                    // Both sessions are opened before any work, so a connection or authentication
                    // failure on either one stops the activity before the file is touched.
                    sftp.Connect();
                    shClient.Connect();
                    // Each single quote in the path is replaced by '\'' (close the quote, add an
                    // escaped quote, reopen) so the path stays one shell argument. For example,
                    // /tmp/a'b.yml becomes touch '/tmp/a'\''b.yml'.
                    shClient.RunCommand("touch '" + (FilePath.Get(context) ?? "").Replace("'", "'\\''") + "'");

                    // With a null Script the file is only touched, and the run still counts as
                    // success.
                    if (Script != null)
                    { 
                        HashSet<string> usingVariableNames;
                        // The first call returns the script text and fills usingVariableNames. The
                        // second call takes that set together with the context to produce the
                        // final text.
                        var scriptText = InlineScriptDialog.RemoveUsingPrefix(Script, out usingVariableNames, false);
                        scriptText = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, scriptText, usingVariableNames, false);
                        // Written over SFTP rather than through the shell, so the path is passed
                        // as-is, without the quoting used for touch.
                        sftp.WriteAllText(FilePath.Get(context), scriptText);
                    }

                    // The SSH session is closed before the SFTP session, and both are disconnected
                    // before either is disposed.
                    shClient.Disconnect();
                    sftp.Disconnect();

                    shClient.Dispose();
                    sftp.Dispose();

                    // The success message is tracked only when TrackOutputs is Yes, while errors
                    // in the catch are tracked whatever that setting is.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Result", "Operation executed succesfully", context);
                    }

                    Output.Set(context, true);
                }
                catch (Exception ex)
                {
                    // The error is tracked twice: first the bare message, then a longer text that
                    // adds the inner exception's full ToString when there is one.
                    this.TrackData("", "Error: " + ex.Message, context);

                    String operationResult = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    { 
                        operationResult += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", operationResult, context);
                    // With StopOnError set to Yes, a new exception carrying the combined text is
                    // thrown, without ex attached as its inner exception. Otherwise the error is
                    // only tracked and the workflow goes on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(operationResult);
                    }
                }

            }
        }

    }
}
