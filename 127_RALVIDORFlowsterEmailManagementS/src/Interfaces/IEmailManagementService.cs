using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
namespace RALVIDOR.Flowster.EmailManagementService.Interfaces
{
    /// <summary>
    /// Contract for sending mail, mapping directory accounts to addresses and opening an inbox.
    /// SendMailSMTP and SendMailMAPI take every setting as a string, port and SSL included, so
    /// implementations must parse them.
    /// </summary>
    public interface IEmailManagementService
    {
        /// <summary>
        /// Send mail with provided sending options inside app settings
        /// </summary>
        Task<bool> SendMail(string address, string subject, string content);
        
        /// <summary>
        /// Send mail based on the provided mail delivery options
        /// </summary>
        Task<bool> SendMailWithTranslations(SendMailWithTranslationsModel model);

        /// <summary>
        /// Send email to the provided address using provided smtp settings
        /// </summary>
        Task<bool> SendMailSMTP(string address, string subject, string content, string email_ssl, string email_fromAddress, string email_host, string email_username, string email_password, string email_port);

        /// <summary>
        /// Send mail using MAPI as a delivery provider
        /// </summary>
        Task<bool> SendMailMAPI(string address, string subject, string content, string email_fromAddress, string email_ews_url, string email_username, string email_password, string email_exchange_version_send);

        /// <summary>
        /// Retrieve the account name based on the address
        /// </summary>
        Task<string> GetAccountForAddress(string email, string domain);

        /// <summary>
        /// Retrieve the address based on the username
        /// </summary>
        Task<string> GetEmailForAccount(string samAccount, string domain);

        /// <summary>
        /// Connect to the mailbox
        /// </summary>
        Task<bool> ConnectToInbox();
        /// <summary>
        /// IMAP counterpart of ConnectToInbox. It takes no arguments, so callers cannot pass the
        /// server or credentials.
        /// </summary>
        Task<bool> ConnectToInboxImap4();
    }
}
