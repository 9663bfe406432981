using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR;
using RALVIDOR.Helpers.Cryptography;

namespace ActivityLibraries.Directory.Tests
{
    /// <summary>
    /// The servers services-setup.sh starts on this machine; environment variables point the tests
    /// elsewhere.
    /// </summary>
    internal static class Servers
    {
        public static readonly string MailUser = Environment.GetEnvironmentVariable("FLOWSTER_TEST_MAIL_USER") ?? "flowster";
        public static readonly string MailPassword = Environment.GetEnvironmentVariable("FLOWSTER_TEST_MAIL_PASSWORD") ?? "flowster";
        public static readonly int ImapPort = int.Parse(Environment.GetEnvironmentVariable("FLOWSTER_TEST_IMAP_PORT") ?? "143");
        public static readonly int Pop3Port = int.Parse(Environment.GetEnvironmentVariable("FLOWSTER_TEST_POP3_PORT") ?? "110");
        public static readonly int LdapPort = int.Parse(Environment.GetEnvironmentVariable("FLOWSTER_TEST_LDAP_PORT") ?? "389");
        public static readonly string LdapBase = Environment.GetEnvironmentVariable("FLOWSTER_TEST_LDAP_BASE") ?? "dc=flowster,dc=test";
        public static readonly string LdapAdmin = Environment.GetEnvironmentVariable("FLOWSTER_TEST_LDAP_ADMIN") ?? "cn=admin,dc=flowster,dc=test";
        public static readonly string LdapPassword = Environment.GetEnvironmentVariable("FLOWSTER_TEST_LDAP_PASSWORD") ?? "flowster";

        /// <summary>A password as the designer stores it (TripleDES with the activities' key).</summary>
        public static string Encrypted(string password)
        {
            return Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));
        }

        public static string NewName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }
    }

    /// <summary>
    /// Plays an SMTP server on 127.0.0.1 for one message: accepts every command and keeps the
    /// envelope recipients and the DATA text.
    /// </summary>
    internal sealed class SmtpListener : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Task<string> session;

        public SmtpListener()
        {
            listener.Start();
            session = Task.Run(() => Serve());
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public List<string> Recipients { get; } = new List<string>();

        /// <summary>The message as received (headers and body), waiting for it to arrive.</summary>
        public string Message
        {
            get { return session.Wait(TimeSpan.FromSeconds(30)) ? session.Result : null; }
        }

        private string Serve()
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                var data = new StringBuilder();
                writer.WriteLine("220 localhost ESMTP");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "RCPT") Recipients.Add(line.Substring(line.IndexOf(':') + 1).Trim(' ', '<', '>'));
                    if (verb == "DATA")
                    {
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        while ((line = reader.ReadLine()) != null && line != ".") data.AppendLine(line);
                        writer.WriteLine("250 OK");
                    }
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        break;
                    }
                    else writer.WriteLine(verb == "EHLO" ? "250 localhost" : "250 OK");
                }
                return data.ToString();
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
