/*
 * Builds an Exchange Web Services connection for later mail activities and publishes it through
 * the session output. Execute decrypts the stored or bound password and then takes one of two
 * paths. When Persistable is empty or True, ConnectToService creates and tests a live
 * ExchangeService, and the output becomes an array holding the service, a PSCredential and the
 * server name. Otherwise the output is a PersistanceExchangeConnection that carries the settings
 * and the re-encrypted password. ConnectToService also replaces the process-wide TLS certificate
 * check and limits autodiscover redirects to https addresses.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.ComponentModel;
using System.Management.Automation;
using System.Net;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to Exchange Server")]
    [CustomDescriptionAttribute("Connects to the specified Exchange Server")]
    [ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange")]
    [Designer(typeof(ConnectToExchangeServerDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class ConnectToExchangeServer : RALVIDORActivityBase
    {
        /// <summary>
        /// Because the constructor stores True in Persistable, a new activity takes the
        /// live-connection path in Execute until the designer changes it.
        /// </summary>
        public ConnectToExchangeServer()
        {
            Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }
        /// <summary>
        /// Execute treats an empty value or True as "connect now". Any other value makes it output
        /// a PersistanceExchangeConnection instead of a live service.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Persistable { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Email Address")]
        [Description("Enter the Email Address in order to autodiscover the exchange URL. If this parameter is specified the 'Exchange URL' is not needed. If 'Email Address' and 'Exchange URL' parameters are not specified, only the activities under the 'Administration' folder can be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> EmailAddress { get; set; }

        /// <summary>
        /// When this URL is non-blank, ConnectToService uses it directly and ignores EmailAddress
        /// for autodiscover.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Exchange URL")]
        [Description("Enter the Exchange URL (e.g. https://exchange.domain.com/ews/Exchange.asmx). If this parameter is specified the 'Email Address' is not needed. If 'Email Address' and 'Exchange URL' parameters are not specified, only the activities under the 'Administration' folder can be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ExchangeURL { get; set; }

        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username used to log on to Exchange server")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// This holds ciphertext. Execute decrypts it with the same key it uses for
        /// PasswordBinding, and it wins over PasswordBinding whenever it is non-null.
        /// </summary>
        [Description("Enter the password used to log on to Exchange server")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Read only when Password is null. Its value must be encrypted with the same TripleDES key
        /// that Execute uses for decryption.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the remote computer. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Server Name")]
        [Description("Specify the exchange server name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ServerName { get; set; }

        /// <summary>
        /// The name must match one of the case labels in ConnectToService exactly. An empty value,
        /// or one that doesn't match, gives an ExchangeService built with its parameterless
        /// constructor.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Exchange Version")]
        [Description("Specify the exchange version. If left empty the default one will be set")]
        [Browsable(true)]
        [Editor(typeof(ExchangeVersionEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> exchangeVersion { get; set; }

        /// <summary>
        /// Typed as object because it carries either an object[] {ExchangeService, PSCredential,
        /// server name} or a PersistanceExchangeConnection, depending on Persistable.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a Mailbox connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under Email category.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> session { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // These two values feed the tracking step after the inner try. OpSuccess turns
                    // true only after the session output has been set.
                    bool OpSuccess = false;
                    string OpErrDescr = string.Empty;
                    // Pass starts as "" rather than null, so ConnectToService always receives a
                    // non-null password. Credentials then depend on Username alone.
                    string Pass = "";
                    if (Password != null)
                    {
                        Pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else if (PasswordBinding.Get(context) != null)
                    {
                        Pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    string Email = EmailAddress.Get(context);

                    try
                    {
                        // Example: a Persistable of "" or "True" takes this branch. Any other
                        // value falls through to the persistence object below.
                        if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                        {
                            // An unreachable URL, failed autodiscover or rejected login throws
                            // here. The inner catch turns that into OpErrDescr, so it never
                            // reaches StopOnError and the session output stays unset.
                            ExchangeService exService = this.ConnectToService(Email, Username.Get(context), Pass, this.exchangeVersion.Get(context), this.ExchangeURL.Get(context));
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Connection processed", context);
                            }

                            // PSCredential needs a SecureString, so the decrypted plain password
                            // is copied into one character by character.
                            SecureString secStringObj = new SecureString();
                            foreach (char character in Pass)
                            {
                                secStringObj.AppendChar(character);
                            }

                            PSCredential credential = new PSCredential(Username.Get(context), secStringObj);
                            // The order matters to consumers: HelperExchange code reads index 0 as
                            // the ExchangeService.
                            session.Set(context, new object[]
                            {
                                exService,
                                credential,
                                ServerName.Get(context)
                            });
                            OpSuccess = true;
                        }
                        else
                        {
                            // Here no server call is made. Only the settings are stored, so an
                            // invalid URL or password shows up only when a later activity uses
                            // this object.
                            PersistanceExchangeConnection exchangeConnection = new PersistanceExchangeConnection();
                            exchangeConnection.EmailAddress=Email;
                            // The password is encrypted again with the same key before it is
                            // stored, so the output never holds the plain text.
                            exchangeConnection.Password= Encrypt.TripleDES(Pass, Globals.GetString(Globals.lsb));
                            exchangeConnection.ServerName = ServerName.Get(context);
                            exchangeConnection.Url= ExchangeURL.Get(context);
                            exchangeConnection.Username=Username.Get(context);
                            exchangeConnection.Version=exchangeVersion.Get(context);
                            session.Set(context,exchangeConnection);
                            OpSuccess = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Example: an outer message "Request failed" with an inner message "401"
                        // gives "Request failed: 401".
                        OpErrDescr = ex.InnerException != null ? ex.Message + ": " + ex.InnerException.Message : ex.Message;
                    }
                    // Whether the connection succeeded or failed is reported only through
                    // tracking. It appears only when TrackOutputs is Yes; this block never fails
                    // the workflow.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (OpSuccess)
                        {
                            TrackData("Connection to the specified Mailbox has been completed successfully", "Done", context);
                        }
                        else
                        {
                            TrackData("Connection failed. Error details: " + OpErrDescr, "Failed", context);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // This outer catch handles failures outside the connection step, such as
                    // password decryption or reading arguments. Only these can stop the workflow
                    // through StopOnError.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = (message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"");
                    }
                    TrackData("", "Error : " + message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a configured ExchangeService and, when a URL or email address is given, checks
        /// it with a real request. Execute calls it on the live path, and errors from it propagate
        /// to the caller.
        /// </summary>
        public ExchangeService ConnectToService(string emailAddress, string username, string password, string exchangeVersion, string exchangeUrl)
        {
            ExchangeService service = null;
            switch (exchangeVersion)
            {
                case "Exchange2007_SP1":
                    service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2007_SP1);
                    break;

                case "Exchange2010":
                    service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010);
                    break;

                case "Exchange2010_SP1":
                    service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010_SP1);
                    break;

                case "Exchange2010_SP2":
                    service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010_SP2);
                    break;

                case "Exchange2013":
                    service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2013);
                    break;

                case "Exchange2013_SP1":
                    service = new ExchangeService(Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2013_SP1);
                    break;

                // This covers a null version string and any spelling not listed above, such as
                // "exchange2010".
                default:
                    service = new ExchangeService();
                    break;
            }

            // Explicit credentials are used only when both values are present. Otherwise the
            // service authenticates with the process's Windows identity.
            if (password != null && !string.IsNullOrEmpty(username))
            {
                service.Credentials = new WebCredentials(username, password);
            }
            else
            {
                service.UseDefaultCredentials = true;
            }

            service.EnableScpLookup = true;
            service.PreAuthenticate = true;

            // ServicePointManager is static, so this callback replaces any earlier one for the
            // whole process, not just this service. It accepts a server certificate only when
            // validation reported no SSL policy errors.
            ServicePointManager.ServerCertificateValidationCallback =
                    new RemoteCertificateValidationCallback(
                        (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None);

            // An explicit URL is checked before the email address. If both are blank, no request
            // is sent and the returned service has no Url.
            if (!string.IsNullOrWhiteSpace(exchangeUrl))
            {
                service.Url = new System.Uri(exchangeUrl);
                // Fetching inbox rules forces a round trip, so a wrong URL, certificate or
                // credentials throws here rather than in a later activity.
                service.GetInboxRules();
            }
            else if (!string.IsNullOrWhiteSpace(emailAddress))
            {
                // Autodiscover may follow redirects. RedirectionCallback decides which redirect
                // URLs are accepted.
                service.AutodiscoverUrl(emailAddress, new AutodiscoverRedirectionUrlValidationCallback(RedirectionCallback));
                service.GetInboxRules();
            }

            return service;
        }

        private static bool RedirectionCallback(string url)
        {
            return url.ToLower().StartsWith("https://");
        }
    }
}
