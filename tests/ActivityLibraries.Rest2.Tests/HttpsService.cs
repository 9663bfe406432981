using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace ActivityLibraries.Rest2.Tests
{
    /// <summary>
    /// The same service over HTTPS on 127.0.0.1 (a self-signed certificate made with openssl), for
    /// clients that fix the scheme. Requests without credentials get the Basic challenge, as a
    /// service asking for Basic authentication answers.
    /// </summary>
    internal sealed class HttpsService : Service
    {
        private static X509Certificate2 certificate;
        private readonly TcpListener tcp;

        public HttpsService() : base(false)
        {
            tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            Url = "https://127.0.0.1:" + Port + "/";
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }

        private static X509Certificate2 Certificate()
        {
            if (certificate == null)
            {
                string dir = Path.Combine(Path.GetTempPath(), "rest2tls" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                Run("req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=127.0.0.1 -keyout key.pem -out cert.pem", dir);
                Run("pkcs12 -export -in cert.pem -inkey key.pem -out cert.pfx -passout pass:test -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1", dir);
                certificate = new X509Certificate2(Path.Combine(dir, "cert.pfx"), "test");
            }
            return certificate;
        }

        private static void Run(string arguments, string dir)
        {
            var process = Process.Start(new ProcessStartInfo("openssl", arguments) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true });
            process.StandardError.ReadToEnd();
            process.WaitForExit();
        }

        private void Accept()
        {
            try
            {
                var cert = Certificate();
                while (true)
                {
                    TcpClient client = tcp.AcceptTcpClient();
                    new Thread(() => Talk(client, cert)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private void Talk(TcpClient client, X509Certificate2 cert)
        {
            try
            {
                using (client)
                using (var ssl = new SslStream(client.GetStream()))
                {
                    ssl.AuthenticateAsServer(cert, false, System.Security.Authentication.SslProtocols.Tls12, false);
                    while (true)
                    {
                        string head = ReadHead(ssl);
                        if (head == null)
                            return;
                        string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                        string[] first = lines[0].Split(' ');
                        var request = new Received { Method = first[0], Headers = new System.Collections.Specialized.NameValueCollection() };
                        int q = first[1].IndexOf('?');
                        request.Path = q < 0 ? first[1] : first[1].Substring(0, q);
                        request.Query = q < 0 ? "" : first[1].Substring(q);
                        foreach (string line in lines)
                        {
                            int colon = line.IndexOf(':');
                            if (colon > 0)
                                request.Headers.Add(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
                        }
                        byte[] body = new byte[int.Parse(request.Headers["Content-Length"] ?? "0")];
                        for (int read = 0; read < body.Length;)
                            read += ssl.Read(body, read, body.Length - read);
                        request.Body = Encoding.UTF8.GetString(body);

                        Tuple<int, string> reply = request.Headers["Authorization"] == null
                            ? Tuple.Create(401, "")
                            : Answer(request);
                        byte[] bytes = Encoding.UTF8.GetBytes(reply.Item2);
                        string response = "HTTP/1.1 " + reply.Item1 + " X\r\nContent-Type: application/json\r\nContent-Length: " + bytes.Length + "\r\n"
                            + (reply.Item1 == 401 ? "WWW-Authenticate: Basic realm=\"test\"\r\n" : "") + "\r\n";
                        byte[] headBytes = Encoding.ASCII.GetBytes(response);
                        ssl.Write(headBytes, 0, headBytes.Length);
                        ssl.Write(bytes, 0, bytes.Length);
                        ssl.Flush();
                    }
                }
            }
            catch (Exception)
            {
                // The client went away.
            }
        }

        private static string ReadHead(Stream stream)
        {
            var head = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                head.Append((char)b);
                if (head.Length >= 4 && head.ToString(head.Length - 4, 4) == "\r\n\r\n")
                    return head.ToString(0, head.Length - 4);
            }
            return null;
        }

        public override void Dispose()
        {
            tcp.Stop();
        }
    }
}
