/*
 * Sends one email as a workflow activity, using one of two delivery paths chosen by the Secure
 * flag. Execute first trims the host, sender, recipient and subject arguments and decrypts the
 * password, taken from the Password property or from its binding. It then takes the body from the
 * formatted template or from the plain Content argument. When Secure parses as true, it runs the
 * PowerShell Send-MailMessage cmdlet with SSL and an HTML body; otherwise it builds a MailMessage
 * and sends it through SmtpClient. Failures are tracked and rethrown only when StopOnError is Yes,
 * and the static HTTP helpers share the certificate callback but are not called by Execute.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.IO;
using System.Net;
using System.Text;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Activities;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Net.Mail;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;


namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    #region Attributes & Designer

    /// <summary>
    /// These attributes place the activity in the tree under Mail/SMTP/Generic, give it a display
    /// name, description and icon, attach the sendEmailDesigner, and show it in the toolbox.
    /// </summary>
    [Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.mail_16x16.png")]
    [System.ComponentModel.DisplayName("Send Email")]
    [Flowster.Common.ActivityLibrary.Attributes.CustomDescription("Sends an email according to certain specifications")]
    [Flowster.Common.ActivityLibrary.Attributes.ActivityTreePath("Flowster Solutions/Mail/SMTP/Generic")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Mail.Designers.sendEmailDesigner))]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolbox(true)]
    public sealed class sendEmail : Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Sets the defaults a newly dropped activity shows in the designer. Because Secure
        /// defaults to "True", a fresh activity goes down the PowerShell path unless the user
        /// changes it.
        /// </summary>
        public sendEmail()
        {
            // Execute reads attachments.Count without a null check, so the collection has to start
            // out non-null here.
            attachments = new ObservableCollection<string>();
            // The string is turned into an InArgument<string> by implicit conversion. The
            // PowerShell path passes it as the Port parameter, and the SmtpClient path parses it
            // with Convert.ToInt32.
            port = "25";
            content = "";
            // Stores the enum name, for example "Normal". Execute compares it against the literal
            // strings "High", "Normal" and "Low".
            messagePriority = Flowster.Common.ActivityLibrary.ParameterEditors.MessagePriorityEditor.MessagePriority.Normal.ToString();
            // Stores "True", which Convert.ToBoolean in Execute parses to true and so selects the
            // Send-MailMessage branch.
            boolFlag = Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.True.ToString();
        }
        #endregion

        #region Properties Category: Authentication

        /// <summary>
        /// Trimmed in Execute before use. If it is unbound, Get returns null, Trim throws, and the
        /// error goes through the catch block's tracking.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.Activities.RequiredArgument]
        [System.ComponentModel.Category("Authentication")]
        [System.ComponentModel.DisplayName("Host")]
        [System.ComponentModel.Description("Enter the Host IP")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> host { get; set; }

        /// <summary>
        /// Kept as text rather than a number. The PowerShell path skips it when it is blank, and
        /// the SmtpClient path converts it to an integer.
        /// </summary>
        [System.ComponentModel.DefaultValue("25")]
        [System.ComponentModel.Category("Authentication")]
        [System.ComponentModel.DisplayName("Port")]
        [System.ComponentModel.Description("Enter port number")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> port { get; set; }

        /// <summary>
        /// A blank value means no Credential parameter is passed to Send-MailMessage, and on the
        /// SmtpClient path it sets UseDefaultCredentials instead.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Authentication")]
        [System.ComponentModel.DisplayName("Username")]
        [System.ComponentModel.Description("Enter Username for authentication; if left empty, windows session credentials are used")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// A plain string property, not a workflow argument. It holds encrypted text that Execute
        /// decrypts with TripleDES whenever PasswordBinding evaluates to null.
        /// </summary>
        [System.ComponentModel.Description("Enter the password for the username provided")]
        [System.ComponentModel.Category("Authentication")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Password")]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this binding yields a non-null value, it takes precedence over the Password
        /// property, and that value is decrypted with the same key.
        /// </summary>
        [System.ComponentModel.Description("Bind to a variable containing the encrypted password. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [System.ComponentModel.Category("Authentication")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Password Binding")]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }


        /// <summary>
        /// Parsed with Convert.ToBoolean, so "True" or "False" in any letter case is accepted, and
        /// other text raises FormatException inside the try block. True routes to Send-MailMessage
        /// with -UseSsl; false routes to SmtpClient, which is not given any SSL setting here.
        /// </summary>
        [System.Activities.RequiredArgument]
        [System.ComponentModel.DefaultValue(Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.True)]
        [System.ComponentModel.Category("Authentication")]
        [System.ComponentModel.DisplayName("Secure")]
        [System.ComponentModel.Description("Choose whether to use SSL or not")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        public InArgument<string> boolFlag { get; set; }







        #endregion

        #region Properties Category: Message

        /// <summary>
        /// The value is matched against "High", "Normal" and "Low" in both branches. An unmatched
        /// value adds no Priority parameter on the PowerShell path, while the SmtpClient path falls
        /// back to Normal.
        /// </summary>
        [System.ComponentModel.Category("Message")]
        [System.ComponentModel.DisplayName("Priority")]
        [System.ComponentModel.Description("Enter the priority of the message: High, Low or Normal")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.MessagePriorityEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        public InArgument<string> messagePriority { get; set; }


        /// <summary>
        /// A template that wins over Content when it is non-empty. Execute resolves its $using
        /// references against workflow variables, turns line breaks into &lt;br/&gt; tags, and
        /// writes the result into Content.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Content Formatted")]
        [System.ComponentModel.Description("Enter the content of the email. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.InlineScriptEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string contentFormatted { get; set; }

        /// <summary>
        /// Used as the HTML body on both paths. On the PowerShell path a blank value omits the Body
        /// parameter, while SmtpClient gets whatever value is present.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Message")]
        [System.ComponentModel.DisplayName("Content")]
        [System.ComponentModel.Description("Enter the content of the email")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> content { get; set; }

        /// <summary>
        /// Trimmed before sending. It is passed as Subject on both paths and encoded as UTF-8 on
        /// the SmtpClient path.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.Activities.RequiredArgument]
        [System.ComponentModel.Category("Message")]
        [System.ComponentModel.DisplayName("Subject")]
        [System.ComponentModel.Description("Enter the email subject")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> subject { get; set; }

        /// <summary>
        /// Paths picked in the designer. Each entry is trimmed and silently skipped if File.Exists
        /// is false, and a null entry would throw when trimmed.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Message")]
        [System.ComponentModel.DisplayName("File Attachments")]
        [System.ComponentModel.Description("Attach the files you want to be sent with the email")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.MultipleFileBrowserEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public ObservableCollection<string> attachments { get; set; }

        /// <summary>
        /// A semicolon-separated list, for example "a.log; b.log", which becomes "a.log" and
        /// "b.log" after trimming. These paths are added after the collection entries, and missing
        /// files are skipped.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Message")]
        [System.ComponentModel.DisplayName("File Attachment")]
        [System.ComponentModel.Description("Enter the file path you want to be sent with the email. Multple attachments can be added as list, seperated by a simicolon. e.g. \\\\data\\file1.log;\\\\data\\file2.log")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> attachment { get; set; }
        #endregion

        #region Properties Category: Addresses

        /// <summary>
        /// Trimmed in Execute and passed as the sender on both paths.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.Activities.RequiredArgument]
        [System.ComponentModel.Category("Addresses")]
        [System.ComponentModel.DisplayName("From")]
        [System.ComponentModel.Description("Enter From Email Address")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> from { get; set; }

        /// <summary>
        /// Execute trims this and turns every ';' into ','. On the SSL path it is then split on
        /// ','; on the other path MailMessage parses the comma-separated list itself.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.Activities.RequiredArgument]
        [System.ComponentModel.Category("Addresses")]
        [System.ComponentModel.DisplayName("To")]
        [System.ComponentModel.Description("Enter To Email Addresses separated by ';' or ','")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> to { get; set; }

        /// <summary>
        /// On the SSL path the text is split on ';' if it contains one, otherwise on ','. So
        /// "a;b,c" becomes "a" and "b,c", and the pieces are not trimmed.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Addresses")]
        [System.ComponentModel.DisplayName("Bcc")]
        [System.ComponentModel.Description("Enter comma or semicolon separated email addresses")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> bcc { get; set; }

        /// <summary>
        /// Split by the same rule as Bcc on the SSL path. On the SmtpClient path it is trimmed, its
        /// semicolons become commas, and it is added to the CC collection.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Addresses")]
        [System.ComponentModel.DisplayName("CC")]
        [System.ComponentModel.Description("Enter comma or semicolon separated email addresses")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
                                      typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> cc { get; set; }
        #endregion


        /// <summary>
        /// Accepts a server certificate only when the TLS handshake reports no policy errors,
        /// meaning no name mismatch, unavailable certificate or chain problem.
        /// </summary>
        private static bool ValidateRemoteCertificate(
        object sender,
        System.Security.Cryptography.X509Certificates.X509Certificate certificate,
        System.Security.Cryptography.X509Certificates.X509Chain chain,
        System.Net.Security.SslPolicyErrors policyErrors)
        {
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Builds a form-encoded HTTP request and returns the response body through GetWebResponse.
        /// The parameter named messagePriority is used as the HTTP method, and only "GET" and
        /// "POST" change how the data is sent.
        /// </summary>
        private static string SendHTTPRequest(NameValueCollection data, string messagePriority, string url, out System.Net.HttpStatusCode sendEmailStatusCode, NetworkCredential credentials)
        {
            // The pairs are joined without URL encoding and always end with '&'. For example, keys
            // a=1 and b=2 produce "a=1&b=2&".
            StringBuilder retVal = new StringBuilder();
            foreach (string keyName in data)
            {
                retVal.Append(keyName + "=" + data[keyName] + "&");
            }

            if (messagePriority == "GET" && data.Count > 0)
            {
                url = url + "?" + retVal.ToString();
            }

            // This callback lives on the process-wide ServicePointManager, so it affects every
            // later HTTPS request in the process, not just this one. Each call adds the handler
            // again.
            System.Net.ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;


            HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(url);
            // Whatever text arrives in messagePriority becomes the request method verbatim.
            // Methods other than POST send no body.
            wr.Method = messagePriority;
            wr.Accept = "*/*";
            wr.ContentType = "application/x-www-form-urlencoded";
            // Without credentials the request goes out with no explicit Credentials set.
            if (credentials != null)
            {
                wr.Credentials = credentials;
            }
            // The POST body is the same pair string, encoded with code page 1252, buffered in a
            // MemoryStream and then copied into the request stream, which is disposed before the
            // response is requested.
            if (messagePriority == "POST")
            {


                using (Stream requestStream = wr.GetRequestStream())
                {
                    using (MemoryStream postBuffer = new MemoryStream())
                    {
                        using (BinaryWriter postWriter = new BinaryWriter(postBuffer))
                        {
                            postWriter.Write(System.Text.Encoding.GetEncoding(1252).GetBytes(retVal.ToString()));
                            postBuffer.WriteTo(requestStream);
                        }
                    }
                }
            }

            // The status code is passed back through the out parameter, and the response body or
            // null becomes this method's result.
            return GetWebResponse(wr, out sendEmailStatusCode);

        }

        /// <summary>
        /// Sends the request and reads the whole body only when the status is exactly 200 OK; any
        /// other status that GetResponse returns without throwing yields null. HttpWebRequest
        /// raises WebException for error statuses, and this method does not catch it.
        /// </summary>
        public static string GetWebResponse(HttpWebRequest sendEmailWebRequest, out System.Net.HttpStatusCode sendEmailStatusCode)
        {
            // Registers the same validation callback again, so direct callers of this method also
            // get the check for no SSL policy errors.
            System.Net.ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;

            using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)sendEmailWebRequest.GetResponse())
            {
                sendEmailStatusCode = response.StatusCode;
                if (sendEmailStatusCode == System.Net.HttpStatusCode.OK)
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader r = new StreamReader(stream))
                        {
                            StringBuilder allResponse = new StringBuilder();
                            char[] charBuffer = new char[256];
                            // Reads in 256-character chunks until Read returns 0. For example, a
                            // 600-character body takes reads of 256, 256, 88 and then 0.
                            int countCharsRead = r.Read(charBuffer, 0, 256);
                            while (countCharsRead > 0)
                            {
                                allResponse.Append(charBuffer, 0, countCharsRead);
                                countCharsRead = r.Read(charBuffer, 0, 256);
                            }
                            return allResponse.ToString();
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Copies the text one character at a time into a SecureString. Null, empty or
        /// whitespace-only text returns null rather than an empty SecureString.
        /// </summary>
        public SecureString ConvertToSecureString(string Source)
        {
            if (string.IsNullOrWhiteSpace(Source))
                return null;

            SecureString result = new SecureString();
            foreach (char s in Source.ToCharArray())
                result.AppendChar(s);
            return result;
        }



        /// <summary>
        /// Runs only when the activity is enabled. All the work sits inside one try block, so
        /// errors from trimming, decryption, PowerShell or SmtpClient all end up in the same catch
        /// handler.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as the text "Yes", so any other value skips the activity
            // silently.
            if (base.Enabled == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // This happens before any other argument is read, so a bad Secure value fails
                    // before trimming starts.
                    bool boolGenericFlag = Convert.ToBoolean(boolFlag.Get(context));

                    // Writing the trimmed values back into the arguments means that every later
                    // Get in this method sees the normalized text.
                    host.Set(context, host.Get(context).Trim());
                    from.Set(context, from.Get(context).Trim());
                    // Semicolons are turned into commas here, so by the time the SSL branch splits
                    // To it never finds a ';' and always splits on ','.
                    to.Set(context, to.Get(context).Trim().Replace(";", ","));
                    subject.Set(context, subject.Get(context).Trim());
                    // Decryption runs whether or not a username is given. The key comes from the
                    // mail Globals helper, and a decryption failure aborts the send through the
                    // catch block.
                    string tempPassword = "";
                    // The binding is checked first; only when it yields null does the encrypted
                    // Password property supply the ciphertext.
                    if (PasswordBinding.Get(context) == null)
                    {
                        tempPassword = Decrypt.TripleDES(Password, Flowster.ActivityLibrary.Mail.Classes.Globals.GetString(Flowster.ActivityLibrary.Mail.Classes.Globals.lsb));
                    }
                    else
                    {
                        tempPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Flowster.ActivityLibrary.Mail.Classes.Globals.GetString(Flowster.ActivityLibrary.Mail.Classes.Globals.lsb));
                    }

                    HashSet<string> varNames;
                    // The template path takes precedence. A null or empty template falls back to
                    // the Content argument, which is only trimmed.
                    if (contentFormatted != null && contentFormatted != "")
                    {
                        // Strips the $using prefixes and collects the referenced variable names,
                        // which the next call resolves to their current values in this workflow
                        // context.
                        string replacedVal = Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs.InlineScriptDialog.RemoveUsingPrefix(contentFormatted, out varNames, false);
                        replacedVal = Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs.InlineScriptDialog.ReplaceUsingVariablesWithValues(context, replacedVal, varNames, false);
                        // Both delivery paths send the body as HTML, so plain line breaks in the
                        // template would collapse without these <br/> tags.
                        replacedVal = replacedVal.Replace(System.Environment.NewLine, "<br/>");
                        content.Set(context, replacedVal.Trim());
                    }
                    else if (content.Get(context) != null)
                    {
                        content.Set(context, content.Get(context).Trim());
                    }

                    // True takes the PowerShell route, which can pass -UseSsl; false takes the
                    // System.Net.Mail route, which sets no SSL option.
                    if (boolGenericFlag)   // UseSsl workaround
                    {
                        // Each list becomes null when blank, so Cc and Bcc can be left out below.
                        // To is passed even when it is null.
                        string[] dest = string.IsNullOrWhiteSpace(to.Get(context)) ? null : (to.Get(context).Contains(";") ? to.Get(context).Split(';') : to.Get(context).Split(','));
                        string[] cops = string.IsNullOrWhiteSpace(cc.Get(context)) ? null : (cc.Get(context).Contains(";") ? cc.Get(context).Split(';') : cc.Get(context).Split(','));
                        string[] b_cops = string.IsNullOrWhiteSpace(bcc.Get(context)) ? null : (bcc.Get(context).Contains(";") ? bcc.Get(context).Split(';') : bcc.Get(context).Split(','));

                        // Send-MailMessage runs inside a runspace pool that is opened here and
                        // disposed after the single invocation.
                        using (RunspacePool rs = RunspaceFactory.CreateRunspacePool())
                        {
                            rs.Open();
                            using (PowerShell psi = PowerShell.Create())
                            {
                                psi.RunspacePool = rs;
                                psi.AddCommand("Send-MailMessage");
                                psi.AddParameter("SmtpServer", host.Get(context));
                                // The UseSsl and BodyAsHtml switches are added with no value, so
                                // every message on this path is sent over SSL with an HTML body.
                                psi.AddParameter("UseSsl");
                                psi.AddParameter("BodyAsHtml");
                                // Passes the Encoding object itself, so subject and body go out as
                                // UTF-8, matching the SmtpClient branch.
                                psi.AddParameter("Encoding", Encoding.UTF8);

                                if (!string.IsNullOrWhiteSpace(port.Get(context)))
                                {
                                    // Passed as text, and PowerShell converts it to the cmdlet's
                                    // integer Port parameter. A blank port lets the cmdlet use its
                                    // own default.
                                    psi.AddParameter("Port", port.Get(context));
                                }
                                psi.AddParameter("From", from.Get(context));
                                psi.AddParameter("To", dest);

                                if (cops != null)
                                {
                                    psi.AddParameter("Cc", cops);
                                }
                                if (b_cops != null)
                                {
                                    psi.AddParameter("Bcc", b_cops);
                                }

                                // The credential pairs the username with the decrypted password.
                                // ConvertToSecureString returns null when the decrypted password
                                // is blank.
                                if (!string.IsNullOrWhiteSpace(username.Get(context)))
                                {
                                    psi.AddParameter("Credential", new PSCredential(username.Get(context), ConvertToSecureString(tempPassword)));
                                }
                                psi.AddParameter("Subject", subject.Get(context));
                                if (!string.IsNullOrWhiteSpace(content.Get(context)))
                                {
                                    psi.AddParameter("Body", content.Get(context));
                                }
                                // Only the three exact strings add a Priority parameter; anything
                                // else, including null, leaves the cmdlet's default in place.
                                switch (messagePriority.Get(context))
                                {
                                    case "High":
                                        psi.AddParameter("Priority", "High");
                                        break;
                                    case "Normal":
                                        psi.AddParameter("Priority", "Normal");
                                        break;
                                    case "Low":
                                        psi.AddParameter("Priority", "Low");
                                        break;
                                    default:
                                        break;

                                }

                                // Collects the existing files from both attachment sources in
                                // order: the designer collection first, then the semicolon list.
                                List<string> LstAttach = new List<string>();

                                for (int i = 0; i < attachments.Count; i++)
                                {
                                    string path = attachments[i].Trim();
                                    if (File.Exists(path))
                                    {
                                        LstAttach.Add(path);
                                    }

                                }
                                // Checks for a null argument object as well as a null value, since
                                // this optional argument may never have been set.
                                if (attachment != null && attachment.Get(context) != null)
                                {
                                    string[] atts = attachment.Get(context).Split(';');

                                    foreach (string attpath in atts)
                                    {
                                        string path = attpath.Trim();
                                        if (File.Exists(path))
                                        {
                                            LstAttach.Add(path);
                                        }
                                    }
                                }

                                // The Attachments parameter is added only when at least one file
                                // exists, so a message with no valid paths is sent without
                                // attachments.
                                if (LstAttach.Any())
                                {
                                    psi.AddParameter("Attachments", LstAttach.ToArray());
                                }




                                // Invoke does not throw for non-terminating cmdlet errors, so
                                // failures have to be read from the error stream afterwards.
                                psi.Invoke();

                                // All error messages are joined with no separator into one
                                // exception, which the catch block below then tracks.
                                if (psi.HadErrors && psi.Streams.Error.Count > 0)
                                {
                                    string errorMsg = "";
                                    foreach (ErrorRecord err in psi.Streams.Error)
                                    {
                                        errorMsg += err.Exception.Message;
                                    }
                                    throw new Exception(errorMsg);
                                }

                            }


                        }

                    }
                    else  // UseSsl workaround
                    {

                        // A null port becomes empty text, and Convert.ToInt32 throws
                        // FormatException on that, so this branch needs a numeric port.
                        if (port.Get(context) != null)
                        {
                            port.Set(context, port.Get(context).Trim());
                        }
                        else
                        {
                            port.Set(context, string.Empty);
                        }
                        int gPort = Convert.ToInt32(port.Get(context));
                        // Unlike the PowerShell branch, no SSL option is set on this client.
                        SmtpClient client = new SmtpClient(host.Get(context), gPort);
                        // MailMessage parses To as a comma-separated address list. The semicolons
                        // were already turned into commas near the top of Execute.
                        MailMessage mailOut = new MailMessage(from.Get(context), to.Get(context));
                        if (!string.IsNullOrWhiteSpace(cc.Get(context)))
                        {
                            // CC and Bcc are normalized here the same way To was, so that the
                            // address collection can parse the comma list.
                            mailOut.CC.Add(cc.Get(context).Trim().Replace(";", ","));
                        }
                        if (!string.IsNullOrWhiteSpace(bcc.Get(context)))
                        {
                            mailOut.Bcc.Add(bcc.Get(context).Trim().Replace(";", ","));
                        }
                        // Without a username, the client sends the credentials of the account the
                        // process runs under.
                        if (!string.IsNullOrWhiteSpace(username.Get(context)))
                        {
                            client.Credentials = new NetworkCredential(username.Get(context), tempPassword);
                        }
                        else
                        {
                            client.UseDefaultCredentials = true;
                        }
                        mailOut.BodyEncoding = System.Text.Encoding.UTF8;
                        mailOut.SubjectEncoding = System.Text.Encoding.UTF8;

                        // The body is always treated as HTML, which the <br/> replacement in the
                        // template path relies on.
                        mailOut.IsBodyHtml = true;


                        mailOut.Subject = subject.Get(context);
                        mailOut.Body = content.Get(context);

                        // Unlike the PowerShell branch, an unmatched priority falls back to Normal
                        // here.
                        switch (messagePriority.Get(context))
                        {
                            case "High":
                                mailOut.Priority = MailPriority.High;
                                break;
                            case "Normal":
                                mailOut.Priority = MailPriority.Normal;
                                break;
                            case "Low":
                                mailOut.Priority = MailPriority.Low;
                                break;
                            default:
                                mailOut.Priority = MailPriority.Normal;
                                break;
                        }

                        // Gathers attachments by the same rules as the PowerShell branch: existing
                        // collection paths first, then the existing paths from the semicolon list.
                        for (int i = 0; i < attachments.Count; i++)
                        {
                            string path = attachments[i].Trim();
                            if (File.Exists(path))
                            {
                                System.Net.Mail.Attachment att = new System.Net.Mail.Attachment(path);
                                mailOut.Attachments.Add(att);
                            }

                        }
                        if (attachment != null && attachment.Get(context) != null)
                        {
                            string[] atts = attachment.Get(context).Split(';');

                            foreach (string attpath in atts)
                            {
                                string path = attpath.Trim();
                                if (File.Exists(path))
                                {
                                    System.Net.Mail.Attachment att = new System.Net.Mail.Attachment(path);
                                    mailOut.Attachments.Add(att);
                                }
                            }
                        }

                        // Neither the message nor the client is disposed, so attachment file
                        // handles opened above stay with these objects after the send.
                        client.Send(mailOut);
                    }


                }
                catch (Exception exc)
                {
                    // Builds the message from the exception text, and when an inner exception
                    // exists, adds its full ToString output on a new line.
                    string trackInfo = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0) trackInfo = trackInfo + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    // The error is always recorded through TrackData, even when StopOnError leaves
                    // the workflow running.
                    TrackData("", "Error : " + trackInfo, context);
                    // With StopOnError set to anything other than Yes, the exception is swallowed
                    // after tracking and the activity completes as if the send had succeeded.
                    if (base.StopOnError == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(trackInfo);
                    }
                }
            }
        }

    }
}
