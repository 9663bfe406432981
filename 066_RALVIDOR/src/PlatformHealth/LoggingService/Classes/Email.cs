/*
 * Resolves users' mail addresses and account names from tenant records and Active Directory, and
 * sends notification mail through SmtpClient, PowerShell's Send-MailMessage or Exchange Web
 * Services. Both public sending methods funnel into sendMail, which reads its transport settings
 * from the SettingManagement built in the constructor. SendMailWithTranslations first picks the
 * recipient's language, translates the subject and body keys from an XML resource, then calls
 * sendMail. The two GetEmailForAccount overloads and GetAccountForAddress map between account
 * names and addresses: identity-provider domains return the input unchanged, custom and external
 * users are answered from the database, and other domains fall back to an LDAP search using
 * credentials decrypted from stored domain settings. Failures are logged through the injected
 * logging service and become false, null or empty results, except in SendMailWithTranslations,
 * which rethrows.
 */
#region Usings

using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Languages;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using PlatformHealth.LoggingService.Classes;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Xml.Linq;

#endregion

namespace PlatformHealth.LoggingService.Classes
{
    /// <summary>
    /// Each instance keeps its own translation cache in _wordDictionary. The cache fills on first
    /// use and lasts as long as the object, so one instance reuses loaded words across calls.
    /// </summary>
    public class Email
    {
        #region privates

        /// <summary>
        /// Tenant data context that the lookups here query directly: group children, custom users,
        /// AD domain rows and language selections.
        /// </summary>
        private FlowsterContext _flowsterContext;
        private FlowsterMasterContext _flowsterMaster;
        /// <summary>
        /// _database and _flowsterMaster are only handed on to SettingManagement in the
        /// constructor; no method here reads them directly.
        /// </summary>
        private Database _database;
        private readonly string _currentAppHash = Assembly.GetCallingAssembly().GetName().Name;
        /// <summary>
        /// Maps each translation key to its per-language words and is filled by ParseLanguageXML. A
        /// key already present is never replaced, so later edits to the XML file for a loaded key
        /// are not seen by this instance.
        /// </summary>
        private Dictionary<string, List<FlowsterLanguage>> _wordDictionary = new Dictionary<string, List<FlowsterLanguage>>();
        /// <summary>
        /// Logging target passed to every LogLine call here, built once per instance from the local
        /// IP and the name platformlogs.
        /// </summary>
        private RALVIDOR.Base.LoggingDetails log = new RALVIDOR.Base.LoggingDetails(RALVIDOR.Products.Network.GetLocalIp(), "platformlogs");

        #endregion


        public Email(RALVIDOR.Flowster.DAL.DtoLibrary.Contexts.FlowsterContext flowsterContext, RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database database,
                   RALVIDOR.Flowster.DAL.TenantLibrary.Contexts.FlowsterMasterContext flowsterMaster, ILoggingService loggingService)
        {
            _flowsterContext = flowsterContext;
            _database = database;
            _flowsterMaster = flowsterMaster;
            _loggingService = loggingService;
            // Must run after the assignments above, since it receives the fields rather than the
            // parameters; placed earlier, it would get nulls.
            _settingManagement = new SettingManagement(_flowsterContext, _database, _flowsterMaster, _loggingService);
        }

        #region Behavior

        public bool IsDebugModeActive { get; internal set; }
        public static List<string> ConnectionMethods { get; private set; }

        private ILoggingService _loggingService;
        private SettingManagement _settingManagement;

        #endregion

