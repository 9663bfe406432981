// Stand-in for ActiveUp.Net's IMAP4 client: connects (plain or over TLS), logs in with the IMAP
// LOGIN command, lists and selects mailboxes, searches, fetches and parses messages (MimeKit),
// removes flags and logs out, speaking the protocol over a TCP connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;
using ActiveUp.Net.Security;

namespace ActiveUp.Net.Security
{
    /// <summary>How a TLS connection is made: the server name, the protocols and the certificate check.</summary>
    public class SslHandShake
    {
        public SslHandShake(string hostName, SslProtocols sslProtocol, RemoteCertificateValidationCallback serverCallback)
        {
            HostName = hostName;
            SslProtocol = sslProtocol;
            ServerCallback = serverCallback;
        }

        public string HostName { get; private set; }
        public SslProtocols SslProtocol { get; private set; }
        public RemoteCertificateValidationCallback ServerCallback { get; private set; }
    }
}

namespace ActiveUp.Net.Mail
{
    public class Imap4Client
    {
        private TcpClient client;
        private Stream stream;
        private StreamReader reader;
        private int tag;

        /// <summary>Milliseconds to wait for a server reply.</summary>
        public int ReceiveTimeout { get; set; } = 100000;

        public string Connect(string host, int port)
        {
            Open(host, port);
            stream = client.GetStream();
            return ReadGreeting();
        }

        public string ConnectSsl(string host, int port, SslHandShake sslHandShake)
        {
            Open(host, port);
            var ssl = new SslStream(client.GetStream(), false, sslHandShake.ServerCallback);
            ssl.AuthenticateAsClient(sslHandShake.HostName, null, sslHandShake.SslProtocol, false);
            stream = ssl;
            return ReadGreeting();
        }

        public string Login(string username, string password)
        {
            return Command("LOGIN " + Quote(username) + " " + Quote(password));
        }

        /// <summary>Every mailbox on the server (LIST "" "*").</summary>
        public MailboxCollection AllMailboxes
        {
            get
            {
                var mailboxes = new MailboxCollection();
                foreach (string line in Command("LIST \"\" \"*\"").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!line.StartsWith("* LIST ", StringComparison.OrdinalIgnoreCase)) continue;
                    // * LIST (\flags) "delimiter" name
                    string rest = line.Substring(line.IndexOf(')') + 1).Trim();
                    rest = rest.StartsWith("NIL", StringComparison.OrdinalIgnoreCase) ? rest.Substring(3).Trim() : rest.Substring(rest.IndexOf('"', 1) + 1).Trim();
                    mailboxes.Add(new Mailbox(this, Unquote(rest)));
                }
                return mailboxes;
            }
        }

        public Mailbox SelectMailbox(string mailboxName)
        {
            Command("SELECT " + Quote(mailboxName));
            return new Mailbox(this, mailboxName);
        }

        /// <summary>The message numbers a SEARCH with these criteria returns.</summary>
        internal int[] Search(string criteria)
        {
            var numbers = new List<int>();
            foreach (string line in Command("SEARCH " + criteria).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!line.StartsWith("* SEARCH", StringComparison.OrdinalIgnoreCase)) continue;
                foreach (string number in line.Substring(8).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    numbers.Add(int.Parse(number));
            }
            return numbers.ToArray();
        }

        /// <summary>The whole message (FETCH n BODY[], which marks it seen).</summary>
        internal Message Fetch(int number)
        {
            string reply = Command("FETCH " + number + " BODY[]");
            int open = reply.IndexOf('{');
            int close = reply.IndexOf('}', open);
            int length = int.Parse(reply.Substring(open + 1, close - open - 1));
            int start = reply.IndexOf('\n', close) + 1;
            byte[] raw = Latin1.GetBytes(reply.Substring(start, length));
            return new Message(MimeKit.MimeMessage.Load(new MemoryStream(raw)));
        }

        internal void RemoveFlags(int number, FlagCollection flags)
        {
            var names = new List<string>();
            foreach (Flag flag in flags) names.Add("\\" + flag.Name);
            Command("STORE " + number + " -FLAGS (" + string.Join(" ", names) + ")");
        }

        public string Disconnect()
        {
            string reply = string.Empty;
            try
            {
                if (stream != null) reply = Command("LOGOUT");
            }
            finally
            {
                if (client != null) client.Close();
                client = null;
                stream = null;
            }
            return reply;
        }

        private void Open(string host, int port)
        {
            client = new TcpClient { ReceiveTimeout = ReceiveTimeout, SendTimeout = ReceiveTimeout };
            client.Connect(host, port);
        }

        private string ReadGreeting()
        {
            reader = new StreamReader(stream, Latin1);
            string greeting = reader.ReadLine();
            if (greeting == null || !greeting.StartsWith("* OK", StringComparison.OrdinalIgnoreCase) && !greeting.StartsWith("* PREAUTH", StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("The IMAP4 server did not greet: " + greeting);
            }
            return greeting;
        }

        /// <summary>Sends one tagged command and returns the server's lines up to its tagged reply; a NO or BAD reply throws.</summary>
        private string Command(string command)
        {
            if (stream == null) throw new InvalidOperationException("Not connected.");
            string commandTag = "a" + (++tag);
            byte[] bytes = Encoding.ASCII.GetBytes(commandTag + " " + command + "\r\n");
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
            var reply = new StringBuilder();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                reply.AppendLine(line);
                if (line.EndsWith("}", StringComparison.Ordinal) && line.LastIndexOf('{') >= 0)
                {
                    // A literal: exactly that many octets follow, then the rest of the response.
                    int count = int.Parse(line.Substring(line.LastIndexOf('{') + 1).TrimEnd('}'));
                    char[] literal = new char[count];
                    int read = 0;
                    while (read < count)
                    {
                        int n = reader.Read(literal, read, count - read);
                        if (n <= 0) throw new IOException("The IMAP4 server closed the connection.");
                        read += n;
                    }
                    reply.Append(literal);
                    continue;
                }
                if (line.StartsWith(commandTag + " ", StringComparison.Ordinal))
                {
                    if (!line.Substring(commandTag.Length + 1).StartsWith("OK", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("The IMAP4 server refused " + command.Split(' ')[0] + ": " + line);
                    }
                    return reply.ToString();
                }
            }
            throw new IOException("The IMAP4 server closed the connection.");
        }

        /// <summary>Octets as characters one to one, so literals keep their length and bytes.</summary>
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private static string Unquote(string value)
        {
            return value.Length > 1 && value[0] == '"' ? value.Substring(1, value.Length - 2).Replace("\\\"", "\"").Replace("\\\\", "\\") : value;
        }

        private static string Quote(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
