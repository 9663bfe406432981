/*
 * Sends email and maps between directory accounts and email addresses. Send methods either read
 * their transport settings from the settings service on every call (SendMail) or take them as
 * arguments (SendMailSMTP, SendMailMAPI). Mail then goes through SmtpClient, a PowerShell relay on
 * the execution controller, or Exchange Web Services. SendMailWithTranslations resolves a user id,
 * translates the subject and body through the language service and hands the result to SendMail.
 * The inbox checks bind the EWS Inbox or log in over IMAP. Address and account lookups return
 * early for azure, google, openid and custom users, check the database, and otherwise run an LDAP
 * search whose filter is escaped by EscapeLdapFilterValue and shaped by the email_system setting.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using RALVIDOR.Flowster.SettingService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.DirectoryServices;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using S22.Imap;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using ExchangeService = Microsoft.Exchange.WebServices.Data.ExchangeService;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;

namespace RALVIDOR.Flowster.EmailManagementService
{
    /// <summary>
    /// Holds no state of its own beyond the injected services, so every call re-reads the settings
    /// it needs and builds fresh SMTP, EWS, IMAP or LDAP objects.
    /// </summary>
    public class EmailManagementService : IEmailManagementService
    {
        /// <summary>
        /// SendMail and the inbox checks read all connection values through the settings service,
        /// and these reads are not cached between calls. The database context is used only by the
        /// lookups and by SendMailWithTranslations. The LDAP service is used only by the two
        /// account and address lookups.
        /// </summary>
        private ISettingsService _settingsService;
        private LoggingService.Interfaces.ILoggingService _loggingService;
        private ILanguageManagementService _languageManagementService;
        private IExecutionControllerClientService _executionControllerClientService;
        private ILdapConnectionService _ldapConnectionService;
        private FlowsterContext _flowsterContext;

        /// <summary>
        /// Stores the injected services as given, with no null checks. A missing dependency only
        /// fails when a method first uses it.
        /// </summary>
        public EmailManagementService(ISettingsService settingsService,
                                      ILanguageManagementService languageManagementService,
                                      RALVIDOR.Flowster.LoggingService.Interfaces.ILoggingService loggingService,
                                      IExecutionControllerClientService executionControllerClientService,
                                      ILdapConnectionService ldapConnectinService,
                                      FlowsterContext flowsterContext)
        {
            _settingsService = settingsService;
            _languageManagementService = languageManagementService;
            _loggingService = loggingService;
            _executionControllerClientService = executionControllerClientService;
            _ldapConnectionService = ldapConnectinService;
            _flowsterContext = flowsterContext;
        }

        /// <summary>
        /// Sends with the stored settings. An email_type of "0" means SMTP or the PowerShell
        /// relay, and "1" means Exchange Web Services. An empty address returns false without
        /// logging, and every exception is logged and turned into false, never rethrown.
        /// </summary>
        public async Task<bool> SendMail(string address, string subject, string content)
        {
            try
            {
                // Returns before any setting is read, so a send with no recipient costs no
                // settings or network calls.
                if (string.IsNullOrEmpty(address))
                {
                    return false;
                }

                // The value is compared as an exact string below. Any value other than "0" or "1"
                // skips both branches and still reaches the final return true without sending
                // anything.
                string email_protocol = await _settingsService.GetSettingValue(SettingEnum.email_type);  //email_protocol

                if (email_protocol == "0")
                {
                    // bool.Parse accepts only "true" or "false", ignoring case and surrounding
                    // spaces. Any other value, or a null setting, throws, and the catch below
                    // turns that into false. The false case sends directly with SmtpClient; the
                    // true case goes to the PowerShell relay.
                    if (bool.Parse(await _settingsService.GetSettingValue(SettingEnum.email_ssl)) == false)
                    {
                        using (MailMessage mail = new MailMessage())
                        {
                            mail.To.Add(new MailAddress(address));
                            // The sender comes from email_fromAddress. A malformed address makes
                            // the MailAddress constructor throw, which ends in the catch and a
                            // false result.
                            mail.From = new MailAddress((await _settingsService.GetSettingValue(SettingEnum.email_fromAddress)));
                            mail.Subject = subject;
                            mail.BodyEncoding = System.Text.Encoding.UTF8;
                            mail.SubjectEncoding = System.Text.Encoding.UTF8;
                            mail.IsBodyHtml = true;
                            // The HTML content goes into an alternate view with a null content
                            // encoding, and Body itself stays empty. Receiving clients therefore
                            // render only the text/html view.
                            AlternateView view = AlternateView.CreateAlternateViewFromString(content, null, "text/html");
                            mail.AlternateViews.Add(view);

                            using (SmtpClient smtp = new SmtpClient())
                            {
                                smtp.Host = (await _settingsService.GetSettingValue(SettingEnum.email_host));
                                var username = (await _settingsService.GetSettingValue(SettingEnum.email_username));
                                // The stored password is passed through Decrypt.WithAES with a key
                                // taken from Globals before it is used as the SMTP credential.
                                var password = Helpers.Cryptography.Decrypt.WithAES(await _settingsService.GetSettingValue(SettingEnum.email_password), Globals.GetString(Globals.lsb)); //email_password
                                smtp.Credentials = new NetworkCredential(username, password);
                                // int.Parse throws on an empty or non-numeric port, and the catch
                                // returns false. This differs from the relay branch, which
                                // tolerates a bad port.
                                smtp.Port = int.Parse((await _settingsService.GetSettingValue(SettingEnum.email_port)));//email_port
                                // This branch is only reached when email_ssl parsed as false, so
                                // EnableSsl is always false here.
                                smtp.EnableSsl = bool.Parse((await _settingsService.GetSettingValue(SettingEnum.email_ssl))); //email_ssl
                                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;

                                // This call is synchronous and blocks the calling thread until the
                                // SMTP exchange finishes or throws.
                                smtp.Send(mail);
                            }
                        }
                    }
                    else
                    {
                        var host = (await _settingsService.GetSettingValue(SettingEnum.email_host));
                        // A port that does not parse is sent to the relay as null rather than
                        // failing. For example, a setting of "587" becomes 587, while an empty
                        // string becomes null.
                        int? port = null;
                        int portTryParse;
                        if (int.TryParse(await _settingsService.GetSettingValue(SettingEnum.email_port), out portTryParse)) //email port setting
                        {
                            port = portTryParse;
                        }
                        var fromAddress = (await _settingsService.GetSettingValue(SettingEnum.email_fromAddress));
                        var username = (await _settingsService.GetSettingValue(SettingEnum.email_username));
                        // Unlike the SMTP path, the password is not passed through Decrypt.WithAES
                        // here. MailDetails receives the value exactly as it is stored in the
                        // settings.
                        var password = (await _settingsService.GetSettingValue(SettingEnum.email_password));


                        // The relay's own boolean result is returned as is. Exceptions from the
                        // relay call still go to the catch and become false.
                        return await _executionControllerClientService.SendMailFromPowershell(new MailDetails(
                                                                                        host,
                                                                                        port,
                                                                                        fromAddress,
                                                                                        username,
                                                                                        password,
                                                                                        address,
                                                                                        subject,
                                                                                        content));

                    }
                }

                else if (email_protocol == "1")
                {
                    // This instance is always replaced by the switch below, including in the
                    // default case.
                    var service = new ExchangeService();
                    String email_address = (await _settingsService.GetSettingValue(SettingEnum.email_fromAddress));
                    String email_EWS_URL = (await _settingsService.GetSettingValue(SettingEnum.email_ews_url));
                    String txtMAPIDomainUsername = (await _settingsService.GetSettingValue(SettingEnum.email_username));
                    // A null from Decrypt.WithAES sends the code to the default-credentials branch
                    // below instead of explicit credentials.
                    String txtMAPipass = Helpers.Cryptography.Decrypt.WithAES((await _settingsService.GetSettingValue(SettingEnum.email_password)), Globals.GetString(Globals.lsb));
                    // Version names are matched after lowercasing, so "Exchange2010_SP1" selects
                    // Exchange2010_SP1. An unknown name uses the parameterless constructor and its
                    // default version. A null setting makes ToLower throw, and SendMail returns
                    // false.
                    switch ((await _settingsService.GetSettingValue(SettingEnum.email_exchange_version_send)).ToLower())
                    {
                        case "exchange2007_sp1":
                            service = new ExchangeService(ExchangeVersion.Exchange2007_SP1);
                            break;
                        case "exchange2010":
                            service = new ExchangeService(ExchangeVersion.Exchange2010);
                            break;
                        case "exchange2010_sp1":
                            service = new ExchangeService(ExchangeVersion.Exchange2010_SP1);
                            break;
                        case "exchange2010_sp2":
                            service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                            break;
                        case "exchange2013":
                            service = new ExchangeService(ExchangeVersion.Exchange2013);
                            break;
                        case "exchange2013_sp1":
                            service = new ExchangeService(ExchangeVersion.Exchange2013_SP1);
                            break;
                        default:
                            service = new ExchangeService();
                            break;
                    }

                    // Explicit credentials need a non-null decrypted password and a non-empty user
                    // name. Otherwise the request runs as the process identity through
                    // UseDefaultCredentials.
                    if (txtMAPipass != null && !string.IsNullOrEmpty(txtMAPIDomainUsername))
                    {
                        service.Credentials = new WebCredentials(txtMAPIDomainUsername, txtMAPipass);
                    }
                    else
                    {
                        service.UseDefaultCredentials = true;
                    }

                    service.EnableScpLookup = true;
                    service.PreAuthenticate = true;
                    // ServicePointManager.ServerCertificateValidationCallback is static, so this
                    // assignment applies to every later ServicePointManager-based request in the
                    // process. It accepts only certificates with no SSL policy errors.
                    ServicePointManager.ServerCertificateValidationCallback =
                        (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

                    // An explicit EWS URL takes precedence over autodiscover. The Inbox bind is a
                    // connectivity check that throws on bad credentials or an unreachable server
                    // before any message is built. If both values are blank, no URL is set and
                    // SendAndSaveCopy below fails.
                    if (!string.IsNullOrWhiteSpace(email_EWS_URL))
                    {
                        service.Url = new Uri(email_EWS_URL);
                        await Folder.Bind(service, WellKnownFolderName.Inbox);
                    }
                    else if (!string.IsNullOrWhiteSpace(email_address))
                    {
                        // Autodiscover follows a redirect only when RedirectionCallback approves
                        // it, which means only https targets.
                        service.AutodiscoverUrl(email_address, RedirectionCallback);
                        await Folder.Bind(service, WellKnownFolderName.Inbox);
                    }
                    EmailMessage email = new EmailMessage(service);
                    email.Subject = subject;
                    email.ToRecipients.Add(address);
                    email.Body = content;
                    // SendAndSaveCopy sends the message and also stores a copy in the sending
                    // mailbox's Sent Items.
                    await email.SendAndSaveCopy();

                }
                // Reached after a successful SMTP or EWS send, and also when email_protocol
                // matched neither "0" nor "1".
                return true;
            }
            catch (Exception ex)
            {
                // Every failure is logged under one fixed label and reported only as false.
                // Callers cannot tell a bad setting from a network error.
                await _loggingService.LogException("Email.sendMail", ex);

                return false;
            }
        }

        /// <summary>
        /// Takes the same SMTP settings that SendMail reads from storage, but as string arguments,
        /// for example to test values before they are saved. email_password is expected in stored
        /// form: it is decrypted on the SmtpClient path and forwarded unchanged to the relay.
        /// Unlike SendMail, failures are logged and then rethrown.
        /// </summary>
        public async Task<bool> SendMailSMTP(string address, string subject, string content, string email_ssl, string email_fromAddress, string email_host, string email_username, string email_password, string email_port)
        {
            try
            {
                if (string.IsNullOrEmpty(address))
                {
                    return false;
                }

                // A null or non-boolean email_ssl throws here and is rethrown to the caller, not
                // turned into false.
                if (bool.Parse(email_ssl) == false)
                {
                    using (MailMessage mail = new MailMessage())
                    {
                        mail.To.Add(new MailAddress(address));
                        mail.From = new MailAddress(email_fromAddress);
                        mail.Subject = subject;
                        mail.BodyEncoding = System.Text.Encoding.UTF8;
                        mail.SubjectEncoding = System.Text.Encoding.UTF8;
                        mail.IsBodyHtml = true;
                        AlternateView view = AlternateView.CreateAlternateViewFromString(content, null, "text/html");
                        mail.AlternateViews.Add(view);

                        using (SmtpClient smtp = new SmtpClient())
                        {
                            smtp.Host = email_host;
                            var username = email_username;
                            var password = Helpers.Cryptography.Decrypt.WithAES(email_password, Globals.GetString(Globals.lsb)); //email_password
                            smtp.Credentials = new NetworkCredential(username, password);
                            // A port that is not numeric throws and reaches the caller. On the
                            // relay branch below the same input becomes a null port.
                            smtp.Port = int.Parse(email_port);
                            smtp.EnableSsl = bool.Parse(email_ssl);
                            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;

                            smtp.Send(mail);
                        }
                    }
                }
                else
                {
                    var host = email_host;
                    int? port = null;
                    int portTryParse;
                    if (int.TryParse(email_port, out portTryParse)) //email port setting
                    {
                        port = portTryParse;
                    }
                    var fromAddress = email_fromAddress;
                    var username = email_username;
                    var password = email_password;


                    // When email_ssl is true, the relay's result is returned directly, and nothing
                    // after this branch runs.
                    return await _executionControllerClientService.SendMailFromPowershell(new MailDetails(
                                                                                    host,
                                                                                    port,
                                                                                    fromAddress,
                                                                                    username,
                                                                                    password,
                                                                                    address,
                                                                                    subject,
                                                                                    content));

                }

                return true;
            }
            catch (Exception ex)
            {
                // Logs the failure under its own label, then rethrows it to the caller.
                await _loggingService.LogException("Email.SendMailSMTP", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sends through EWS using parameters that mirror the send settings, following the same
        /// steps as the "1" branch of SendMail. It returns false only for an empty address. Every
        /// other failure, including a null version string, is logged and rethrown.
        /// </summary>
        public async Task<bool> SendMailMAPI(string address, string subject, string content, string email_fromAddress,
                                       string email_ews_url, string email_username, string email_password,
                                       string email_exchange_version_send)
        {
            try
            {
                if (string.IsNullOrEmpty(address))
                {
                    return false;
                }

                var service = new ExchangeService();
                String email_address = email_fromAddress;
                String email_EWS_URL = email_ews_url;
                String txtMAPIDomainUsername = email_username;
                // email_password must be in stored, encrypted form. A null result from decryption
                // switches to default credentials below.
                String txtMAPipass = Helpers.Cryptography.Decrypt.WithAES(email_password, Globals.GetString(Globals.lsb));

                // Lowercased and matched against the same six version names as SendMail. Anything
                // else falls back to the default ExchangeService version, while null throws before
                // the switch.
                switch (email_exchange_version_send.ToLower())
                {
                    case "exchange2007_sp1":
                        service = new ExchangeService(ExchangeVersion.Exchange2007_SP1);
                        break;
                    case "exchange2010":
                        service = new ExchangeService(ExchangeVersion.Exchange2010);
                        break;
                    case "exchange2010_sp1":
                        service = new ExchangeService(ExchangeVersion.Exchange2010_SP1);
                        break;
                    case "exchange2010_sp2":
                        service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                        break;
                    case "exchange2013":
                        service = new ExchangeService(ExchangeVersion.Exchange2013);
                        break;
                    case "exchange2013_sp1":
                        service = new ExchangeService(ExchangeVersion.Exchange2013_SP1);
                        break;
                    default:
                        service = new ExchangeService();
                        break;
                }

                if (txtMAPipass != null && !string.IsNullOrEmpty(txtMAPIDomainUsername))
                {
                    service.Credentials = new WebCredentials(txtMAPIDomainUsername, txtMAPipass);
                }
                else
                {
                    service.UseDefaultCredentials = true;
                }

                service.EnableScpLookup = true;
                service.PreAuthenticate = true;
                // Replaces the process-wide certificate callback, just as SendMail does, so the
                // last assignment applies to all later requests in the process.
                ServicePointManager.ServerCertificateValidationCallback =
                    (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

                // Explicit URL first, then autodiscover from the sender address. The Inbox bind
                // must succeed before the message is created.
                if (!string.IsNullOrWhiteSpace(email_EWS_URL))
                {
                    service.Url = new Uri(email_EWS_URL);
                    await Folder.Bind(service, WellKnownFolderName.Inbox);
                }
                else if (!string.IsNullOrWhiteSpace(email_address))
                {
                    service.AutodiscoverUrl(email_address, RedirectionCallback);
                    await Folder.Bind(service, WellKnownFolderName.Inbox);
                }
                EmailMessage email = new EmailMessage(service);
                email.Subject = subject;
                email.ToRecipients.Add(address);
                email.Body = content;
                // With neither a URL nor an address, the service has no endpoint and this call
                // throws, which is then rethrown.
                await email.SendAndSaveCopy();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Email.SendMailMAPI", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Checks that the monitored inbox is reachable over EWS using the "_read" settings. It
        /// returns true only when binding the Inbox succeeds. An empty inbox address or any
        /// connection failure gives false. Only failures while reading or decrypting settings reach
        /// the outer catch and are rethrown.
        /// </summary>
        public async Task<bool> ConnectToInbox()
        {
            try
            {
                var user = await _settingsService.GetSettingValue(SettingEnum.email_user_read); 
                // Uses the separate "_read" credentials, not the send credentials. A decryption
                // failure here happens outside the inner try blocks and is rethrown.
                var pass = Helpers.Cryptography.Decrypt.WithAES((await _settingsService.GetSettingValue(SettingEnum.email_password_read)), Globals.GetString(Globals.lsb)); 
                var mailAddress = (await _settingsService.GetSettingValue(SettingEnum.EmailInboxAddress));
                var EWSURL = (await _settingsService.GetSettingValue(SettingEnum.email_ews_url_read));

                // Declared before the inner try so that each nested block works on the same
                // instance.
                ExchangeService service = null;
                try
                {
                    // Checked inside the inner try, so an empty inbox address returns false
                    // without anything being logged.
                    if (string.IsNullOrEmpty(mailAddress))
                    {
                        return false;
                    }

                    // A null version setting throws inside the inner try, so it is logged under
                    // "ConnectToInboxInner2" and gives false.
                    switch ((await _settingsService.GetSettingValue(SettingEnum.email_exchange_version_read)).ToLower())
                    {
                        case "exchange2007_sp1":
                            service = new ExchangeService(ExchangeVersion.Exchange2007_SP1);
                            break;
                        case "exchange2010":
                            service = new ExchangeService(ExchangeVersion.Exchange2010);
                            break;
                        case "exchange2010_sp1":
                            service = new ExchangeService(ExchangeVersion.Exchange2010_SP1);
                            break;
                        case "exchange2010_sp2":
                            service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                            break;
                        case "exchange2013":
                            service = new ExchangeService(ExchangeVersion.Exchange2013);
                            break;
                        case "exchange2013_sp1":
                            service = new ExchangeService(ExchangeVersion.Exchange2013_SP1);
                            break;
                        default:
                            service = new ExchangeService();
                            break;
                    }

                    // Stricter than the send path: both the decrypted password and the user must
                    // be non-empty, otherwise the process identity is used.
                    if (!string.IsNullOrEmpty(pass) && !string.IsNullOrEmpty(user))
                    {
                        service.Credentials = new WebCredentials(user, pass);
                    }
                    else
                    {
                        service.UseDefaultCredentials = true;
                    }

                    service.EnableScpLookup = true;
                    service.PreAuthenticate = true;

                    try
                    {
                        // Sets the same process-wide callback as the send methods, accepting only
                        // certificates with no policy errors.
                        ServicePointManager.ServerCertificateValidationCallback =
                            (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

                        // The order is the reverse of the send path but has the same effect:
                        // autodiscover runs only when no EWS URL is configured.
                        if (string.IsNullOrWhiteSpace(EWSURL))
                        {
                            service.AutodiscoverUrl(mailAddress, RedirectionCallback);
                        }
                        else
                        {
                            service.Url = new Uri(EWSURL);
                        }

                        // Binding the Inbox is the real test. Success means the credentials and
                        // endpoint work, and any failure is logged and gives false.
                        await Folder.Bind(service, WellKnownFolderName.Inbox);
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException("Email.ConnectToInboxInner", ex);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    await _loggingService.LogException("Email.ConnectToInboxInner2", ex);
                    return false;
                }
                // Reached only when the bind succeeded. All earlier exits returned false.
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Email.ConnectToInbox", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Tests the IMAP read settings by logging in. Only InvalidCredentialsException gives
        /// false. Bad port or SSL values, connection errors and other login errors are logged and
        /// rethrown.
        /// </summary>
        public async Task<bool> ConnectToInboxImap4()
        {
            try
            {
                var user = await _settingsService.GetSettingValue(SettingEnum.email_username_imap_read);
                var pass = Helpers.Cryptography.Decrypt.WithAES((await _settingsService.GetSettingValue(SettingEnum.email_password_imap_read)), Globals.GetString(Globals.lsb));
                var mailAddress = (await _settingsService.GetSettingValue(SettingEnum.EmailInboxAddress));
                var server = (await _settingsService.GetSettingValue(SettingEnum.email_host_imap_read));
                var port = await _settingsService.GetSettingValue(SettingEnum.email_port_imap_read);
                var ssl = await _settingsService.GetSettingValue(SettingEnum.email_ssl_imap_read);

                // int.Parse and bool.Parse throw on malformed port or SSL settings, and those
                // exceptions go to the outer catch rather than returning false.
                ImapClient imapClient = new ImapClient(server, int.Parse(port), bool.Parse(ssl));

                try
                {
                    // AuthMethod.Auto leaves the choice of authentication mechanism to S22.Imap.
                    imapClient.Login(user, pass, AuthMethod.Auto);
                }
                catch (InvalidCredentialsException)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Email.ConnectToInboxImap4", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Maps an email address to a logon name. Azure, google and openid domains return the
        /// address unchanged. Custom domains return the matching CustomUser logon name if one
        /// exists. All other domains fall through to an LDAP search. Search failures are logged and
        /// give null, while a machine domain gives an empty string.
        /// </summary>
        public async Task<string> GetAccountForAddress(string email, string domain)
        {
            try
            {
                // A null domain throws here, and the outer catch logs and rethrows it.
                if (domain.ToLower() == "azure")
                {
                    return email;
                }
                else if (domain.ToLower() == "custom")
                {
                    // Matched case-insensitively on Email. When no custom user matches, control
                    // falls through to the LDAP lookup below instead of returning.
                    var user = await _flowsterContext.CustomUser.FirstOrDefaultAsync(x => x.Email.ToLower() == email.ToLower());
                    if (user != null)
                        return user.LogonName;
                }
                else if (domain.ToLower() == "google" || domain.ToLower() == "openid")
                {
                    return email;
                }

                string filter = "";
                // email_system chooses which LDAP attribute holds the address. A null setting
                // throws on ToLower and is rethrown through the outer catch.
                var strategy = await _settingsService.GetSettingValue(SettingEnum.email_system);
                strategy = strategy.ToLower();
                // Escaped before being placed in the filter, so characters such as * or ( in the
                // address cannot change the filter's meaning.
                var escapedEmail = EscapeLdapFilterValue(email);
                switch (strategy.Trim())
                {
                    case "exchange":
                        // For "exchange" the filter matches the primary address entry in
                        // proxyaddresses. The default case builds the same filter, so an unknown
                        // or empty strategy also searches proxyaddresses.
                        filter = string.Format("(proxyaddresses=SMTP:{0})", escapedEmail);
                        break;
                    case "mail":
                        filter = string.Format("(mail={0})", escapedEmail);
                        break;
                    case "email":
                        filter = string.Format("(email={0})", escapedEmail);
                        break;
                    default:
                        filter = string.Format("(proxyaddresses=SMTP:{0})", escapedEmail);
                        break;
                }

                try
                {
                    // Decrypts the stored LDAP password only when one is set. An empty password
                    // stays empty and is not passed to Decrypt.WithAES.
                    var ADobject = await _settingsService.GetLDAPValue(domain);
                    ADobject.Password = string.IsNullOrEmpty(ADobject.Password) ? "" : Helpers.Cryptography.Decrypt.WithAES(ADobject.Password, Globals.GetString(Globals.lsb));
                    // Machine domains return an empty string before any directory connection is
                    // made, which is different from the null returned on search failure.
                    if (ADobject.IsMachineDomain == true)
                        return "";
                    // .Result blocks the current thread while the directory entry is obtained,
                    // instead of awaiting it.
                    using (DirectoryEntry directoryEntry = _ldapConnectionService.GetDirectoryEntry(ADobject.LDAP, ADobject.Username, ADobject.Password, AuthenticationTypes.None).Result)
                    {
                        using (DirectorySearcher search = new DirectorySearcher(directoryEntry, filter, new string[] { "sAMAccountName", "displayName", "distinguishedName" }))
                        {
                            search.ReferralChasing = ReferralChasingOption.None;
                            // FindOne returns the first match only. When nothing matches, the null
                            // result makes the indexing throw, and the inner catch logs it and
                            // returns null.
                            return search.FindOne().Properties["sAMAccountName"][0] as string;
                        }
                    }
                }
                catch (Exception ex)
                {
                    await _loggingService.LogException("Can't find user for address: " + email, ex);
                }
                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Can't find user for address: " + email, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Maps an account name to an email address, the reverse of GetAccountForAddress. Azure,
        /// google and openid return the input unchanged. External group members return their
        /// identifier, and custom users return their stored email. Everything else is looked up in
        /// LDAP. Inside the try, failures are logged and return an empty string.
        /// </summary>
        public async Task<string> GetEmailForAccount(String samAccount, String domain)
        {
            var email = String.Empty;

            // These domain checks sit outside the try, so a null domain throws to the caller
            // without being logged.
            if (domain.ToLower() == "azure")
            {
                return samAccount;
            }
            if (domain.ToLower() == "google" || domain.ToLower() == "openid")
            {
                return samAccount;
            }
            try
            {
                var groupChild = await _flowsterContext.GroupChild.FirstOrDefaultAsync(x => x.Identifier.ToLower() == samAccount.ToLower());

                // The null-conditional means a missing GroupChild row skips both branches and goes
                // to LDAP.
                if (groupChild?.IsExternalUser == true)
                {
                    return groupChild.Identifier;
                }
                else if (groupChild?.IsCustomUser == true)
                {
                    // A custom user with no matching CustomUser row also falls through to the LDAP
                    // search.
                    var user = await _flowsterContext.CustomUser.FirstOrDefaultAsync(x => x.LogonName.ToLower() == samAccount.ToLower());

                    if (user != null)
                    {
                        return user.Email;
                    }
                }

                // Searches by sAMAccountName with the account name escaped for the filter.
                var filter = string.Format("(sAMAccountName={0})", EscapeLdapFilterValue(samAccount));
                var ADobject = await _settingsService.GetLDAPValue(domain);
                ADobject.Password = string.IsNullOrEmpty(ADobject.Password) ? "" : Helpers.Cryptography.Decrypt.WithAES(ADobject.Password, Globals.GetString(Globals.lsb));
                if (ADobject.IsMachineDomain == true)
                {
                    return "";
                }
                using (DirectoryEntry directoryEntry = _ldapConnectionService.GetDirectoryEntry(ADobject.LDAP, ADobject.Username, ADobject.Password, AuthenticationTypes.None).Result)
                {
                    using (DirectorySearcher search = new DirectorySearcher(directoryEntry, filter))
                    {
                        search.ReferralChasing = ReferralChasingOption.None;
                        // Unlike GetAccountForAddress, an unknown strategy here defaults to the
                        // mail attribute, not proxyAddresses.
                        var strategy = (await _settingsService.GetSettingValue(SettingEnum.email_system)).ToLower().Trim();
                        switch (strategy)
                        {
                            case "exchange":
                                {
                                    search.PropertiesToLoad.Add("proxyAddresses");
                                    // A search with no result leaves result null, and reading its
                                    // properties throws into the catch, which returns "".
                                    var result = search.FindOne();
                                    email = String.Empty;
                                    for (int counter = 0; counter < result.Properties["proxyAddresses"].Count; counter++)
                                    {
                                        // The comparison is case-sensitive, so only entries
                                        // containing uppercase "SMTP:" match. Lowercase "smtp:"
                                        // entries are skipped. The first uppercase entry wins.
                                        if (result.Properties["proxyAddresses"][counter].ToString().IndexOf("SMTP:", 0, StringComparison.CurrentCulture) != -1)
                                        {
                                            // Removes the five-character prefix. An entry "SMTP:"
                                            // followed by an address yields just the address. This
                                            // assumes the prefix sits at the start of the entry.
                                            email = result.Properties["proxyAddresses"][counter].ToString().Substring(5);
                                            break;
                                        }
                                    }
                                    break;
                                }
                            case "mail":
                                {
                                    search.PropertiesToLoad.Add("mail");
                                    var result = search.FindOne();
                                    email = String.Empty;
                                    // Takes only the first value. An empty attribute leaves email
                                    // as an empty string.
                                    if (result.Properties["mail"].Count > 0)
                                    {
                                        email += result.Properties["mail"][0]?.ToString();
                                    }
                                    break;
                                }
                            case "email":
                                {
                                    search.PropertiesToLoad.Add("email");
                                    var result = search.FindOne();
                                    email = String.Empty;
                                    if (result.Properties["email"].Count > 0)
                                    {
                                        email += result.Properties["email"][0]?.ToString();
                                    }
                                    break;
                                }
                            default:
                                {
                                    search.PropertiesToLoad.Add("mail");
                                    var result = search.FindOne();
                                    email = String.Empty;
                                    if (result.Properties["mail"].Count > 0)
                                    {
                                        email += result.Properties["mail"][0]?.ToString();
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("can't find email for account: " + samAccount, ex);
                return "";
            }

            return email;
        }

        private bool RedirectionCallback(string url)
        {
            return url.ToLower().StartsWith("https://");
        }

        /// <summary>
        /// Escapes filter-special characters as a backslash followed by two hex digits, so the
        /// value is matched literally. For example, a*b(c) becomes a\2ab\28c\29. Null and empty
        /// input are returned as they are.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var builder = new StringBuilder();
            foreach (var character in value)
            {
                switch (character)
                {
                    // The backslash is escaped too, so a literal backslash in the input cannot
                    // start an escape sequence of its own.
                    case '\\':
                        builder.Append("\\5c");
                        break;
                    case '*':
                        builder.Append("\\2a");
                        break;
                    case '(':
                        builder.Append("\\28");
                        break;
                    case ')':
                        builder.Append("\\29");
                        break;
                    case '\0':
                        builder.Append("\\00");
                        break;
                    default:
                        builder.Append(character);
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds a translated email for one user and sends it through SendMail. If no UserId is
        /// given, the user is looked up by identifier and domain. Exceptions raised during lookup
        /// or translation are logged and rethrown. Send failures come back as false from SendMail.
        /// </summary>
        public async Task<bool> SendMailWithTranslations(SendMailWithTranslationsModel model)
        {
            try
            {
                // A missing or zero UserId triggers the lookup. If no user is found, 0 is passed
                // to the translator.
                var userId = model.UserId ?? 0;
                if (userId == 0)
                {
                    // Matches identifier and domain case-insensitively, and only among group
                    // children whose type is User, LocalUser or ExternalUser.
                    var user = await _flowsterContext.GroupChild.FirstOrDefaultAsync(o => o.Identifier.ToLower() == model.UserIdentifier.ToLower()
                                                                                          && o.Domain.ToLower() == model.UserDomain.ToLower()
                                                                                          && (o.GroupChildType.Type == GroupChildTypeEnum.User.ToString() || o.GroupChildType.Type == GroupChildTypeEnum.LocalUser.ToString() || o.GroupChildType.Type == GroupChildTypeEnum.ExternalUser.ToString()));
                    if (user != null)
                    {
                        userId = user.Id;
                    }
                }

                var emailAddress = model.EmailAddress;
                var emailSubjectTranslated = await _languageManagementService.TranslateString(model.EmailSubject, userId, TranslateTypesEnum.Email);
                var emailSubject = emailSubjectTranslated;

                // The body is built as [translated "workflow" + name] + translated content + ". "
                // + extra content. With the name Invoice and the content approved, an identity
                // translation gives "workflow Invoice approved. ".
                String emailBody = "";
                if (!String.IsNullOrEmpty(model.EmailContent))
                {
                    // The workflow name is only included when EmailContent is present. With empty
                    // content, both the name and the content are left out.
                    if (!String.IsNullOrEmpty(model.WorkflowName))
                    {
                        emailBody = emailBody + await _languageManagementService.TranslateString("workflow", userId, TranslateTypesEnum.Email) + " " + model.WorkflowName + " ";
                    }

                    emailBody = emailBody + await _languageManagementService.TranslateString(model.EmailContent, userId, TranslateTypesEnum.Email) + ". ";
                }
                if (!String.IsNullOrEmpty(model.EmailExtraContent))
                {
                    // Extra content is appended untranslated, even when the translated part is
                    // empty.
                    emailBody += model.EmailExtraContent;
                }

                // The address from the model is passed unchanged, so an empty address makes
                // SendMail return false without sending.
                return await SendMail(emailAddress, emailSubject, emailBody);

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Email.SendMailWithTranslations", ex);
                throw ex;
            }
        }
    }
}
