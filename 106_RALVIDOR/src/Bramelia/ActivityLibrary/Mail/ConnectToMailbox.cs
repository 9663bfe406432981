/*
 * Opens a mail session over IMAP or POP3, or builds a stored connection description, and publishes
 * it through the session output for later mail activities. Execute trims host and port, parses the
 * port, and decrypts the password from either the bound value or the designer-entered one. It then
 * picks connectIMAP or connectPop3 from MailProtocol. Each helper reads Persistable to decide
 * between a live client (Imap4Client or Pop3Client) and a PersistanceConnection, whose password is
 * re-encrypted. Failures reach Execute's catch, which tracks them and rethrows only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using OpenPop.Pop3;
using ActiveUp.Net.Mail;
using ActiveUp.Net.Security;
using System.Net.Security;
using System.Security.Authentication;
using System.Net.Sockets;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using System.Security.Cryptography.X509Certificates;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to Mailbox")]
    [CustomDescription("Connects to the specified Mailbox")]
    [ActivityTreePath("Flowster Solutions/Mail/SMTP")]
    [Designer(typeof(ConnectToMailboxDesigner))]   // custom designer
    [ShowInToolbox(true)] //for group toolboxes
    public sealed class ConnectToMailbox : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets designer defaults: port 143, no SSL, IMAP, and persistence off.
        /// </summary>
        public ConnectToMailbox()                                                                   //constructor
        {
            port = "143";
            UseSSL = YesNoEditor.YesNo.No.ToString();
            // Supplies the two protocol choices, spelled exactly as the cases in Execute's switch
            // expects.
            DynamicValuesEditor.LoadValues(new string[] { "Pop3", "IMAP" });
            MailProtocol = "IMAP";
            Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Persistable { get; set; }
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Protocol")]
        [Description("Specify whether to use Pop3 or IMAP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string MailProtocol { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Use SSL")]
        [Description("Specify whether to use SSL or not")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string UseSSL { get; set; }
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Host")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> host { get; set; }
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Port")]
        [Description("Enter port number")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> port { get; set; }
        [DefaultValue("")]
        [Category("Authentication")]
        [DisplayName("Username")]
        [Description("Enter Username for authentication; if left empty, windows session credentials are used. NOTE: Each mail provider has its own behavior. E.g. Gmail has the option to filter the recent mails by using recent:username for connection, which will retrieve the filtered emails at a second read (the 'recent' command by default returns the emails from the last 30 days, regardless of being sent to another POP3 client already).")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }
        [Description("Enter the password for the username provided")]
        [Category("Authentication")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }
        [Description("Bind to a variable containing the encrypted password. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Authentication")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a Mailbox connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under Email category.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> session { get; set; }

        /// <summary>
        /// Does nothing when Enabled is not Yes, so session stays unset. Any exception from
        /// trimming, port parsing, decryption or connecting lands in the catch below.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool connected = false;
                    // A null host throws here, and the catch below reports it as an error.
                    host.Set(context, host.Get(context).Trim());

                    // A port of " 993 " becomes "993" and parses to 993. A null port becomes an
                    // empty string, which Convert.ToInt32 rejects with a FormatException handled
                    // by the catch.
                    if (port.Get(context) != null)
                    {
                        port.Set(context, port.Get(context).Trim());
                    }
                    else
                    {
                        port.Set(context, string.Empty);
                    }

                    int iPort = Convert.ToInt32(port.Get(context));
                    string loginPwd = "";

                    // A bound password takes precedence. Without one, the password stored from the
                    // designer is used. Both are decrypted with the same key.
                    if (PasswordBinding.Get(context) == null)
                    {
                        loginPwd = Decrypt.TripleDES(Password, Mail.Classes.Globals.GetString(Mail.Classes.Globals.lsb));
                    }
                    else
                    {
                        loginPwd = Decrypt.TripleDES(PasswordBinding.Get(context), Mail.Classes.Globals.GetString(Mail.Classes.Globals.lsb));
                    }

                    // Only the exact string "Pop3" selects POP3. "IMAP" and any other value fall
                    // back to IMAP.
                    switch (MailProtocol)
                    {
                        case "Pop3":
                            connected = connectPop3(context, iPort, loginPwd);
                            break;
                        case "IMAP":
                            connected = connectIMAP(context, iPort, loginPwd);
                            break;
                        default:
                            connected = connectIMAP(context, iPort, loginPwd);
                            break;
                    }                    

                    // The success message depends on the helper's return value. A helper that
                    // fails throws instead of returning false.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (connected)
                        {
                            TrackData("Connection to the specified Mailbox has been completed successfully", "Done", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception and, when it is non-empty, from its
                    // inner exception. An example is: An error has occurred. The error is "Login
                    // failed. Please verify the user credentials".
                    string errMessage = "An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errMessage, context);
                    // With StopOnError not set to Yes, the error is only tracked and the workflow
                    // continues with session unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }
        /// <summary>
        /// Returns true after either a logged-in IMAP client or a PersistanceConnection has been
        /// placed in session, and throws otherwise. Persistable empty, whitespace or False means a
        /// live connection; any other value means no network contact.
        /// </summary>
        private bool connectIMAP(NativeActivityContext context, int iPort, string pass)
        {
            Imap4Client imap = new Imap4Client();

            bool bRet = false;
            try
            {


                //if persistance is disabled, do the actual connection
                if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                {

                    // 60000 ms is a 60-second receive timeout. The persistence branch stores the
                    // same value.
                    imap.ReceiveTimeout = 60000;
                    if (UseSSL == YesNoEditor.YesNo.No.ToString())
                    {
                        imap.Connect(host.Get(context), Convert.ToInt32(iPort));
                    }
                    else
                    {
                        // Requires TLS 1.2. The callback accepts the server certificate only when
                        // the policy errors equal None.
                        SslHandShake shake = new SslHandShake
                            (host.Get(context), SslProtocols.Tls12
                          , (object s, X509Certificate cert, X509Chain ch, SslPolicyErrors e) => e == SslPolicyErrors.None);

                        imap.ConnectSsl(host.Get(context), Convert.ToInt32(iPort), shake);
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Connection processed", context);
                    }



                    // Only a failed login is replaced with the credentials message. A failed
                    // connect above propagates with its own exception.
                    try
                    {
                        imap.Login(username.Get(context), pass);
                    }
                    catch
                    {
                        imap = null;
                        throw new Exception("Login failed. Please verify the user credentials");
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Login processed", context);
                    }
                    var mmailboxes = imap.AllMailboxes;
                    // Later mail activities receive the live, logged-in Imap4Client as an object.
                    session.Set(context, imap);                

                    bRet = true;
                }
                else
                {
                    // No connection is opened here. The object only records the settings, so it
                    // can be serialized with the workflow and used to connect later.
                    PersistanceConnection conn = new PersistanceConnection(); 
                    conn.UseSSL = UseSSL == YesNoEditor.YesNo.Yes.ToString() ? true : false;
                    conn.Protocol = PersistanceConnection.MailProtocol.IMAP;
                    conn.Host = host.Get(context);
                    conn.ReceiveTimeout = 60000;
                    conn.Port = iPort;
                    conn.Username = username.Get(context);
                    // The password is re-encrypted with the same key used to decrypt it in
                    // Execute, so the stored object never holds the plain password. Readers of
                    // Password must decrypt it again.
                    conn.Password = Encrypt.TripleDES(pass, Mail.Classes.Globals.GetString(Mail.Classes.Globals.lsb));


                    session.Set(context, conn);                    

                    bRet = true;
                    return bRet;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRet;
        }

        /// <summary>
        /// Mirrors connectIMAP for POP3. It produces either an authenticated Pop3Client or a
        /// PersistanceConnection, and bConnectionPooling records which one so the right object is
        /// placed in session.
        /// </summary>
        private bool connectPop3(NativeActivityContext context, int iPort, string pass)
        {
            Pop3Client pop3 = new Pop3Client();

            try
            {
                bool bConnectionPooling = false;

                PersistanceConnection p3Connection = new PersistanceConnection();

                //when persistance is disabled do real connection; otherwise do a fake connection (for persistance only)
                try
                {
                    // Uses the same persistence test as connectIMAP: empty, whitespace or False
                    // means a live connection.
                    if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {
                        if (UseSSL == YesNoEditor.YesNo.No.ToString())
                        {
                            // The third argument is the SSL flag, so the two calls differ only in
                            // whether the connection is encrypted.
                            pop3.Connect(host.Get(context), Convert.ToInt32(iPort), false);
                        }
                        else
                        {
                            pop3.Connect(host.Get(context), Convert.ToInt32(iPort), true);
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Connection processed", context);
                        }



                        pop3.Authenticate(username.Get(context), pass);
                    }
                    else
                    {
                        //connection with persistance
                        bConnectionPooling = true;
                        // Records the settings for later use, with the password re-encrypted as in
                        // the IMAP branch. Port is the already-parsed value.
                        p3Connection.Protocol = PersistanceConnection.MailProtocol.Pop3;
                        p3Connection.Host = host.Get(context);
                        p3Connection.Port = Convert.ToInt32(iPort);
                        p3Connection.ReceiveTimeout = 60000;
                        p3Connection.Username = username.Get(context);
                        p3Connection.UseSSL = UseSSL == YesNoEditor.YesNo.Yes.ToString() ? true : false;
                        p3Connection.Password = Encrypt.TripleDES(pass, Mail.Classes.Globals.GetString(Mail.Classes.Globals.lsb));
                    }
                }
                catch
                {
                    // A failed connect and a failed authenticate both surface under the same
                    // credentials message.
                    pop3 = null;
                    throw new Exception("Login failed. Please verify the user credentials");
                }

                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("", "Login processed", context);
                }

                // Places the live client in session when persistence is off, otherwise the stored
                // description.
                if (!bConnectionPooling)
                {
                    session.Set(context, pop3);
                }
                else
                {
                    session.Set(context, p3Connection);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }                       
    }
}
