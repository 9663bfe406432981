/*
 * Workflow activity that opens one SSH session to a control host and runs `ansible '<host>' -m
 * setup` there for each entry in HostsList, adding `-a` with the filter when one is given. For
 * each host whose output reports success, the JSON after "=>" is stored against the host name in
 * OutputString. Execute first calls GetAnsibleConnection to get the host, port, timeout, user and
 * decrypted password. It then decides whether to log in with a private key or with that password.
 * Errors are tracked and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Helpers.Cryptography;
using Renci.SshNet;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using System.Linq;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    /// <summary>
    /// Attributes place the activity in the designer toolbox under the Ansible path and give it an
    /// icon, a display name and a description. LinuxInstallDesigner draws it on the canvas.
    /// </summary>
    [Designer(typeof(LinuxInstallDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [DisplayName("Facts Get")]
    [CustomDescription("Gathers facts about remote hosts")]
    [ActivityTreePath("Flowster Solutions/Ansible")]
    [ShowInToolbox(true)]
    public sealed class FactsGet : RALVIDORActivityBase
    {
        #region Properties

        [Description("Enter Username to connect to the SSH Ansible host")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Holds text that is passed through Decrypt.TripleDES at run time, so it must contain
        /// cipher text, not the plain password; it is read only when PasswordBinding evaluates to
        /// null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public String Password { get; set; }

        /// <summary>
        /// When this evaluates to a non-null value it replaces Password, and it is decrypted the
        /// same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        /// <summary>
        /// Defaults to 22, which the constructor sets.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        /// <summary>
        /// Given in whole seconds and turned into a TimeSpan for the SSH connection; the
        /// constructor sets 60.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Connection Parameters")]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }

        /// <summary>
        /// The whole value is single-quoted and escaped before it is passed as the `-a` argument of
        /// the setup module; null means no `-a` at all.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Filter")]
        [Description("Enter the setup filter e.g. filter=ansible_*_mb")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Filter { get; set; }

        /// <summary>
        /// Checked before CertificateContent, so a non-null path wins even if content is also
        /// bound.
        /// </summary>
        [Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Path")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Certificate { get; set; }

        /// <summary>
        /// Used only when Certificate is null; when either key source is present, password login is
        /// not used.
        /// </summary>
        [Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Certificate Content")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateContent { get; set; }

        /// <summary>
        /// Encrypted like Password; an empty result after decryption loads the key without a
        /// passphrase.
        /// </summary>
        [Description("Enter the passphrase for the selected certificate")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public String Passphrase { get; set; }

        /// <summary>
        /// Overrides Passphrase when non-null and is decrypted the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Connection Parameters")]
        [Browsable(true)]
        [DisplayName("Passphrase Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PassphraseBinding { get; set; }

        /// <summary>
        /// Each entry is sent to ansible as one quoted host pattern, in array order. A null array
        /// makes the loop throw, and that error ends in the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Hosts")]
        [Description("Enter hosts array of strings e.g. new String(){\"host1\", \"host2\"}")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string[]> HostsList { get; set; }

        /// <summary>
        /// Hosts whose output has no "=&gt;" or no "success" before it are left out, so the list
        /// can be shorter than HostsList or empty.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the ansible result as a json string for each host in a list of keyvaluepair type where key = host name and value = ansible result in json format. To parse the result and get node values, use json activities")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public OutArgument<List<KeyValuePair<string, string>>> OutputString { get; set; }

        #endregion

        #region Helpers

        /// <summary>
        /// Builds the credentials from the evaluated arguments. The password comes from the binding
        /// when it is set and from the Password property otherwise, and is decrypted before use. If
        /// building the object throws, null is returned.
        /// </summary>
        public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
        {
            string pass = "";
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

                AnsibleConnectionCredentials cred = new AnsibleConnectionCredentials
                {
                    Host = Hostname.Get(context),
                    Port = SSHPort.Get(context),
                    TimedOut = SSHTimeout.Get(context),
                    Password = pass,
                    Username = Username.Get(context)
                };
                return cred;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted shell word: each ' becomes '\'' (close quote,
        /// escaped quote, reopen). For example, it's becomes it'\''s. Null becomes an empty string.
        /// </summary>
        private static string EscapeSingleQuotes(string value)
        {
            return value == null ? "" : value.Replace("'", "'\\''");
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Literal values convert implicitly to InArgument&lt;int&gt;, giving the port and timeout
        /// defaults that the designer shows.
        /// </summary>
        public FactsGet()
        {
            this.SSHPort = 22;
            this.SSHTimeout = 60;
        }

        #endregion
        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the text form of the Yes value; any other value skips the
            // whole activity and leaves OutputString unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AnsibleConnectionCredentials cred = GetAnsibleConnection(context);
                    PrivateKeyFile authenticationmethod = null;
                    string passphr = "";
                    // Same selection rule as the password: a non-null binding wins over the
                    // Passphrase property.
                    if (PassphraseBinding.Get(context) == null)
                    {
                        passphr = Decrypt.TripleDES(Passphrase, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passphr = Decrypt.TripleDES(PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
                    }


                    // Key selection order: file path first, then key content, else password login.
                    // Each key source uses the passphrase only when decryption gave a non-empty
                    // string.
                    if (Certificate.Get(context) != null)
                    {
                        string certPath = Certificate.Get(context);
                        if (passphr != "")
                        {
                            authenticationmethod = new PrivateKeyFile(certPath, passphr);
                        }
                        else
                        {
                            authenticationmethod = new PrivateKeyFile(certPath);
                        }
                    }
                    else if (CertificateContent.Get(context) != null)
                    {
                        string cert = CertificateContent.Get(context);
                        if (passphr != "")
                        {
                            // The key text is turned into bytes with the system default code page
                            // and read from a memory stream, so no file is needed.
                            authenticationmethod = new PrivateKeyFile(new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(cert)), passphr);
                        }
                        else
                        {
                            authenticationmethod = new PrivateKeyFile(new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(cert)));
                        }
                    }


                    SshClient client = null;
                    // A null key means password authentication with the decrypted password from
                    // GetAnsibleConnection.
                    if (authenticationmethod == null)
                    {
                        client = new SshClient(cred.Host, cred.Port, cred.Username, cred.Password);
                    }
                    else
                    {
                        client = new SshClient(cred.Host, cred.Port, cred.Username, new[] { authenticationmethod });
                    }
                    // The timeout must be set before Connect for it to apply; for example,
                    // SSHTimeout 60 gives 0 h 0 m 60 s.
                    client.ConnectionInfo.Timeout = new TimeSpan(0, 0, cred.TimedOut);
                    client.Connect();

                    var hosts = HostsList.Get(context);
                    String filter = "";
                    // Example: filter=ansible_*_mb becomes " -a 'filter=ansible_*_mb'", so the
                    // command reads ansible 'web1' -m setup -a 'filter=ansible_*_mb'.
                    if (Filter.Get(context) != null)
                    {
                        filter = String.Format(" -a '{0}'", EscapeSingleQuotes(Filter.Get(context)));
                    }

                    // Three-level structure filled from the parsed JSON: top-level key, then inner
                    // key, then a list of name/text pairs.
                    List<KeyValuePair<string, List<KeyValuePair<string, List<KeyValuePair<string, string>>>>>> returnList = new List<KeyValuePair<string, List<KeyValuePair<string, List<KeyValuePair<string, string>>>>>>();
                    List<KeyValuePair<string, string>> hostResults = new List<KeyValuePair<string, string>>();
                    foreach (var host in hosts)
                    {
                        // Commands run one after another on the same connection. Each host name is
                        // quoted with EscapeSingleQuotes, so spaces or quotes in it stay inside
                        // one shell argument.
                        SshCommand command = client.RunCommand("ansible '" + EscapeSingleQuotes(host) + "' -m setup" + filter);
                        JavaScriptSerializer serializer = new JavaScriptSerializer();
                        // Ansible ad-hoc output has the form "web1 | SUCCESS => {json}". Splitting
                        // on "=>" puts the status part in arr[0] and the JSON in arr[1].
                        if (command.Result.Contains("=>"))
                        {
                            string[] arr = command.Result.Split(new string[] { "=>" }, StringSplitOptions.RemoveEmptyEntries);
                            // The status check ignores case, so SUCCESS and success both match.
                            if (arr[0].ToLower().Contains("success"))
                            {
                                KeyValuePair<string, string> resPair = new KeyValuePair<string, string>(host, arr[1]);
                                hostResults.Add(resPair);
                                // JavaScriptSerializer returns JSON objects as Dictionary<string,
                                // object> and arrays as object[]. The dynamic loops below
                                // enumerate those key/value entries.
                                var jsonObj = serializer.DeserializeObject(arr[1]);
                                foreach (var fm in ((dynamic)jsonObj))
                                {
                                    var l2 = fm.Value;
                                    List<KeyValuePair<string, List<KeyValuePair<string, string>>>> l1 = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
                                    // Types are told apart by their lowercased runtime type name:
                                    // Dictionary`2 contains "dictionary" and Object[] contains
                                    // "object[]". Top-level values that are not objects, such as
                                    // "changed": false, are skipped.
                                    if (l2.GetType().Name.ToLower().Contains("dictionary"))
                                    {
                                        foreach (var d in l2)
                                        {
                                            List<KeyValuePair<string, string>> keyValuePairs = new List<KeyValuePair<string, string>>();
                                            var l3 = d.Value;
                                            // A JSON array is flattened. Each element that is not
                                            // a KeyValuePair becomes ("", element text), so
                                            // ["a","b"] gives ("", "a") and ("", "b").
                                            if (l3.GetType().Name.ToLower().Contains("object[]"))
                                            {
                                                foreach (var k in l3)
                                                {
                                                    if (!k.GetType().Name.ToLower().Contains("keyvaluepair"))
                                                    {
                                                        KeyValuePair<string, string> res = new KeyValuePair<string, string>("", k.ToString());
                                                        keyValuePairs.Add(res);
                                                    }
                                                    else if (!k.Value.GetType().Name.ToLower().Contains("dictionary"))
                                                    {
                                                        KeyValuePair<string, string> res = new KeyValuePair<string, string>(k.Key, k.Value.ToString());
                                                        keyValuePairs.Add(res);
                                                    }
                                                    else
                                                    {
                                                        KeyValuePair<string, string> res = new KeyValuePair<string, string>(k.Key, k.Value.Key.ToString() + "-" + k.Value.Value.ToString());
                                                        keyValuePairs.Add(res);
                                                    }
                                                }
                                            }
                                            else if (l3.GetType().Name.ToLower().Contains("dictionary"))
                                            {
                                                // A nested object becomes one pair per entry, with
                                                // its value turned to text.
                                                keyValuePairs = new List<KeyValuePair<string, string>>();
                                                foreach (var v in l3)
                                                {
                                                    keyValuePairs.Add(new KeyValuePair<string, string>(v.Key, v.Value.ToString()));
                                                }
                                            }
                                            else
                                            {
                                                // A scalar is kept under the outer key. For
                                                // {"ansible_facts": {"ansible_memtotal_mb": 1987}},
                                                // this stores ("ansible_facts", "1987") in the list
                                                // for ansible_memtotal_mb.
                                                keyValuePairs = new List<KeyValuePair<string, string>>();
                                                KeyValuePair<string, string> res = new KeyValuePair<string, string>(fm.Key, l3.ToString());
                                                keyValuePairs.Add(res);
                                            }
                                            l1.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(d.Key, keyValuePairs));
                                        }
                                        // One entry is added for each top-level object, holding
                                        // its inner key lists in JSON order.
                                        returnList.Add(new KeyValuePair<string, List<KeyValuePair<string, List<KeyValuePair<string, string>>>>>(fm.Key, l1));
                                    }
                                }
                            }
                        }
                    }
                    // The output is set once, after every host has run, so a failure partway
                    // through leaves it unset.
                    OutputString.Set(context, hostResults);
                    // Tracking writes two records per host, Host then Result, in the same order as
                    // the output list.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var p in hostResults)
                        {
                            TrackData("Host", p.Key, context);
                            TrackData("Result", p.Value, context);
                        }
                    }

                    // Runs only when nothing above threw.
                    client.Disconnect();
                }
                catch (Exception ex)
                {
                    // The short message is tracked first. The fuller message below adds the inner
                    // exception's full text when there is one.
                    TrackData("", "Error: " + ex.Message, context);


                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    }

                    TrackData("", errorMessage, context);



                    // With StopOnError not Yes, the error is only tracked and the workflow
                    // continues as if the activity had finished.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        #endregion
    }
}
