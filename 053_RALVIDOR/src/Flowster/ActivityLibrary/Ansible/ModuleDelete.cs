/*
 * Deletes a named module file from a remote Ansible host over SSH. Execute resolves credentials
 * through GetAnsibleConnection, builds an optional private key from a certificate path or inline
 * content, and opens both an SFTP and an SSH client to the host. When no path is given, ModulePath
 * uses the SFTP client to read the library directory from ansible.cfg. PathCombine then appends
 * "versions" to the directory. The SSH client runs find for the name under that directory and rm
 * -f on each match, with EscapeSingleQuotes quoting every value placed in those commands. Success
 * sets Output to true; failures are tracked and rethrown only when StopOnError is set.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using RALVIDOR.Flowster;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// Workflow activity exposing connection and module arguments to the designer. Execute reads
    /// them all on each run, so the same instance can target different hosts through bindings.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [DisplayName("Module Delete")]
    [CustomDescription("Deletes the specified module")]
    [ActivityTreePath("Flowster Solutions/Ansible")]
    [Designer(typeof(LinuxInstallDesigner))]
    [ShowInToolbox(true)]
    public sealed class ModuleDelete : RALVIDORActivityBase
    {
        public ModuleDelete() : base()
        {
            // The plain ints convert implicitly to InArgument<int> literals, so new instances
            // start with port 22 and a 60 timeout unless the designer overrides them.
            SSHPort = 22;
            SSHTimeout = 60;
        }

        /// <summary>
        /// When this evaluates to non-null, Execute loads the key from this path and never reads
        /// Certificate Content.
        /// </summary>
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Used only when Certificate Path is null. The text is turned into bytes with
        /// Encoding.Default and read as a key from a memory stream.
        /// </summary>
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Passed through Decrypt.TripleDES before use. An empty result after decryption means the
        /// key is loaded without a passphrase.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Passphrase { get; set; }

        /// <summary>
        /// When this evaluates to non-null it replaces Passphrase entirely; the value is decrypted
        /// the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// A null value triggers the ansible.cfg lookup in ModulePath. Either way, "versions" is
        /// appended before searching.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the file path where the module will be created e.g. /home/user otherwise will take the ansible default path")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Used as the find -name pattern, so shell-style wildcards such as *.py can match and
        /// delete several files.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the name of the module that will be deleted e.g. myModule.py")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// Set only on the success path; it stays unset when the activity is disabled or an error
        /// is swallowed.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs true or false if operation succeeded ")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        [Description("Enter Username to connect to the SSH Ansible host")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Stored encrypted and decrypted in GetAnsibleConnection when Password Binding is null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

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
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Looks for ansible.cfg relative to the SFTP session's starting directory.
        /// </summary>
        public string ModulePath(SftpClient ftpClient)
        {
            try
            {
                // Takes the first line containing "library" followed by three spaces and returns
                // the text after the first "=", trimmed of spaces. For example, "library   =
                // /opt/mods" yields "/opt/mods".
                return ftpClient.ReadAllLines("ansible.cfg").FirstOrDefault(a => a.Contains("library   ")).Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1].Trim(' ');
            }
            catch
            {
                // Any failure falls back to this default directory: a missing file, no matching
                // line (null), or a line without a value after "=".
                return "/usr/share/my_modules/";
            }
        }

        /// <summary>
        /// Chooses the password source, decrypts it, and packs the connection arguments into one
        /// object for Execute.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            string pass = "";
            // A non-null binding wins over the designer Password, mirroring the passphrase choice
            // in Execute.
            if (PasswordBinding.Get(context) == null)
            {
                pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }
            try
            {
                AnsibleConnectionCredentials credentials = new AnsibleConnectionCredentials()
                {
                    Host = Hostname.Get(context),
                    Port = SSHPort.Get(context),
                    TimedOut = SSHTimeout.Get(context),
                    Password = pass,
                    Username = Username.Get(context)
                };
                return credentials;
            }
            catch
            {
            }
            // Reached only if reading an argument throws; Execute then fails when it dereferences
            // the null credentials, and its catch handles that.
            return null;
        }

        /// <summary>
        /// Joins path segments with one separator between each and strips any run of trailing '/'
        /// or '\' from every piece. For example, "/a/" with "b//" and "c/" becomes "/a/b/c/": the
        /// trailing separator is restored because the last segment ended with a slash.
        /// </summary>
        public static string PathCombine(string pathBase, char separator = '/', params string[] paths)
        {
            if (paths == null || !paths.Any())
            {
                return pathBase;
            }

            char[] slash = { '/', '\\' };
            // Assigned null first so the lambda can call itself recursively, removing one trailing
            // slash per call until none is left.
            Action<StringBuilder> removeLastSlash = null;
            removeLastSlash = new Action<StringBuilder>(sb =>
            {
                if (sb.Length == 0)
                {
                    return;
                }

                if (!slash.Contains(sb[sb.Length - 1]))
                {
                    return;
                }

                sb.Remove(sb.Length - 1, 1);
                removeLastSlash(sb);
            });

            var result = new StringBuilder();
            result.Append(pathBase);
            removeLastSlash(result);
            foreach (var path in paths)
            {
                result.Append(separator);
                result.Append(path);
                removeLastSlash(result);
            }

            // Reads the last character of the original last segment, not of the builder, to decide
            // whether to end with a separator.
            if (slash.Contains(paths.Last().Last()))
            {
                result.Append(separator);
            }

            return result.ToString();
        }

        /// <summary>
        /// Closes the quote, emits an escaped quote, and reopens it, so a value stays one
        /// single-quoted shell word. For example, O'Neil becomes O'\''Neil inside the quotes.
        /// </summary>
        private static string EscapeSingleQuotes(string value)
        {
            return (value ?? "").Replace("'", "'\\''");
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When disabled, the activity does nothing and leaves Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
             
                try
                {
                    AnsibleConnectionCredentials credentials = GetAnsibleConnection(context);
                    PrivateKeyFile privateKeyFile = null;
                    string passphrase = "";
                    if (PassphraseBinding.Get(context) == null)
                    {
                        passphrase = Decrypt.TripleDES(Passphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passphrase = Decrypt.TripleDES(PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // The certificate path takes precedence over inline content. If neither is
                    // set, privateKeyFile stays null and password authentication is used below.
                    if (Certificate.Get(context) != null)
                    {
                        string privateKeyFilePath = Certificate.Get(context);
                        if (passphrase != "")
                        {
                            privateKeyFile = new PrivateKeyFile(privateKeyFilePath, passphrase);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(privateKeyFilePath);
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        string cert = CertificateContent.Get(context);

                        if (passphrase != "")
                        {
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(cert)), passphrase);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(cert)));
                        }

                    }
                    
                    SftpClient ftpClient = null;
                    SshClient client = null;
                    if (privateKeyFile == null)
                    {
                        ftpClient = new SftpClient(credentials.Host, credentials.Port, credentials.Username, credentials.Password);
                        client = new SshClient(credentials.Host, credentials.Port, credentials.Username, credentials.Password);
                    }
                    else
                    {
                        ftpClient = new SftpClient(credentials.Host, credentials.Port, credentials.Username, privateKeyFile);
                        client = new SshClient(credentials.Host, credentials.Port, credentials.Username, privateKeyFile);
                    }
                    // Both connections are opened even when FilePath is set and the SFTP client is
                    // not otherwise used.
                    ftpClient.Connect();
                    client.Connect();
                   
                    // Trailing slashes are trimmed before combining, so "/home/user/" becomes
                    // "/home/user/versions".
                    String FilePath2 = PathCombine((FilePath.Get(context) ?? ModulePath(ftpClient)).TrimEnd('/'), '/', "versions");
                    // find prints one matching path per line. Splitting on newlines and dropping
                    // empty entries yields one path per match; no output means nothing is deleted.
                    foreach (String a in client.RunCommand("find '" + EscapeSingleQuotes(FilePath2) + "' -name '" + EscapeSingleQuotes(Name.Get(context)) + "'").Result.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // The exit status of rm is not examined, so Output still becomes true if a
                        // removal fails.
                        client.RunCommand("rm -f '" + EscapeSingleQuotes(a) + "'");
                    }
                  
                    client.Disconnect();
                    ftpClient.Disconnect();
                    client.Dispose();
                    ftpClient.Dispose();
                    // Tracking the success message is optional, but Output is always set once this
                    // point is reached.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Result", "Module deleted successfully", context);
                    }
                    Output.Set(context, true);
                }
                catch (System.Exception ex)
                {
                    // The raw message is tracked first, then a fuller message that includes the
                    // inner exception when one exists.
                    TrackData("", "Error: " + ex.Message, context);
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    // Without StopOnError the workflow continues, and Output is left unset rather
                    // than set to false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(errorMessage);
                    }
                }
            }
        }
    }
}
