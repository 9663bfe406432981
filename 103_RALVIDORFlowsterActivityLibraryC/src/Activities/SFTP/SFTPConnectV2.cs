/*
 * Opens an authenticated SSH session and an SFTP session to a host, optionally reaches a second
 * host through a local port forward over the first session, and hands the result to the workflow
 * as Output. Secrets come in encrypted, either as design-time strings or as bound workflow values,
 * and are decrypted with a key string taken from Globals. The first matching credential source
 * picks how the connection is made: certificate path, then certificate content, then
 * keyboard-interactive, then plain password. Execute builds the first-hop clients and then calls
 * ConnectToDoubleHopServer, which needs the already connected SshClient to start its tunnel. When
 * Persistable is set to anything other than blank or False, the output is a PersistanceConnection
 * holding the settings with re-encrypted secrets, not a LinuxConnection holding live clients.
 */
#region Using directives

using System;
using System.Linq;
using System.Activities;
using System.Text;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Metadata;
using System.ComponentModel.Design;
using System.IO;
using Renci.SshNet;
using Renci.SshNet.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Helpers.Cryptography;

using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using Newtonsoft.Json;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities.SFTP
{
    /// <summary>
    /// Workflow activity whose Execute does all of its work in one pass; the attributes place it in
    /// the toolbox tree under the SFTP path and attach a designer type.
    /// </summary>
    [ShowInToolbox(true)]
    [CustomDescription("SFTP Connection")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to SFTP")]
    [ActivityTreePath("Flowster Solutions/Communication/SFTP")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Communication.Designers.ConnectToFTPServerDesigner))]
    public sealed class SFTPConnectV2 : RALVIDORActivityBase
    {
        #region Constructors

        /// <summary>
        /// The defaults give a new activity on the designer surface a working port, timeout and
        /// switch values before the user edits anything.
        /// </summary>
        public SFTPConnectV2()
        {
            // The int literal is converted implicitly to an InArgument<int> constant, so an
            // unbound SSHPort evaluates to 22 at run time.
            SSHPort = 22;
            // The value is read as seconds: Execute builds new TimeSpan(0, 0, 60), which is one
            // minute, for the client connection timeouts.
            SSHTimeout = 60;
            // The switches are kept as strings and compared against the enum's ToString() text, so
            // "No" here leaves keyboard-interactive authentication off.
            KeyboardInteractive = YesNoEditor.YesNo.No.ToString();
            // A value of "False" sends Execute down the live-connection path rather than the
            // settings-only PersistanceConnection path.
            Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            // The port on the second host that the local forward points at; it is also used as the
            // port of the second host's SFTP client.
            DoubleHOPSSHPort = 22;
        }
        #endregion

        #region Properties

        #region Input Required Properties

        /// <summary>
        /// Used as the login name for both the SSH and the SFTP client of the first host, and
        /// stored in the output as User, or as DoubleHopUser when a second host is reached.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username"), Description("Enter Username to connect to the SFTP host")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Blank, whitespace or "False" yields a live LinuxConnection; any other text yields a
        /// PersistanceConnection. The keyboard-interactive branch never reads this value.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [CategoryAttribute("Parameters")]
        [DisplayName("Persistance"), Description("Enable this parameter in order to serialize activities for persistance.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        /// <summary>
        /// Any non-null value, even an empty string, selects the certificate-path branch ahead of
        /// CertificateContent and the password methods.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("Certificate Path"), Description("Enter the authentification certificate (OpenSSH / SSH type) file path")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Read only when Certificate evaluates to null. The text is turned into bytes and read as
        /// a key from memory, and it is stored as-is in Certificate of a PersistanceConnection.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("Certificate Content"), Description("Enter the authentification certificate (OpenSSH / SSH type) content")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Holds encrypted text. Execute decrypts it only when PasswordBinding evaluates to null.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("Password"), Description("Enter the password for the username provided")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Encrypted passphrase for the key file. After decryption, a non-empty result selects the
        /// PrivateKeyFile constructor that takes a passphrase.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("Passphrase"), Description("Enter the passphrase for the selected certificate")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Passphrase { get; set; }

        /// <summary>
        /// When this evaluates to non-null it replaces Passphrase entirely, and its value is
        /// decrypted the same way.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("Passphrase Binding"), Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }


        /// <summary>
        /// Hidden from the property grid. A value of "Yes" selects keyboard-interactive login for
        /// the first host only when no certificate is given, and for the second host it adds the
        /// keyboard-interactive and password methods.
        /// </summary>
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("Enable KeyboardInteractive"), Description("Specify whether to use Keyboard Interactive authentication method. This will be used for the 'Double Hop Host' as well")]
        [Browsable(false)]
        [ShowDropDown(false)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string KeyboardInteractive { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it evaluates to non-null; the bound text must be
        /// encrypted with the same key.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("Password Binding"), Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Target of the first SSH and SFTP connections. When a second host is used, this host is
        /// the one the tunnel is opened through.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("SFTP Host name / IP address"), Description("Enter DNS name or IP address of the SFTP host")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        /// <summary>
        /// Used for both the SSH and the SFTP connection to the first host, since both are built
        /// with the same host and port.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("SFTP Port"), Description("Enter the SFTP port")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        /// <summary>
        /// Number of seconds for the timeouts. It is applied on the certificate paths and for the
        /// second host, but the keyboard-interactive and password branches build their first-host
        /// clients without setting a timeout.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("SFTP Timeout"), Description("Enter the SFTP timeout (default 60 seconds)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        #endregion


        #region Input Optional Properties

        /// <summary>
        /// A second host is used only when both this and DoubleHOPHostname are non-blank; otherwise
        /// ConnectToDoubleHopServer returns null and no tunnel is opened.
        /// </summary>
        [CategoryAttribute("Double Hop Parameters")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Double Hop Username"), Description("Enter Username to connect to the second SSH host for Double Hopping")]
        [ShowDropDown(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPUsername { get; set; }

        /// <summary>
        /// Encrypted password for the second host. It is decrypted only when
        /// DoubleHOPPasswordBinding evaluates to null.
        /// </summary>
        [CategoryAttribute("Double Hop Parameters")]
        [DisplayName("Double Hop Password"), Description("Enter the password for the second username provided for Double Hopping")]
        [Browsable(false)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string DoubleHOPPassword { get; set; }

        /// <summary>
        /// Takes precedence over DoubleHOPPassword when non-null.
        /// </summary>
        [CategoryAttribute("Double Hop Parameters")]
        [DisplayName("Double Hop Password Binding"), Description("Bind to a variable containing the encrypted password for the SSH Double Hop host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(false)]
        [ShowDropDown(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPPasswordBinding { get; set; }

        /// <summary>
        /// Encrypted passphrase for the second host's key. After decryption, a non-empty value
        /// selects the passphrase constructor.
        /// </summary>
        [CategoryAttribute("Double Hop Parameters")]
        [DisplayName("Double Hop Passphrase"), Description("Enter the passphrase for the selected certificate for Double Hopping")]
        [Browsable(false)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string DoubleHOPPassphrase { get; set; }

        /// <summary>
        /// Takes precedence over DoubleHOPPassphrase when non-null.
        /// </summary>
        [CategoryAttribute("Double Hop Parameters")]
        [DisplayName("Double Hop Passphrase Binding"), Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(false)]
        [ShowDropDown(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPPassphraseBinding { get; set; }

        /// <summary>
        /// A non-null path is preferred over DoubleHOPCertificateContent. Only this path, not the
        /// content, is copied into a PersistanceConnection.
        /// </summary>
        [CategoryAttribute("Double Hop Parameters")]
        [DisplayName("Double Hop Certificate Path"), Description("Enter the authentification certificate (OpenSSH / SSH type) file path")]
        [Browsable(false)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPCertificate { get; set; }

        /// <summary>
        /// Read only when DoubleHOPCertificate is null, and ignored if blank or whitespace, unlike
        /// CertificateContent, which only has to be non-null.
        /// </summary>
        [CategoryAttribute("Double Hop Parameters")]
        [DisplayName("Double Hop Certificate Content"), Description("Enter the authentification certificate (OpenSSH / SSH type) content")]
        [Browsable(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPCertificateContent { get; set; }

        /// <summary>
        /// Remote end of the local port forward, and the host the second SFTP client connects to.
        /// </summary>
        [DefaultValue("")]
        [CategoryAttribute("Double Hop Parameters")]
        [DisplayName("Double Hop Host name / IP address"), Description("Enter the DNS name or IP address of the SSH host that will hop over the 'Host name' specified under the 'Parameters' category. This will be the destination Host name in case it is specified.")]
        [Browsable(false)]
        [ShowDropDown(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPHostname { get; set; }

        /// <summary>
        /// Cast to uint for the port forward and passed as an int to the second SFTP client.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [CategoryAttribute("Double Hop Parameters")]
        [DisplayName("Double Hop Forwarding SSH Port"), Description("Enter the port for the SSH tunnel from the 'Host name' to the 'Double Hop Host name'")]
        [Browsable(false)]
        [ShowDropDown(false)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> DoubleHOPSSHPort { get; set; }

        #endregion


        #region Output Properties

        /// <summary>
        /// Receives either a LinuxConnection with connected clients or a PersistanceConnection with
        /// stored settings, so consumers have to check the runtime type.
        /// </summary>
        [CategoryAttribute("Read-Only Output")]
        [DisplayName("Output"), Description("Output of SFTP connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        #endregion

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Decrypts all four secrets up front, picks a login method by precedence, connects SSH and
        /// then SFTP, and sets Output. Any exception from this is either rethrown with a combined
        /// message or only tracked, depending on StopOnError.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than "Yes" skips everything, and Output is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string plainPwd = "";

                    // A bound value wins whenever it is non-null, even if empty; otherwise the
                    // design-time string is decrypted instead.
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Password and binding are decrypted with the same key string, so both
                        // must have been encrypted with it.
                        plainPwd = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        plainPwd = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    string passPhrase = "";

                    // Passphrase is resolved the same way as the password, binding first and then
                    // the design-time value.
                    if (PassphraseBinding.Get(context) == null)
                    {
                        passPhrase = Decrypt.TripleDES(Passphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passPhrase = Decrypt.TripleDES(PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    string doubleHopPass = "";

                    // The second host's secrets are decrypted even when no second host is
                    // configured, so their inputs must still be decryptable.
                    if (DoubleHOPPasswordBinding.Get(context) == null)
                    {
                        doubleHopPass = Decrypt.TripleDES(DoubleHOPPassword, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        doubleHopPass = Decrypt.TripleDES(DoubleHOPPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    string doubleHopPassPhrase = "";

                    if (DoubleHOPPassphraseBinding.Get(context) == null)
                    {
                        doubleHopPassPhrase = Decrypt.TripleDES(DoubleHOPPassphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        doubleHopPassPhrase = Decrypt.TripleDES(DoubleHOPPassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }


                    // Decides the branch: a certificate path if non-null, else certificate content
                    // if non-null, else keyboard-interactive if "Yes", else a plain password.
                    if (Certificate.Get(context) != null)
                    {
                        string certificate = Certificate.Get(context);

                        PrivateKeyFile file = null;

                        // A non-empty decrypted passphrase selects the constructor for an
                        // encrypted key; an empty one reads the key without a passphrase.
                        if (passPhrase != "")
                        {
                            file = new PrivateKeyFile(certificate, passPhrase);

                        }
                        else
                        {
                            file = new PrivateKeyFile(certificate);
                        }



                        if (file != null)
                        {
                            SshClient _client = null;

                            try
                            {
                                _client = new SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), file);
                                // SSHTimeout = 60 gives a TimeSpan of 0 h 0 m 60 s, which is one
                                // minute.
                                _client.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                _client.Connect();
                            }
                            catch (Exception ex)
                            {
                                // Wrapping with ex in the format string puts the full exception
                                // text into Message and leaves InnerException null, so the outer
                                // catch shows the detail through ex.Message.
                                throw new Exception(String.Format("Connection failed to the specified Host. The error is: {0}", ex));
                            }

                            SftpClient _sftpClient = null;

                            // The SFTP session is a second, separate connection with the same key.
                            // Any failure is ignored, so Output can carry a null or unconnected
                            // SftpClient even though SSH succeeded.
                            try
                            {
                                _sftpClient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), file);
                                _sftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                _sftpClient.Connect();
                            }
                            catch { }


                            // Blank or "False" keeps the live clients. Any other value stores
                            // settings only, and the clients opened above are not put into that
                            // output.
                            if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                            {

                                // Must run after _client.Connect(), because the tunnel to the
                                // second host is opened over this connected session.
                                LinuxConnection conn = ConnectToDoubleHopServer(context, doubleHopPass, doubleHopPassPhrase, _client);

                                // Null means no second host was configured, so the first host's
                                // clients become the main clients.
                                if (conn == null)
                                {
                                    conn = new LinuxConnection()
                                    {
                                        SftpClient = _sftpClient,
                                        SshClient = _client,
                                        Password = plainPwd,
                                        User = Username.Get(context),
                                    };
                                }
                                else
                                {
                                    // When a second host is reached, the returned connection's
                                    // main clients belong to that second host, and the first
                                    // host's clients and credentials move into the DoubleHop
                                    // fields.
                                    conn.DoubleHopSshClient = _client;
                                    conn.DoubleHopSftpClient = _sftpClient;
                                    conn.DoubleHopPassword = plainPwd;
                                    conn.DoubleHopUser = Username.Get(context);
                                }

                                // Marks the connection as not yet booted; this flag is set here,
                                // not read.
                                conn.IsBooted = false;

                                Output.Set(context, conn);

                                // Only a success marker is tracked, not the connection details.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("Output", "Connected", context);
                                }
                            }
                            else
                            {
                                // The persisted form keeps the settings needed to reconnect
                                // instead of live clients, with each secret re-encrypted using the
                                // same key string.
                                PersistanceConnection conn = new PersistanceConnection();

                                conn.Hostname = Hostname.Get(context);
                                conn.IsBooted = false;

                                // The path is stored here, while the content branch stores the key
                                // text itself in this same field.
                                conn.Certificate = certificate;
                                conn.CertificatePassword = Encrypt.TripleDES(passPhrase, Globals.GetString(Globals.lsb));

                                conn.Password = Encrypt.TripleDES(plainPwd, Globals.GetString(Globals.lsb));
                                conn.Port = SSHPort.Get(context);
                                conn.Timeout = SSHTimeout.Get(context);
                                conn.Username = Username.Get(context);

                                conn.DoubleHopHostname = DoubleHOPHostname.Get(context);
                                conn.DoubleHopUsername = DoubleHOPUsername.Get(context);
                                // Null guards on the decrypted second-host secrets decide whether
                                // each one is re-encrypted or stored as null.
                                conn.DoubleHopPassword = doubleHopPass != null ? Encrypt.TripleDES(doubleHopPass, Globals.GetString(Globals.lsb)) : null;
                                conn.DoubleHopCertificate = DoubleHOPCertificate.Get(context);
                                conn.DoubleHopCertificatePassword = doubleHopPassPhrase != null ? Encrypt.TripleDES(doubleHopPassPhrase, Globals.GetString(Globals.lsb)) : null;

                                Output.Set(context, conn);
                            }
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        // Same flow as the path branch, but the key is read from the supplied text
                        // instead of a file.
                        string certificate = CertificateContent.Get(context);

                        PrivateKeyFile file = null;

                        if (passPhrase != "")
                        {
                            // The text is converted with Encoding.Default and wrapped in a
                            // MemoryStream, because PrivateKeyFile reads the key from a stream
                            // here.
                            file = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certificate)), passPhrase);

                        }
                        else
                        {
                            file = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certificate)));
                        }


                        if (file != null)
                        {
                            SshClient _client = null;

                            try
                            {
                                _client = new SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), file);
                                _client.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                _client.Connect();
                            }
                            catch (Exception ex)
                            {
                                // Same wrapping as in the path branch, so the outer catch builds
                                // the same error text.
                                throw new Exception(String.Format("Connection failed to the specified Host. The error is: {0}", ex));
                            }

                            SftpClient _sftpclient = null;

                            try
                            {
                                _sftpclient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), file);
                                _sftpclient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                                _sftpclient.Connect();
                            }
                            catch { }

                            // Same Persistable rule as in the path branch; a persisted connection
                            // keeps the key content rather than a path.
                            if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                            {

                                LinuxConnection conn = ConnectToDoubleHopServer(context, doubleHopPass, doubleHopPassPhrase, _client);

                                if (conn == null)
                                {
                                    conn = new LinuxConnection()
                                    {
                                        SftpClient = _sftpclient,
                                        SshClient = _client,
                                        Password = plainPwd,
                                        User = Username.Get(context),
                                    };
                                }
                                else
                                {
                                    conn.DoubleHopSshClient = _client;
                                    conn.DoubleHopSftpClient = _sftpclient;
                                    conn.DoubleHopPassword = plainPwd;
                                    conn.DoubleHopUser = Username.Get(context);
                                }

                                conn.IsBooted = false;

                                Output.Set(context, conn);

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("Output", "Connected", context);
                                }
                            }
                            else
                            {
                                PersistanceConnection conn = new PersistanceConnection();

                                conn.Hostname = Hostname.Get(context);
                                conn.IsBooted = false;

                                conn.Certificate = certificate;
                                conn.CertificatePassword = Encrypt.TripleDES(passPhrase, Globals.GetString(Globals.lsb));

                                conn.Password = Encrypt.TripleDES(plainPwd, Globals.GetString(Globals.lsb));
                                conn.Port = SSHPort.Get(context);
                                conn.Timeout = SSHTimeout.Get(context);
                                conn.Username = Username.Get(context);

                                conn.DoubleHopHostname = DoubleHOPHostname.Get(context);
                                conn.DoubleHopUsername = DoubleHOPUsername.Get(context);
                                conn.DoubleHopPassword = doubleHopPass != null ? Encrypt.TripleDES(doubleHopPass, Globals.GetString(Globals.lsb)) : null;
                                conn.DoubleHopCertificate = DoubleHOPCertificate.Get(context);
                                conn.DoubleHopCertificatePassword = doubleHopPassPhrase != null ? Encrypt.TripleDES(doubleHopPassPhrase, Globals.GetString(Globals.lsb)) : null;

                                Output.Set(context, conn);
                            }
                        }
                    }
                    else if (KeyboardInteractive == YesNoEditor.YesNo.Yes.ToString())
                    {
                        SshClient _client = null;

                        try
                        {
                            KeyboardInteractiveAuthenticationMethod keyboardInteractiveAuth = new KeyboardInteractiveAuthenticationMethod(Username.Get(context));
                            // The password method is listed before keyboard-interactive in the
                            // ConnectionInfo, so the server can accept whichever of the two it
                            // offers.
                            PasswordAuthenticationMethod passwordAuthenticationMethod = new PasswordAuthenticationMethod(Username.Get(context), plainPwd);

                            keyboardInteractiveAuth.AuthenticationPrompt += new EventHandler<Renci.SshNet.Common.AuthenticationPromptEventArgs>((asender, xe) =>
                            {
                                foreach (Renci.SshNet.Common.AuthenticationPrompt prompt in xe.Prompts)
                                {
                                    // Any prompt whose text contains "Password: ", ignoring case,
                                    // is answered with the decrypted password. Other prompts in
                                    // the same request get no response.
                                    if (prompt.Request.IndexOf("Password: ", StringComparison.InvariantCultureIgnoreCase) > -1)
                                    {
                                        prompt.Response = plainPwd;
                                    }
                                }
                            });

                            // No timeout is set on this ConnectionInfo, so SSHTimeout does not
                            // apply here.
                            _client = new SshClient(new ConnectionInfo(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), passwordAuthenticationMethod, keyboardInteractiveAuth));

                            _client.Connect();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(String.Format("Connection failed to the specified Host. The error is: {0}", ex));
                        }

                        SftpClient _sftpclient = null;

                        try
                        {
                            // The SFTP session uses plain password authentication rather than
                            // keyboard-interactive, and any failure is ignored.
                            _sftpclient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), plainPwd);
                            _sftpclient.Connect();
                        }
                        catch { }

                        // A second host is tried here too; it reads KeyboardInteractive again for
                        // its own login method.
                        LinuxConnection conn = ConnectToDoubleHopServer(context, doubleHopPass, doubleHopPassPhrase, _client);

                        if (conn == null)
                        {
                            conn = new LinuxConnection()
                            {
                                SftpClient = _sftpclient,
                                SshClient = _client,
                                User = Username.Get(context),
                                Password = plainPwd,
                            };
                        }
                        else
                        {
                            conn.DoubleHopSshClient = _client;
                            conn.DoubleHopSftpClient = _sftpclient;
                            conn.DoubleHopPassword = plainPwd;
                            conn.DoubleHopUser = Username.Get(context);
                        }

                        Output.Set(context, conn);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", "Connected", context);
                        }

                    }
                    else
                    {
                        // Plain password login, used when there is no certificate and
                        // keyboard-interactive is not "Yes".
                        SshClient _client = null;

                        try
                        {
                            // No timeout is assigned here, so the library default applies, not
                            // SSHTimeout.
                            _client = new SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), plainPwd);
                            _client.Connect();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(String.Format("Connection failed to the specified Host. The error is: {0}", ex));
                        }

                        SftpClient _sftpclient = null;

                        try
                        {
                            _sftpclient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), plainPwd);
                            _sftpclient.Connect();
                        }
                        catch { }

                        // Same Persistable decision as in the certificate branches.
                        if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                        {

                            LinuxConnection conn = ConnectToDoubleHopServer(context, doubleHopPass, doubleHopPassPhrase, _client);

                            if (conn == null)
                            {
                                conn = new LinuxConnection()
                                {
                                    SftpClient = _sftpclient,
                                    SshClient = _client,
                                    User = Username.Get(context),
                                    Password = plainPwd,
                                };
                            }
                            else
                            {
                                conn.DoubleHopSshClient = _client;
                                conn.DoubleHopSftpClient = _sftpclient;
                                conn.DoubleHopPassword = plainPwd;
                                conn.DoubleHopUser = Username.Get(context);
                            }

                            Output.Set(context, conn);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", "Connected", context);
                            }
                        }
                        else
                        {
                            // Unlike the certificate branches, the persisted form sets no
                            // Certificate or CertificatePassword, because this login used only a
                            // password.
                            PersistanceConnection conn = new PersistanceConnection();

                            conn.Hostname = Hostname.Get(context);
                            conn.IsBooted = false;

                            conn.Password = Encrypt.TripleDES(plainPwd, Globals.GetString(Globals.lsb));
                            conn.Port = SSHPort.Get(context);
                            conn.Timeout = SSHTimeout.Get(context);
                            conn.Username = Username.Get(context);

                            conn.DoubleHopHostname = DoubleHOPHostname.Get(context);
                            conn.DoubleHopUsername = DoubleHOPUsername.Get(context);
                            conn.DoubleHopPassword = doubleHopPass != null ? Encrypt.TripleDES(doubleHopPass, Globals.GetString(Globals.lsb)) : null;
                            conn.DoubleHopCertificate = DoubleHOPCertificate.Get(context);
                            conn.DoubleHopCertificatePassword = doubleHopPassPhrase != null ? Encrypt.TripleDES(doubleHopPassPhrase, Globals.GetString(Globals.lsb)) : null;

                            Output.Set(context, conn);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception text and, when present, the inner
                    // exception's full text.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is appended only when it exists and its text is
                    // non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // "Yes" rethrows a new Exception carrying only the combined message. Otherwise
                    // the failure is swallowed and Output stays unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                    else
                    {
                        // When errors are swallowed, they are visible only if output tracking is
                        // on: first the short message, then the combined one.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Error: " + ex.Message, context);
                            TrackData("", error, context);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no second host is configured. Otherwise it forwards a local loopback
        /// port over the given connected client to the second host, logs in through that port and
        /// returns a LinuxConnection for the second host. Every failure is rethrown with a
        /// double-hop message, which Execute's outer catch then wraps again.
        /// </summary>
        private LinuxConnection ConnectToDoubleHopServer(NativeActivityContext context, string doubleHopPass, string doubleHopPassPhrase, SshClient client)
        {
            try
            {
                PrivateKeyFile doubleHopFile = null;

                // A non-null certificate path is preferred; content is used only when no path is
                // given.
                string doubleHopCert = DoubleHOPCertificate.Get(context);

                if (doubleHopCert != null)
                {

                    // A non-empty passphrase selects the encrypted-key constructor, as on the
                    // first host.
                    if (doubleHopPassPhrase != "")
                    {
                        doubleHopFile = new PrivateKeyFile(doubleHopCert, doubleHopPassPhrase);

                    }
                    else
                    {
                        doubleHopFile = new PrivateKeyFile(doubleHopCert);
                    }
                }
                else if (!string.IsNullOrWhiteSpace(DoubleHOPCertificateContent.Get(context)))
                {
                    // The key text is read through Encoding.Default and a MemoryStream, as in the
                    // first-host content branch.
                    string doubleHopCertificate = DoubleHOPCertificateContent.Get(context);

                    if (doubleHopPassPhrase != "")
                    {
                        doubleHopFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(doubleHopCertificate)), doubleHopPassPhrase);

                    }
                    else
                    {
                        doubleHopFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(doubleHopCertificate)));
                    }
                }


                // Both the username and the host name must be non-blank, or nothing is connected
                // and null is returned.
                if (!string.IsNullOrWhiteSpace(DoubleHOPUsername.Get(context))
                    && !string.IsNullOrWhiteSpace(DoubleHOPHostname.Get(context)))
                {
                    KeyboardInteractiveAuthenticationMethod doubleHopKeyboardInteractiveAuth = null;
                    PasswordAuthenticationMethod doubleHopPasswordAuthenticationMethod = null;

                    // The first host's KeyboardInteractive switch also decides whether the second
                    // host gets the password and keyboard-interactive methods.
                    if (KeyboardInteractive == YesNoEditor.YesNo.Yes.ToString())
                    {
                        doubleHopKeyboardInteractiveAuth = new KeyboardInteractiveAuthenticationMethod(DoubleHOPUsername.Get(context));
                        doubleHopPasswordAuthenticationMethod = new PasswordAuthenticationMethod(DoubleHOPUsername.Get(context), doubleHopPass);

                        // Answers prompts containing "Password: " with the second host's password,
                        // the same rule as for the first host.
                        doubleHopKeyboardInteractiveAuth.AuthenticationPrompt += new EventHandler<Renci.SshNet.Common.AuthenticationPromptEventArgs>((asender, xe) =>
                        {
                            foreach (Renci.SshNet.Common.AuthenticationPrompt prompt in xe.Prompts)
                            {
                                if (prompt.Request.IndexOf("Password: ", StringComparison.InvariantCultureIgnoreCase) > -1)
                                {
                                    prompt.Response = doubleHopPass;
                                }
                            }
                        });
                    }

                    SshClient _doubleHopClient = null;
                    SftpClient _doubleHopSftpClient = null;

                    var port = new ForwardedPortLocal("127.0.0.1", DoubleHOPHostname.Get(context), (uint)DoubleHOPSSHPort.Get(context));
                    // The port has to be added to the client before Start, since forwarding runs
                    // over that client's session.
                    client.AddForwardedPort(port);
                    port.Start();

                    // A key file wins, then keyboard-interactive, then a plain password, all
                    // pointed at the local end of the tunnel.
                    if (doubleHopFile != null)
                    {
                        _doubleHopClient = new SshClient(port.BoundHost, (int)port.BoundPort, DoubleHOPUsername.Get(context), doubleHopFile);
                    }
                    else if (doubleHopKeyboardInteractiveAuth != null)
                    {
                        _doubleHopClient = new SshClient(new ConnectionInfo(port.BoundHost, (int)port.BoundPort, DoubleHOPUsername.Get(context), doubleHopPasswordAuthenticationMethod, doubleHopKeyboardInteractiveAuth));
                    }
                    else
                    {
                        _doubleHopClient = new SshClient(port.BoundHost, (int)port.BoundPort, DoubleHOPUsername.Get(context), doubleHopPass);
                    }

                    // Same seconds-based timeout as the first host, applied before Connect.
                    _doubleHopClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                    _doubleHopClient.Connect();

                    // The SFTP login uses the key if one was loaded, otherwise the password. Any
                    // failure is ignored, leaving a null or unconnected SftpClient.
                    if (doubleHopFile != null)
                    {
                        try
                        {
                            // This client uses DoubleHOPHostname and DoubleHOPSSHPort as given,
                            // not the BoundHost and BoundPort of the local forward.
                            _doubleHopSftpClient = new SftpClient(DoubleHOPHostname.Get(context), DoubleHOPSSHPort.Get(context), DoubleHOPUsername.Get(context), doubleHopFile);
                            _doubleHopSftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                            _doubleHopSftpClient.Connect();
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            _doubleHopSftpClient = new SftpClient(DoubleHOPHostname.Get(context), DoubleHOPSSHPort.Get(context), DoubleHOPUsername.Get(context), doubleHopPass);
                            _doubleHopSftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                            _doubleHopSftpClient.Connect();
                        }
                        catch { }
                    }

                    // Holds the second host's clients as the main clients; Execute then fills in
                    // the DoubleHop fields with the first host's clients.
                    LinuxConnection conn = new LinuxConnection()
                    {
                        SftpClient = _doubleHopSftpClient,
                        SshClient = _doubleHopClient,
                        Password = doubleHopPass,
                        User = DoubleHOPUsername.Get(context),
                    };

                    return conn;
                }

                // Null tells Execute to treat the first host as the only connection.
                return null;
            }
            catch (Exception ex)
            {
                // Any failure, including a failed second-host SSH connect, surfaces with the
                // double-hop prefix and the full original exception text.
                throw new Exception(String.Format("Connection failed to the Double Hop Host. The error is: {0}", ex));
            }
        }
        #endregion
    }
}
