/*
 * Renames hosts, host IP values and group headers in the Ansible inventory file on a remote host,
 * as a workflow activity. Execute gets the connection settings through GetAnsibleConnection and
 * decrypts the passphrase. It then picks key-file or password authentication, reads
 * /etc/ansible/hosts over SFTP, rewrites lines in memory and writes the whole file back. The edits
 * run in a fixed order (host names, then IPs, then group headers), so each pass sees lines already
 * changed by the passes before it. In every collection an entry's Name is the old value and its
 * Value the new one. Success sets Output to true, and failures are tracked and rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// Workflow activity whose public properties are the inputs edited in the designer; the
    /// attributes place it under the Ansible path of the activity tree, give it a designer and show
    /// it in the toolbox.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [DisplayName("Inventory Update")]
    [CustomDescription("Updates the specified groups and / or hosts from the inventory")]
    [ActivityTreePathAttribute("Flowster Solutions/Ansible")]
    [System.ComponentModel.Designer(typeof(ActivityLibrary.SSH.Designers.LinuxInstallDesigner))]
    [ShowInToolbox(true)]
    public sealed class InventoryUpdate : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts the three rename collections empty instead of null, so the designer's collection
        /// editor has something to add to, and gives the port and timeout arguments the values 22
        /// and 60.
        /// </summary>
        public InventoryUpdate()
            : base()
        {
            Machines = new ObservableCollection<NameValuePair>();
            IPs = new ObservableCollection<NameValuePair>();
            Groups = new ObservableCollection<NameValuePair>();
            SSHPort = 22;
            SSHTimeout = 60;
        }

        /// <summary>
        /// The username for ssh connection
        /// </summary>

        [Category("Connection Parameters")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Description("Enter Username to connect to the SSH Ansible host")]
        [DisplayName("Username")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// The password argument
        /// </summary>

        [Category("Connection Parameters")]
        [Browsable(true)]
        [Description("Enter the password for the username provided")]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// The password binding
        /// </summary>

        [Category("Connection Parameters")]
        [Browsable(true)]
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [DisplayName("Password Binding")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// The ssh hostname
        /// </summary>

        [DefaultValue("")]
        [Category("Connection Parameters")]
        [DisplayName("Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        public InArgument<string> Hostname { get; set; }

        /// <summary>
        /// The ssh port
        /// </summary>

        [DefaultValue("")]
        [Category("Connection Parameters")]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        public InArgument<int> SSHPort { get; set; }

        /// <summary>
        /// The ssh timeout
        /// </summary>

        [DefaultValue("")]
        [Category("Connection Parameters")]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// The path to the authentication certificate
        /// </summary>

        [Category("Connection Parameters")]
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). " +
            "This parameter takes precedence over the Certificate Content parameter")]
        [DisplayName("Certificate Path")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// The content of the certificate
        /// </summary>

        [Category("Connection Parameters")]
        [DisplayName("Certificate Content")]
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or " +
            "bind this to a global variable of type binary containing the certificate content. This parameter takes" +
            " precedence over the Password parameter for the input username")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// The password for the certificate
        /// </summary>

        [Category("Connection Parameters")]
        [Description("Enter the passphrase for the selected certificate")]
        [DisplayName("Passphrase")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public String Passphrase { get; set; }

        /// <summary>
        /// The passphrase binding
        /// </summary>

        [Category("Connection Parameters")]
        [Browsable(true)]
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [DisplayName("Passphrase Binding")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// The list of groups
        /// </summary>

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Groups")]
        [Description("Enter the old name and new name for the groups to be updated. E.g. when the collection editor opens, add a new member for each item to be updated, where Name = old value and Value = new value")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Groups { get; set; }

        /// <summary>
        /// The list of machines
        /// </summary>

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hosts")]
        [Description("Enter the old name and new name for the hosts to be updated. E.g. when the collection editor opens, add a new member for each item to be updated, where Name = old value and Value = new value")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Machines { get; set; }

        /// <summary>
        /// The list of ips
        /// </summary>

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IPs")]
        [Description("Enter the old IP and new IP to be updated. E.g. when the collection editor opens, add a new member for each item to be updated, where Name = old value and Value = new value")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> IPs { get; set; }

        /// <summary>
        /// The operation output
        /// </summary>

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs true or false if operation suceeded")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<Boolean> Output { get; set; }

        /// <summary>
        /// The ansible connection class from the task fields
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public Classes.AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            // Builds the credentials object that Execute uses to open the SFTP connection. Both
            // password sources are decrypted with TripleDES using the key string that Globals
            // returns for lsb, the same key Execute uses for the passphrase.
            String password       = "";
            // A binding that evaluates to non-null takes precedence over the Password property, so
            // a value sent in from outside the task overrides the one stored on the activity.
            if (this.PasswordBinding.Get(context) == null)
            {
                password = Decrypt.TripleDES(Password,
                    ActivityLibrary.SSHCommands.Classes.Globals.GetString(
                        ActivityLibrary.SSHCommands.Classes.Globals.lsb));
            }
            else
            {
                password = Decrypt.TripleDES(PasswordBinding.Get(context),
                    ActivityLibrary.SSHCommands.Classes.Globals.GetString(
                        ActivityLibrary.SSHCommands.Classes.Globals.lsb));
            }
            // Only the argument reads inside the try are guarded. Decryption above runs outside
            // it, so its exceptions reach Execute's handler directly, while a failure here makes
            // the method return null.
            try
            {
                return new Classes.AnsibleConnectionCredentials
                {
                    Host = Hostname.Get(context),
                    Port = SSHPort.Get(context),
                    TimedOut = SSHTimeout.Get(context),
                    Password = password,
                    Username = Username.Get(context)
                };
            }
            catch { }
            // A null result makes Execute fail when it reads connection.Host for the SftpClient,
            // and that failure is reported through Execute's catch block.
            return null;
        }

        /// <summary>
        /// The execute method data from Studio client
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Does nothing at all, not even setting Output, unless Enabled equals the string form
            // of YesNo.Yes.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // The entries applied below come from OverwriteAttribute for each collection,
                    // while the emptiness checks before each pass test the original property
                    // collections, not these lists.
                    List<NameValuePair>  MachinesList  = OverwriteAttribute(context, Machines);
                    List<NameValuePair>  IPList        = OverwriteAttribute(context, IPs);
                    List<NameValuePair>  GroupList     = OverwriteAttribute(context, Groups);
                    // Read before the key file is prepared, so a decryption error in the password
                    // stops the run before any connection is attempted.
                    Classes.AnsibleConnectionCredentials connection = GetAnsibleConnection(context);
                    PrivateKeyFile    keyFile          = null;
                    String passphrase = "";
                    // Same precedence as the password: a non-null PassphraseBinding wins over the
                    // Passphrase property, and both are decrypted with the same key.
                    if (this.PassphraseBinding.Get(context) == null)
                    {
                        passphrase = Decrypt.TripleDES(Passphrase,
                            ActivityLibrary.SSHCommands.Classes.Globals.GetString(
                                ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                    }
                    else
                    {
                        passphrase = Decrypt.TripleDES(PassphraseBinding.Get(context),
                    ActivityLibrary.SSHCommands.Classes.Globals.GetString(
                        ActivityLibrary.SSHCommands.Classes.Globals.lsb));
                    }
                    // A non-null Certificate path wins over CertificateContent. If neither is set,
                    // keyFile stays null and password authentication is used.
                    if (Certificate.Get(context) != null)
                    {
                        String certificate = Certificate.Get(context);
                        // An empty decrypted passphrase means the key is opened without one; any
                        // other value is passed to PrivateKeyFile to unlock it.
                        if (passphrase != "")
                        {
                            keyFile = new PrivateKeyFile(certificate, passphrase);
                        }
                        else
                        {
                            keyFile = new PrivateKeyFile(certificate);
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        String content = CertificateContent.Get(context);
                        if (passphrase != "")
                        {
                            // The inline key text is turned into bytes with Encoding.Default and
                            // read from a memory stream, so the value must be the full key file
                            // text, not a path.
                            keyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(content)), passphrase);
                        }
                        else
                        {
                            keyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(content)));
                        }
                    }
                    SftpClient sftpClient = null;
                    // Key authentication replaces the password entirely when a key file was
                    // loaded; the decrypted password is then unused.
                    if (keyFile == null)
                    {
                        sftpClient = new SftpClient(connection.Host, connection.Port, connection.Username, connection.Password);
                    }
                    else
                    {
                        sftpClient = new SftpClient(connection.Host, connection.Port, connection.Username, keyFile);
                    }
                    // Connect must succeed before any file call. The whole inventory is held as a
                    // list so lines can be replaced by position and written back in one operation.
                    sftpClient.Connect();
                    List<string> inventoryFile = sftpClient.ReadAllLines("/etc/ansible/hosts").ToList();
                    // Search start position. It is reset to 0 before each section but carries over
                    // between entries of the same section, so a later entry is searched only from
                    // the line after the previous entry's last match.
                    int index = 0;
                    // Skipped when the property collection is null or empty, so an empty Hosts
                    // setting leaves every host line untouched.
                    if (Machines != null && Machines.Count > 0)
                    {
                        foreach(NameValuePair machine in MachinesList)
                        {
                            int foundIndex = -1;
                            do
                            {
                                foundIndex = inventoryFile.FindIndex(index, a => a.Contains(machine.Name + " "));
                                if (foundIndex == -1)
                                {
                                    break;
                                }
                                else
                                {
                                    String line = inventoryFile[foundIndex];
                                    String name = line.Split(new char[] { ' ' },
                                        StringSplitOptions.RemoveEmptyEntries)[0];

                                    String parameters = line.Split(new char[] { ' ' }, 2,
                                        StringSplitOptions.RemoveEmptyEntries)[1];
                                    inventoryFile[foundIndex] = machine.Value + " " + parameters;
                                    // Continuing after the replaced line means each matching line
                                    // is visited once, and the loop ends when FindIndex returns
                                    // -1.
                                    index = foundIndex + 1;
                                }
                            } while (foundIndex != -1);
                        }
                    }

                    // The IP pass starts from the top again and sees host names already renamed by
                    // the pass above.
                    index = 0;
                    if (IPs != null && IPs.Count > 0)
                    {
                        foreach (NameValuePair ip in IPList)
                        {
                            int foundIndex = -1;
                            do
                            {
                                // The IP match is a plain substring test on the whole line, with
                                // no space or boundary added around it.
                                foundIndex = inventoryFile.FindIndex(index, a => a.Contains(ip.Name));
                                if (foundIndex == -1)
                                {
                                    break;
                                }
                                else
                                {
                                    String line = inventoryFile[foundIndex];
                                    String name = line.Split(new char[] { ' ' },
                                        StringSplitOptions.RemoveEmptyEntries)[0];

                                    String parameters = line.Split(new char[] { ' ' }, 2,
                                        StringSplitOptions.RemoveEmptyEntries)[1];
                                    inventoryFile[foundIndex] = name + " " + parameters.Replace(ip.Name,ip.Value);
                                    index = foundIndex + 1;
                                }
                            } while (foundIndex != -1);
                        }
                    }

                    // Group headers are handled last, after host and IP edits, again searching
                    // from the first line.
                    index = 0;
                    if (Groups != null && Groups.Count > 0)
                    {
                        foreach (NameValuePair group in GroupList)
                        {
                            int foundIndex = -1;
                            do
                            {
                                // Only the bracketed form is matched, so Name "web" finds the
                                // header "[web]" but not host lines that merely contain the word
                                // web.
                                foundIndex = inventoryFile.FindIndex(index, a => a.Contains("[" + group.Name + "]"));
                                if (foundIndex == -1)
                                {
                                    break;
                                }
                                else
                                {
                                    String line = inventoryFile[foundIndex];
                                    // Replaces the bracketed name in place and keeps the rest of
                                    // the line. For example, "[web]" with Value "frontend" becomes
                                    // "[frontend]", and "[web:children]" is not matched.
                                    inventoryFile[foundIndex] = line.Replace("[" + group.Name + "]", "[" + group.Value + "]");
                                    index = foundIndex + 1;
                                }
                            } while (foundIndex != -1);
                        }
                    }                    
                    // Copies the edited lines into a new list that is passed to WriteAllLines.
                    List<string> stringArray = new List<string>();
                    foreach(String line in inventoryFile)
                    {
                        stringArray.Add(line);
                    }
                    // Writes the full edited list back to the same path, replacing the file's
                    // previous contents with the in-memory version.
                    sftpClient.WriteAllLines("/etc/ansible/hosts", stringArray);
                    sftpClient.Disconnect();
                    sftpClient.Dispose();
                    // Output is set to true only on this path; a failed run that is not rethrown
                    // finishes with Output never set.
                    this.Output.Set(context, true);
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Result", "Operation executed succesfully", context);
                    }
                }
                catch (Exception ex)
                {
                    // The raw exception message is tracked first. A second entry then adds the
                    // inner exception's full text when one exists.
                    TrackData("", "Error: " + ex.Message, context);
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null &&
                        ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" +
                               ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);

                    //Handling variables for the StopOnError parameter
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        // With StopOnError set to Yes, the failure is rethrown to the workflow
                        // runtime as a new Exception carrying the composed message. Otherwise the
                        // activity completes normally after tracking the error.
                        throw (new Exception(errorMessage));
                    }
                }
            }
        }
    }
}
