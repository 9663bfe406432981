/*
 * Defines a workflow activity that removes a file on a remote host over SSH. Execute first gets
 * the host, port, user and decrypted password from GetAnsibleConnection. It then decrypts the
 * passphrase and, if a certificate path or content is supplied, loads a private key that replaces
 * password authentication. It opens SFTP and SSH sessions, tests for the file with a shell ls, and
 * runs rm -f when the file is there. The file path goes through QuoteForShell each time it is put
 * into a command, and the boolean Output reports the outcome. Any failure is logged with TrackData
 * and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// The workflow runtime calls Execute, where all run-time behaviour lives; the attributes here
    /// only control how the activity shows in the toolbox and designer.
    /// </summary>
    [DisplayName("Playbook Delete")]
    [CustomDescription("Deletes the specified playbook")]
    [ActivityTreePath("Flowster Solutions/Ansible")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png"), ShowInToolbox(true)]
    [Designer(typeof(LinuxInstallDesigner))]
    public sealed class PlaybookDelete : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the SSH port with 22 and the timeout with 60 through the implicit
        /// value-to-InArgument conversion, so a new activity uses the standard port unless the
        /// designer changes it.
        /// </summary>
        public PlaybookDelete()
        {
            SSHPort = 22;
            SSHTimeout = 60;
        }

        /// <summary>
        /// Checked first in Execute: when this evaluates to a non-null path, the key is loaded from
        /// that file and CertificateContent is never read.
        /// </summary>
        [Category("Connection Parameters")]
        [DisplayName("Certificate Path")]
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Used only when Certificate evaluates to null; the text is turned into bytes with
        /// Encoding.Default and parsed as a private key from a MemoryStream.
        /// </summary>
        [Category("Connection Parameters")]
        [DisplayName("Certificate Content")]
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// A design-time string rather than an InArgument, expected to hold ciphertext because
        /// Execute decrypts it; it is used only when PassphraseBinding evaluates to null.
        /// </summary>
        [Category("Connection Parameters")]
        [DisplayName("Passphrase")]
        [Description("Enter the passphrase for the selected certificate")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public String Passphrase { get; set; }

        /// <summary>
        /// Any non-null value, even an empty string, replaces Passphrase and is decrypted with the
        /// same key.
        /// </summary>
        [Category("Connection Parameters")]
        [DisplayName("Passphrase Binding")]
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true), ShowDropDown(true)]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// Read twice in Execute, once for the existence check and once for rm, and wrapped by
        /// QuoteForShell each time.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the file path of the playbook that will be deleted e.g. /home/user/MyPlaybook.yml")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true), ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        [Category("Connection Parameters")]
        [DisplayName("Username")]
        [Description("Enter Username to connect to the SSH Ansible host")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true), ShowDropDown(true)]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// A fixed design-time string that cannot be bound at run time; GetAnsibleConnection
        /// decrypts it whenever PasswordBinding evaluates to null.
        /// </summary>
        [Category("Connection Parameters")]
        [DisplayName("Password")]
        [Description("Enter the password for the username provided")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public String Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it evaluates to non-null, including an empty
        /// string.
        /// </summary>
        [Category("Connection Parameters")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true), ShowDropDown(true)]
        public InArgument<string> PasswordBinding { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Connection Parameters")]
        [DisplayName("Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true), ShowDropDown(true)]
        public InArgument<string> Hostname { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Connection Parameters")]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true), ShowDropDown(true)]
        public InArgument<int> SSHPort { get; set; }

        /// <summary>
        /// Copied into the credentials object as TimedOut; its default of 60 comes from the
        /// constructor.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Connection Parameters")]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true), ShowDropDown(true)]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Builds the connection settings for Execute. The password is chosen and decrypted before
        /// the try block, so a decryption exception propagates straight to Execute's catch. An
        /// exception while reading the other arguments inside the try is swallowed, and null is
        /// returned instead.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            String passwordToUse = "";
            if (PasswordBinding.Get(context) == null)
            {
                passwordToUse = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                passwordToUse = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }
            try
            {
                AnsibleConnectionCredentials acc = new AnsibleConnectionCredentials()
                {
                    Host = Hostname.Get(context),
                    Port = SSHPort.Get(context),
                    TimedOut = SSHTimeout.Get(context),
                    Password = passwordToUse,
                    Username = Username.Get(context)
                };
                return acc;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Left unassigned when the activity is disabled or fails before the check. It is set to
        /// true after the rm command runs, and to false just before the not-found exception.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs true or false if operation suceeded")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true), ShowDropDown(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Wraps a value in single quotes so the remote shell treats it as one literal word,
        /// turning each embedded quote into '\'' (close, escaped quote, reopen). Example:
        /// O'Brien.yml becomes 'O'\''Brien.yml', and null becomes ''.
        /// </summary>
        private static string QuoteForShell(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Compares Enabled with the string form of YesNo.Yes; any other value skips the whole
        /// body, so no connection is made.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AnsibleConnectionCredentials credentials = GetAnsibleConnection(context);
                    PrivateKeyFile privateKeyPass = null;
                    String passPhraseToUse = "";
                    // A non-null binding wins over the design-time Passphrase, and whichever is
                    // chosen is decrypted before any key is loaded.
                    if (PassphraseBinding.Get(context) == null)
                    {
                        passPhraseToUse = Decrypt.TripleDES(Passphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passPhraseToUse = Decrypt.TripleDES(PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    // A path has priority over inline content; with neither set, privateKeyPass
                    // stays null and password authentication is used below.
                    if (Certificate.Get(context) != null)
                    {
                        string selectedCertFile = Certificate.Get(context);
                        // An empty decrypted passphrase selects the constructor without one, as
                        // needed for an unencrypted key.
                        if (passPhraseToUse != "")
                        {
                            privateKeyPass = new PrivateKeyFile(selectedCertFile, passPhraseToUse);
                        }
                        else
                        {
                            privateKeyPass = new PrivateKeyFile(selectedCertFile);
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        string certContent = CertificateContent.Get(context);
                        if (passPhraseToUse != "")
                        {
                            privateKeyPass = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certContent)), passPhraseToUse);
                        }
                        else
                        {
                            privateKeyPass = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certContent)));
                        }
                    }
                    SftpClient client = null;
                    SshClient shellClient = null;
                    // With a key, the clients are built with key authentication only, and the
                    // decrypted password is not passed to them.
                    if (privateKeyPass == null)
                    {
                        client = new SftpClient(credentials.Host, credentials.Port, credentials.Username, credentials.Password);
                        shellClient = new SshClient(credentials.Host, credentials.Port, credentials.Username, credentials.Password); // shell client to execute commands
                    }
                    else
                    {
                        client = new SftpClient(credentials.Host, credentials.Port, credentials.Username, new IPrivateKeySource[] { privateKeyPass });
                        shellClient = new SshClient(credentials.Host, credentials.Port, credentials.Username, new IPrivateKeySource[] { privateKeyPass }); // shell client to execute commands
                    }
                    // Both sessions connect before any command runs; a connection or
                    // authentication failure throws into the catch below.
                    client.Connect();
                    shellClient.Connect();
                    // If ls succeeds, it prints the listing and then echo prints yes; if ls fails,
                    // the || branch prints no. Result holds only standard output, so for an
                    // existing /home/u/a.yml it is the path line followed by yes.
                    string fileExists = shellClient.RunCommand("(ls " + QuoteForShell(FilePath.Get(context)) + " && echo yes) || echo no").Result; // check that the file exists
                    if (fileExists.Contains("yes"))
                    {
                        // The -f flag stops rm from prompting, so the command cannot stall waiting
                        // for confirmation.
                        var result = shellClient.RunCommand("rm -f " + QuoteForShell(FilePath.Get(context))); // delete the file
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("Result", "File deleted", context);
                        }
                        Output.Set(context, true);
                    }
                    else
                    {
                        // Output is set before the throw, so false is already in place if the
                        // catch below does not rethrow.
                        Output.Set(context, false);
                        throw new Exception("File not found");
                    }
                    // The sessions close in reverse order of opening, then both are disposed.
                    shellClient.Disconnect();
                    client.Disconnect();
                    shellClient.Dispose();
                    client.Dispose();
                }
                catch (Exception ex)
                {
                    // The short message is tracked first. errorInfo then adds the inner
                    // exception's full ToString text, stack trace included, when one exists.
                    base.TrackData("", "Error: " + ex.Message, context);
                    string errorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorInfo = errorInfo + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errorInfo, context);
                    // Only a StopOnError of Yes faults the activity, with a new exception carrying
                    // errorInfo; otherwise the error stays logged and the workflow goes on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorInfo);
                    }
                }
            }
        }
    }
}
