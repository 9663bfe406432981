/*
 * Defines a workflow activity that writes an Ansible playbook to a remote host over SFTP and can
 * then run it there with ansible-playbook over SSH. Execute gets connection data from
 * GetAnsibleConnection and chooses key-file or password authentication. It then opens an SFTP and
 * an SSH client, replaces $using: variables in the YAML, and writes the file. The playbook runs
 * with its path and extra-vars quoted by QuoteForShell, and the exit status decides between
 * parsing the PLAY RECAP into an output list and raising an error built from the task output.
 * Every failure reaches one catch, which records tracking data, sets the two success flags and
 * rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Linq;
using Renci.SshNet;
using System.IO;
using System.Dynamic;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Helpers.Cryptography;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// Hidden from the toolbox by ShowInToolbox(false) and drawn with the Linux install designer.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [DisplayName("Playbook Create & Execute")]
    [CustomDescriptionAttribute("Creates and executes an Ansible playbook with AI-powered YAML editor")]
    [ActivityTreePathAttribute("Flowster Solutions/Ansible")]
    [Designer(typeof(LinuxInstallDesigner))]
    [ShowInToolboxAttribute(false)]
    public sealed class AnsiblePlaybookCreateAndExecute : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets port 22 and a timeout of 60 on a new activity; each int becomes a literal
        /// InArgument through implicit conversion.
        /// </summary>
        public AnsiblePlaybookCreateAndExecute()
        {
            SSHPort = 22;
            SSHTimeout = 60;
        }

        #region Properties

        [Description("Enter Username to connect to the SSH Ansible host")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Stored in encrypted form: GetAnsibleConnection decrypts it, and uses it only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// A non-null value from this binding replaces Password entirely, and it goes through the
        /// same decryption, so it must also be encrypted.
        /// </summary>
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

        /// <summary>
        /// Copied into the TimedOut field of the connection data built by GetAnsibleConnection.
        /// </summary>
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
        /// Checked first in Execute: a non-null path is loaded as a private key file and
        /// CertificateContent is then ignored. A key from either source replaces password
        /// authentication.
        /// </summary>
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Used only when Certificate is null; the text is turned into bytes with Encoding.Default
        /// and read as key data from a memory stream.
        /// </summary>
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Encrypted like Password; when it decrypts to an empty string, the key is loaded without
        /// a passphrase.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Passphrase { get; set; }

        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed at design time; $using:
        /// references are resolved against the running context just before upload. When it is
        /// empty, no file is written and execution is skipped.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Playbook YAML")]
        [Description("Enter the Ansible playbook YAML content. Use the AI-powered editor to generate and optimize playbooks. Use $using:variableName for external workflow variables/arguments")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(AIYamlGeneratorEditor), typeof(DialogPropertyValueEditor))]
        public string PlaybookContent { get; set; }

        /// <summary>
        /// touch runs on this path before any write, so an empty file can appear on the host even
        /// when no playbook content is written.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Playbook Path")]
        [Description("Enter the file path where the playbook will be created and executed e.g. /home/user/MyPlaybook.yml")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// The whole string is passed as one quoted --extra-vars value; null becomes an empty
        /// quoted argument.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Arguments")]
        [Description("Enter the playbook arguments e.g. myArgument1=test1 myArgument2=test2")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Args { get; set; }

        /// <summary>
        /// Has an effect only when PlaybookContent is non-empty, because execution also needs the
        /// file to have been written in this run.
        /// </summary>
        [DefaultValue(true)]
        [Category("Parameters")]
        [DisplayName("Execute Playbook")]
        [Description("If true, executes the playbook after creation. If false, only creates the playbook file.")]
        [Browsable(true)]
        public Boolean ExecutePlaybook { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Execution Output")]
        [Description("Outputs the playbook execution result (if executed)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Set only when the command output contains the PLAY RECAP marker, on both success and
        /// failure; otherwise it is left untouched.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output RECAP")]
        [Description("Outputs the playbook RECAP result (if executed)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> OutputRecap { get; set; }

        /// <summary>
        /// Both success flags are set at the end of the try block or in the catch, so they show how
        /// far the run got even after an error.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Created Successfully")]
        [Description("Outputs true if the playbook was created successfully")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> CreatedSuccessfully { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Executed Successfully")]
        [Description("Outputs true if the playbook was executed successfully (only relevant if ExecutePlaybook is true)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> ExecutedSuccessfully { get; set; }

        #endregion

        /// <summary>
        /// Picks the password source (the binding over the property), decrypts it with TripleDES
        /// using a key string from Globals, and packs host, port, timeout, password and username
        /// into the credentials object. Exceptions while reading the arguments inside the try are
        /// swallowed and null is returned; decryption happens before the try, so its exceptions
        /// reach the caller.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            string Password = "";

            if (PasswordBinding.Get(context) == null)
            {
                Password = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                Password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }

            try
            {
                AnsibleConnectionCredentials _SSHConnectionData = new AnsibleConnectionCredentials()
                {
                    Host = Hostname.Get(context),
                    Port = SSHPort.Get(context),
                    TimedOut = SSHTimeout.Get(context),
                    Password = Password,
                    Username = Username.Get(context),
                };

                return _SSHConnectionData;
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Wraps a value in single quotes for a POSIX shell, closing, escaping and reopening around
        /// each embedded quote. Example: it's becomes 'it'\''s', and null becomes '' (an empty
        /// argument).
        /// </summary>
        private static string QuoteForShell(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Runs only when Enabled equals the string Yes; otherwise no outputs are set at all.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Declared outside the try so the catch can report how far the run got.
                bool playbookCreated = false;
                bool playbookExecuted = false;

                try
                {
                    var _SSHConnectionData = GetAnsibleConnection(context);

                    PrivateKeyFile privateKeyFile = null;
                    string passphrase = "";

                    // The passphrase is resolved like the password: the binding first, the stored
                    // property otherwise, and both are decrypted.
                    if (PassphraseBinding.Get(context) == null)
                    {
                        passphrase = Decrypt.TripleDES(this.Passphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passphrase = Decrypt.TripleDES(PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // The certificate path wins over CertificateContent; if neither is set,
                    // privateKeyFile stays null and password authentication is used.
                    if (Certificate.Get(context) != null)
                    {
                        string strCertPath = Certificate.Get(context);
                        if (passphrase != "")
                        {
                            privateKeyFile = new PrivateKeyFile(strCertPath, passphrase);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(strCertPath);
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        string strRSAKey = CertificateContent.Get(context);
                        if (passphrase != "")
                        {
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(strRSAKey)), passphrase);
                        }
                        else
                        {
                            privateKeyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(strRSAKey)));
                        }
                    }

                    SftpClient conn = null;
                    SshClient connCMD = null;

                    // Two separate sessions are built with the same credentials: SFTP for writing
                    // the file and SSH for running commands.
                    if (privateKeyFile == null)
                    {
                        conn = new SftpClient(_SSHConnectionData.Host, _SSHConnectionData.Port, _SSHConnectionData.Username, _SSHConnectionData.Password);
                        connCMD = new SshClient(_SSHConnectionData.Host, _SSHConnectionData.Port, _SSHConnectionData.Username, _SSHConnectionData.Password);
                    }
                    else
                    {
                        conn = new SftpClient(_SSHConnectionData.Host, _SSHConnectionData.Port, _SSHConnectionData.Username, new PrivateKeyFile[] { privateKeyFile });
                        connCMD = new SshClient(_SSHConnectionData.Host, _SSHConnectionData.Port, _SSHConnectionData.Username, new PrivateKeyFile[] { privateKeyFile });
                    }

                    // A connection failure throws here and goes to the catch with both flags still
                    // false.
                    conn.Connect();
                    connCMD.Connect();

                    var filePath = FilePath.Get(context);
                    // Quoted so a path with spaces or quotes reaches touch as one argument; the
                    // command's result is not inspected.
                    connCMD.RunCommand($"touch {QuoteForShell(filePath)}");

                    // Create playbook if PlaybookContent is not empty
                    if (!string.IsNullOrEmpty(PlaybookContent))
                    {
                        HashSet<string> usingVariable;
                        // RemoveUsingPrefix strips the $using: prefixes and collects the
                        // referenced names, and the next call replaces those names with values
                        // from the workflow context. The order is required, because the
                        // replacement needs the name set from the first call.
                        var yamlFormatted = InlineScriptDialog.RemoveUsingPrefix(PlaybookContent, out usingVariable);
                        yamlFormatted = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, yamlFormatted, usingVariable);

                        // WriteAllText overwrites the file touched earlier; playbookCreated is set
                        // only after it returns.
                        conn.WriteAllText(filePath, yamlFormatted);
                        playbookCreated = true;

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Playbook Created", $"Playbook successfully created at: {filePath}", context);
                        }
                    }

                    // Execute playbook if ExecutePlaybook is true and playbook was created successfully
                    if (ExecutePlaybook && playbookCreated)
                    {
                        string args = Args.Get(context) ?? "";
                        // RunCommand waits for ansible-playbook to exit. Example: path
                        // /home/u/p.yml with args a=1 b=2 runs ansible-playbook '/home/u/p.yml'
                        // --extra-vars 'a=1 b=2'. Exit status 0 is the only success case.
                        SshCommand command = connCMD.RunCommand($"ansible-playbook {QuoteForShell(filePath)} --extra-vars {QuoteForShell(args)}");

                        // On success, the text after the PLAY RECAP marker becomes OutputRecap.
                        // The separator holds ten asterisks, so the rest of the banner's asterisks
                        // start part 1 and TrimStart removes them; the remainder is split into
                        // non-empty lines. Example: "...PLAY RECAP ****************\nweb : ok=2
                        // failed=0\n" yields ["web : ok=2 failed=0"].
                        if (command.ExitStatus == 0)
                        {
                            // Parse RECAP
                            string[] recapParts = command.Result.Split(new string[] { "PLAY RECAP **********" }, StringSplitOptions.RemoveEmptyEntries);
                            if (recapParts.Length > 1)
                            {
                                var recapList = recapParts[1].TrimStart('*').Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                OutputRecap.Set(context, recapList);
                            }

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                TrackData("Execution Result", command.Result, context);

                            // Output gets the full stdout only on success; on failure it is set
                            // only from stderr.
                            Output.Set(context, command.Result);
                            playbookExecuted = true;
                        }
                        else
                        {
                            // Failure path: the message is built from stdout starting at the
                            // Gathering Facts task header, or from the whole stdout when that
                            // header is absent.
                            string playbookResult = command.Result;
                            // Extract the output starting at "TASK [Gathering Facts] **********" and remove all @ symbols.
                            string taskResult = "";
                            if (!string.IsNullOrEmpty(playbookResult))
                            {
                                int taskStartIndex = playbookResult.IndexOf("TASK [Gathering Facts] **********");
                                if (taskStartIndex >= 0)
                                {
                                    // "\\r\\n" in a regular C# string is the literal
                                    // four-character text backslash-r-backslash-n, so escaped line
                                    // breaks in the output become real newlines; every @ character
                                    // is also removed.
                                    taskResult = playbookResult.Substring(taskStartIndex).Replace("\\r\\n", Environment.NewLine).Replace("@", "");
                                }
                                else
                                {
                                    taskResult = playbookResult;
                                }
                                
                                // Parse RECAP
                                string[] recapPartsError = playbookResult.Split(new string[] { "PLAY RECAP **********" }, StringSplitOptions.RemoveEmptyEntries);
                                // The RECAP is still extracted on failure, so the per-host summary
                                // reaches the workflow even when the run failed.
                                if (recapPartsError.Length > 1)
                                {
                                    var recapListError = recapPartsError[1].TrimStart('*').Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                    OutputRecap.Set(context, recapListError);
                                }
                                
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("", $"ExitCode: {command.ExitStatus} | Result: {command.Result.Replace("\\r\\n", Environment.NewLine).Replace("@", "")}", context);
                                }
                            }
                            // A non-empty stderr takes precedence: it becomes both the Output
                            // value and the exception message. Otherwise the exception carries the
                            // cleaned task output, which is empty when stdout was empty.
                            if (!string.IsNullOrEmpty(command.Error))
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("", $"ExitCode: {command.ExitStatus} | Error Message: {command.Error}", context);
                                }
                                Output.Set(context, command.Error);
                                throw new Exception(command.Error);
                            }
                            throw new Exception(taskResult);
                        }
                    }

                    // Each client is disconnected before it is disposed; this runs only on the
                    // path where nothing was thrown.
                    connCMD.Disconnect();
                    conn.Disconnect();
                    connCMD.Dispose();
                    conn.Dispose();

                    // Set output parameters
                    CreatedSuccessfully.Set(context, playbookCreated);
                    // Written after the sessions close; when PlaybookContent is empty, both flags
                    // stay false and no error is raised.
                    ExecutedSuccessfully.Set(context, playbookExecuted);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Result", $"Playbook created: {playbookCreated}, Playbook executed: {playbookExecuted}", context);
                    }
                }
                catch (Exception ex)
                {
                    // Tracked always, whatever TrackOutputs says, unlike the tracking calls in the
                    // try block.
                    TrackData("", $"Error: {ex.Message}", context);
                    string exception = $"An error has occurred. The error is \"{ex.Message.ToString()}\"";

                    // The inner exception's full ToString text, including its stack trace, is
                    // added on a new line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exception += $"\nAdditional error info: \"{ex.InnerException.ToString()}\"";
                    }

                    TrackData("", exception, context);

                    // Set output parameters on error
                    CreatedSuccessfully.Set(context, playbookCreated);
                    // Set again here because the throw skipped the assignments at the end of the
                    // try block.
                    ExecutedSuccessfully.Set(context, playbookExecuted);

                    // Rethrown, wrapped in a new Exception carrying the built message, only when
                    // StopOnError is Yes; otherwise the error is absorbed and the workflow
                    // continues with the flags as set.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exception);
                    }
                }
            }
        }
    }
}
