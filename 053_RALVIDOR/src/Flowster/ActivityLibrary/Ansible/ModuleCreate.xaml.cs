/*
 * Creates a versioned file on a remote Ansible host over SSH and SFTP, as a workflow activity.
 * Execute decrypts the password and passphrase, picks key-file or password authentication, and
 * opens an SftpClient and an SshClient together. It builds the target as
 * base/versions/Version/Name, where the base is the Path argument or the library entry read by
 * ModulePath. Shell commands built with QuoteForShell check for and create the folders and the
 * file. The Content text, with its using-variables replaced, is then written over SFTP, and the
 * full path goes to Output.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using Renci.SshNet;
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Linq;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// Workflow activity whose design-time arguments feed Execute, which does all remote work in a
    /// single run.
    /// </summary>
    [ActivityTreePathAttribute("Flowster Solutions/Ansible")]
    [DisplayName("Module Create")]
    [CustomDescription("Creates a new module")]
    [ShowInToolboxAttribute(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.SSH.Designers.ServerGroupAddDesigner))]
    public sealed class ModuleCreate : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets the default port to 22 and the timeout to 60 by converting the int values to
        /// InArgument&lt;int&gt;. A designer can still override both.
        /// </summary>
        public ModuleCreate()
        {
            this.SSHPort = 22;
            this.SSHTimeout = 60;
        }

        [Category("Connection Parameters")]
        [Description("Enter Username to connect to the SSH Ansible host")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [DisplayName("Username")]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Holds the password in its stored form; GetAnsibleConnection passes it through
        /// Decrypt.TripleDES before use.
        /// </summary>
        [Category("Connection Parameters")]
        [Description("Enter the password for the username provided")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Password")]
        public string Password { get; set; }

        /// <summary>
        /// When this evaluates to non-null at run time, it is decrypted and used instead of
        /// Password.
        /// </summary>
        [Category("Connection Parameters")]
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("Password Binding")]
        public InArgument<string> PasswordBinding { get; set; }

        [DefaultValueAttribute("")]
        [RequiredArgument()]
        [Category("Connection Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> Hostname { get; set; }

        [DefaultValueAttribute("")]
        [RequiredArgument()]
        [Category("Connection Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<int> SSHPort { get; set; }

        [DefaultValueAttribute("")]
        [RequiredArgument()]
        [Category("Connection Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Read by Execute before CertificateContent, so a non-null path wins even if content is
        /// also set.
        /// </summary>
        [Category("Connection Parameters")]
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Used only when Certificate evaluates to null. The text is turned into bytes with
        /// Encoding.Default and loaded as a private key.
        /// </summary>
        [Category("Connection Parameters")]
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Stored form of the key passphrase; Execute decrypts it the same way as Password. An
        /// empty result means the key is loaded without a passphrase.
        /// </summary>
        [Category("Connection Parameters")]
        [Description("Enter the passphrase for the selected certificate")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        public string Passphrase { get; set; }

        [Category("Connection Parameters")]
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("Passphrase Binding")]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// Written into the created file after using-variables are substituted. If null, the file
        /// is left empty by the earlier touch.
        /// </summary>
        [DefaultValueAttribute("")]
        [Category("Parameters")]
        [DisplayName("Content")]
        [Description("Enter the module content. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [RequiredArgument()]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.Cmd)] // 062 has no ScriptTypes.Text; Cmd is its plain-text editor
        [ShowDropDown(true)]
        public string Script { get; set; }

        /// <summary>
        /// Base folder for modules. When null, Execute asks ModulePath, which reads ansible.cfg on
        /// the host.
        /// </summary>
        [Category("Parameters")]
        [Description("Enter the file path where the module will be created e.g. /home/user otherwise will take the ansible default path")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DisplayName("Path")]
        public InArgument<string> FilePath { get; set; }

        [Category("Parameters")]
        [Description("Enter the name of the module that will be created e.g. myModule.py")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DisplayName("Name")]
        [RequiredArgument()]
        public InArgument<string> Name { get; set; }

        [Category("Parameters")]
        [Description("Enter the version of the module that will be created e.g. v1.2")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DisplayName("Version")]
        [RequiredArgument()]
        public InArgument<string> Version { get; set; }

        /// <summary>
        /// Receives the full remote file path only after the whole sequence succeeds; on error it
        /// is not set.
        /// </summary>
        [Category("Read-Only Output")]
        [Description("Outputs the full path of the module including the version")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [DisplayName("Output")]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Returns the library folder set in the host's Ansible config, read over an already
        /// connected SFTP client.
        /// </summary>
        public string ModulePath(SftpClient ftpClient)
        {
            try
            {
                // Takes the first line containing "library" followed by three spaces, splits on
                // "=" and returns the second piece without surrounding spaces. Example: "library
                // = /opt/mods" splits into "library   " and " /opt/mods", giving "/opt/mods".
                return ftpClient.ReadAllLines("/etc/ansible/ansible.cfg").FirstOrDefault(a => a.Contains("library   ")).Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1].Trim(' ');
            }
            catch
            {
                // Any failure ends here: a missing file, no matching line (FirstOrDefault gives
                // null, so Split throws), or a line without "=" (index 1 is out of range).
                return "/usr/share/my_modules/";
            }
        }

        /// <summary>
        /// Gathers host, port, timeout, user and decrypted password for Execute, which uses them to
        /// build both SSH clients.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            string passwordTouse = "";
            // A bound password takes precedence over the one stored at design time; both go
            // through the same decryption key.
            if (PasswordBinding.Get(context) == null)
            {
                passwordTouse = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                passwordTouse = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }
            // Only the argument reads are guarded. If any of them throws, the exception is dropped
            // and the method returns null.
            try
            {
                AnsibleConnectionCredentials connectionCredentials = new AnsibleConnectionCredentials()
                {
                    Host = Hostname.Get(context),
                    Port = SSHPort.Get(context),
                    TimedOut = SSHTimeout.Get(context),
                    Password = passwordTouse,
                    Username = Username.Get(context)
                };
                return connectionCredentials;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Joins segments with the given separator after stripping all trailing '/' or '\' from the
        /// base and from each segment, then adds one separator if the last segment ended in a
        /// slash. Example: ("a/", '/', "b\\") gives "a", then "a/b", then "a/b/".
        /// </summary>
        public static string PathCombine(string pathBase, char separator = '/', params string[] paths)
        {
            // With no segments, the base is returned unchanged, including any trailing slashes.
            if (paths == null || !paths.Any()) { return pathBase; }
            // Both slash kinds count, so Windows-style endings are stripped too, though the
            // separator written is the one passed in.
            var slash = new[] { '/', '\\' };
            System.Action<StringBuilder> removeLastSlash = null;
            // Declared before assignment so the lambda can call itself, removing one slash per
            // call until the last character is not a slash.
            removeLastSlash = (sb) =>
            {
                if (sb.Length == 0) { return; }
                var ch = sb[sb.Length - 1];
                if (!slash.Contains(ch)) { return; }
                sb.Remove(sb.Length - 1, 1);
                removeLastSlash(sb);
            };
            var sb2 = new StringBuilder();
            sb2.Append(pathBase);
            removeLastSlash(sb2);

            foreach (var pathSeg in paths)
            {
                sb2.Append(separator);
                sb2.Append(pathSeg);
                removeLastSlash(sb2);
            }

            // Reads the original last segment, not the builder, so a trailing slash given by the
            // caller is kept as a single separator.
            var lastChar = paths.Last().Last();
            if (slash.Contains(lastChar))
            {
                sb2.Append(separator);
            }
            return sb2.ToString();
        }

        /// <summary>
        /// Wraps a value in single quotes for the remote shell and turns each inner quote into
        /// '\''. Example: it's becomes 'it'\''s'; null becomes ''.
        /// </summary>
        private static string QuoteForShell(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // The whole activity does nothing unless Enabled equals the text of YesNo.Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AnsibleConnectionCredentials CompleteHostCredentials = GetAnsibleConnection(context);
                    string result = "";
                    PrivateKeyFile privateKeyFile = null;
                    string passphrase = "";
                    // The bound passphrase wins over the stored one. Its decrypted value decides
                    // below whether the key file is opened with a passphrase.
                    if (PassphraseBinding.Get(context) == null)
                    {
                        passphrase = Decrypt.TripleDES(Passphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passphrase = Decrypt.TripleDES(PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Key selection order: certificate path, then certificate content, else no key
                    // and password authentication.
                    if (Certificate.Get(context) != null)
                    {
                        string certificateFile = Certificate.Get(context);

                        if (passphrase != "")
                        {
                            privateKeyFile = new PrivateKeyFile(certificateFile, passphrase);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(certificateFile);
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        string certificateContentString = CertificateContent.Get(context);

                        if (passphrase != "")
                        {
                            // The content string is wrapped in a MemoryStream so PrivateKeyFile
                            // can read it like a file.
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certificateContentString)), passphrase);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(certificateContentString)));
                        }
                    }

                    SftpClient ftpClient = null;
                    SshClient sshClient = null;

                    // Both clients get the same credentials: SFTP is used for reading the config
                    // and writing the content, SSH for the shell checks and mkdir.
                    if (privateKeyFile == null)
                    {
                        ftpClient = new SftpClient(CompleteHostCredentials.Host,
                        CompleteHostCredentials.Port,
                        CompleteHostCredentials.Username,
                        CompleteHostCredentials.Password);

                        sshClient = new SshClient(CompleteHostCredentials.Host,
                                                  CompleteHostCredentials.Port,
                                                  CompleteHostCredentials.Username,
                                                  CompleteHostCredentials.Password);
                    }
                    else
                    {
                        ftpClient = new SftpClient(CompleteHostCredentials.Host,
                                                    CompleteHostCredentials.Port,
                                                    CompleteHostCredentials.Username,
                                                    privateKeyFile);

                        sshClient = new SshClient(CompleteHostCredentials.Host,
                                                  CompleteHostCredentials.Port,
                                                  CompleteHostCredentials.Username,
                                                  privateKeyFile);
                    }

                    // Both clients must be connected here, because ModulePath below reads through
                    // ftpClient.
                    ftpClient.Connect();
                    sshClient.Connect();

                    // The base loses its trailing '/' before "versions" is added. Example: default
                    // "/usr/share/my_modules/" becomes "/usr/share/my_modules/versions".
                    string modulespath = PathCombine((FilePath.Get(context) ?? ModulePath(ftpClient)).TrimEnd('/'), '/', "versions");

                    // Adds the version folder and trims surrounding spaces. Example: Version
                    // "v1.2" gives ".../versions/v1.2".
                    string moduleVersionPath = PathCombine(modulespath, '/', Version.Get(context)).TrimStart(' ').TrimEnd(' ');

                    // Full file path, e.g. ".../versions/v1.2/myModule.py". This is the value
                    // later tracked and written to Output.
                    result = PathCombine(moduleVersionPath, '/', Name.Get(context));

                    // ls succeeds only if the path exists, so the output holds "yes" and the run
                    // stops. This keeps an existing module version from being overwritten.
                    if (sshClient.RunCommand("(ls " + QuoteForShell(result) + " && echo yes) || echo no").Result.Contains("yes"))
                    {
                        throw new Exception("Already exists the same module with the same version. Please choose another version");
                    }


                    // mkdir is run without -p and creates only one level. So the versions folder
                    // is made first, and its parent must already exist.
                    if (sshClient.RunCommand("(ls " + QuoteForShell(modulespath) + " && echo yes) || echo no").Result.Contains("no"))
                    {
                        sshClient.RunCommand("mkdir " + QuoteForShell(modulespath));
                    }

                    // Must come after the versions folder exists, or this mkdir has no parent to
                    // create into.
                    if (sshClient.RunCommand("(ls " + QuoteForShell(moduleVersionPath) + " && echo yes) || echo no").Result.Contains("no"))
                    {
                        sshClient.RunCommand("mkdir " + QuoteForShell(moduleVersionPath));
                    }

                    // Creates the empty file, so it exists even when Content is null.
                    sshClient.RunCommand("touch " + QuoteForShell(result));

                    if (Script != null)
                    {
                        var script = Script;
                        // Strips the using-prefixes and collects the variable names. The next call
                        // fills those names from the workflow context before the text is written
                        // over SFTP.
                        var scriptVariables = InlineScriptDialog.RemoveUsingPrefix(script, out HashSet<string> variables, false);
                        scriptVariables = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, scriptVariables, variables, false);
                        ftpClient.WriteAllText(result, scriptVariables);
                    }

                    // Reached only on success. An exception earlier jumps to the catch, which does
                    // not disconnect or dispose the clients.
                    sshClient.Disconnect();
                    ftpClient.Disconnect();

                    // Success details are tracked only when TrackOutputs is Yes. Errors are
                    // tracked in the catch regardless.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Result", "Operation executed succesfully", context);
                        TrackData("Full Path", result, context);
                    }

                    sshClient.Dispose();
                    ftpClient.Dispose();

                    // Output is set last, so it is assigned only after the file has been written
                    // and the clients closed.
                    Output.Set(context, result);
                }
                catch (Exception ex)
                {
                    // The bare message is tracked first. The fuller text, with inner-exception
                    // details when present, follows.
                    TrackData("", "Error: " + ex.Message, context);

                    string exceptionOut = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Adds the inner exception's full ToString, including its stack text, when one
                    // exists.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionOut = exceptionOut + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionOut, context);

                    // Without StopOnError set to Yes the error is only tracked, and the workflow
                    // goes on with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionOut);
                    }
                }
            }
        }
    }
}
