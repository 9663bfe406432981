namespace RALVIDOR.Flowster.ActivityLibrary.Mail.Classes
{
    /// <summary>
    /// A mailbox connection kept as its settings (Connect To Mailbox with persistence on), so the
    /// workflow can be persisted; each activity opens and closes the real connection from it
    /// (Helper.PersistanceConnectionCheck / CloseConnection). The password is TripleDES-encrypted.
    /// </summary>
    public class PersistanceConnection
    {
        public enum MailProtocol
        {
            IMAP,
            Pop3
        }

        public MailProtocol Protocol { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public bool UseSSL { get; set; }
        public int ReceiveTimeout { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// An Exchange connection kept as its settings (Connect To Exchange Server with persistence on);
    /// HelperExchange.PersistanceConnectionCheck connects from it. The password is TripleDES-encrypted.
    /// </summary>
    public class PersistanceExchangeConnection
    {
        public string EmailAddress { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ServerName { get; set; }
        public string Url { get; set; }
        public string Version { get; set; }
    }
}
