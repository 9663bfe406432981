// Stand-in for S22.Imap's ImapClient: connects (TLS when asked), reads the greeting and signs in
// with LOGIN; a NO/BAD answer is an InvalidCredentialsException.
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;

namespace S22.Imap
{
    public enum AuthMethod { Auto, Login, CramMd5, OAuth, OAuth2, NtlmOverSspi, Gssapi, ScramSha1, Srp }

    public class InvalidCredentialsException : Exception
    {
        public InvalidCredentialsException(string message) : base(message) { }
    }

    public class BadServerResponseException : Exception
    {
        public BadServerResponseException(string message) : base(message) { }
    }

    public class ImapClient : IDisposable
    {
        private readonly TcpClient _client;
        private readonly StreamReader _reader;
        private readonly Stream _stream;
        private int _tag;

        public bool Authed { get; private set; }

        public ImapClient(string hostname, int port = 143, bool ssl = false)
        {
            _client = new TcpClient(hostname, port);
            _stream = _client.GetStream();
            if (ssl)
            {
                var sslStream = new SslStream(_stream, false);
                sslStream.AuthenticateAsClient(hostname);
                _stream = sslStream;
            }
            _reader = new StreamReader(_stream, Encoding.ASCII);
            string greeting = _reader.ReadLine();
            if (greeting == null || !greeting.StartsWith("* OK", StringComparison.OrdinalIgnoreCase) && !greeting.StartsWith("* PREAUTH", StringComparison.OrdinalIgnoreCase))
                throw new BadServerResponseException(greeting);
        }

        public void Login(string username, string password, AuthMethod method)
        {
            string tag = "xm" + (++_tag).ToString("000");
            byte[] command = Encoding.UTF8.GetBytes(tag + " LOGIN " + Quote(username) + " " + Quote(password) + "\r\n");
            _stream.Write(command, 0, command.Length);
            _stream.Flush();
            string line;
            while ((line = _reader.ReadLine()) != null && !line.StartsWith(tag + " "))
            {
            }
            if (line == null || !line.Substring(tag.Length + 1).StartsWith("OK", StringComparison.OrdinalIgnoreCase))
                throw new InvalidCredentialsException(line);
            Authed = true;
        }

        private static string Quote(string value) => "\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";

        public void Dispose()
        {
            _stream.Dispose();
            _client.Close();
        }
    }
}
