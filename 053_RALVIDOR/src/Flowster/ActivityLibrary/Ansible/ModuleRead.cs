/*
 * Reads every stored version of a named module from a remote Ansible host over SSH and SFTP and
 * returns them as version/content pairs. Execute first resolves credentials through
 * GetAnsibleConnection and builds an optional private key from a certificate path or inline
 * content. It then opens one SFTP and one SSH session to the same host. The versions folder is
 * taken from FilePath, or else from the library setting in ansible.cfg through ModulePath, and is
 * joined with PathCombine. A shell find lists the matching files, and SFTP reads each file's
 * content.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [DisplayName("Module Read")]
    [CustomDescriptionAttribute("Reads the specified module")]
    [ActivityTreePathAttribute("Flowster Solutions/Ansible")]
    [Designer(typeof(LinuxInstallDesigner))]
    [ShowInToolbox(true)]
    public sealed class ModuleRead : RALVIDORActivityBase
    {
        /// <summary>
        /// The port and timeout defaults are set here as plain ints, which convert implicitly to
        /// InArgument&lt;int&gt; literals, so a new activity on the designer starts with 22 and 60.
        /// </summary>
        public ModuleRead() : base()
        {
            SSHPort = 22;
            SSHTimeout = 60;
        }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter Username to connect to the SSH Ansible host")]
        [ShowDropDown(true)]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// This holds ciphertext, not the clear password: it is TripleDES-decrypted at run time
        /// whenever PasswordBinding evaluates to null.
        /// </summary>
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter the password for the username provided")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        public String Password { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [ShowDropDown(true)]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        public InArgument<string> PasswordBinding { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("Host name / IP address"), Description("Enter DNS name or IP address of the SSH host"), Browsable(true)]
        public InArgument<string> Hostname { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Port"), Description("Enter the SSH port"), Browsable(true)]
        public InArgument<int> SSHPort { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Timeout"), Description("Enter the SSH timeout (default 60 seconds)"), Browsable(true)]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Execute checks this before CertificateContent, so when both are set only the file path
        /// is used.
        /// </summary>
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        public InArgument<string> Certificate { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        public InArgument<string> CertificateContent { get; set; }

        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter the passphrase for the selected certificate")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        public String Passphrase { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [ShowDropDown(true)]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase Binding")]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// Builds the connection record from the workflow arguments; the password is decrypted
        /// before the try, so a decryption failure propagates to Execute's catch rather than
        /// producing null.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            string password = "";

            // A bound value replaces the designer-entered Password entirely; both sources go
            // through the same TripleDES decryption with the same key.
            if (PasswordBinding.Get(context) == null)
            {
                password = Decrypt.TripleDES(this.Password, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
            }
            else
            {
                password = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
            }

            // Any exception while evaluating the arguments is swallowed, and the method returns
            // null, which Execute would then dereference when building the clients.
            try
            {
                return new AnsibleConnectionCredentials
                {
                    Host = Hostname.Get(context),
                    Port = SSHPort.Get(context),
                    TimedOut = SSHTimeout.Get(context),
                    Password = password,
                    Username = Username.Get(context)
                };
            }
            catch { }

            return null;
        }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Path"), Description("Enter the file path where the module will be created e.g. /home/user otherwise will take the ansible default path"), Browsable(true)]
        public InArgument<string> FilePath { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Name"), Description("Enter the name of the module that will be read e.g. myModule.py"), Browsable(true)]
        public InArgument<string> Name { get; set; }

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Read-Only Output")]
        [DisplayName("Output"), Description(" Outputs a list of KeyValuePair of versions associated with the module where Key = Version and Value = Content"), Browsable(true)]
        public OutArgument<List<KeyValuePair<string,string>>> Output { get; set; }

        /// <summary>
        /// Reads ansible.cfg through SFTP by relative path, takes the first line containing
        /// "library" followed by three spaces, and returns the text after the first "=". For
        /// example, "library   = /opt/mods" splits into "library   " and " /opt/mods", giving
        /// "/opt/mods".
        /// </summary>
        public string ModulePath(SftpClient ftpClient)
        {
            try
            {
                // A missing file, no matching line (FirstOrDefault yields null) or a line with no
                // value after "=" all throw, and each case lands in the fallback below.
                return ftpClient.ReadAllLines("ansible.cfg").FirstOrDefault(a => a.Contains("library   ")).Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1].Trim(' ');
            }
            catch
            {
                return "/usr/share/my_modules/";
            }

        }

        /// <summary>
        /// Joins path segments with the given separator, removing every trailing slash or backslash
        /// from the base and after each appended segment. A trailing separator is restored only if
        /// the last segment originally ended with a slash. For example, ("/a//", '/', "b/") gives
        /// "/a", then "/a/b/", then "/a/b", and finally "/a/b/".
        /// </summary>
        public static string PathCombine(string pathBase, char separator = '/', params string[] paths)
        {

            // With no segments the base is returned untouched, so its trailing slashes are kept in
            // that case only.
            if (paths == null || !paths.Any())
                return pathBase;

            var slash = new[] { '/', '\\' };

            Action<StringBuilder> removeLastSlash = null;

            // The lambda calls itself through the captured variable, so it must be declared as
            // null first. Each call strips one trailing slash and recurses until the last
            // character is neither kind of slash or the builder is empty.
            removeLastSlash = (sb) =>
            {
                if (sb.Length == 0)
                    return;

                if (!slash.Contains(sb[sb.Length - 1]))
                    return;

                sb.Remove(sb.Length - 1, 1);
                removeLastSlash(sb);
            };

            StringBuilder rb = new StringBuilder();

            rb.Append(pathBase);
            removeLastSlash(rb);

            foreach (var p in paths)
            {
                rb.Append(separator);
                rb.Append(p);
                removeLastSlash(rb);
            }

            // Only a forward slash or backslash at the end of the final segment restores the
            // separator; trailing slashes on earlier segments are dropped for good.
            if (slash.Contains(paths.Last().Last()))
                rb.Append(separator);

            return rb.ToString();
        }

        /// <summary>
        /// Makes a value safe to embed inside single quotes in a POSIX shell: each ' becomes '\''
        /// (close quote, escaped quote, reopen quote). Null passes through as null.
        /// </summary>
        private static string EscapeShellArgument(string value)
        {
            return value?.Replace("'", "'\\''");
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled, nothing runs and Output is left unset.
            if (base.Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AnsibleConnectionCredentials connection = GetAnsibleConnection(context);

                    List<KeyValuePair<string,string>> output = new List<KeyValuePair<string, string>>();

                    PrivateKeyFile privateKeyFile = null;
                    // The passphrase follows the same rule as the password: a non-null
                    // PassphraseBinding wins, otherwise the designer value is decrypted.
                    string passphrase = "";

                    if (PassphraseBinding.Get(context) == null)
                    {
                        passphrase = Decrypt.TripleDES(this.Passphrase, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                    }
                    else
                    {
                        passphrase = Decrypt.TripleDES(PassphraseBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                    }

                    if (Certificate.Get(context) != null)
                    {
                        string certificatePath = Certificate.Get(context);

                        // An empty decrypted passphrase selects the constructor without one, so
                        // unencrypted keys load without a passphrase argument.
                        if (passphrase != "")
                        {
                            privateKeyFile = new PrivateKeyFile(certificatePath, passphrase);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(certificatePath);
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        string certificateContent = CertificateContent.Get(context);

                        if (passphrase != "")
                        {
                            // Inline key text is turned into bytes with the system default
                            // encoding and wrapped in a stream for SSH.NET to parse.
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(System.Text.Encoding.Default.GetBytes(certificateContent)), passphrase);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(System.Text.Encoding.Default.GetBytes(certificateContent)));
                        }
                    }

                    SftpClient ftpClient = null;
                    SshClient sshClient = null;

                    // Password authentication is used only when neither certificate source
                    // produced a key; otherwise the key replaces the password completely.
                    if (privateKeyFile == null)
                    {
                        ftpClient = new SftpClient(connection.Host, connection.Port, connection.Username, connection.Password);
                        sshClient = new SshClient(connection.Host, connection.Port, connection.Username, connection.Password);
                    }
                    else
                    {
                        ftpClient = new SftpClient(connection.Host, connection.Port, connection.Username, new[] { privateKeyFile });
                        sshClient = new SshClient(connection.Host, connection.Port, connection.Username, new[] { privateKeyFile });
                    }

                    // Both sessions must be connected before ModulePath, which needs SFTP, and
                    // before the find command, which needs SSH.
                    ftpClient.Connect();
                    sshClient.Connect();

                    // FilePath wins when set; ansible.cfg is read only when FilePath is null.
                    // Trailing slashes are trimmed first, so "/opt/mods/" becomes
                    // "/opt/mods/versions".
                    string path = PathCombine((this.FilePath.Get(context)?? ModulePath(ftpClient)).TrimEnd('/'), '/', "versions");

                    // Both the search root and the name are single-quoted and escaped before they
                    // reach the remote shell. The command's stdout is split on newlines, and empty
                    // lines are dropped, so no matches yields an empty array.
                    string[] result = sshClient.RunCommand($"find '{EscapeShellArgument(path)}' -name '{EscapeShellArgument(this.Name.Get(context))}'").Result.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string file in result)
                    {
                        // The version is taken as the name of the file's parent folder. For
                        // example, "/opt/mods/versions/1.2/myModule.py" splits into five segments,
                        // n is 3, and the version is "1.2".
                        string[] text = file.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                        int n = text.Count() - 2;
                        string version = text[n];
                        // Each match is read in full over SFTP, so a file found by find but
                        // unreadable there aborts the whole run into the catch block.
                        string content = ftpClient.ReadAllText(file);

                        KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>(version, content);

                        output.Add(keyValuePair);
                    }

                    // The clients are closed and disposed here only on the success path; the catch
                    // block does not reach these calls.
                    sshClient.Disconnect();
                    ftpClient.Disconnect();

                    sshClient.Dispose();
                    ftpClient.Dispose();

                    // With output tracking on, each version is logged under its version key, and
                    // an explicit notice is logged when find matched nothing.
                    if (base.TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (KeyValuePair<string, string> keyValuePair in output)
                        {
                            base.TrackData(keyValuePair.Key, keyValuePair.Value, context);
                        }

                        if (output.Count == 0)
                        {
                            base.TrackData("", "No versions found for this module", context);
                        }
                    }

                    // Output is set only after a successful run, and it may hold repeated keys
                    // when several matched files sit in folders with the same name.
                    this.Output.Set(context, output);
                }
                catch (Exception e)
                {
                    // The bare error message is tracked first, then a fuller message that adds the
                    // inner exception's text when there is one.
                    base.TrackData("", "Error: " + e.Message, context);
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null && e.InnerException.ToString().Length > 0))
                    {
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", message, context);
                    // With StopOnError off, the failure is only logged and the workflow continues
                    // with Output unset; with it on, a new exception carrying the combined message
                    // is thrown.
                    if (base.StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(message);
                    }
                }
            }
        }

    }
}
