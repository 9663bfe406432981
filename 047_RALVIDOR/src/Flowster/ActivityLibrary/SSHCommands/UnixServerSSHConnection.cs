/*
 * Workflow activity that opens an SSH session to a Unix host, plus an SFTP session when it can,
 * and places the resulting connection object in its Output argument for later activities. Execute
 * decrypts the stored or bound secrets and takes the first route that applies: certificate file,
 * certificate text, keyboard-interactive or plain password. It then connects to the first host.
 * ConnectToDoubleHopServer can then tunnel through that first host to a second host and return a
 * connection whose primary clients point at the second host. Execute adds the first host's clients
 * to that result. In every route except keyboard-interactive, a Persistable value other than blank
 * or "False" makes the output a PersistanceConnection instead, holding hostnames, ports and
 * re-encrypted secrets. StopOnError decides whether errors are rethrown or only tracked.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet.Common;
using System.IO;
using System.Text;
using Renci.SshNet.Security;
using Renci.SshNet;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands
{
    /// <summary>
    /// The designer shows this activity in the toolbox under the UNIX Server path. The class holds
    /// only configuration and does all of its work in Execute, so each run reads its arguments
    /// again from the context.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to Linux")]
    [CustomDescription("SSH Linux Connection")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [Designer(typeof(LinuxDisconnectDesigner))]
    [ShowInToolbox(true)]
    public sealed class UnixServerSSHConnection : RALVIDORActivityBase
    {

        /// <summary>
        /// Sets the design-time defaults the user sees in the property grid. The user can override
        /// each of them per activity instance.
        /// </summary>
        public UnixServerSSHConnection()
        {
            // Assigning an int relies on the implicit conversion to a literal InArgument, so 22
            // becomes a default argument value rather than a fixed setting.
            this.SSHPort = 22;
            // The value is in seconds and is later turned into new TimeSpan(0, 0, value). The
            // default of 60 therefore gives a one-minute timeout.
            this.SSHTimeout = 60;
            // The value is stored as the enum name text, here "No". Execute compares it with
            // YesNo.Yes.ToString(), so anything other than the exact text "Yes" leaves
            // keyboard-interactive off.
            this.KeyboardInteractive = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString();
            // Execute treats null, whitespace or "False" as non-persistent. Any other text selects
            // the PersistanceConnection output in the routes that check it.
            this.Persistable = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            // This is the port on the second host that the tunnel through the first host targets.
            // The SFTP client for the second host also uses it.
            this.DoubleHOPSSHPort = 22;
        }

        /// <summary>
        /// This is the account used for the first host in every route. It is also copied into the
        /// output's User, or into its DoubleHopUser when a second hop exists.
        /// </summary>
        [Description("Enter Username to connect to the SSH host")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// This is a plain string rather than an argument, so it is fixed when the workflow is
        /// designed. The keyboard-interactive route never reads it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance. KeepShellStream option is not available in case of persistance because he cannot be serialized")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Persistable { get; set; }

        /// <summary>
        /// This argument is checked first. Any non-null value selects the key-file route, even if
        /// CertificateContent or KeyboardInteractive are also set. The path goes straight to
        /// PrivateKeyFile, and when persisting it is stored as the Certificate field.
        /// </summary>
        [Description("Enter the authentification certificate (OpenSSH / SSH type) file path")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// This is used only when Certificate evaluates to null. The text is turned into bytes with
        /// Encoding.Default and parsed as a private key, so it must hold the whole key, not a path.
        /// </summary>
        [Description("Enter the authentification certificate (OpenSSH / SSH type) content")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// This holds ciphertext, not the plain password. Execute runs it through Decrypt.TripleDES
        /// with the key from Globals and uses it only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// This is ciphertext, decrypted like Password. If the decrypted passphrase is an empty
        /// string, the certificate is opened with the PrivateKeyFile overload that takes no
        /// passphrase.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Passphrase { get; set; }

        /// <summary>
        /// Whenever this evaluates to a non-null value it replaces Passphrase. Its content must be
        /// encrypted under the same key, because it goes through the same Decrypt.TripleDES call.
        /// </summary>
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// This is only consulted when neither certificate argument has a value. Inside
        /// ConnectToDoubleHopServer it also decides whether keyboard-interactive methods are built
        /// for the second host.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Enable KeyboardInteractive")]
        [Description("Specify whether to use Keyboard Interactive authentication method. This will be used for the 'Double Hop Host' as well")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string KeyboardInteractive { get; set; }

        /// <summary>
        /// A non-null value here wins over Password. Both paths feed the same decryption, so the
        /// bound variable must carry ciphertext, not plain text.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Both the SSH and the SFTP client of the first host use this address. In double-hop mode
        /// it is also the host whose connection carries the forwarded port.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        /// <summary>
        /// The first host's SSH and SFTP clients both connect on this port. A persisted connection
        /// records it as Port.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        /// <summary>
        /// This timeout is applied to the first host only on the two certificate routes, and always
        /// to the second hop. The keyboard-interactive and password routes leave the first host's
        /// clients at the library's default timeout.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// This and DoubleHOPHostname must both be non-blank for the second hop to be attempted. If
        /// either is blank, the activity stays connected to the first host only.
        /// </summary>
        [Description("Enter Username to connect to the second SSH host for Double Hopping")]
        [Category("Double Hop Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Double Hop Username")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPUsername { get; set; }

        /// <summary>
        /// This is ciphertext that is used only when DoubleHOPPasswordBinding evaluates to null.
        /// The decrypted value serves the second host's password or keyboard-interactive login.
        /// </summary>
        [Description("Enter the password for the second username provided for Double Hopping")]
        [Category("Double Hop Parameters")]
        [Browsable(true)]
        [DisplayName("Double Hop Password")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string DoubleHOPPassword { get; set; }

        /// <summary>
        /// A non-null bound value replaces DoubleHOPPassword. It is decrypted with the same key
        /// before use.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SSH Double Hop host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Double Hop Parameters")]
        [Browsable(true)]
        [DisplayName("Double Hop Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPPasswordBinding { get; set; }

        /// <summary>
        /// This is ciphertext for the second host's key. An empty decrypted result opens the key
        /// without a passphrase.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate for Double Hopping")]
        [Category("Double Hop Parameters")]
        [Browsable(true)]
        [DisplayName("Double Hop Passphrase")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string DoubleHOPPassphrase { get; set; }

        /// <summary>
        /// A non-null bound value replaces DoubleHOPPassphrase and is decrypted the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Double Hop Parameters")]
        [Browsable(true)]
        [DisplayName("Double Hop Passphrase Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPPassphraseBinding { get; set; }

        /// <summary>
        /// Any non-null path makes the second hop use key authentication, taking precedence over
        /// keyboard-interactive and password. The key is read even when no second host is
        /// configured.
        /// </summary>
        [Description("Enter the authentification certificate (OpenSSH / SSH type) file path")]
        [Category("Double Hop Parameters")]
        [Browsable(true)]
        [DisplayName("Double Hop Certificate Path")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPCertificate { get; set; }

        /// <summary>
        /// This is consulted only when DoubleHOPCertificate is null, and only if the text is not
        /// blank. It is parsed from Encoding.Default bytes, like the first host's certificate
        /// content.
        /// </summary>
        [Description("Enter the authentification certificate (OpenSSH / SSH type) content")]
        [Category("Double Hop Parameters")]
        [Browsable(true)]
        [DisplayName("Double Hop Certificate Content")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPCertificateContent { get; set; }

        /// <summary>
        /// This is the destination reached through the tunnel opened on the first host's
        /// connection. The SFTP client for the second hop connects to it directly.
        /// </summary>
        [DefaultValue("")]
        [Category("Double Hop Parameters")]
        [DisplayName("Double Hop Host name / IP address")]
        [Description("Enter the DNS name or IP address of the SSH host that will hop over the 'Host name' specified under the 'Parameters' category. This will be the destination Host name in case it is specified.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DoubleHOPHostname { get; set; }

        /// <summary>
        /// This is the remote port of the local forward. With the default of 22, traffic that
        /// enters the loopback listener reaches DoubleHOPHostname on port 22, as seen from the
        /// first host.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Double Hop Parameters")]
        [DisplayName("Double Hop Forwarding SSH Port")]
        [Description("Enter the port for the SSH tunnel from the 'Host name' to the 'Double Hop Host name'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> DoubleHOPSSHPort { get; set; }

        /// <summary>
        /// This receives either a LinuxConnection holding live clients or a PersistanceConnection
        /// holding only settings. It is typed object so that either kind can flow to later
        /// activities. It is left unset when the activity is disabled or when an error is caught
        /// and StopOnError is not Yes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SSH connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        /// <summary>
        /// Decrypts all secrets, takes the first route that matches in the order certificate path,
        /// certificate content, keyboard-interactive, password, connects, and publishes the result.
        /// Every exception raised in these steps reaches the outer catch, including the wrapped
        /// connection failures.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // The base class supplies Enabled as text. Any value other than "Yes" makes the
            // activity a no-op that leaves Output unset.
            if (this.Enabled != (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                return;


            try
            {
                string pass = "";
                // A bound value takes precedence over the property stored in the designer. Either
                // way the text passes through Decrypt.TripleDES with the key string obtained from
                // Globals.
                if (PasswordBinding.Get(context) == null)
                {
                    pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                }
                else
                {
                    pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                }

                string passPhrase = "";

                // The passphrase is resolved the same way as the password. It is always decrypted,
                // even on routes that never open a key.
                if (PassphraseBinding.Get(context) == null)
                {
                    passPhrase = Decrypt.TripleDES(Passphrase, Globals.GetString(Globals.lsb));
                }
                else
                {
                    passPhrase = Decrypt.TripleDES(PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                }

                // Second-hop secrets are decrypted in advance even when no second host is
                // configured. This way they are ready to pass to ConnectToDoubleHopServer and to
                // re-encrypt for a persisted connection.
                string doubleHopPass = "";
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

                // This is the certificate-file route. It runs whenever the path argument evaluates
                // to non-null, including an empty path.
                if (Certificate.Get(context) != null)
                {
                    // Create an instance of the PrivateKeyFile class using the private key file path.
                    string certificate = Certificate.Get(context);
                    PrivateKeyFile keyFile = null;
                    // The code compares passPhrase with the empty string, not with null. An empty
                    // decrypted passphrase selects the overload without one.
                    if (passPhrase != "")
                        keyFile = new PrivateKeyFile(certificate, passPhrase);
                    else
                        keyFile = new PrivateKeyFile(certificate);
                    if (keyFile != null)
                    {
                        SshClient client = null;
                        try
                        {
                            // This is key authentication for the first host. The timeout is set on
                            // ConnectionInfo before Connect so that the connect attempt uses it.
                            client = new SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), keyFile);
                            client.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                            client.Connect();
                        }
                        catch (Exception exc)
                        {
                            // Wrapping puts the library's full exception text, stack included,
                            // into the new message. The outer catch then reports that text through
                            // exc.Message.
                            throw new Exception(string.Format("Connection failed to the specified Host. The error is: {0}", exc));
                        }

                        SftpClient sftpClient = null;
                        try
                        {
                            // SFTP is opened as a separate session with the same key. Any failure
                            // is ignored, leaving sftpClient null if construction failed or
                            // unconnected if Connect failed, while the SSH client is kept.
                            sftpClient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), keyFile);
                            sftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                            sftpClient.Connect();
                        }
                        catch
                        {
                        }

                        // This branch is non-persistent when Persistable is blank or exactly
                        // "False". Only this branch produces live clients in the output.
                        if (string.IsNullOrWhiteSpace(Persistable) || Persistable == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                        {
                            // The first host's connected client is passed in so the second hop can
                            // be tunneled through it. A null result means that no second host
                            // username and hostname were both set.
                            var sshCon = ConnectToDoubleHopServer(context, doubleHopPass, doubleHopPassPhrase, client);

                            if (sshCon == null)
                            {
                                // This is a single-host connection: the first host's clients and
                                // credentials become the primary members.
                                sshCon = new LinuxConnection()
                                {
                                    SftpClient = sftpClient,
                                    SshClient = client,
                                    Password = pass,
                                    User = Username.Get(context)
                                };
                            }
                            else
                            {
                                // With a second hop, the returned object's SshClient and
                                // SftpClient already target the second host. The DoubleHop members
                                // are therefore filled with the first, intermediate host here, not
                                // the destination.
                                sshCon.DoubleHopSshClient = client;
                                sshCon.DoubleHopSftpClient = sftpClient;
                                sshCon.DoubleHopPassword = pass;
                                sshCon.DoubleHopUser = Username.Get(context);
                            }

                            // Each newly created connection starts with IsBooted set to false.
                            sshCon.IsBooted = false;

                            Output.Set(context, sshCon);

                            // Tracking only records that a connection was made. The connection
                            // object itself is not tracked.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                TrackData("Output", "Connected", context);
                        }
                        else
                        {
                            // Only settings are stored here. Secrets are re-encrypted with the
                            // same key so the object can be serialized without plain text, and
                            // Certificate holds the file path on this route.
                            var ssh = new PersistanceConnection()
                            {
                                Hostname = Hostname.Get(context),
                                IsBooted = false,
                                Certificate = certificate,
                                CertificatePassword = Encrypt.TripleDES(passPhrase, Globals.GetString(Globals.lsb)),
                                Password = Encrypt.TripleDES(pass, Globals.GetString(Globals.lsb)),
                                Port = SSHPort.Get(context),
                                Timeout = SSHTimeout.Get(context),
                                Username = Username.Get(context),
                                DoubleHopHostname = DoubleHOPHostname.Get(context),
                                DoubleHopUsername = DoubleHOPUsername.Get(context),
                                DoubleHopPassword = (doubleHopPass != null ? Encrypt.TripleDES(doubleHopPass, Globals.GetString(Globals.lsb)) : null),
                                DoubleHopCertificate = DoubleHOPCertificate.Get(context),
                                DoubleHopCertificatePassword = (doubleHopPassPhrase != null ? Encrypt.TripleDES(doubleHopPassPhrase, Globals.GetString(Globals.lsb)) : null)
                            };
                            Output.Set(context, ssh);
                        }
                    }
                }
                else if (CertificateContent.Get(context) != null)
                {
                    // This is the certificate-text route, reached only when the path is null. Its
                    // steps match the file route and only the key source differs.
                    string certificateContent = CertificateContent.Get(context);
                    PrivateKeyFile keyFile = null;
                    if (passPhrase != "")
                    {
                        // Encoding.Default turns the string into bytes using the platform's
                        // default code page. The MemoryStream is then parsed as a private key with
                        // the passphrase.
                        keyFile =
                        new PrivateKeyFile(
                            new MemoryStream(Encoding.Default.GetBytes(certificateContent)),
                             passPhrase);
                    }
                    else
                    {
                        keyFile =
                        new PrivateKeyFile(
                            new MemoryStream(Encoding.Default.GetBytes(certificateContent)));
                    }

                    if (keyFile != null)
                    {
                        SshClient client = null;
                        try
                        {
                            // The first host is connected with the key parsed from text. The
                            // timeout is applied before Connect, exactly as on the file route.
                            client = new SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), keyFile);
                            client.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                            client.Connect();
                        }
                        catch (Exception exc)
                        {
                            throw new Exception(string.Format("Connection failed to the specified Host. The error is: {0}", exc));
                        }

                        SftpClient sftpClient = null;
                        try
                        {
                            // As on the file route, an SFTP failure is ignored and the SSH
                            // connection is kept.
                            sftpClient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), keyFile);
                            sftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                            sftpClient.Connect();
                        }
                        catch
                        {
                        }

                        if (string.IsNullOrWhiteSpace(Persistable) || Persistable == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                        {
                            // Double-hop handling matches the file route: a non-null result gets
                            // the first host's clients in its DoubleHop members.
                            var sshCon = ConnectToDoubleHopServer(context, doubleHopPass, doubleHopPassPhrase, client);

                            if (sshCon == null)
                            {
                                sshCon = new LinuxConnection()
                                {
                                    SftpClient = sftpClient,
                                    SshClient = client,
                                    Password = pass,
                                    User = Username.Get(context)
                                };
                            }
                            else
                            {
                                sshCon.DoubleHopSshClient = client;
                                sshCon.DoubleHopSftpClient = sftpClient;
                                sshCon.DoubleHopPassword = pass;
                                sshCon.DoubleHopUser = Username.Get(context);
                            }

                            sshCon.IsBooted = false;

                            Output.Set(context, sshCon);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                TrackData("Output", "Connected", context);
                        }
                        else
                        {
                            // On this route the persisted Certificate field holds the key text
                            // itself, while on the file route it holds a path.
                            var ssh = new PersistanceConnection()
                            {
                                Hostname = Hostname.Get(context),
                                IsBooted = false,
                                Certificate = certificateContent,
                                CertificatePassword = Encrypt.TripleDES(passPhrase, Globals.GetString(Globals.lsb)),
                                Password = Encrypt.TripleDES(pass, Globals.GetString(Globals.lsb)),
                                Port = SSHPort.Get(context),
                                Timeout = SSHTimeout.Get(context),
                                Username = Username.Get(context),
                                DoubleHopHostname = DoubleHOPHostname.Get(context),
                                DoubleHopUsername = DoubleHOPUsername.Get(context),
                                DoubleHopPassword = (doubleHopPass != null ? Encrypt.TripleDES(doubleHopPass, Globals.GetString(Globals.lsb)) : null),
                                DoubleHopCertificate = DoubleHOPCertificate.Get(context),
                                DoubleHopCertificatePassword = (doubleHopPassPhrase != null ? Encrypt.TripleDES(doubleHopPassPhrase, Globals.GetString(Globals.lsb)) : null)
                            };
                            Output.Set(context, ssh);
                        }
                    }
                }
                else if (KeyboardInteractive == YesNoEditor.YesNo.Yes.ToString())
                {
                    // This is the keyboard-interactive route. It has no persistence option, so
                    // Output is always a live LinuxConnection, and IsBooted is not assigned here.
                    SshClient client = null;
                    SftpClient sftpClient = null;
                    try
                    {
                        // Both a keyboard-interactive and a password method are prepared for the
                        // same user. ConnectionInfo offers them to the server, listing the
                        // password method first.
                        var kauthMethod = new KeyboardInteractiveAuthenticationMethod(Username.Get(context));
                        var pauthMethod = new PasswordAuthenticationMethod(Username.Get(context), pass);

                        // The handler answers every prompt whose text contains "Password: ",
                        // ignoring case, with the decrypted password. A prompt such as "user's
                        // password: " matches, while a prompt without that text receives no
                        // response.
                        kauthMethod.AuthenticationPrompt += new EventHandler<Renci.SshNet.Common.AuthenticationPromptEventArgs>((asender, xe) =>
                        {
                            foreach (var prompt in xe.Prompts)
                            {
                                if (prompt.Request.IndexOf("Password: ", StringComparison.InvariantCultureIgnoreCase) > -1)
                                {
                                    prompt.Response = pass;
                                }
                            }
                        });
                        // No timeout is set on this ConnectionInfo, so the library default applies
                        // to this connect.
                        client = new SshClient(new ConnectionInfo(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pauthMethod, kauthMethod));
                        client.Connect();
                    }
                    catch (Exception exc)
                    {
                        throw new Exception(string.Format("Connection failed to the specified Host. The error is: {0}", exc));
                    }

                    sftpClient = null;
                    try
                    {
                        // SFTP uses plain password authentication, not keyboard-interactive. If
                        // the server refuses that method, the failure is ignored and sftpClient is
                        // left unconnected.
                        sftpClient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pass);
                        sftpClient.Connect();
                    }
                    catch
                    {
                    }

                    // The second hop runs through the first host's client here as well, and the
                    // keyboard-interactive setting also applies to it.
                    var sshCon = ConnectToDoubleHopServer(context, doubleHopPass, doubleHopPassPhrase, client);

                    if (sshCon == null)
                    {
                        sshCon = new LinuxConnection()
                        {
                            SftpClient = sftpClient,
                            SshClient = client,
                            User = Username.Get(context),
                            Password = pass
                        };
                    }
                    else
                    {
                        // The first host's clients and credentials are placed in the DoubleHop
                        // members, because the main members already belong to the second host.
                        sshCon.DoubleHopSshClient = client;
                        sshCon.DoubleHopSftpClient = sftpClient;
                        sshCon.DoubleHopPassword = pass;
                        sshCon.DoubleHopUser = Username.Get(context);
                    }

                    Output.Set(context, sshCon);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output", "Connected", context);

                }
                else
                {
                    // This is the plain password route, reached when no certificate argument has a
                    // value and KeyboardInteractive is not "Yes".
                    SshClient client = null;
                    SftpClient sftpClient = null;
                    try
                    {
                        // This uses the library's password constructor without setting a timeout,
                        // so the default applies.
                        client = new SshClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pass);
                        client.Connect();
                    }
                    catch (Exception exc)
                    {
                        throw new Exception(string.Format("Connection failed to the specified Host. The error is: {0}", exc));
                    }

                    sftpClient = null;
                    try
                    {
                        // This SFTP session uses the same password. A failure is ignored, as on
                        // the other routes.
                        sftpClient = new SftpClient(Hostname.Get(context), SSHPort.Get(context), Username.Get(context), pass);
                        sftpClient.Connect();
                    }
                    catch
                    {
                    }

                    if (string.IsNullOrWhiteSpace(Persistable) || Persistable == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {
                        // The second hop is attempted after both first-host clients exist, and a
                        // failure in it is still reported through the outer catch.
                        var sshCon = ConnectToDoubleHopServer(context, doubleHopPass, doubleHopPassPhrase, client);

                        if (sshCon == null)
                        {
                            sshCon = new LinuxConnection()
                            {
                                SftpClient = sftpClient,
                                SshClient = client,
                                User = Username.Get(context),
                                Password = pass
                            };
                        }
                        else
                        {
                            sshCon.DoubleHopSshClient = client;
                            sshCon.DoubleHopSftpClient = sftpClient;
                            sshCon.DoubleHopPassword = pass;
                            sshCon.DoubleHopUser = Username.Get(context);
                        }

                        Output.Set(context, sshCon);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Output", "Connected", context);
                    }
                    else
                    {
                        // No certificate fields are set in this branch, so the persisted object
                        // carries only the password for the first host. The second-hop fields are
                        // still copied.
                        var ssh = new PersistanceConnection()
                        {
                            Hostname = Hostname.Get(context),
                            IsBooted = false,
                            Password = Encrypt.TripleDES(pass, Globals.GetString(Globals.lsb)),
                            Port = SSHPort.Get(context),
                            Timeout = SSHTimeout.Get(context),
                            Username = Username.Get(context),
                            DoubleHopHostname = DoubleHOPHostname.Get(context),
                            DoubleHopUsername = DoubleHOPUsername.Get(context),
                            DoubleHopPassword = (doubleHopPass != null ? Encrypt.TripleDES(doubleHopPass, Globals.GetString(Globals.lsb)) : null),
                            DoubleHopCertificate = DoubleHOPCertificate.Get(context),
                            DoubleHopCertificatePassword = (doubleHopPassPhrase != null ? Encrypt.TripleDES(doubleHopPassPhrase, Globals.GetString(Globals.lsb)) : null)
                        };
                        Output.Set(context, ssh);
                    }
                }

            }
            catch (Exception exc)
            {
                // This message uses only exc.Message. For the wrapped connection failures, that
                // message already embeds the original exception's full text.
                string errorMessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                // The wrapper exceptions thrown above are created without an InnerException, so
                // this extra detail appears only for exceptions thrown directly by other calls.
                if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                {
                    errorMessage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                }

                // With StopOnError set to Yes, a new exception is thrown that carries the
                // assembled message as text.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(errorMessage);
                }
                else
                {
                    // Otherwise the activity completes normally with Output unset. The error is
                    // recorded only when TrackOutputs is Yes, as two entries: the short message
                    // and the full one.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Error: " + exc.Message, context);
                        TrackData("", errorMessage, context);
                    }
                }
            }
        }

        /// <summary>
        /// Connects to the second host through a local port forward on the first host's connected
        /// client and returns a LinuxConnection for that second host. It returns null when the
        /// second host's username or hostname is blank. Authentication uses the second host's key
        /// file if one is given, otherwise keyboard-interactive if enabled, otherwise password. Any
        /// failure is rethrown wrapped in a Double Hop message.
        /// </summary>
        private LinuxConnection ConnectToDoubleHopServer(
            NativeActivityContext context, string doubleHopPass,
            string doubleHopPassPhrase, SshClient client)
        {
            try
            {
                // The key file is built before the username and host check. A bad path or bad key
                // text therefore fails the call even when no second host is configured.
                PrivateKeyFile keyFileDouble = null;
                string certificateDouble = DoubleHOPCertificate.Get(context);
                // A non-null path is used first. The content is used only when the path is null
                // and the content is not blank.
                if (certificateDouble != null)
                {
                    if (doubleHopPassPhrase != "")
                        keyFileDouble = new PrivateKeyFile(certificateDouble, doubleHopPassPhrase);
                    else
                        keyFileDouble = new PrivateKeyFile(certificateDouble);
                }
                else if (!string.IsNullOrWhiteSpace(DoubleHOPCertificateContent.Get(context)))
                {
                    string certificateContent = DoubleHOPCertificateContent.Get(context);
                    if (doubleHopPassPhrase != "")
                    {
                        keyFileDouble =
                        new PrivateKeyFile(
                            new MemoryStream(Encoding.Default.GetBytes(certificateContent)),
                             doubleHopPassPhrase);
                    }
                    else
                    {
                        keyFileDouble =
                        new PrivateKeyFile(
                            new MemoryStream(Encoding.Default.GetBytes(certificateContent)));
                    }
                }

                // Both values must be non-blank, otherwise the method skips all connection work
                // and returns null.
                if (!string.IsNullOrWhiteSpace(DoubleHOPUsername.Get(context)) && !string.IsNullOrWhiteSpace(DoubleHOPHostname.Get(context)))
                {
                    KeyboardInteractiveAuthenticationMethod kauthMethod = null;
                    PasswordAuthenticationMethod pauthMethod = null;
                    // The same KeyboardInteractive setting as the first host applies here. The
                    // methods built in this block are used only when no key file was loaded.
                    if (KeyboardInteractive == YesNoEditor.YesNo.Yes.ToString())
                    {
                        kauthMethod = new KeyboardInteractiveAuthenticationMethod(DoubleHOPUsername.Get(context));
                        pauthMethod = new PasswordAuthenticationMethod(DoubleHOPUsername.Get(context), doubleHopPass);

                        kauthMethod.AuthenticationPrompt += new EventHandler<AuthenticationPromptEventArgs>((asender, xe) =>
                        {
                            foreach (var prompt in xe.Prompts)
                            {
                                // This matches prompts the same way as the first host's handler,
                                // but answers with the second host's password.
                                if (prompt.Request.IndexOf("Password: ", StringComparison.InvariantCultureIgnoreCase) > -1)
                                {
                                    prompt.Response = doubleHopPass;
                                }
                            }
                        });
                    }

                    SshClient clientDouble = null;
                    SftpClient sftpClientDouble = null;

                    // This opens a listener on the loopback address. The first host's client
                    // forwards its traffic to DoubleHOPHostname on DoubleHOPSSHPort, so the second
                    // host only needs to be reachable from the first host.
                    var port = new ForwardedPortLocal("127.0.0.1", DoubleHOPHostname.Get(context), (uint)DoubleHOPSSHPort.Get(context));
                    // The port is attached to the already connected client before Start, because
                    // the forwarding runs over that client's session.
                    client.AddForwardedPort(port);
                    port.Start();

                    // The SSH client for the second host connects to the local end of the tunnel,
                    // reading its address and port from port.BoundHost and port.BoundPort.
                    if (keyFileDouble != null)
                    {
                        clientDouble = new SshClient(port.BoundHost, (int)port.BoundPort, DoubleHOPUsername.Get(context), keyFileDouble);
                    }
                    else if (kauthMethod != null)
                    {
                        clientDouble = new SshClient(new ConnectionInfo(port.BoundHost, (int)port.BoundPort, DoubleHOPUsername.Get(context), pauthMethod, kauthMethod));
                    }
                    else
                    {
                        clientDouble = new SshClient(port.BoundHost, (int)port.BoundPort, DoubleHOPUsername.Get(context), doubleHopPass);
                    }
                    // The same timeout argument as for the first host applies, in seconds.
                    clientDouble.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                    // A failed connect reaches the catch below and is rewrapped with the Double
                    // Hop message, which in turn becomes an error in Execute.
                    clientDouble.Connect();

                    if (keyFileDouble != null)
                    {
                        try
                        {
                            // Unlike the SSH client, this SFTP client connects to
                            // DoubleHOPHostname and DoubleHOPSSHPort directly instead of through
                            // the forwarded port. Any failure is ignored and leaves
                            // sftpClientDouble null or unconnected.
                            sftpClientDouble = new SftpClient(DoubleHOPHostname.Get(context), DoubleHOPSSHPort.Get(context), DoubleHOPUsername.Get(context), keyFileDouble);
                            sftpClientDouble.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                            sftpClientDouble.Connect();
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // This branch covers both the password and keyboard-interactive cases and
                        // always uses password authentication for SFTP.
                        try
                        {
                            sftpClientDouble = new SftpClient(DoubleHOPHostname.Get(context), DoubleHOPSSHPort.Get(context), DoubleHOPUsername.Get(context), doubleHopPass);
                            sftpClientDouble.ConnectionInfo.Timeout = new TimeSpan(0, 0, SSHTimeout.Get(context));
                            sftpClientDouble.Connect();
                        }
                        catch
                        {
                        }
                    }

                    // The second host's clients and credentials become the primary members.
                    // Execute then stores the first host's clients in the DoubleHop members.
                    return new LinuxConnection()
                    {
                        SftpClient = sftpClientDouble,
                        SshClient = clientDouble,
                        Password = doubleHopPass,
                        User = DoubleHOPUsername.Get(context)
                    };
                }

                // A null result tells Execute to build a single-host connection from the first
                // host's clients.
                return null;
            }
            catch (Exception exc)
            {
                // Connection failures are wrapped here and passed to Execute's outer catch.
                throw new Exception(string.Format("Connection failed to the Double Hop Host. The error is: {0}", exc));
            }
        }
    }
}
