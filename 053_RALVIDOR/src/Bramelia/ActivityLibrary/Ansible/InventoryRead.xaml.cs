/*
 * Reads an Ansible inventory over SSH as a workflow activity and returns pairs of group name and
 * host. Execute builds credentials through GetAnsibleConnection, which decrypts the password, then
 * chooses key-file or password authentication, connects, runs ansible-inventory --list on the
 * remote host and parses the JSON it prints. The parsed object is filtered by Group, else by
 * Hosts, else kept whole. Each kept host becomes a pair of group name and "host;info", where
 * GetHostContent takes the info from the inventory's _meta hostvars. Results are optionally
 * tracked and then written to Output, while errors are tracked and rethrown only when StopOnError
 * is Yes.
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
using System.Xaml;
using System.Web;
using System.Web.Script.Serialization;
using Renci.SshNet;

using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// Workflow activity whose arguments are set in the designer. Only Execute does work at run
    /// time, and it reads every argument from the NativeActivityContext it is given.
    /// </summary>
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.ansible.png")]
    [DisplayName("Inventory Read")]
    [CustomDescriptionAttribute("Reads an inventory of groups and hosts, if existent")]
    [ActivityTreePathAttribute("Flowster Solutions/Ansible")]
    [Designer(typeof(LinuxInstallDesigner))]
    [ShowInToolboxAttribute(true)]    
    public sealed class InventoryRead : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the defaults through InArgument's implicit conversion from a literal: port 22 and
        /// a timeout of 60, which Execute later reads as seconds.
        /// </summary>
        public InventoryRead()
        {
            SSHPort = 22;
            SSHTimeout = 60;
        }

        #region Parameters

        [Description("Enter Username to connect to the SSH Ansible host")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Holds the password as encrypted text. GetAnsibleConnection decrypts it with TripleDES,
        /// and only when PasswordBinding yields null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this evaluates to a non-null value, it replaces Password. It is decrypted with the
        /// same key.
        /// </summary>
        [System.ComponentModel.Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [System.ComponentModel.Category("Connection Parameters")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [System.ComponentModel.DefaultValue("")]
        [System.Activities.RequiredArgument()]
        [System.ComponentModel.Category("Connection Parameters")]
        [System.ComponentModel.DisplayName("Host name / IP address")]
        [System.ComponentModel.Description("Enter DNS name or IP address of the SSH host")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        [System.ComponentModel.DefaultValue("")]
        [System.Activities.RequiredArgument()]
        [System.ComponentModel.Category("Connection Parameters")]
        [System.ComponentModel.DisplayName("SSH Port")]
        [System.ComponentModel.Description("Enter the SSH port")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        [System.ComponentModel.DefaultValue("")]
        [System.Activities.RequiredArgument()]
        [System.ComponentModel.Category("Connection Parameters")]
        [System.ComponentModel.DisplayName("SSH Timeout")]
        [System.ComponentModel.Description("Enter the SSH timeout (default 60 seconds)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// Checked before CertificateContent: a non-null path means the content argument is never
        /// read.
        /// </summary>
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Stored encrypted, like Password. If it decrypts to an empty string, the key is loaded
        /// without a passphrase.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Passphrase { get; set; }

        [System.ComponentModel.Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [System.ComponentModel.Category("Connection Parameters")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Passphrase Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PassphraseBinding { get; set; }

        /// <summary>
        /// Only a null value falls through to Hosts. An empty string still takes this branch and
        /// matches a group only if the inventory has a key of that name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group")]
        [Description("Enter group e.g. Flowster. This parameter takes precedence over Hosts parameter. If both parameters are empty, the result will contain all groups with all hosts existent on the inventory")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Group { get; set; }

        /// <summary>
        /// Compared against each inventory host name by exact, case-sensitive string equality.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Hosts")]
        [Description("Enter hosts array of strings e.g. new String(){\"host1\", \"host2\"}")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string[]> Hosts { get; set; }

        /// <summary>
        /// Each pair is (group name, host + ";" + first hostvar key and value joined). A host that
        /// belongs to several groups shows up once for each group.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of KeyValuePairs with key : group name and value: host;info . E.g. value returned for host1 will be stored as host1;ansible_ssh_hostroot@10.10.10.1")]
        [Browsable(true)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>
        /// Builds the connection record from the bound arguments. Decryption runs outside the try,
        /// so its exceptions reach Execute's catch, while a failure inside the initializer returns
        /// null instead.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {           

            string passwordLocal = "";

            // A bound PasswordBinding wins over the designer Password. Both values go through the
            // same TripleDES decryption with the key from Globals.
            if (PasswordBinding.Get(context) == null)
                passwordLocal = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
            else
                passwordLocal = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

            try
            {
                AnsibleConnectionCredentials ansibleConnection = new AnsibleConnectionCredentials()
                {
                    Host = Hostname.Get(context),
                    Port = SSHPort.Get(context),
                    TimedOut = SSHTimeout.Get(context),
                    Password = passwordLocal,
                    Username = Username.Get(context)
                };
                return ansibleConnection;
            }
            catch
            {

            }
            // Reached only when building the record threw.
            return null;          
        }


        /// <summary>
        /// Returns the first hostvar of the named host as key and value joined with no separator.
        /// For example, a key "a" with the value "b" gives "ab". A host with no hostvars gives "".
        /// A name missing from _meta.hostvars makes the dictionary indexer throw, and Execute's
        /// catch handles that.
        /// </summary>
        private string GetHostContent(dynamic inventoryObject, string name)
        {
            dynamic hostvars = inventoryObject["_meta"]["hostvars"][name];

            // The loop returns on its first pass, so only the first entry of the deserialized
            // dictionary is used.
            foreach (var hostvar in hostvars)
            {
                return hostvar.Key + hostvar.Value;
            }

            return "";
        }

        #endregion

        #region Execute

        /// <summary>
        /// Does nothing unless Enabled is Yes. All work, including connecting, runs inside one try
        /// so that any failure is reported through tracking.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            #region code
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AnsibleConnectionCredentials ansibleConnection = GetAnsibleConnection(context);

                    PrivateKeyFile clientPrivateKeyFile = null;
                    string passphrase = "";
                    // Same choice as for the password: a bound PassphraseBinding wins over the
                    // designer Passphrase, and both are decrypted.
                    if (PassphraseBinding.Get(context) == null)
                        passphrase = Decrypt.TripleDES(Passphrase, Globals.GetString(Globals.lsb));
                    else
                        passphrase = Decrypt.TripleDES(PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));

                    // The key source is chosen in order: a certificate path, then certificate
                    // content, then none. With none, clientPrivateKeyFile stays null and the
                    // password is used below.
                    if (Certificate.Get(context) != null)
                    {
                        string localCertificate = Certificate.Get(context);
                        if (passphrase != "")
                        {
                            clientPrivateKeyFile = new PrivateKeyFile(localCertificate, passphrase);
                        }
                        else
                        {
                            clientPrivateKeyFile = new PrivateKeyFile(localCertificate);
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        string localCertificateContent = CertificateContent.Get(context);
                        if (passphrase != "")
                        {
                            // The key text is turned into bytes with Encoding.Default and read
                            // from memory, so no temporary file is needed.
                            clientPrivateKeyFile = new PrivateKeyFile(new MemoryStream(System.Text.Encoding.Default.GetBytes(localCertificateContent)), passphrase);
                        }
                        else
                        {
                            clientPrivateKeyFile = new PrivateKeyFile(new MemoryStream(System.Text.Encoding.Default.GetBytes(localCertificateContent)));
                        }
                    }

                    SshClient sshClient = null;

                    // Password authentication is used only when no key file was loaded. Otherwise
                    // the password is ignored.
                    if (clientPrivateKeyFile == null)
                    {
                        sshClient = new SshClient(ansibleConnection.Host, ansibleConnection.Port, ansibleConnection.Username, ansibleConnection.Password);
                    }
                    else
                    {
                        sshClient = new SshClient(ansibleConnection.Host, ansibleConnection.Port, ansibleConnection.Username, clientPrivateKeyFile);
                    }

                    // TimedOut is taken as whole seconds. For example, the default 60 gives
                    // TimeSpan(0,0,60), one minute, for the connect.
                    sshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, ansibleConnection.TimedOut);
                    sshClient.Connect();
                    

                    // Asks Ansible on the remote host to print the whole inventory as JSON. The
                    // top-level keys are group names plus "_meta", which holds the hostvars for
                    // each host.
                    string requestCommand = (string.Format("ansible-inventory --list"));

                    string responseString = sshClient.RunCommand(requestCommand).Result;

                    JavaScriptSerializer jsonWebSerializer = new JavaScriptSerializer();

                    // JavaScriptSerializer turns JSON objects into Dictionary<string, object> and
                    // arrays into object[]. The dynamic code below uses ContainsKey, indexers and
                    // key/value enumeration on these.
                    dynamic response = jsonWebSerializer.DeserializeObject(responseString);

                    List<KeyValuePair<string, string>> resultData = new List<KeyValuePair<string, string>>();

                    // Group has precedence: when it is non-null, Hosts is never read.
                    if (Group.Get(context) != null)
                    {
                        string localGroup = Group.Get(context);

                        // An unknown group, or one without a "hosts" array, leaves resultData
                        // empty without raising an error.
                        if (response.ContainsKey(localGroup))
                        {
                            if(response[localGroup].ContainsKey("hosts"))
                            {
                                dynamic hosts = response[localGroup]["hosts"];

                                foreach (var item in hosts)
                                {
                                    // Every pair's key is the requested group. The host name
                                    // object is concatenated with ";" and its hostvar text.
                                    KeyValuePair<string, string> hostInfo = new KeyValuePair<string, string>(localGroup, item + ";" + GetHostContent(response, item));

                                    resultData.Add(hostInfo);
                                }
                            }                           
                        }
                    }
                    else
                    {
                        // With no group, a non-null Hosts filters across every group. A null Hosts
                        // returns everything.
                        if (Hosts.Get(context) != null)
                        {
                            string[] localHosts = Hosts.Get(context);

                            // Entries without a "hosts" key, such as "_meta", are skipped by the
                            // ContainsKey check.
                            foreach (var item in response)
                            {
                                
                                dynamic group = item.Value;

                                if (group.ContainsKey("hosts"))
                                {
                                    foreach (var itemHost in group["hosts"])
                                    {
                                        string[] stringHostsArray = localHosts;
                                        // Each host name is cast to string for LINQ Contains. A
                                        // requested host that appears in no group adds nothing.
                                        if(stringHostsArray.Contains((string)itemHost))
                                        {
                                            KeyValuePair<string, string> hostInfo = new KeyValuePair<string, string>(item.Key, itemHost + ";" + GetHostContent(response, itemHost));

                                            resultData.Add(hostInfo);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Same walk as the Hosts branch but with no filter, so each host in
                            // each group that has a "hosts" array is added.
                            foreach (var item in response)
                            {                                
                                var group = item.Value;

                                if (group.ContainsKey("hosts"))
                                {                                    

                                    foreach (var itemHost in group["hosts"])
                                    {
                                        
                                        KeyValuePair<string, string> hostInfo = new KeyValuePair<string, string>(item.Key, itemHost + ";" + GetHostContent(response, itemHost));

                                        resultData.Add(hostInfo);
                                    }
                                }
                            }
                        }
                    }

                    #region Track Outputs
                    // Tracks a header row, then three rows per pair. Splitting on ';' gives the
                    // host as part 0 and the hostvar text as part 1. Any further ';' inside the
                    // hostvar text is cut off in the tracked Value, but not in Output.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Ansible Result", "", context);

                        foreach (KeyValuePair<string, string> result in resultData)
                        {
                            TrackData("Group", result.Key, context);
                            TrackData("Host", result.Value.Split(';')[0], context);
                            TrackData("Value", result.Value.Split(';')[1], context);
                        }
                    }
                    #endregion

                    // The client is closed before Output is set, so Output is written only when
                    // the whole run succeeded.
                    sshClient.Disconnect();
                    sshClient.Dispose();
                    Output.Set(context, resultData);
                }
                catch (Exception ex)
                {
                    #region exit_on_exception
                    // The raw message is tracked first. The full text, with the inner exception
                    // appended when present, is tracked second.
                    TrackData("", "Error: " + ex.Message, context);
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage = exceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", exceptionMessage, context);
                    // When StopOnError is not Yes, the error is only tracked. Output is then left
                    // unset and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                    #endregion Throw
                }
            }
            #endregion
        }

        #endregion
    }
}
