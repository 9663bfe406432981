// Stand-in for ActiveUp.Net's IMAP4 client: connects (plain or over TLS), logs in with the IMAP
// LOGIN command and logs out, speaking the protocol over a TCP connection.
using System;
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
            reader = new StreamReader(stream, Encoding.ASCII);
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

        private static string Quote(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
