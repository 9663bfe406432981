/*
 * A workflow activity that connects over SFTP to an Ansible control host and adds a group header
 * and host entries to the inventory file at /etc/ansible/hosts. Execute first resolves the machine
 * list and the connection details, decrypting the stored password and passphrase with TripleDES.
 * It then picks key-file or password authentication. With the connection open, it reads the whole
 * inventory into memory, inserts one "name ansible_ssh_host=root@value" line per machine beneath
 * the group header, and writes every line back. Failures are reported through TrackData and
 * rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Linq;
using System.Activities;
using System.Collections.ObjectModel;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// The designer attributes place the activity in the toolbox under the Ansible path and use
    /// ServerGroupAddDesigner for its canvas appearance.
    /// </summary>
    [Designer(typeof(ServerGroupAddDesigner))]
    [System.ComponentModel.DisplayName("Inventory Create")]
    [Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Adds the specified groups and / or hosts to the inventory")]
    [Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Ansible")]
    [Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
    public sealed class InventoryCreate : Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Gives new instances an empty host list, port 22 and a 60-second timeout, so the property
        /// grid starts with usable values; the integer literals convert implicitly to
        /// InArgument&lt;int&gt;.
        /// </summary>
        public InventoryCreate()
        {
            Machines = new ObservableCollection<NameValuePair>();
            SSHPort = 22;
            SSHTimeout = 60;
        }

        #region Connection Parameters

        [Category("Connection Parameters")]
        [Browsable(true)]
        [Description("Enter Username to connect to the SSH Ansible host")]
        [DisplayName("Username")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it holds a design-time value;
        /// GetAnsibleConnection runs it through Decrypt.TripleDES, so it must be stored in
        /// encrypted form.
        /// </summary>
        [Category("Connection Parameters")]
        [Browsable(true)]
        [Description("Enter the password for the username provided")]
        [DisplayName("Password")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this argument evaluates to non-null at run time, it replaces Password as the input
        /// to decryption.
        /// </summary>
        [Category("Connection Parameters")]
        [Browsable(true)]
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [DisplayName("Password Binding")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [Category("Connection Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [DisplayName("Host name / IP address")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        [Category("Connection Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Description("Enter the SSH port")]
        [DisplayName("SSH Port")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        [Category("Connection Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [DisplayName("SSH Timeout")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Checked before CertificateContent; a non-null value is handed to PrivateKeyFile as a
        /// file path on the machine running the workflow.
        /// </summary>
        [Category("Connection Parameters")]
        [Browsable(true)]
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [DisplayName("Certificate Path")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Used only when Certificate is null; the text is turned into bytes and read as key
        /// content instead of a path.
        /// </summary>
        [Category("Connection Parameters")]
        [Browsable(true)]
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [DisplayName("Certificate Content")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Decrypted the same way as Password; if the decrypted result is empty, the key is loaded
        /// without a passphrase.
        /// </summary>
        [Category("Connection Parameters")]
        [Browsable(true)]
        [Description("Enter the passphrase for the selected certificate")]
        [DisplayName("Passphrase")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Passphrase { get; set; }

        [Category("Connection Parameters")]
        [Browsable(true)]
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [DisplayName("Passphrase Binding")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }

        #endregion

        #region Parameters

        /// <summary>
        /// Matched and written as "[Group]", the section header syntax of an INI-style Ansible
        /// inventory.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Group")]
        [Description("Enter group e.g. Flowster. If the group does not exist it will be automatically created. If Hosts parameter is empty, the new created group will not be listed by Inventory Read activity")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Group { get; set; }

        [Category("Parameters")]
        [Browsable(true)]
        [DefaultValue("")]
        [DisplayName("Hosts")]
        [Description("Enter the hosts associated with machines IP e.g. host1 and machine IP 10.201.0.45")]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Machines { get; set; }

        #endregion

        #region Output

        [Category("Read-Only Output")]
        [Browsable(true)]
        [Description("Outputs true or false if operation succeeded")]
        [DisplayName("Output")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        /// <summary>
        /// Reads ansible.cfg relative to the SFTP working directory and takes the first line
        /// containing "inventory" followed by three spaces. It returns the text between the first
        /// and second '=' with its spaces kept, so "inventory   = /opt/hosts" gives " /opt/hosts".
        /// A missing file, no matching line (null from FirstOrDefault) or no '=' all throw, and the
        /// catch then returns the default path.
        /// </summary>
        public string InventoryPath(Renci.SshNet.SftpClient ftpClient)
        {
            try
            {
                string[] lines = ftpClient.ReadAllLines("ansible.cfg");

                string path = lines.FirstOrDefault(a => a.Contains("inventory   ")).Split('=')[1];
                return path;
            }
            catch
            {
                return "/etc/ansible/hosts";
            }
        }

        /// <summary>
        /// Builds the connection record from the activity arguments. Decryption runs outside the
        /// try, so a decryption error propagates to the caller, while an error while reading the
        /// arguments yields null.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            string password = "";
            // A null binding means no value came from outside the task, so the design-time
            // Password is decrypted instead.
            if (PasswordBinding.Get(context) == null)
                password = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
            else
                password = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));

            // Any exception from evaluating Hostname, SSHPort, SSHTimeout or Username is swallowed
            // here, and the method falls through to return null.
            try
            {
                AnsibleConnectionCredentials cc = new AnsibleConnectionCredentials()
                {
                    Host = Hostname.Get(context),
                    Port = SSHPort.Get(context),
                    TimedOut = SSHTimeout.Get(context),
                    Password = password,
                    Username = Username.Get(context)
                };
                return cc;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Does nothing at all, not even setting Output, unless the Enabled setting equals the
        /// string form of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The loops below iterate this result from the base-class OverwriteAttribute
                    // rather than the Machines property directly.
                    var machines = OverwriteAttribute(context, Machines);

                    AnsibleConnectionCredentials cc = GetAnsibleConnection(context);

                    Renci.SshNet.PrivateKeyFile pkf = null;
                    // This local shadows the Passphrase property, which is why the decryption
                    // below reaches the stored value through this.Passphrase.
                    string Passphrase = "";
                    if (PassphraseBinding.Get(context) == null)
                        Passphrase = Decrypt.TripleDES(this.Passphrase, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                    else
                        Passphrase = Decrypt.TripleDES(PassphraseBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.lsb));

                    // The certificate path wins over certificate content; if both are null, pkf
                    // stays null and password authentication is used.
                    if (Certificate.Get(context) != null)
                    {
                        string certificate = Certificate.Get(context);
                        if (Passphrase != "")
                            pkf = new Renci.SshNet.PrivateKeyFile(certificate, Passphrase);
                        else
                            pkf = new Renci.SshNet.PrivateKeyFile(certificate);
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        string certificate = CertificateContent.Get(context);

                        if (Passphrase != "")
                        {
                            // PrivateKeyFile reads from a stream, so the key text is encoded with
                            // Encoding.Default and wrapped in a MemoryStream.
                            pkf = new Renci.SshNet.PrivateKeyFile(new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(certificate)), Passphrase);
                        }
                        else
                        {
                            pkf = new Renci.SshNet.PrivateKeyFile(new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(certificate)));
                        }
                    }

                    Renci.SshNet.SftpClient ssh = null;
                    // If GetAnsibleConnection returned null, reading cc here throws
                    // NullReferenceException, which the outer catch reports.
                    if (pkf == null)
                    {
                        ssh = new Renci.SshNet.SftpClient(cc.Host, cc.Port, cc.Username, cc.Password);
                    }
                    else
                    {
                        ssh = new Renci.SshNet.SftpClient(cc.Host, cc.Port, cc.Username, pkf);
                    }

                    // The using block disposes the client on every exit, including when the inner
                    // catch handles a failure.
                    using (ssh)
                    {
                        try
                        {
                            ssh.Connect();

                            string path = "/etc/ansible/hosts";

                            // The whole inventory is loaded into a list so entries can be inserted
                            // at arbitrary positions before the file is rewritten.
                            var lines = ssh.ReadAllLines(path).ToList();

                            // The header must equal a whole line exactly; FindIndex then locates
                            // the first line containing that header text.
                            if (lines.Contains("[" + Group.Get(context) + "]"))
                            {
                                int i = lines.FindIndex(a => a.Contains("[" + Group.Get(context) + "]"));

                                // The running offset cr keeps machines in list order: with the
                                // header at index 4, the first machine goes to 5 and the second to
                                // 6, both ahead of the group's earlier entries.
                                int cr = 0;
                                foreach (var machine in machines)
                                {
                                    lines.Insert(i + 1 + cr, machine.Name + " ansible_ssh_host=root@" + machine.Value);
                                    cr++;
                                }
                            }
                            else
                            {
                                // Taking the count before inserting puts the new header after the
                                // last line; with 10 lines, the header lands at index 10 and the
                                // machines at 11, 12 and so on.
                                int yy = lines.Count;
                                lines.Insert(yy, "[" + Group.Get(context) + "]");

                                int cr = 0;
                                foreach (var machine in machines)
                                {
                                    lines.Insert(yy + 1 + cr, machine.Name + " ansible_ssh_host=root@" + machine.Value);
                                    cr++;
                                }
                            }

                            System.Collections.Generic.List<String> fileContents = new System.Collections.Generic.List<String>();
                            foreach (string s in lines)
                            {
                                fileContents.Add(s);
                            }
                            // Writes the full modified list back to the same fixed path, replacing
                            // the file content.
                            ssh.WriteAllLines(path, fileContents);

                            ssh.Disconnect();
                        }

                        catch
                        {
                            // Connection, read and write failures stop here and do not reach the
                            // outer handler; they are only recorded when TrackOutputs is Yes.
                            if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Result", "Operation failed", context);
                            }
                        }
                    }

                    // Reached whenever no exception escapes the using block, including after the
                    // inner catch has handled a failure.
                    Output.Set(context, true);
                }
                catch (Exception ex)
                {
                    // Tracks the bare message first, then a fuller text that adds the inner
                    // exception's full ToString output when one exists.
                    TrackData("", "Error: " + ex.Message, context);
                    string str3 = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        str3 = str3 + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", str3, context);
                    // Without StopOnError set to Yes, the error is only tracked, the activity
                    // completes normally and Output is left unset.
                    if (StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(str3);
                    }
                }
            }
        }
    }
}
