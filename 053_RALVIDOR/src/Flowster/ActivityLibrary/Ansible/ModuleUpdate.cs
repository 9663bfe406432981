/*
 * Copies or rewrites an Ansible module file on a remote Linux host as a workflow activity. Execute
 * builds SSH credentials through GetAnsibleConnection and optionally loads a private key from a
 * certificate path or content. It then opens both an SFTP client and an SSH client to the same
 * host. It resolves the module root from the Path argument or from ansible.cfg through ModulePath,
 * and builds versions/<version>/<name> paths with PathCombine. The new version's file is then
 * created, overwritten with the expanded inline script, or copied from the existing version, and
 * its path is returned through Output.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// Workflow activity whose connection arguments are grouped under Connection Parameters and
    /// whose module arguments are grouped under Parameters; Execute is the only runtime entry
    /// point.
    /// </summary>
    [ShowInToolbox(true)]
    [DisplayName("Module Update")]
    [ActivityTreePath("Flowster Solutions/Ansible")]
    [CustomDescription("Updates the specified module")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [Designer(typeof(LinuxInstallDesigner))]
    public sealed class ModuleUpdate : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults are set here so a newly dropped activity starts with port 22 and a 60 second
        /// timeout; the int literals convert implicitly to InArgument&lt;int&gt;.
        /// </summary>
        public ModuleUpdate()
        {
            SSHPort = 22;
            SSHTimeout = 60;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Enter Username to connect to the SSH Ansible host"), Category("Connection Parameters"), Browsable(true)]
        [DisplayName(@"Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Holds the encrypted password, which GetAnsibleConnection decrypts only when
        /// PasswordBinding yields null.
        /// </summary>
        [Description("Enter the password for the username provided"), Category("Connection Parameters"), Browsable(true)]
        [DisplayName(@"Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description(
            "Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)"
            ), Category("Connection Parameters"), Browsable(true)]
        [DisplayName(@"Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [Category("Connection Parameters")]
        [DisplayName(@"Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> Hostname { get; set; }

        [Category("Connection Parameters")]
        [DisplayName(@"SSH Port")]
        [Description("Enter the SSH port")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<int> SSHPort { get; set; }

        [Category("Connection Parameters")]
        [DisplayName(@"SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Execute checks Certificate before CertificateContent, so a non-null path wins even if
        /// content is also supplied.
        /// </summary>
        [Description(
            "Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter"),
         Category("Connection Parameters"), Browsable(true)]
        [DisplayName(@"Certificate Path")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        [Description(
            "Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username"
            ), Category("Connection Parameters"), Browsable(true)]
        [DisplayName(@"Certificate Content")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Stored encrypted like Password and decrypted in Execute unless PassphraseBinding yields
        /// a value.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate"), Category("Connection Parameters"),
         Browsable(true)]
        [DisplayName(@"Passphrase")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Passphrase { get; set; }

        [Description(
            "Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)"
            ), Category("Connection Parameters"), Browsable(true)]
        [DisplayName(@"Passphrase Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// Bundles host, port, timeout, username and the decrypted password into one credentials
        /// object; Execute reads Host, Port, Username and Password from it to build both clients.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            var ansiblePassword = "";

            // A bound value takes precedence over the design-time Password; either value goes
            // through the same TripleDES decryption with the same key string.
            if (PasswordBinding.Get(context) == null)
                ansiblePassword =
                    Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
            else
                ansiblePassword =
                    Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            try
            {
                // Returns null rather than throwing if building the object fails.
                var ac = new AnsibleConnectionCredentials
                {
                    Host = Hostname.Get(context),
                    Port = SSHPort.Get(context),
                    TimedOut = SSHTimeout.Get(context),
                    Password = ansiblePassword,
                    Username = Username.Get(context)
                };

                return ac;
            }
            catch
            {
            }

            return null;
        }

        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Content"),
         Description(
             "Enter the module content. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes. If left empty, the New Version parameter is mandatory"),
         Browsable(true)]
        [ShowDropDown(true)]
        [ScriptType(ScriptTypeAttribute.ScriptTypes.Cmd)] // 062 has no ScriptTypes.Python; Cmd is its plain-text editor
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string Script { get; set; }

        [Category("Parameters"), DisplayName("Path"),
         Description(
             "Enter the file path where the module will be updated e.g. /home/user otherwise will take the ansible default path"),
         Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }

        [Category("Parameters"), DisplayName("Name"),
         Description("Enter the name of the module that will be updated e.g. myModule.py"), Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        [Category("Parameters"), DisplayName("Version"),
         Description("Enter the version of the module to be updated e.g. v1.0"), Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Version { get; set; }

        [Category("Parameters"), DisplayName("New Version"),
         Description(
             "Enter the new version of the module to be updated e.g. v1.1.  If left empty, the Content parameter is mandatory"),
         Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VersionNew { get; set; }

        /// <summary>
        /// Reads /etc/ansible/ansible.cfg over SFTP, picks the first line containing "library"
        /// followed by three spaces, and returns the trimmed text after the "=". For example
        /// "library   = /opt/mods" yields "/opt/mods".
        /// </summary>
        public string ModulePath(Renci.SshNet.SftpClient ftpClient)
        {
            try
            {
                var confFile = ftpClient.ReadAllLines("/etc/ansible/ansible.cfg");
                return confFile.FirstOrDefault(a => a.Contains("library   "))
                    .Split(new[] {"="}, StringSplitOptions.RemoveEmptyEntries)[1].Trim(' ');
            }
            catch
            {
                // Reached on any exception, including a missing file, no matching line
                // (FirstOrDefault returns null), or a line with no value after "=".
                return "/usr/share/my_modules/";
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Read-Only Output"), DisplayName("Output"),
         Description("Outputs the full path of the module including the version"), Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        ///     Combines all string given by paths[] List as a path, formatted by separator.
        /// </summary>
        public static string PathCombine(string pathBase, char separator = '/', params string[] paths)
        {
            // With no extra segments the base comes back untouched, so a trailing slash on
            // pathBase is not removed in this case.
            if (paths == null || !paths.Any())
                return pathBase;


            // Both slash kinds are stripped at joins regardless of the separator argument.
            var slash = new[] {'/', '\\'};

            Action<StringBuilder> removeLastSlash = null;
            // Recursive so repeated trailing slashes collapse to none before the next separator is
            // appended.
            removeLastSlash = (sb) =>
            {
                if (sb.Length == 0)
                    return;

                if (!slash.Contains(sb[sb.Length - 1]))
                    return;

                sb.Remove(sb.Length - 1, 1);

                removeLastSlash(sb); // remove all repeating slashes.
            };

            var sbReturn = new StringBuilder();
            sbReturn.Append(pathBase);
            removeLastSlash(sbReturn);

            // Example: PathCombine("/a//", '/', "b/") strips the base to "/a", appends "/b/",
            // strips back to "/a/b", then re-adds "/" below because the last segment ended in a
            // slash, giving "/a/b/".
            foreach (var path in paths)
            {
                sbReturn.Append(separator);
                sbReturn.Append(path);
                removeLastSlash(sbReturn);
            }

            // Preserves a trailing separator only when the caller's last segment had one.
            if (slash.Contains(paths.Last().Last()))
                sbReturn.Append(separator);

            return sbReturn.ToString();
        }

        /// <summary>
        /// Meant for values placed inside single quotes: each ' becomes '\'' (close quote, escaped
        /// quote, reopen), so "it's" becomes "it'\''s".
        /// </summary>
        private static string EscapeShellArg(string value)
        {
            return value == null ? null : value.Replace("'", "'\\''");
        }

        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum's name, so the whole body runs only when
            // it equals "Yes".
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
                    var ansibleConnection = GetAnsibleConnection(context);
                    // The ?? falls back only on null; an empty New Version string is still used as
                    // the target version.
                    var version = VersionNew.Get(context) ?? Version.Get(context);

                    // Without a new version the target equals the existing version, so some inline
                    // content is required to make the run meaningful.
                    if (VersionNew.Get(context) == null && string.IsNullOrWhiteSpace(Script))
                        throw new Exception("Please choose the new version or enter a script");

                    var remoteDir = "";
                    PrivateKeyFile pk = null;
                    var passphrase = "";

                    // Same binding-over-property rule as the password; an empty decrypted
                    // passphrase later selects the key constructors without a passphrase.
                    if (PassphraseBinding.Get(context) == null)
                        passphrase =
                            Decrypt.TripleDES(Passphrase, Globals.GetString(Globals.lsb));
                    else
                        passphrase =
                            Decrypt.TripleDES(PassphraseBinding.Get(context),
                                Globals.GetString(Globals.lsb));

                    if (Certificate.Get(context) != null)
                    {
                        // The concatenation with empty strings leaves the path text unchanged.
                        var keyFile = "" + Certificate.Get(context) + "";
                        if (passphrase != "")
                            pk = new PrivateKeyFile(keyFile, passphrase);
                        else
                            pk = new PrivateKeyFile(keyFile);
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        var keyContent = CertificateContent.Get(context);
                        // The key text is turned into bytes with Encoding.Default and read from
                        // memory, so no temporary key file is written.
                        if (passphrase != "")
                            pk = new PrivateKeyFile(
                                new MemoryStream(Encoding.Default.GetBytes(keyContent)), passphrase);
                        else
                            pk = new PrivateKeyFile(
                                new MemoryStream(Encoding.Default.GetBytes(keyContent)));
                    }

                    Renci.SshNet.SftpClient ftpClient = null;
                    Renci.SshNet.SshClient ssh = null;

                    // Key authentication replaces password authentication entirely when a key was
                    // loaded; both clients always use the same method.
                    if (pk == null)
                    {
                        ftpClient = new Renci.SshNet.SftpClient(ansibleConnection.Host, ansibleConnection.Port,
                            ansibleConnection.Username, ansibleConnection.Password);
                        ssh = new Renci.SshNet.SshClient(ansibleConnection.Host, ansibleConnection.Port,
                            ansibleConnection.Username, ansibleConnection.Password);
                    }
                    else
                    {
                        ftpClient = new Renci.SshNet.SftpClient(ansibleConnection.Host, ansibleConnection.Port,
                            ansibleConnection.Username, new IPrivateKeySource[] {pk});
                        ssh = new Renci.SshNet.SshClient(ansibleConnection.Host, ansibleConnection.Port,
                            ansibleConnection.Username, new IPrivateKeySource[] {pk});
                    }

                    // SFTP is used for reading and writing file contents, while SSH runs the ls,
                    // mkdir, touch and truncate commands.
                    ftpClient.Connect();
                    ssh.Connect();
                    //To ensure that the path doesn't have an ending '/'
                    var remoteModulePath = PathCombine((FilePath.Get(context) ?? ModulePath(ftpClient)).TrimEnd('/'));

                    // Module versions live under <module root>/versions/<version>/.
                    var path = PathCombine(remoteModulePath, '/', "versions");

                    // The existence check uses the original Version, not the new one, so the
                    // source version folder must already exist.
                    var fullPath = PathCombine(path, '/', Version.Get(context));

                    //checks if the directory exists
                    if (ssh.RunCommand("(ls '" + EscapeShellArg(fullPath) + "' && echo yes) || echo no").Result
                        .Contains("yes"))
                    {
                        // The source file in the original version folder; fullPath is then
                        // repointed to the target version folder.
                        var fromFile = PathCombine(fullPath, '/', Name.Get(context));
                        fullPath = PathCombine(path, '/', version);
                        //Save the new module file with the new changes without changing the original version.
                        remoteDir = PathCombine(fullPath, '/', Name.Get(context));

                        // Target folder existence is captured now and used only if the target file
                        // does not exist yet.
                        var command = ssh.RunCommand(
                            "(ls '" + EscapeShellArg(fullPath) + "' && echo yes) || echo no");

                        // Branch on whether the target file already exists: existing files are
                        // rewritten in place, missing ones are created.
                        if (ssh.RunCommand(
                            "(ls '" + EscapeShellArg(remoteDir) + "' && echo yes) || echo no").Result.Contains("yes"))
                        {
                            //empty destination file.
                            if (!string.IsNullOrWhiteSpace(Script))
                            {
                                // The file is emptied before the expanded script is written.
                                ssh.RunCommand("truncate -s 0 '" + EscapeShellArg(remoteDir) + "'");
                                var usingvars = new HashSet<string>();
                                // The first call collects the referenced variable names into
                                // usingvars through the out parameter; the second call uses them
                                // with the context to produce the final text.
                                var result = InlineScriptDialog.RemoveUsingPrefix(Script, out usingvars, false);
                                result = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, result, usingvars,
                                    false);
                                ftpClient.WriteAllText(remoteDir, result);
                            }
                            else
                            {
                                // With no script the existing target text is read, the file is
                                // truncated, and the same text is written back, leaving the
                                // content as before.
                                var text = ftpClient.ReadAllText(remoteDir);
                                ssh.RunCommand("truncate -s 0 '" + EscapeShellArg(remoteDir) + "'");
                                ftpClient.WriteAllText(remoteDir, text);
                            }
                        }
                        else
                        {
                            // A single-level mkdir is enough here because the versions folder was
                            // shown to exist by the earlier check on the original version folder.
                            if (command.Result.Contains("no"))
                                ssh.RunCommand("mkdir '" + EscapeShellArg(fullPath) + "'");

                            // Creates an empty target file so the SFTP write has a file to
                            // replace.
                            ssh.RunCommand("touch '" + EscapeShellArg(remoteDir) + "'");

                            if (!string.IsNullOrWhiteSpace(Script))
                            {
                                var usingvars = new HashSet<string>();

                                var result = InlineScriptDialog.RemoveUsingPrefix(Script, out usingvars, false);
                                result = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, result, usingvars,
                                    false);
                                ftpClient.WriteAllText(remoteDir, result);
                            }
                            else
                            {
                                // Without a script the new version starts as a copy of the module
                                // from the original version.
                                var text = ftpClient.ReadAllText(fromFile);
                                ftpClient.WriteAllText(remoteDir, text);
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Module or version could not be found");
                    }

                    // Clients are closed only on this success path; an exception jumps straight to
                    // the catch.
                    ssh.Disconnect();
                    ftpClient.Disconnect();
                    ssh.Dispose();
                    ftpClient.Dispose();

                    // TrackOutputs is compared with "Yes" the same way as Enabled.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Result", "Operation executed succesfully", context);
                        TrackData("Full Path", remoteDir, context);
                    }

                    // Output receives the target file path, versions/<new or same version>/<name>
                    // under the module root.
                    Output.Set(context, remoteDir);
                }
                catch (Exception e)
                {
                    // Every failure is tracked first, both as the bare message and as a fuller
                    // message that includes the inner exception when there is one.
                    TrackData("", "Error: " + e.Message, context);
                    var errorMessage = "An error has occurred. The error is \"" + e.Message + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        errorMessage += "\nAdditional error info: \"" +
                                        e.InnerException.ToString() + "\"";

                    TrackData("", errorMessage, context);

                    // The error is rethrown only when StopOnError is "Yes"; otherwise the activity
                    // completes silently and Output keeps whatever value it had before.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
        }

        #endregion
    }
}
