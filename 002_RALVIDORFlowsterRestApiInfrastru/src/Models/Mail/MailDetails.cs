/*
 * Bundles a mail host, an optional port, a sender, credentials, a recipient address, a subject and
 * a body. All of them are set in one call through a constructor that takes the eight values in
 * that order.
 */
using System.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail
{
    public class MailDetails
    {
        public string Host { get; set; }
        public int? Port { get; set; }
        public string From { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Address { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }

        /// <summary>
        /// Stores each argument unchanged and without checks; the properties stay settable
        /// afterwards.
        /// </summary>
        public MailDetails(string host, int? port, string from, string username, string password, string address, string subject, string content)
        {
            Host = host;
            Port = port;
            From = from;
            Username = username;
            Password = password;
            Address = address;
            Subject = subject;
            Content = content;
        }
    }
}
