/*
 * Workflow activity that opens an SSH session and an SFTP session to a host with SSH.NET and puts
 * the connection in its Output argument. Execute first decrypts the password and the passphrases,
 * with each binding taking precedence over its stored property. It then picks one login route:
 * certificate file, certificate content, keyboard-interactive, or plain password. Most routes then
 * either emit a PersistanceConnection holding re-encrypted settings, when Persistable is on, or
 * call ConnectToDoubleHopServer, which tunnels to a second host through the already connected
 * first SSH client. Errors are wrapped and then rethrown or tracked, depending on StopOnError and
 * TrackOutputs.
 */
#region Imports
using System;
using System.Activities;
using System.IO;
using System.Threading;
using System.Text;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet.Common;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using Cryptography = RALVIDOR.Helpers.Cryptography;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities.SFTP
{
    /// <summary>
    /// Activity that produces a connection object for later SFTP activities. It reads its settings
    /// from designer properties and workflow arguments, and its single public output is the Output
    /// argument.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to SFTP")]
    [CustomDescription("SFTP Connection")]
    [ActivityTreePath("Flowster Solutions/Communication/SFTP")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Communication.Designers.ConnectToFTPServerDesigner))]
    [ShowInToolbox(false)]
    public sealed class UnixServerSSHConnection : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets defaults that a loaded workflow or the designer can override: port 22 for both
        /// hops, a 60-second timeout, keyboard-interactive off and persistence off. The int
        /// literals convert implicitly into constant InArgument&lt;int&gt; values.
        /// </summary>
        public UnixServerSSHConnection()
        {
            //For backwards compatibility
            this.SSHPort = 22;
            // SSHTimeout is in seconds; Execute turns 60 into new TimeSpan(0, 0, 60), which is one
            // minute.
            this.SSHTimeout = 60;
            // Stored as the enum name string. Execute compares it with YesNo.Yes.ToString(), so
            // any text other than exactly that name leaves keyboard-interactive login off, for
            // both hops.
            this.KeyboardInteractive = YesNoEditor.YesNo.No.ToString();
            // Execute treats Persistable as on for any non-blank value other than the False name.
            // Only a blank value or exactly "False" keeps the live-connection path.
            Persistable = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            // Remote port on the second host that the local tunnel forwards to.
            // ConnectToDoubleHopServer also uses it for its direct SFTP connection.
            DoubleHOPSSHPort = 22;
        }

        #region Properties


        /// <summary>
        /// Login name for the first host. It is used for the SSH client, the SFTP client and the
        /// auth methods, and is copied into either User or DoubleHopUser on the output, depending
        /// on whether a second hop was made.
        /// </summary>
        [Description("Enter Username to connect to the SFTP host")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance"), Description("Enable this parameter in order to serialize activities for persistance.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Persistable { get; set; }

        /// <summary>
        /// Path of the private key file. Whenever this argument evaluates to non-null, including an
        /// empty string, Execute takes the key-file route before CertificateContent or any password
        /// login.
        /// </summary>
        [Description("Enter the authentification certificate (OpenSSH / SSH type) file path")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Private key text, used only when Certificate evaluates to null. Execute turns it into
        /// bytes with Encoding.Default and lets SSH.NET parse it from a MemoryStream.
        /// </summary>
        [Description("Enter the authentification certificate (OpenSSH / SSH type) content")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }


        /// <summary>
        /// Holds TripleDES-encrypted text. Execute decrypts it with the shared key from Globals
        /// only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Encrypted in the same way as Password. If it decrypts to an empty string, the key is
        /// loaded with the constructor that takes no passphrase.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Passphrase { get; set; }
        
        /// <summary>
        /// When this evaluates to a non-null value it replaces Passphrase. It must be encrypted
        /// with the same key, because it goes through the same Decrypt.TripleDES call.
        /// </summary>
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase Binding"), ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }


        /// <summary>
        /// Hidden from the property grid. The same flag also chooses keyboard-interactive login for
        /// the second hop inside ConnectToDoubleHopServer.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Enable KeyboardInteractive"), Description("Specify whether to use Keyboard Interactive authentication method. This will be used for the 'Double Hop Host' as well"), Category("Parameters")]
        [Browsable(false)]
        [ShowDropDown(false)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string KeyboardInteractive { get; set; }

        /// <summary>
        /// First host. Both clients connect to it directly, and ConnectToDoubleHopServer tunnels
        /// through it when a second hop is configured.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SFTP Host name / IP address"), Description("Enter DNS name or IP address of the SFTP host")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        /// <summary>
        /// A non-null binding wins over Password. Both are decrypted with the same key, so an
        /// unencrypted value here will not decrypt to the intended password.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding"), ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Port of the first host, shared by its SSH and SFTP clients and copied into the
        /// persistable output.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SFTP Port"), Description("Enter the SFTP port")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        /// <summary>
        /// Seconds. It is applied to the clients in the two certificate routes and on the second
        /// hop; the keyboard-interactive and password routes for the first host leave the client
        /// timeout untouched.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SFTP Timeout"), Description("Enter the SFTP timeout (default 60 seconds)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }


        /// <summary>
        /// A second hop is made only when this and DoubleHOPHostname are both non-blank; otherwise
        /// ConnectToDoubleHopServer returns null and the first host stays primary.
        /// </summary>
        [Category("Double Hop Parameters"), DisplayName("Double Hop Username"), Description("Enter Username to connect to the second SSH host for Double Hopping")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(false)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPUsername { get; set; }

        /// <summary>
        /// Encrypted. Execute decrypts it into dhPass unless DoubleHOPPasswordBinding evaluates to
        /// non-null.
        /// </summary>
        [Category("Double Hop Parameters"), DisplayName("Double Hop Password"), Description("Enter the password for the second username provided for Double Hopping")]
        [Browsable(false)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string DoubleHOPPassword { get; set; }

        [Category("Double Hop Parameters"), DisplayName("Double Hop Password Binding"), Description("Bind to a variable containing the encrypted password for the SSH Double Hop host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(false), ShowDropDown(false)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPPasswordBinding { get; set; }


        /// <summary>
        /// Decrypted into decryptDHPassphraseStr. An empty result makes ConnectToDoubleHopServer
        /// load the second-hop key without a passphrase.
        /// </summary>
        [Category("Double Hop Parameters"), DisplayName("Double Hop Passphrase"), Description("Enter the passphrase for the selected certificate for Double Hopping")]
        [Browsable(false)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string DoubleHOPPassphrase { get; set; }

        [Category("Double Hop Parameters"), DisplayName("Double Hop Passphrase Binding"), Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(false), ShowDropDown(false)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPPassphraseBinding { get; set; }


        /// <summary>
        /// When non-null, this key file path is preferred over DoubleHOPCertificateContent for the
        /// second hop.
        /// </summary>
        [Category("Double Hop Parameters"), DisplayName("Double Hop Certificate Path"), Description("Enter the authentification certificate (OpenSSH / SSH type) file path")]
        [Browsable(false)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPCertificate { get; set; }

        /// <summary>
        /// Used only when DoubleHOPCertificate is null and this text is not blank.
        /// </summary>
        [Category("Double Hop Parameters"), DisplayName("Double Hop Certificate Content"), Description("Enter the authentification certificate (OpenSSH / SSH type) content")]
        [Browsable(false)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPCertificateContent { get; set; }

        /// <summary>
        /// Destination of the local port forward opened through the first host. It is also copied
        /// into the persistable output as DoubleHopHostname.
        /// </summary>
        [DefaultValue("")]
        [Category("Double Hop Parameters"), DisplayName("Double Hop Host name / IP address"), Description("Enter the DNS name or IP address of the SSH host that will hop over the 'Host name' specified under the 'Parameters' category. This will be the destination Host name in case it is specified.")]
        [Browsable(false)]
        [ShowDropDown(false)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPHostname { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Double Hop Parameters"), DisplayName("Double Hop Forwarding SSH Port"), Description("Enter the port for the SSH tunnel from the 'Host name' to the 'Double Hop Host name'")]
        [Browsable(false)]
        [ShowDropDown(false)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> DoubleHOPSSHPort { get; set; }

        /// <summary>
        /// Receives a PersistanceConnection on the persistable routes and a LinuxConnection on the
        /// live routes. It stays unset when the activity is disabled or an error is handled without
        /// rethrowing.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"), Description("Output of SFTP connection")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public OutArgument<object> Output { get; set; }

        #endregion

        #region Functions
        /// <summary>
        /// Called when the activity is executed but is not part of the design time.  This will be the main function.
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled must equal the Yes name exactly; otherwise Execute does nothing and Output
            // is never set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Main ///
                try
                {
                    // Each of the four secrets below comes from its binding when that binding is
                    // non-null, else from the stored property. All four are decrypted with the
                    // same key from Globals, and they are decrypted before any route is chosen,
                    // whether or not that route uses them.
                    string pass = "";
                    //Support for StudioPortal
                    if (PasswordBinding.Get(context) == null)
                    {
                        pass = Cryptography.Decrypt.TripleDES(Password, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                    }
                    else
                    {
                        pass = Cryptography.Decrypt.TripleDES(PasswordBinding.Get(context), ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                    }

                    // Passphrase for the first host's key. The routes below compare it with "" to
                    // pick the PrivateKeyFile constructor.
                    string decryptPassphraseStr = "";
                    if (PassphraseBinding.Get(context) == null)
                    {
                        decryptPassphraseStr = Cryptography.Decrypt.TripleDES(Passphrase, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                    }
                    else
                    {
                        decryptPassphraseStr = Cryptography.Decrypt.TripleDES(PassphraseBinding.Get(context), ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                    }
                    // Second-hop password, passed to ConnectToDoubleHopServer and re-encrypted
                    // into the persistable output.
                    string dhPass = "";
                    if (DoubleHOPPasswordBinding.Get(context) == null)
                    {
                        dhPass = Cryptography.Decrypt.TripleDES(DoubleHOPPassword, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                    }
                    else
                    {
                        dhPass = Cryptography.Decrypt.TripleDES(DoubleHOPPasswordBinding.Get(context), ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                    }

                    //Support for StudioPortal
                    string decryptDHPassphraseStr = "";
                    if (DoubleHOPPassphraseBinding.Get(context) == null)
                    {
                        decryptDHPassphraseStr = Cryptography.Decrypt.TripleDES(DoubleHOPPassphrase, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                    }
                    else
                    {
                        decryptDHPassphraseStr = Cryptography.Decrypt.TripleDES(DoubleHOPPassphraseBinding.Get(context), ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                    }

                    // Route order: a non-null Certificate first, then a non-null
                    // CertificateContent, then the keyboard-interactive flag, then plain password
                    // login. Only the first match runs.
                    if (Certificate.Get(context) != null)
                    {
                        string certificateFile = Certificate.Get(context);
                        Renci.SshNet.PrivateKeyFile pkFile = null;
                        // Example: a stored passphrase that decrypts to "" loads the key without a
                        // passphrase; any other text is passed to SSH.NET to unlock the key.
                        if (decryptPassphraseStr != "")
                        {
                            pkFile = new Renci.SshNet.PrivateKeyFile(certificateFile, decryptPassphraseStr);
                        }
                        else
                        {
                            pkFile = new Renci.SshNet.PrivateKeyFile(certificateFile);
                        }
                        if (pkFile != null)
                        {

                            // The SSH client has to be connected before ConnectToDoubleHopServer
                            // runs, because that method adds a forwarded port to this client and
                            // starts it.
                            Renci.SshNet.SshClient sshClient = null;
                            try
                            {
                                sshClient = new Renci.SshNet.SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pkFile);
                                // With the default of 60 this becomes a one-minute timeout for
                                // connecting.
                                sshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                sshClient.Connect();
                            }
                            catch (Exception ex)
                            {
                                // The full exception text, stack included, is embedded in this
                                // message; the outer catch then takes it as ex.Message.
                                throw new Exception(string.Format("Connection failed to the specified Host. The error is: {0}", ex));
                            }


                            // SFTP runs as a separate session with the same key. Any failure is
                            // swallowed, so sftpClient can be null, if the constructor threw, or
                            // an unconnected instance, if Connect threw.
                            Renci.SshNet.SftpClient sftpClient = null;
                            try
                            {
                                sftpClient = new Renci.SshNet.SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pkFile);
                                sftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                sftpClient.Connect();
                            }
                            catch { }

                            // Persistable route: the output carries settings for reconnecting
                            // rather than live clients. The double-hop settings are only copied
                            // here; no second-hop connection is made.
                            if (String.IsNullOrWhiteSpace(Persistable) == false && Persistable != RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                            {
                                PersistanceConnection linuxSSHConnection = new PersistanceConnection();
                                linuxSSHConnection.Hostname = Hostname.Get(context);
                                linuxSSHConnection.IsBooted = false;
                                linuxSSHConnection.Certificate = certificateFile;
                                // Secrets are re-encrypted with the same key used to decrypt them,
                                // so this output holds encrypted values only.
                                linuxSSHConnection.CertificatePassword = Cryptography.Encrypt.TripleDES(decryptPassphraseStr, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                                linuxSSHConnection.Password = Cryptography.Encrypt.TripleDES(pass, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                                linuxSSHConnection.Port = SSHPort.Get(context);
                                linuxSSHConnection.Timeout = SSHTimeout.Get(context);
                                linuxSSHConnection.Username = Username.Get(context);
                                linuxSSHConnection.DoubleHopHostname = DoubleHOPHostname.Get(context);
                                linuxSSHConnection.DoubleHopUsername = DoubleHOPUsername.Get(context);
                                // A null dhPass is stored as null rather than passed to
                                // Encrypt.TripleDES.
                                linuxSSHConnection.DoubleHopPassword = (dhPass != null) ? Cryptography.Encrypt.TripleDES(dhPass, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb)) : null;
                                linuxSSHConnection.DoubleHopCertificate = DoubleHOPCertificate.Get(context);
                                linuxSSHConnection.DoubleHopCertificatePassword = (decryptDHPassphraseStr != null) ? Cryptography.Encrypt.TripleDES(decryptDHPassphraseStr, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb)) : null;
                                Output.Set(context, linuxSSHConnection);
                            }
                            else
                            {
                                // Live route. A non-null result means the second hop succeeded;
                                // null means no second hop is configured.
                                ActivityLibrary.Communication.Classes.LinuxConnection linuxSSHConnection = ConnectToDoubleHopServer(context, dhPass, decryptDHPassphraseStr, sshClient);
                                if (linuxSSHConnection == null)
                                {
                                    linuxSSHConnection = new ActivityLibrary.Communication.Classes.LinuxConnection();
                                    linuxSSHConnection.SftpClient = sftpClient;
                                    linuxSSHConnection.SshClient = sshClient;
                                    linuxSSHConnection.Password = pass;
                                    linuxSSHConnection.User = Username.Get(context);
                                }
                                else
                                {
                                    // With a second hop, the returned object's primary clients
                                    // belong to the second host, and the first host's clients,
                                    // password and user move into the DoubleHop fields.
                                    linuxSSHConnection.DoubleHopSshClient = sshClient;
                                    linuxSSHConnection.DoubleHopSftpClient = sftpClient;
                                    linuxSSHConnection.DoubleHopPassword = pass;
                                    linuxSSHConnection.DoubleHopUser = Username.Get(context);
                                }
                                // Marks the new live connection as not yet booted before it is
                                // handed to later activities.
                                linuxSSHConnection.IsBooted = false;
                                Output.Set(context, linuxSSHConnection);

                                //Track the result
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    TrackData("Output", "Connected", context);
                            }
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        // Same flow as the key-file route, except the key is parsed from in-memory
                        // text instead of a path.
                        string certificateFileContent = CertificateContent.Get(context);
                        Renci.SshNet.PrivateKeyFile pkFile = null;
                        if (decryptPassphraseStr != "")
                        {
                            // The text is converted to bytes with Encoding.Default and wrapped in
                            // a stream for PrivateKeyFile.
                            pkFile = new Renci.SshNet.PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certificateFileContent)), decryptPassphraseStr);
                        }
                        else
                        {
                            pkFile = new Renci.SshNet.PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certificateFileContent)));
                        }

                        if (pkFile != null)
                        {
                            // Declared without an initializer; definite assignment still holds,
                            // because the catch below always throws.
                            Renci.SshNet.SshClient sshClient;
                            try
                            {
                                sshClient = new Renci.SshNet.SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pkFile);
                                sshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                sshClient.Connect();
                            }
                            catch (Exception ex)
                            {
                                throw new Exception(string.Format("Connection failed to the specified Host. The error is: {0}", ex));
                            }

                            Renci.SshNet.SftpClient sftpClient = null;
                            try
                            {
                                sftpClient = new Renci.SshNet.SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pkFile);
                                sftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                sftpClient.Connect();
                            }
                            catch { }

                            // Same persistable rule as the key-file route.
                            if (String.IsNullOrWhiteSpace(Persistable) == false && Persistable != RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                            {
                                PersistanceConnection linuxSSHConnection = new PersistanceConnection();
                                linuxSSHConnection.Hostname = Hostname.Get(context);
                                linuxSSHConnection.IsBooted = false;
                                // On this route the Certificate field receives the key text
                                // itself, whereas the key-file route stores a path in the same
                                // field.
                                linuxSSHConnection.Certificate = certificateFileContent;
                                linuxSSHConnection.CertificatePassword = Cryptography.Encrypt.TripleDES(decryptPassphraseStr, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                                linuxSSHConnection.Password = Cryptography.Encrypt.TripleDES(pass, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                                linuxSSHConnection.Port = SSHPort.Get(context);
                                linuxSSHConnection.Timeout = SSHTimeout.Get(context);
                                linuxSSHConnection.Username = Username.Get(context);
                                linuxSSHConnection.DoubleHopHostname = DoubleHOPHostname.Get(context);
                                linuxSSHConnection.DoubleHopUsername = DoubleHOPUsername.Get(context);
                                linuxSSHConnection.DoubleHopPassword = (dhPass != null) ? Cryptography.Encrypt.TripleDES(dhPass, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb)) : null;
                                linuxSSHConnection.DoubleHopCertificate = DoubleHOPCertificate.Get(context);
                                linuxSSHConnection.DoubleHopCertificatePassword = (decryptDHPassphraseStr != null) ? Cryptography.Encrypt.TripleDES(decryptDHPassphraseStr, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb)) : null;
                                Output.Set(context, linuxSSHConnection);
                            }
                            else
                            {
                                ActivityLibrary.Communication.Classes.LinuxConnection linuxSSHConnection = ConnectToDoubleHopServer(context, dhPass, decryptDHPassphraseStr, sshClient);
                                if (linuxSSHConnection == null)
                                {
                                    linuxSSHConnection = new ActivityLibrary.Communication.Classes.LinuxConnection();
                                    linuxSSHConnection.SftpClient = sftpClient;
                                    linuxSSHConnection.SshClient = sshClient;
                                    linuxSSHConnection.Password = pass;
                                    linuxSSHConnection.User = Username.Get(context);
                                }
                                else
                                {
                                    linuxSSHConnection.DoubleHopSshClient = sshClient;
                                    linuxSSHConnection.DoubleHopSftpClient = sftpClient;
                                    linuxSSHConnection.DoubleHopPassword = pass;
                                    linuxSSHConnection.DoubleHopUser = Username.Get(context);
                                }
                                linuxSSHConnection.IsBooted = false;
                                Output.Set(context, linuxSSHConnection);

                                //Track the result
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    TrackData("Output", "Connected", context);
                            }
                        }
                    }
                    else if (KeyboardInteractive == YesNoEditor.YesNo.Yes.ToString()) //Different aproach
                    {
                        // Keyboard-interactive route. It has no Persistable check and always emits
                        // a live LinuxConnection.
                        Renci.SshNet.SshClient sshClient;
                        try
                        {
                            // Both methods use the same decrypted password and are listed password
                            // first, keyboard-interactive second.
                            var keybAuthMethod = new Renci.SshNet.KeyboardInteractiveAuthenticationMethod(Username.Get(context));
                            Renci.SshNet.PasswordAuthenticationMethod passwordAuthmethod = new Renci.SshNet.PasswordAuthenticationMethod(Username.Get(context), pass);
                            // Answers only prompts whose text contains "Password: ",
                            // case-insensitively. Example: "password: " receives pass; a prompt
                            // such as "Verification code:" gets no response.
                            keybAuthMethod.AuthenticationPrompt += (asender, xe) =>
                            {
                                foreach (AuthenticationPrompt prompt in xe.Prompts)
                                {
                                    if (prompt.Request.IndexOf("Password: ", System.StringComparison.InvariantCultureIgnoreCase) > -1)
                                    {
                                        prompt.Response = pass;
                                    }
                                }
                            };
                            // This ConnectionInfo is built without setting Timeout, unlike the
                            // certificate routes.
                            sshClient = new Renci.SshNet.SshClient(new Renci.SshNet.ConnectionInfo(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), new Renci.SshNet.AuthenticationMethod[] { passwordAuthmethod, keybAuthMethod }));
                            sshClient.Connect();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(string.Format("Connection failed to the specified Host. The error is: {0}", ex));
                        }
                        // create SFTP connection
                        Renci.SshNet.SftpClient sftpClient = null;

                        try
                        {
                            // The SFTP session uses plain password login, not
                            // keyboard-interactive, and its failures are swallowed as on the other
                            // routes.
                            sftpClient = new Renci.SshNet.SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pass);
                            sftpClient.Connect();
                        }
                        catch { }

                        // The second-hop handling matches the certificate routes.
                        ActivityLibrary.Communication.Classes.LinuxConnection linuxSSHConnection = ConnectToDoubleHopServer(context, dhPass, decryptDHPassphraseStr, sshClient);
                        if (linuxSSHConnection == null)
                        {
                            linuxSSHConnection = new ActivityLibrary.Communication.Classes.LinuxConnection();
                            linuxSSHConnection.SftpClient = sftpClient;
                            linuxSSHConnection.SshClient = sshClient;
                            linuxSSHConnection.User = Username.Get(context);
                            linuxSSHConnection.Password = pass;
                        }
                        else
                        {
                            linuxSSHConnection.DoubleHopSshClient = sshClient;
                            linuxSSHConnection.DoubleHopSftpClient = sftpClient;
                            linuxSSHConnection.DoubleHopPassword = pass;
                            linuxSSHConnection.DoubleHopUser = Username.Get(context);
                        }
                        // Output receives the live connection whether or not the second hop was
                        // made.
                        Output.Set(context, linuxSSHConnection);

                        //Track the result
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Output", "Connected", context);
                    }
                    else
                    {
                        // Plain password route, taken when there is no certificate and
                        // keyboard-interactive is off.
                        Renci.SshNet.SshClient sshClient;
                        try
                        {
                            // Connects with the library's password constructor. No timeout is set
                            // for either client on this route.
                            sshClient = new Renci.SshNet.SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pass);
                            sshClient.Connect();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(string.Format("Connection failed to the specified Host. The error is: {0}", ex));
                        }

                        // create SFTP connection
                        Renci.SshNet.SftpClient sftpClient = null;
                        try
                        {
                            sftpClient = new Renci.SshNet.SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pass);
                            sftpClient.Connect();
                        }
                        catch { }

                        // Persistable output here has no certificate fields, because this route
                        // logs in by password only.
                        if (String.IsNullOrWhiteSpace(Persistable) == false && Persistable != RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                        {
                            PersistanceConnection linuxSSHConnection = new PersistanceConnection();
                            linuxSSHConnection.Hostname = Hostname.Get(context);
                            linuxSSHConnection.IsBooted = false;
                            linuxSSHConnection.Password = Cryptography.Encrypt.TripleDES(pass, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb));
                            linuxSSHConnection.Port = SSHPort.Get(context);
                            linuxSSHConnection.Timeout = SSHTimeout.Get(context);
                            linuxSSHConnection.Username = Username.Get(context);
                            linuxSSHConnection.DoubleHopHostname = DoubleHOPHostname.Get(context);
                            linuxSSHConnection.DoubleHopUsername = DoubleHOPUsername.Get(context);
                            linuxSSHConnection.DoubleHopPassword = (dhPass != null) ? Cryptography.Encrypt.TripleDES(dhPass, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb)) : null;
                            linuxSSHConnection.DoubleHopCertificate = DoubleHOPCertificate.Get(context);
                            linuxSSHConnection.DoubleHopCertificatePassword = (decryptDHPassphraseStr != null) ? Cryptography.Encrypt.TripleDES(decryptDHPassphraseStr, ActivityLibrary.Communication.Classes.Globals.GetString(ActivityLibrary.Communication.Classes.Globals.lsb)) : null;

                            Output.Set(context, linuxSSHConnection);
                        }
                        else
                        {
                            // Same double-hop handling and field swap as the other live routes.
                            ActivityLibrary.Communication.Classes.LinuxConnection linuxSSHConnection = ConnectToDoubleHopServer(context, dhPass, decryptDHPassphraseStr, sshClient);
                            if (linuxSSHConnection == null)
                            {
                                linuxSSHConnection = new ActivityLibrary.Communication.Classes.LinuxConnection();
                                linuxSSHConnection.SftpClient = sftpClient;
                                linuxSSHConnection.SshClient = sshClient;
                                linuxSSHConnection.User = Username.Get(context);
                                linuxSSHConnection.Password = pass;
                            }
                            else
                            {
                                linuxSSHConnection.DoubleHopSshClient = sshClient;
                                linuxSSHConnection.DoubleHopSftpClient = sftpClient;
                                linuxSSHConnection.DoubleHopPassword = pass;
                                linuxSSHConnection.DoubleHopUser = Username.Get(context);
                            }
                            Output.Set(context, linuxSSHConnection);

                            //Track the result
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                TrackData("Output", "Connected", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Example: with ex.Message "Connection failed…" and no inner exception, the
                    // message is just that text in quotes; an inner exception adds a second line.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // With StopOnError set to Yes, a new exception carrying only the message text
                    // is thrown, without the original as its inner exception.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);

                    // Otherwise the error is swallowed: it is tracked when TrackOutputs is Yes,
                    // and Output stays unset.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Error: " + ex.Message, context);
                        TrackData("", message, context);
                    }
                }
            }
        }


        /// <summary>
        /// Opens the second hop through a local port forward on the already connected first-host
        /// client. It returns a LinuxConnection for the second host, or null when DoubleHOPUsername
        /// or DoubleHOPHostname is blank. Any failure is rethrown with a double-hop message, which
        /// Execute's outer catch then handles.
        /// </summary>
        private ActivityLibrary.Communication.Classes.LinuxConnection ConnectToDoubleHopServer(NativeActivityContext context, string doubleHopPass, string doubleHopPassPhrase, Renci.SshNet.SshClient client)
        {
            try
            {
                Renci.SshNet.PrivateKeyFile pkFile = null;

                // The key is picked before the username and hostname check below, so a key that
                // fails to load throws even when no second hop is configured.
                string dhCertificateFile = DoubleHOPCertificate.Get(context);
                if (dhCertificateFile != null)
                {
                    // An empty passphrase selects the constructor that takes no passphrase, as on
                    // the first host.
                    if (doubleHopPassPhrase != "")
                    {
                        pkFile = new Renci.SshNet.PrivateKeyFile(dhCertificateFile, doubleHopPassPhrase);
                    }
                    else
                    {
                        pkFile = new Renci.SshNet.PrivateKeyFile(dhCertificateFile);
                    }
                }
                else if (!String.IsNullOrWhiteSpace(DoubleHOPCertificateContent.Get(context)))
                {
                    string dhCertificateContent = DoubleHOPCertificateContent.Get(context);
                    if (doubleHopPassPhrase != "")
                    {
                        pkFile = new Renci.SshNet.PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(dhCertificateContent)), doubleHopPassPhrase);
                    }
                    else
                    {
                        pkFile = new Renci.SshNet.PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(dhCertificateContent)));
                    }
                }

                // Both names must be non-blank; otherwise the method falls through and returns
                // null.
                if (String.IsNullOrWhiteSpace(DoubleHOPUsername.Get(context)) == false && String.IsNullOrWhiteSpace(DoubleHOPHostname.Get(context)) == false)
                {
                    Renci.SshNet.KeyboardInteractiveAuthenticationMethod keyBAuthMethod = null;
                    Renci.SshNet.PasswordAuthenticationMethod passwordAuthmethod = null;

                    // Keyboard-interactive is prepared only when the shared flag is Yes. It is
                    // used only if no key was loaded.
                    if (KeyboardInteractive == YesNoEditor.YesNo.Yes.ToString())
                    {
                        keyBAuthMethod = new Renci.SshNet.KeyboardInteractiveAuthenticationMethod(DoubleHOPUsername.Get(context));
                        passwordAuthmethod = new Renci.SshNet.PasswordAuthenticationMethod(DoubleHOPUsername.Get(context), doubleHopPass);
                        keyBAuthMethod.AuthenticationPrompt += (asender, xe) =>
                        {
                            foreach (AuthenticationPrompt prompt in xe.Prompts)
                            {
                                if (prompt.Request.IndexOf("Password: ", System.StringComparison.InvariantCultureIgnoreCase) > -1)
                                {
                                    prompt.Response = doubleHopPass;
                                }
                            }
                        };
                    }

                    Renci.SshNet.SshClient sshClient = null;
                    Renci.SshNet.SftpClient sftpClient = null;
                    var port = new Renci.SshNet.ForwardedPortLocal("127.0.0.1", DoubleHOPHostname.Get(context), (uint)DoubleHOPSSHPort.Get(context));
                    // The port has to be attached to the connected first-host client before Start,
                    // because the forwarding runs over that session.
                    client.AddForwardedPort(port);

                    // BoundHost and BoundPort are read only after Start, which is when the local
                    // listener is open.
                    port.Start();

                    // Login order for the second host: key when one was loaded, else
                    // keyboard-interactive when prepared, else plain password.
                    if (pkFile != null)
                    {
                        sshClient = new Renci.SshNet.SshClient(port.BoundHost, (int)port.BoundPort, DoubleHOPUsername.Get(context), pkFile);
                    }
                    else if (keyBAuthMethod != null)
                    {
                        sshClient = new Renci.SshNet.SshClient(new Renci.SshNet.ConnectionInfo(port.BoundHost, (int)port.BoundPort, DoubleHOPUsername.Get(context), new Renci.SshNet.AuthenticationMethod[] { passwordAuthmethod, keyBAuthMethod }));
                    }
                    else
                    {
                        sshClient = new Renci.SshNet.SshClient(port.BoundHost, (int)port.BoundPort, DoubleHOPUsername.Get(context), doubleHopPass);
                    }

                    // Uses the same seconds value as the first host.
                    sshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                    sshClient.Connect();
                    // The SFTP client connects directly to DoubleHOPHostname and DoubleHOPSSHPort,
                    // not through the tunnel. It only connects if that host is reachable from this
                    // machine, and its failures are swallowed.
                    if (pkFile != null)
                    {
                        try
                        {
                            sftpClient = new Renci.SshNet.SftpClient(DoubleHOPHostname.Get(context), DoubleHOPSSHPort.Get(context), DoubleHOPUsername.Get(context), pkFile);
                            sftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                            sftpClient.Connect();
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            sftpClient = new Renci.SshNet.SftpClient(DoubleHOPHostname.Get(context), DoubleHOPSSHPort.Get(context), DoubleHOPUsername.Get(context), doubleHopPass);
                            sftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                            sftpClient.Connect();
                        }
                        catch { }
                    }
                    // Password holds the decrypted second-hop password. Execute then adds the
                    // first host's details to the DoubleHop fields.
                    ActivityLibrary.Communication.Classes.LinuxConnection linuxSSHConnection = new ActivityLibrary.Communication.Classes.LinuxConnection();
                    linuxSSHConnection.SftpClient = sftpClient;
                    linuxSSHConnection.SshClient = sshClient;
                    linuxSSHConnection.Password = doubleHopPass;
                    linuxSSHConnection.User = DoubleHOPUsername.Get(context);
                    
                    return linuxSSHConnection;
                }
                // Null tells Execute to build the connection from the first host alone.
                return null;
            }
            catch (Exception ex)
            {
                // Wrapping gives double-hop failures a distinct message, separate from first-host
                // connection errors.
                throw new Exception(string.Format("Connection failed to the Double Hop Host. The error is: {0}", ex));
            }
        }
        #endregion
    }
}
