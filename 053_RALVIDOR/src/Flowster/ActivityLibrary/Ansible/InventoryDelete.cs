/*
 * Edits the inventory file of a remote host over SFTP as a workflow activity. Execute gets host,
 * port, user and decrypted password from GetAnsibleConnection, then decrypts the passphrase and
 * builds a private key from a file path or from inline content when either is set. If no key is
 * built, it logs in with the password. It reads every line of the hosts file and removes either a
 * whole group section or the matching host lines inside one group, then writes the remaining lines
 * back. Failures during the file edit set Output to false; other failures are tracked and rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// Every connection and parameter value is read from the NativeActivityContext only at
    /// execution time, so the designer properties are bindings rather than values.
    /// </summary>
    [DisplayName("Inventory Delete")]
    [CustomDescription("Deletes the specified groups and / or hosts from the inventory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [ActivityTreePath("Flowster Solutions/Ansible")]
    [Designer(typeof(LinuxInfoDesigner))]
    [ShowInToolbox(true)]

    public sealed class InventoryDelete : RALVIDORActivityBase
    {        
        
        /// <summary>
        /// The int literals convert implicitly to constant InArgument&lt;int&gt; values, so a new
        /// activity starts with port 22 and a 60 second timeout unless the designer replaces them.
        /// </summary>
        public InventoryDelete()
        {
            SSHPort = 22;
            SSHTimeout = 60;
        }

        /// <summary>
        /// Execute tests this argument first, so any non-null path wins over CertificateContent.
        /// </summary>
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Used only when Certificate is null; the text is turned into bytes with Encoding.Default
        /// and read by the key parser as a stream.
        /// </summary>
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) " +
               "or bind this to a global variable of type binary containing the certificate content. " +
               "This parameter takes precedence over the Password parameter for the input username"
            )]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Held in encrypted form and decrypted with TripleDES at run time; if the decrypted result
        /// is an empty string, the key is opened without a passphrase.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Passphrase { get; set; }

        /// <summary>
        /// When bound to a non-null value, this replaces Passphrase completely.
        /// </summary>
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }

        [Description("Enter Username to connect to the SSH Ansible host")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }


        /// <summary>
        /// Decrypted the same way in GetAnsibleConnection; Execute uses it only when no key file
        /// was built.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// A non-null binding replaces Password completely.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Hostname { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        /// <summary>
        /// Copied into the credentials object as TimedOut.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }


        /// <summary>
        /// Matched as the substring "[" + Group + "]", so the first line containing that bracketed
        /// text is taken as the group header.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group")]
        [Description("Enter group e.g. Flowster from which the host will be deleted")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Group { get; set; }


        /// <summary>
        /// Null or an empty array selects the branch that deletes the whole group section instead
        /// of single hosts.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Hosts")]
        [Description("Enter hosts array of strings e.g. new String(){\"host1\", \"host2\"} to be deleted from the specified group. If no host is specified the group will be deleted")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String[]> Hosts { get; set; }


        /// <summary>
        /// Set to true only after the file is written and the client disconnects; set to false by
        /// the inner catch.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs true or false if operation suceeded")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }


        /// <summary>
        /// Decryption runs before the try block, so a decryption failure reaches Execute's outer
        /// catch, while a failure reading the other arguments makes this method return null.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            string password = "";
            // A bound value takes priority; the plain Password property is decrypted only when the
            // binding evaluates to null.
            if (this.PasswordBinding.Get(context) == null)
            {
                password = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                password = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }
            try
            {
                AnsibleConnectionCredentials creds = new AnsibleConnectionCredentials()
                {
                    Host = this.Hostname.Get(context),
                    Port = this.SSHPort.Get(context),
                    TimedOut = this.SSHTimeout.Get(context),
                    Password = password,
                    Username = this.Username.Get(context)
                };
                return creds;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Does nothing at all unless Enabled equals the string form of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AnsibleConnectionCredentials creds = this.GetAnsibleConnection(context);

                    // Initialize Key
                    PrivateKeyFile keyFile = null;

                    // Set Passphrase
                    string passphrase = "";

                    // Same rule as for the password: a non-null binding replaces the Passphrase
                    // property.
                    if (this.PassphraseBinding.Get(context) == null)
                    {
                        passphrase = Decrypt.TripleDES(this.Passphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    { 
                        passphrase = Decrypt.TripleDES(this.PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // The key source follows a fixed order: path, then inline content, then none.
                    // With none, keyFile stays null and password login is used.
                    if (this.Certificate.Get(context) != null)
                    {
                        string path = this.Certificate.Get(context);
                        if (passphrase != "")
                        {
                            keyFile = new PrivateKeyFile(path, passphrase);
                        }
                        else
                        {
                            keyFile = new PrivateKeyFile(path);
                        }
                    }
                    else if (this.CertificateContent.Get(context) != null)
                    {
                        string cert = this.CertificateContent.Get(context);
                        if (passphrase != "")
                        {
                            keyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(cert)), passphrase);
                        }
                        else
                        {
                            keyFile = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(cert)));
                        }
                    }


                    SftpClient cl = null;

                    // A null keyFile means neither certificate argument was set, so the decrypted
                    // password authenticates.
                    if (keyFile == null)
                    {
                        cl = new SftpClient(creds.Host, creds.Port, creds.Username, creds.Password);
                    }
                    else
                    {
                        cl = new SftpClient(creds.Host, creds.Port, creds.Username, keyFile);
                    }

                    // The using block disposes the client even when Connect or the file edit
                    // throws; the inner catch handles those errors so that they do not reach the
                    // outer catch.
                    using (cl)
                    {
                        try
                        {
                            cl.Connect();
                            // Loads the whole inventory into a mutable list; every edit below
                            // works on this in-memory copy until it is written back.
                            List<string> filelines = cl.ReadAllLines("/etc/ansible/hosts").ToList();
                            if (this.Hosts.Get(context) == null || this.Hosts.Get(context).Count() == 0)
                            {
                                string group = this.Group.Get(context);

                                // Example: for lines ["[web]","h1","h2","[db]","h3"] and group
                                // "web", center_group is 0.
                                int center_group = filelines.FindIndex(a => a.Contains("[" + group + "]"));

                                // A fixed snapshot keeps the indices stable while filelines
                                // shrinks, because List.Remove deletes by value, taking the first
                                // equal string.
                                List<string> copy_group = new List<string>(filelines.ToArray());

                                // Removes the group header line itself before its member lines.
                                filelines.Remove(copy_group[center_group]);
                                
                                // Walks forward from the header and removes each line until the
                                // next line that holds both brackets. In the example it removes
                                // "h1" and "h2", stops at "[db]", and leaves ["[db]","h3"].
                                for (int i = center_group + 1; i < copy_group.Count; i++)
                                {
                                    if (copy_group[i].Contains("[") && copy_group[i].Contains("]"))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        filelines.Remove(copy_group[i]);
                                    }
                                }
                            }
                            else
                            {
                                string group = this.Group.Get(context);
                                string[] hosts = this.Hosts.Get(context);

                                int center_group = filelines.FindIndex(a => a.Contains("[" + group + "]"));
                                // The host lines of the group lie in the half-open range
                                // start_index to end_index.
                                int start_index = center_group + 1;
                                // Searches from the line after the header for the next line
                                // holding both brackets, which marks the start of the next
                                // section.
                                int end_index = filelines.FindIndex(center_group + 1, a => a.Contains("[") && a.Contains("]"));
                                // No later header means the group runs to the end of the file, so
                                // the range ends at the line count.
                                if (end_index == -1)
                                {
                                    end_index = filelines.Count();
                                }

                                // Snapshot taken so that indices i keep pointing at the original
                                // lines while matches are removed from filelines.
                                List<string> copy_group = new List<string>(filelines.ToArray());

                                for (int i = start_index; i < end_index; i++)
                                {
                                    if (copy_group.Contains("[") && copy_group.Contains("]"))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        // Example: with lines ["[web]","h1","h2","[db]","h3"] and
                                        // hosts {"h2"}, the range is 1 to 3, and at i = 2 the line
                                        // "h2" matches and is removed.
                                        for(int j = 0; j<hosts.Count(); j++)
                                        {
                                            // Matching is by substring, so a host "h1" also
                                            // matches a line such as "h10" or one carrying extra
                                            // variables after the host name.
                                            if (copy_group[i].Contains(hosts[j]))
                                            {
                                                filelines.Remove(copy_group[i]);
                                            }
                                        }                                        
                                    }
                                }
                            }

                            // Builds a fresh list of the remaining lines in their original order
                            // for the upload.
                            List<string> newfilelines = new List<string>();
                            foreach (var str in filelines)
                            {
                                newfilelines.Add(str);
                            }
                            // Replaces the remote file's content with the edited lines.
                            cl.WriteAllLines("/etc/ansible/hosts", newfilelines);
                            cl.Disconnect();
                            Output.Set(context, true);
                        }
                        catch
                        {
                            Output.Set(context, false);
                        }
                    }
                    // Reached whether Output ended true or false, because the inner catch handles
                    // errors from the file edit.
                    if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Result", "Operation executed successfully", context);
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures outside the file edit, such as decryption, key parsing or
                    // client construction, and records the plain message first.
                    TrackData("", "Error: " + ex.Message, context);
                    string busyMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The full text of the inner exception is added only when it is present and
                    // non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        busyMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", busyMsg, context);
                    // Rethrows a new exception carrying the combined message only when StopOnError
                    // is Yes; otherwise the workflow continues, and Output is not set on this
                    // path.
                    if (StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(busyMsg));
                    }
                }
            }
        }

    }
}