        /// <summary>
        /// Sends one HTML message to address and reports success as a bool. The email_type setting
        /// picks the transport: "0" means SMTP and "1" means Exchange Web Services; any other value
        /// sends nothing and still returns true. Every exception, including badly formatted
        /// settings and transport errors, is caught, logged and turned into false.
        /// </summary>
        public async Task<bool> sendMail(string address, string subject, string content)
        {
            try
            {

                // A null or empty recipient returns false before any setting is read; other
                // malformed addresses reach MailAddress or the transport, fail there and end in
                // the catch.
                if (string.IsNullOrEmpty(address))
                {
                    return false;
                }

                string email_send_type = _settingManagement.GetSettingValue(SETTING.email_type);

                // smtp
                if (email_send_type == "0")
                {

                    // bool.Parse accepts only true or false, in any letter case; any other stored
                    // value throws FormatException and the method returns false. The flag also
                    // selects the transport: false uses SmtpClient, true uses Send-MailMessage.
                    bool ssl = bool.Parse(_settingManagement.GetSettingValue(SETTING.email_ssl));

                    if (!ssl)
                    {
                        using (MailMessage mail = new MailMessage())
                        {

                            MailAddress to = new MailAddress(address);
                            mail.To.Add(to);

                            // A missing or malformed from-address setting throws in MailAddress,
                            // and the send is reported as false.
                            mail.From = new MailAddress(_settingManagement.GetSettingValue(SETTING.email_fromAddress));
                            mail.Subject = subject;

                            // UTF-8 for both subject and body keeps non-ASCII translated text
                            // intact.
                            mail.BodyEncoding = System.Text.Encoding.UTF8;
                            mail.SubjectEncoding = System.Text.Encoding.UTF8;
                            mail.IsBodyHtml = true;

                            string Body = content;

                            // The content goes out only as this text/html alternate view;
                            // mail.Body is never set, so the view carries the whole message.
                            AlternateView htmlView = AlternateView.CreateAlternateViewFromString(Body, null, "text/html");
                            mail.AlternateViews.Add(htmlView);

                            using (SmtpClient smtp = new SmtpClient())
                            {

                                smtp.Host = _settingManagement.GetSettingValue(SETTING.email_host);

                                string username = _settingManagement.GetSettingValue(SETTING.email_username);
                                // The stored password is AES-encrypted and is decrypted with the
                                // key string that Globals.GetString returns for Globals.lsb. Every
                                // stored password in this class is decrypted with that same key.
                                string password = Decrypt.WithAES(_settingManagement.GetSettingValue(SETTING.email_password),
                                     Globals.GetString(Globals.lsb));

                                smtp.Credentials = new NetworkCredential(username, password);
                                // The port setting must parse as an int; an empty or non-numeric
                                // value throws, and the send is reported as failed.
                                smtp.Port = int.Parse(_settingManagement.GetSettingValue(SETTING.email_port));
                                // This branch only runs when the ssl setting is false, so
                                // EnableSsl ends up false as well.
                                smtp.EnableSsl = bool.Parse(_settingManagement.GetSettingValue(SETTING.email_ssl));
                                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                                // Send is synchronous, so this branch blocks the calling thread
                                // until the server accepts or rejects the message.
                                smtp.Send(mail);
                            }
                        }
                    }
                    else
                    {
                        // The SSL path runs Send-MailMessage in a PowerShell runspace pool, which
                        // is opened here and disposed when the block ends.
                        using (var runSpace = RunspaceFactory.CreateRunspacePool())
                        {
                            // This callback is process-wide. It replaces the certificate check for
                            // every later HTTPS or SSL connection in the process and accepts a
                            // certificate only when the chain reports no policy errors.
                            ServicePointManager.ServerCertificateValidationCallback = (object s, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) => { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };
                            runSpace.Open();
                            // powershell
                            using (var powershell = PowerShell.Create())
                            {
                                powershell.RunspacePool = runSpace;

                                powershell.AddCommand("Send-MailMessage");

                                string host = _settingManagement.GetSettingValue(SETTING.email_host);
                                powershell.AddParameter("SmtpServer", host);
                                // UseSsl is a switch passed with no value, so in this branch it is
                                // always on.
                                powershell.AddParameter("UseSsl");

                                int port = int.Parse(_settingManagement.GetSettingValue(SETTING.email_port));
                                if (!string.IsNullOrWhiteSpace(port.ToString()))
                                {
                                    powershell.AddParameter("Port", port);
                                }

                                string from = _settingManagement.GetSettingValue(SETTING.email_fromAddress);
                                powershell.AddParameter("From", from);
                                powershell.AddParameter("To", address);

                                string username = _settingManagement.GetSettingValue(SETTING.email_username);
                                string password = Decrypt.WithAES(_settingManagement.GetSettingValue(SETTING.email_password),
                                     Globals.GetString(Globals.lsb));

                                // A blank username leaves out Credential entirely, so
                                // Send-MailMessage connects without explicit credentials.
                                if (!string.IsNullOrWhiteSpace(username))
                                {
                                    powershell.AddParameter("Credential", new PSCredential(username, ConvertToSecureString(password)));
                                }

                                powershell.AddParameter("Subject", subject);
                                powershell.AddParameter("BodyAsHtml", true);
                                powershell.AddParameter("Encoding", System.Text.Encoding.UTF8);

                                // Body is added only when content is non-blank.
                                if (!string.IsNullOrWhiteSpace(content))
                                {
                                    powershell.AddParameter("Body", content);
                                }

                                powershell.AddParameter("Priority", "Normal");

                                // Invoke does not throw for non-terminating cmdlet errors; those
                                // land in the Error stream, which is checked next.
                                powershell.Invoke();

                                // Check for errors in Powershell
                                if (powershell.HadErrors)
                                {
                                    // All error messages are concatenated with no separator into
                                    // one exception, which the outer catch logs before returning
                                    // false. For example, errors "A" and "B" give the message
                                    // "AB".
                                    if (powershell.Streams.Error.Count > 0)
                                    {
                                        string errMsg = "";
                                        foreach (var errItem in powershell.Streams.Error)
                                        {
                                            errMsg += errItem.Exception.Message;
                                        }
                                        throw new Exception(errMsg);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (email_send_type == "1")
                {
                    // exchange

                    /* MAPI/Exchange Send Emai */
                    ExchangeService service = new ExchangeService();

                    // All Exchange settings are read up front. The password is decrypted with the
                    // same key as on the SMTP paths.
                    string txtMAPIFromAddress = _settingManagement.GetSettingValue(SETTING.email_fromAddress);
                    string txtMAPIurl = _settingManagement.GetSettingValue(SETTING.email_ews_url);
                    string txtMAPIuser = _settingManagement.GetSettingValue(SETTING.email_username);
                    string txtMAPipass = Decrypt.WithAES(_settingManagement.GetSettingValue(SETTING.email_password),
                                    Globals.GetString(Globals.lsb));
                    string version = _settingManagement.GetSettingValue(SETTING.email_exchange_version_send);
                    // The version setting is compared in lower case, so Exchange2010_SP1 selects
                    // Exchange2010_SP1. An unknown spelling falls to the parameterless
                    // constructor. A null setting throws here and ends in the catch.
                    switch (version.ToLower())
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

                    // Explicit WebCredentials are used only when a username is set and the
                    // decrypted password is non-null; otherwise the process account's default
                    // credentials are sent.
                    if (txtMAPipass != null && !string.IsNullOrEmpty(txtMAPIuser))
                        service.Credentials = new WebCredentials(txtMAPIuser, txtMAPipass);
                    else
                        service.UseDefaultCredentials = true;

                    // SCP lookup affects only the AutodiscoverUrl call below. PreAuthenticate
                    // sends credentials with the first request instead of waiting for a challenge.
                    service.EnableScpLookup = true;
                    service.PreAuthenticate = true;

                    // The same process-wide certificate rule as in the PowerShell branch is set
                    // again here, because this path does not pass through that branch.
                    ServicePointManager.ServerCertificateValidationCallback = delegate(
                        object sender,
                        X509Certificate certificate,
                        X509Chain chain,
                        System.Net.Security.SslPolicyErrors sslPolicyErrors)
                    {
                        return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
                    };


                    // A configured EWS URL takes priority over autodiscover. Binding the Inbox
                    // makes a server call with the chosen credentials and waits on it with Result,
                    // so connection or login errors are thrown here, before the message is built.
                    if (!string.IsNullOrWhiteSpace(txtMAPIurl))
                    {
                        service.Url = new Uri(txtMAPIurl);
                        Folder inbox = Folder.Bind(service, WellKnownFolderName.Inbox).Result;

                    }
                    else
                    {
                        // Without a URL, autodiscover starts from the from-address and follows
                        // redirections only to https addresses, as RedirectionCallback decides. If
                        // both the URL and the from-address are blank, no URL is set and the send
                        // below fails into the catch.
                        if (!string.IsNullOrWhiteSpace(txtMAPIFromAddress))
                        {
                            service.AutodiscoverUrl(txtMAPIFromAddress, RedirectionCallback);
                            Folder inbox = Folder.Bind(service, WellKnownFolderName.Inbox).Result;

                        }
                    }

                    EmailMessage message = new EmailMessage(service);
                    message.Subject = subject;
                    message.ToRecipients.Add(address);
                    message.Body = content;

                    // SendAndSaveCopy sends the message and keeps a copy in the sending mailbox's
                    // Sent Items folder.
                    await message.SendAndSaveCopy();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Logs the exception message with a serialized copy of the exception, then reports
                // failure as false instead of rethrowing.
                await _loggingService.LogLine(log, "platform health", RALVIDOR.Base.LogTypeEnum.Error,
                     Environment.UserName, "SetSettingValue" + ex.Message, new RALVIDOR.Exceptions.SerializableException(ex));
                return false;
            }
        }

        private static bool RedirectionCallback(string url)
        {
            return url.ToLower().StartsWith("https://");
        }

        /// <summary>
        /// Copies a plain string into a SecureString one character at a time for the PowerShell
        /// credential. Blank or whitespace-only input returns null rather than an empty
        /// SecureString.
        /// </summary>
        public static SecureString ConvertToSecureString(string Source)
        {
            if (string.IsNullOrWhiteSpace(Source))
                return null;
            else
            {
                SecureString result = new SecureString();
                foreach (char c in Source.ToCharArray())
                    result.AppendChar(c);
                return result;
            }
        }

        /// <summary>
        /// Escapes LDAP filter metacharacters as a backslash plus two hex digits, so the value is
        /// matched literally inside the filter; for example, a*(b) becomes a\2a\28b\29. The
        /// backslash is replaced first, because replacing it later would re-escape the backslashes
        /// added by the other replacements. Null or empty input is returned as is.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        /// <summary>
        /// Maps an email address to a logon account name for the given domain. azure, google and
        /// openid return the address itself. custom returns the LogonName of a custom user whose
        /// address matches in any case, and otherwise falls through to the directory search. Other
        /// domains search Active Directory for a proxyAddresses entry SMTP:address and return its
        /// sAMAccountName. A machine domain returns an empty string; any failure, including no
        /// domain row or no search hit, is logged and returns null.
        /// </summary>
        public string GetAccountForAddress(string email, string domain, int tenantId)
        {
            if (domain.ToLower() == "azure")
            {
                return email;
            }

            if (domain.ToLower() == "custom")
            {
                CustomUser user = _flowsterContext.CustomUser.FirstOrDefault(x => x.Email.ToLower() == email.ToLower());

                if (user != null)
                {
                    return user.LogonName;
                }
            }

            if (domain.ToLower() == "google" || domain.ToLower() == "openid")
            {
                return email;
            }

            string account;
            // The filter is built before the try; escaping keeps characters such as * or
            // parentheses in the address from acting as filter syntax.
            string filter = string.Format("(proxyaddresses=SMTP:{0})", EscapeLdapFilterValue(email));

            string username = "";
            string password = "";
            string ldap = "";
            bool useSSL = false;

            try
            {
                AdDomains currentDomain = _flowsterContext.AdDomains.Where(d => d.Name.ToLower().Equals(domain.ToLower())).FirstOrDefault();

                // Machine domains are not searched. The empty string tells callers this case apart
                // from null, which means failure.
                if (currentDomain.IsMachineDomain.GetValueOrDefault()) return "";

                // Binds as Username@Name, built from the domain row, with the AES-decrypted
                // password.
                username = currentDomain.Username + "@" + currentDomain.Name;
                password = Decrypt.WithAES(currentDomain.Password, Globals.GetString(Globals.lsb));
                ldap = currentDomain.Ldap;
                useSSL = currentDomain.UseSsl.GetValueOrDefault();

                // With UseSsl the bind uses AuthenticationTypes.Secure; otherwise the
                // three-argument constructor's default authentication applies.
                using (DirectoryEntry root = useSSL ? new DirectoryEntry(ldap, username, password, AuthenticationTypes.Secure) : new DirectoryEntry(ldap, username, password))
                {
                    using (DirectorySearcher adSearch = new DirectorySearcher(root, filter, new string[] { "sAMAccountName", "displayName", "distinguishedName" }))
                    {
                        // Referrals are not chased, so only the directory at the configured LDAP
                        // path is searched.
                        adSearch.ReferralChasing = ReferralChasingOption.None;

                        SearchResult sr = adSearch.FindOne();

                        // Takes the first sAMAccountName value. A null result from FindOne, or an
                        // entry with no such value, throws and ends in the catch.
                        account = sr.Properties["sAMAccountName"][0] as string;

                        return account;
                    }
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogLine(log, "platform health", RALVIDOR.Base.LogTypeEnum.Error,
                                    Environment.UserName, "GetAccountForAddress" + ex.Message, new RALVIDOR.Exceptions.SerializableException(ex));

            }

            // Reached only through the catch; null means the lookup failed, unlike the empty
            // string returned for machine domains.
            return null;
        }



        /// <summary>
        /// Finds the email address for an account name, taking the domain from the group child
        /// whose Id is idGroupChild rather than from the account itself. azure, google and openid
        /// return samAccount unchanged. An external user matched by identifier returns that
        /// identifier, a custom user returns its stored email when its CustomUser row exists, and a
        /// machine domain returns an empty string. Otherwise the domain's LDAP settings drive a
        /// directory search by sAMAccountName. Errors are logged and leave the result empty.
        /// </summary>
        public async Task<string> GetEmailForAccount(string samAccount, int idGroupChild)
        {

            string mail = string.Empty;
            string domain = "";
            string username = "";
            string password = "";
            string ldap = "";
            bool useSSL = false;


            try
            {

                // When no group child has this id, the block is skipped and the search below runs
                // with the empty domain settings initialised above.
                GroupChild currentAssignedUserDomain = await _flowsterContext.GroupChild.Where(c => c.Id == idGroupChild).FirstOrDefaultAsync();


                if (currentAssignedUserDomain != null)
                {
                    domain = currentAssignedUserDomain.Domain;
                    if (domain.ToLower() == "azure")
                    {
                        return samAccount;
                    }

                    if (domain.ToLower() == "google" || domain.ToLower() == "openid")
                    {
                        return samAccount;
                    }

                    // This match uses the identifier alone, in any case and across all domains, so
                    // the first group child with that identifier decides the external and custom
                    // checks.
                    GroupChild dbUser = await _flowsterContext.GroupChild.FirstOrDefaultAsync(x => x.Identifier.ToLower() == samAccount.ToLower());

                    if (dbUser != null && dbUser.IsExternalUser.GetValueOrDefault())
                    {
                        return dbUser.Identifier;
                    }

                    // A custom user without a matching CustomUser row falls through to the
                    // directory search.
                    if (dbUser != null && dbUser.IsCustomUser.GetValueOrDefault())
                    {
                        CustomUser customUser = await _flowsterContext.CustomUser.FirstOrDefaultAsync(x => x.LogonName.ToLower() == samAccount.ToLower());

                        if (customUser != null)
                        {
                            return customUser.Email;
                        }
                    }

                    // AsNoTracking loads the domain row read-only. If no row has this name, the
                    // dereference on the next line throws and the catch leaves the result empty.
                    AdDomains currentDomain = await _flowsterContext.AdDomains.AsNoTracking().Where(d => d.Name.ToLower().Equals(domain.ToLower())).FirstOrDefaultAsync();

                    if (currentDomain.IsMachineDomain.GetValueOrDefault()) return "";

                    username = currentDomain.Username + "@" + currentDomain.Name;
                    password = Decrypt.WithAES(currentDomain.Password, Globals.GetString(Globals.lsb));
                    ldap = currentDomain.Ldap;
                    useSSL = currentDomain.UseSsl.GetValueOrDefault();
                }

                string filter = string.Format("(sAMAccountName={0})", EscapeLdapFilterValue(samAccount));

                using (DirectoryEntry root = useSSL ? new DirectoryEntry(ldap, username, password, AuthenticationTypes.Secure) : new DirectoryEntry(ldap, username, password))
                {
                    using (DirectorySearcher adSearch = new DirectorySearcher(root, filter))
                    {
                        adSearch.ReferralChasing = ReferralChasingOption.None;

                        // The email_system setting is lower-cased and trimmed before it picks the
                        // attribute, so " Exchange " selects proxyAddresses; mail and email select
                        // those attributes, and any other value reads mail. A null setting throws
                        // and leaves the result empty.
                        string emailField = _settingManagement.GetSettingValue(SETTING.email_system);
                        emailField = emailField.ToLower();
                        emailField = emailField.Trim();

                        switch (emailField)
                        {

                            case "exchange":

                                adSearch.PropertiesToLoad.Add("proxyAddresses");

                                // FindOne returns null when no entry matches, which throws on the
                                // next line and ends in the catch with an empty result.
                                SearchResult sr = adSearch.FindOne();

                                mail = string.Empty;
                                for (int i = 0; i < sr.Properties["proxyAddresses"].Count; i++)
                                {
                                    // The culture-sensitive IndexOf is case-sensitive, so only
                                    // entries containing uppercase SMTP: match, and the first
                                    // match wins. Substring(5) drops the first five characters,
                                    // which are the SMTP: prefix when it opens the entry. If
                                    // nothing matches, mail stays empty.
                                    if (sr.Properties["proxyAddresses"][i].ToString().IndexOf("SMTP:", 0, StringComparison.CurrentCulture) != -1)
                                    {
                                        mail = sr.Properties["proxyAddresses"][i].ToString().Substring(5);
                                        break;
                                    }
                                }
                                break;

                            case "mail":

                                adSearch.PropertiesToLoad.Add("mail");

                                sr = adSearch.FindOne();

                                mail = string.Empty;
                                // Only the first mail value is taken; the null-conditional keeps a
                                // null value from throwing and leaves mail empty.
                                if (sr.Properties["mail"].Count > 0)
                                {
                                    mail += sr.Properties["mail"][0]?.ToString();
                                }
                                break;

                            case "email":

                                adSearch.PropertiesToLoad.Add("email");

                                sr = adSearch.FindOne();

                                mail = string.Empty;
                                if (sr.Properties["email"].Count > 0)
                                {
                                    mail += sr.Properties["email"][0]?.ToString();
                                }

                                break;
                            // The default case repeats the mail case, so unrecognised settings
                            // behave like mail.
                            default:

                                adSearch.PropertiesToLoad.Add("mail");

                                sr = adSearch.FindOne();

                                mail = string.Empty;
                                if (sr.Properties["mail"].Count > 0)
                                {
                                    mail += sr.Properties["mail"][0]?.ToString();
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogLine(log, "platform health", RALVIDOR.Base.LogTypeEnum.Error,
                                    Environment.UserName, "GetEmailForAccount" + e.Message, new RALVIDOR.Exceptions.SerializableException(e));
            }
            // The empty string stands both for no address found and for any logged failure;
            // callers cannot tell these apart from the value alone.
            return mail;
        }



        /// <summary>
        /// Performs the same lookup as the overload above, but the domain comes from the caller and
        /// the LDAP settings from SettingManagement.GetLDAPValue. The azure, google and openid
        /// checks run before the try, so a null domain throws to the caller instead of being
        /// logged. Unlike the other overload, the bind uses the stored Username as is, without
        /// appending @ and the domain name.
        /// </summary>
        public async Task<string> GetEmailForAccount(string samAccount, string domain)
        {

            string mail = string.Empty;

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

                // Matched by identifier alone, as in the other overload. An external user returns
                // its identifier; a custom user returns its CustomUser email if that row exists,
                // and otherwise continues to the directory search.
                GroupChild dbUser = await _flowsterContext.GroupChild.FirstOrDefaultAsync(x => x.Identifier.ToLower() == samAccount.ToLower());

                if (dbUser != null && dbUser.IsExternalUser.GetValueOrDefault())
                {
                    return dbUser.Identifier;
                }


                if (dbUser != null && dbUser.IsCustomUser.GetValueOrDefault())
                {
                    CustomUser customUser = await _flowsterContext.CustomUser.FirstOrDefaultAsync(x => x.LogonName.ToLower() == samAccount.ToLower());

                    if (customUser != null)
                    {
                        return customUser.Email;
                    }
                }


                string filter = string.Format("(sAMAccountName={0})", EscapeLdapFilterValue(samAccount));

                AdDomains currentAD = await _settingManagement.GetLDAPValue(domain);

                // A null result from GetLDAPValue throws here and is logged, leaving the result
                // empty; a machine domain returns an empty string directly.
                if (currentAD.IsMachineDomain.GetValueOrDefault()) return "";

                try
                {
                    // An empty stored password becomes an empty string. A decrypt failure is
                    // swallowed and leaves the stored value in Password, so the bind then uses it
                    // unchanged. The decrypted value is written back onto the object that
                    // GetLDAPValue returned.
                    currentAD.Password = string.IsNullOrEmpty(currentAD.Password) ? "" : Decrypt.WithAES(currentAD.Password, Globals.GetString(Globals.lsb));
                }
                catch { }

                using (DirectoryEntry root =
                    currentAD.UseSsl.GetValueOrDefault()
                        ? new DirectoryEntry(currentAD.Ldap, currentAD.Username, currentAD.Password, AuthenticationTypes.Secure)
                        : new DirectoryEntry(currentAD.Ldap, currentAD.Username, currentAD.Password)
                    )
                {
                    using (DirectorySearcher adSearch = new DirectorySearcher(root, filter))
                    {
                        adSearch.ReferralChasing = ReferralChasingOption.None;

                        // Uses the same attribute choice as the other overload: exchange reads the
                        // first uppercase SMTP: proxy address, mail and email read those
                        // attributes, and anything else reads mail.
                        string emailField = _settingManagement.GetSettingValue(SETTING.email_system);
                        emailField = emailField.ToLower();
                        emailField = emailField.Trim();

                        switch (emailField)
                        {

                            case "exchange":

                                adSearch.PropertiesToLoad.Add("proxyAddresses");

                                SearchResult sr = adSearch.FindOne();

                                mail = string.Empty;
                                for (int i = 0; i < sr.Properties["proxyAddresses"].Count; i++)
                                {
                                    if (sr.Properties["proxyAddresses"][i].ToString().IndexOf("SMTP:", 0, StringComparison.CurrentCulture) != -1)
                                    {
                                        mail = sr.Properties["proxyAddresses"][i].ToString().Substring(5);
                                        break;
                                    }
                                }

                                break;

                            case "mail":

                                adSearch.PropertiesToLoad.Add("mail");

                                sr = adSearch.FindOne();

                                mail = string.Empty;
                                if (sr.Properties["mail"].Count > 0)
                                {
                                    mail += sr.Properties["mail"][0]?.ToString();
                                }
                                break;

                            case "email":

                                adSearch.PropertiesToLoad.Add("email");

                                sr = adSearch.FindOne();

                                mail = string.Empty;
                                if (sr.Properties["email"].Count > 0)
                                {
                                    mail += sr.Properties["email"][0]?.ToString();
                                }

                                break;
                            default:

                                adSearch.PropertiesToLoad.Add("mail");

                                sr = adSearch.FindOne();

                                mail = string.Empty;
                                if (sr.Properties["mail"].Count > 0)
                                {
                                    mail += sr.Properties["mail"][0]?.ToString();
                                }
                                break;
                        }


                    }
                }
            }
            catch (Exception e)
            {
                _loggingService.LogLine(log, "platform health", RALVIDOR.Base.LogTypeEnum.Error,
                                     Environment.UserName, "GetEmailForAccount" + e.Message, new RALVIDOR.Exceptions.SerializableException(e));

            }
            return mail;
        }

        /// <summary>
        /// Builds and sends a translated notification. The subject key is translated, and the body
        /// joins the translated word workflow with the workflow name, then the translated content
        /// key followed by a period, then the extra content untranslated. For example, WorkflowName
        /// Invoice, EmailContent task_assigned with no XML entry, and extra text X give "Workflow
        /// Invoice Task Assigned. X". Send failures come back as false from sendMail; exceptions
        /// from the lookup or translation are logged and rethrown.
        /// </summary>
        public async Task<bool> SendMailWithTranslations(SendMailWithTranslationsModel model)
        {
            try
            {

                // A missing or zero UserId triggers a lookup by identifier and domain among user
                // group children (User, LocalUser, ExternalUser, as 127 looks them up). If none matches,
                // translation runs with id 0.
                int userId = model.UserId.GetValueOrDefault(0);

                if (userId == 0)
                {
                    GroupChild user = await _flowsterContext.GroupChild.FirstOrDefaultAsync(o => o.Identifier.ToLower() == model.UserIdentifier.ToLower() && o.Domain.ToLower() == model.UserDomain.ToLower() && (o.GroupChildType.Type == GroupChildTypeEnum.User.ToString() || o.GroupChildType.Type == GroupChildTypeEnum.LocalUser.ToString() || o.GroupChildType.Type == GroupChildTypeEnum.ExternalUser.ToString()));

                    if (user != null)
                        userId = user.Id;
                }

                string address = model.EmailAddress;

                // The user id picks the language; an id with no language selection gets the
                // default language.
                string subject = await TranslateString(model.EmailSubject, userId);

                string content = "";

                if (!string.IsNullOrEmpty(model.WorkflowName))
                {
                    content += await TranslateString("workflow", userId) + " " + model.WorkflowName + " ";
                }

                if (!string.IsNullOrEmpty(model.EmailContent))
                {
                    content += await TranslateString(model.EmailContent, userId) + ". ";
                }

                if (!string.IsNullOrEmpty(model.EmailExtraContent))
                {
                    content += model.EmailExtraContent;
                }

                return await sendMail(address, subject, content);
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", RALVIDOR.Base.LogTypeEnum.Error,
                                                    Environment.UserName, "SendMailWithTranslations", new RALVIDOR.Exceptions.SerializableException(ex));
                throw;
            }
        }


        /// <summary>
        /// Returns the XML translation of name in the user's language. When there is none, or
        /// anything in the lookup throws, it returns a readable form of the key: the key is split
        /// on underscores, each part is cased according to typeLanguage, and the parts are joined
        /// with spaces. For example, email_subject gives Email Subject with UpperFirstLetters,
        /// EMAIL SUBJECT with UpperAllLetters, Email subject with OnlyFirst, and email subject
        /// otherwise.
        /// </summary>
        private async Task<string> TranslateString(string name, int userId, TranslateTypesEnum typeLanguage = TranslateTypesEnum.UpperFirstLetters)
        {
            try
            {

                string languageShortName = await GetUserLanguageShortName(userId);

                // The XML file is read on every call, but ParseLanguageXML skips keys already
                // cached, so repeated calls add no duplicates.
                await ParseLanguageXML(await GetTranslationFilePath());

                if (_wordDictionary.ContainsKey(name))
                {
                    // Keys are matched exactly, including case. The language is matched against
                    // each child element's name, which must equal the short name, such as en.
                    FlowsterLanguage wordFound = _wordDictionary[name].FirstOrDefault(a => a.Type == languageShortName);

                    if (wordFound != null)
                    {
                        return wordFound.Word;
                    }
                }


            }
            catch
            {

            }


            // The fallback runs after the try, so it also covers a missing file or a language
            // without a word; an empty name yields an empty string.
            string[] values = name.Split('_');

            List<string> words = new List<string>();

            bool firstWord = false;

            foreach (string value in values)
            {
                if (typeLanguage == TranslateTypesEnum.UpperFirstLetters)
                {
                    words.Add(await UppercaseFirst(value));
                }
                else if (typeLanguage == TranslateTypesEnum.UpperAllLetters)
                {
                    words.Add(value.ToUpper());
                }
                else if (typeLanguage == TranslateTypesEnum.OnlyFirst)
                {
                    if (!firstWord)
                    {
                        firstWord = true;
                        words.Add(await UppercaseFirst(value));
                    }
                    else
                    {
                        words.Add(value);
                    }
                }
                else
                    words.Add(value);
            }
            return string.Join(" ", words.ToArray());
        }

        /// <summary>
        /// Returns the part of the user's selected language name before the first hyphen, so de-DE
        /// gives de. A user with no selection row gets the default language.
        /// </summary>
        private async Task<string> GetUserLanguageShortName(int userId)
        {
            UserLanguage userSelection = await _flowsterContext.UserLanguages
               .Include(o => o.Language)
               .FirstOrDefaultAsync(o => o.GroupChildId == userId);

            if (userSelection == null)
            {
                return await GetDefaultLanguageShortName();
            }
            else return userSelection.Language.ShortName.Split('-')[0];
        }

        /// <summary>
        /// Uses the language flagged IsDefault, cut at the first hyphen like user languages, and
        /// falls back to en when no language is flagged.
        /// </summary>
        private async Task<string> GetDefaultLanguageShortName()
        {
            Language defaultLanguage = await _flowsterContext.Languages.FirstOrDefaultAsync(o => o.IsDefault == true);

            if (defaultLanguage != null)
            {
                return defaultLanguage.ShortName.Split('-')[0];
            }
            else return "en";
        }


        /// <summary>
        /// Locates platformHealth_language.xml in a Resources folder beside the executing
        /// assembly's file, whose path comes from its CodeBase URI converted to a local path.
        /// Nothing here checks that the file exists; ParseLanguageXML does.
        /// </summary>
        private async Task<string> GetTranslationFilePath()
        {

            string filePath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;

            string installPath = new DirectoryInfo(Path.GetDirectoryName(filePath)).FullName;

            string resourcePath = Path.Combine(installPath, "Resources");

            string xmlLanguageFile = Path.Combine(resourcePath, "platformHealth_language.xml");

            return xmlLanguageFile;
        }



        /// <summary>
        /// Expects a root element whose children named word each carry the key as their first
        /// attribute, plus one child element per language, named by the short language code,
        /// holding the translated text. Words with no usable first attribute, no child elements or
        /// an already cached key are skipped. A missing file leaves the cache unchanged, while
        /// malformed XML throws to TranslateString, which then falls back to the key.
        /// </summary>
        private async System.Threading.Tasks.Task ParseLanguageXML(string xmlPath)
        {
            if (File.Exists(xmlPath))
            {
                XElement element = XElement.Load(xmlPath);

                IEnumerable<XElement> words = element.Elements().Where(a => a.Name == "word");

                foreach (XElement word in words)
                {
                    if (word.FirstAttribute != null && !string.IsNullOrEmpty(word.FirstAttribute.Value))
                    {
                        if (!_wordDictionary.ContainsKey(word.FirstAttribute.Value))
                        {
                            List<FlowsterLanguage> wordList = word.Elements().Select(a => new FlowsterLanguage()
                            {
                                Type = a.Name.LocalName,
                                Word = a.Value
                            }
                            ).ToList();

                            if (wordList != null && wordList.Count > 0)
                            {
                                _wordDictionary.Add(word.FirstAttribute.Value, wordList);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Uppercases only the first character and leaves the rest untouched: eMAIL becomes EMAIL
        /// and workflow becomes Workflow. Null or empty input returns an empty string.
        /// </summary>
        private async Task<string> UppercaseFirst(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            return char.ToUpper(s[0]) + s.Substring(1);
        }
    }
}
