/*
 * Opens an SSH session, plus an SFTP session when one can be opened, to a storage host and returns
 * both as one LinuxConnection on Output for later activities. Execute first decrypts the password
 * and passphrase, using the bound encrypted values when they are set and the designer-entered ones
 * otherwise. It then takes one of three paths: a key file path, key text, or username and
 * password. Each path connects an SshClient, tries an SftpClient whose failure is ignored, and
 * bundles both with the user name and decrypted password. Errors are tracked and rethrown only
 * when StopOnError is Yes.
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
using System.IO;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands
{
    /// <summary>
    /// Workflow activity listed under the storage path of the designer toolbox; it shares its
    /// designer with the disconnect activities.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to HP 3Par")]
    [CustomDescriptionAttribute("Connects to a HP 3Par storage machine")]
    [ActivityTreePath("Flowster Solutions/Storage/HP/3PAR")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.SSH.Designers.LinuxDisconnectDesigner))]
    [ShowInToolbox(true)]
    public sealed class HP3ParConnection : RALVIDORActivityBase
    {
        /// <summary>
        /// Port 22 and 60 are wrapped as literal arguments by implicit conversion from int. The
        /// timeout is read as seconds through TimeSpan(0, 0, value), so 60 gives one minute, and
        /// only the two key-based paths apply it.
        /// </summary>
        public HP3ParConnection()
        {
            SSHPort = 22;
            SSHTimeout = 60;
        }

        /// <summary>
        /// Used both to log in and as the User stored on the returned connection.
        /// </summary>
        [Description("Enter Username to connect to the SSH host")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Path to a private key file. When it evaluates to anything but null, even an empty
        /// string, this path wins over CertificateContent and password login.
        /// </summary>
        [Description("Enter the authentification certificate (OpenSSH / SSH type) file path")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Private key text, used only when Certificate is null; it is turned into bytes with
        /// Encoding.Default before the key is parsed.
        /// </summary>
        [Description("Enter the authentification certificate (OpenSSH / SSH type) content")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Plain string rather than an argument, holding encrypted text that is TripleDES-decrypted
        /// at run time. It is used only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Encrypted the same way as Password. If decryption yields an empty string, the key is
        /// loaded without a passphrase.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Passphrase { get; set; }

        /// <summary>
        /// When the bound value is not null it replaces Passphrase, so it must be encrypted with
        /// the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// When the bound value is not null it replaces Password, and it goes through the same
        /// decryption.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        /// <summary>
        /// Passed unchanged to both the SSH and the SFTP client on every path.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        /// <summary>
        /// Passed to both clients; the constructor defaults it to 22.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        /// <summary>
        /// Whole seconds: 90 becomes TimeSpan(0, 0, 90), which is 1 minute 30 seconds, and is set
        /// on both clients before Connect on the key paths.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Typed as object so other activities can bind it generically; on success it holds the
        /// LinuxConnection built below.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH connection")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        /// <summary>
        /// Does nothing unless Enabled equals the string name of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Both secrets are decrypted before the path is chosen, so an exception from
                    // either decryption goes to the outer catch before any connection is tried.
                    string strPasswordDecrypted = "";
                    // Only null falls back to Password; a bound empty string is still decrypted.
                    if ((this.PasswordBinding.Get(context) == null))
                    { strPasswordDecrypted = Decrypt.TripleDES(this.Password, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb)); }
                    else
                    { strPasswordDecrypted = Decrypt.TripleDES(this.PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb)); }

                    // Same selection rule as for the password: the binding wins whenever it is not
                    // null.
                    string strPassphraseDecrypted = "";
                    if ((this.PassphraseBinding.Get(context) == null))
                    { strPassphraseDecrypted = Decrypt.TripleDES(this.Passphrase, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb)); }
                    else
                    { strPassphraseDecrypted = Decrypt.TripleDES(this.PassphraseBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb)); }

                    // Path precedence: key file, then key text, then username and password.
                    if (this.Certificate.Get(context) != null)
                    {
                        string strCertificate = this.Certificate.Get(context);
                        try
                        {
                            //Connection using certificate
                            PrivateKeyFile keyFile = null;

                            // A non-empty decrypted passphrase opens an encrypted key; an empty
                            // one loads the key as unencrypted.
                            if (strPassphraseDecrypted != "")
                            {
                                keyFile = new PrivateKeyFile(strCertificate, strPassphraseDecrypted);
                            }
                            else
                            {
                                keyFile = new PrivateKeyFile(strCertificate);
                            }


                            if (keyFile != null)
                            {
                                // The SSH session is connected first. If Connect throws, control
                                // goes to the catch below and Output is never set.
                                SshClient sshClient = new SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), keyFile);
                                sshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                sshClient.Connect();

                                // SFTP is a second, separate login with the same key. Any failure
                                // leaves sftpClient null while the SSH session is still returned,
                                // so consumers must allow a null SftpClient.
                                SftpClient sftpClient = null;
                                try
                                {
                                    sftpClient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), keyFile);
                                    sftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                    sftpClient.Connect();
                                }
                                catch
                                { }

                                // IsBooted false marks the bundle as live, so the disconnect
                                // activities will close its clients.
                                RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxConnection linuxConnection = new LinuxConnection();
                                linuxConnection.SftpClient = sftpClient;
                                linuxConnection.SshClient = sshClient;
                                // The decrypted password is stored even on key login, where it may
                                // be an empty string.
                                linuxConnection.Password = strPasswordDecrypted;
                                linuxConnection.User = Username.Get(context);
                                linuxConnection.IsBooted = false;

                                // Reached only after the SSH Connect succeeded.
                                Output.Set(context, linuxConnection);

                                // Success is tracked only when TrackOutputs is Yes.
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    this.TrackData("Output", "Connected", context);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The raw message is tracked first, then a composed one that appends
                            // the full inner exception text when there is one.
                            this.TrackData("", "Error: " + ex.Message, context);
                            string str_Error = "An error has occurred. The error is \"" + (ex.Message).ToString() + "\"";
                            if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                            { str_Error = str_Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                            this.TrackData("", str_Error, context);

                            // If StopOnError is not Yes, the activity completes normally with
                            // Output left unset. The thrown Exception carries only the composed
                            // text, not the original type.
                            if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            { throw new Exception(str_Error); }
                        }
                    }
                    else
                    {
                        // Key-text path: same steps as the key-file path, but the key is parsed
                        // from memory.
                        if (this.CertificateContent.Get(context) != null)
                        {
                            //Connection using certificate
                            string certificateContent = this.CertificateContent.Get(context);

                            try
                            {
                                //Connection using certificate
                                PrivateKeyFile keyFile = null;

                                if (strPassphraseDecrypted != "")
                                {
                                    // The MemoryStream wraps the key bytes in Encoding.Default, so
                                    // the key text must round-trip through that code page.
                                    keyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certificateContent)), strPassphraseDecrypted);
                                }
                                else
                                {
                                    keyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certificateContent)));
                                }


                                if (keyFile != null)
                                {
                                    // The SSH session is connected first, with the timeout from
                                    // SSHTimeout.
                                    SshClient sshClient = new SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), keyFile);
                                    sshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                    sshClient.Connect();

                                    // An SFTP failure is ignored here too and leaves SftpClient
                                    // null.
                                    SftpClient sftpClient = null;
                                    try
                                    {
                                        sftpClient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), keyFile);
                                        sftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                        sftpClient.Connect();
                                    }
                                    catch
                                    { }

                                    // Bundled the same way as on the key-file path, with IsBooted
                                    // false.
                                    RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxConnection linuxConnection = new LinuxConnection();
                                    linuxConnection.SftpClient = sftpClient;
                                    linuxConnection.SshClient = sshClient;
                                    linuxConnection.Password = strPasswordDecrypted;
                                    linuxConnection.User = Username.Get(context);
                                    linuxConnection.IsBooted = false;

                                    // Output is set only after the SSH Connect succeeded.
                                    Output.Set(context, linuxConnection);

                                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        this.TrackData("Output", "Connected", context);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Same reporting and StopOnError rule as the key-file path.
                                this.TrackData("", "Error: " + ex.Message, context);
                                string str_Error = "An error has occurred. The error is \"" + (ex.Message).ToString() + "\"";
                                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                                { str_Error = str_Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                                this.TrackData("", str_Error, context);

                                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                                { throw new Exception(str_Error); }
                            }
                        }
                        else
                        {
                            // Password path, taken when both Certificate and CertificateContent
                            // are null.
                            try
                            {
                                //Connection using username and password
                                SshClient sshClient = new SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), strPasswordDecrypted);
                                // SSHTimeout is not applied on this path, so Connect uses the
                                // client's own default timeout.
                                sshClient.Connect();

                                SftpClient sftpClient = null;
                                try
                                {
                                    // Logs in again with the same password for SFTP; on failure
                                    // SftpClient stays null.
                                    sftpClient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), strPasswordDecrypted);
                                    sftpClient.Connect();
                                }
                                catch
                                { }

                                // IsBooted is not assigned on this path, so it keeps whatever
                                // LinuxConnection starts with.
                                RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxConnection linuxConnection = new LinuxConnection();
                                linuxConnection.SftpClient = sftpClient;
                                linuxConnection.SshClient = sshClient;
                                linuxConnection.User = Username.Get(context);
                                linuxConnection.Password = strPasswordDecrypted;

                                Output.Set(context, linuxConnection);

                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    this.TrackData("Output", "Connected", context);


                            }
                            catch (Exception ex)
                            {
                                this.TrackData("", "Error: " + ex.Message, context);
                                string str_Error = "An error has occurred. The error is \"" + (ex.Message).ToString() + "\"";
                                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                                { str_Error = str_Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                                this.TrackData("", str_Error, context);

                                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                                { throw new Exception(str_Error); }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Also receives the exceptions thrown by the inner catches. With StopOnError
                    // Yes, a failure "x" is tracked again and becomes "An error has occurred. The
                    // error is "An error has occurred. The error is "x""".
                    this.TrackData("", "Error: " + ex.Message, context);
                    string str_Error = "An error has occurred. The error is \"" + (ex.Message).ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    { str_Error = str_Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    this.TrackData("", str_Error, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    { throw new Exception(str_Error); }
                }
            }
        }
    }
}
