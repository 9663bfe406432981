using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Text;
using System.Threading;
using RALVIDOR.Helpers.Cryptography;

namespace ActivityLibraries.Rest.Tests
{
    /// <summary>One request the local service received.</summary>
    internal sealed class Received
    {
        public string Method;
        public string Path;
        public string Query;
        public NameValueCollection Headers;
        public string Body;
    }

    /// <summary>
    /// An HTTP (or, given a certificate, HTTPS) service on a free port of 127.0.0.1 that keeps every
    /// request it receives and answers each with the status and body the test's handler gives for it.
    /// As a proxy it accepts each CONNECT and answers the HTTPS requests sent through the tunnel:
    /// for activities whose code fixes the service's host name.
    /// </summary>
    internal sealed class RestService : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        private readonly bool proxy;

        public RestService(Func<Received, Tuple<int, string>> answer, X509Certificate2 certificate = null, bool proxy = false)
        {
            this.proxy = proxy;
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Url = (certificate == null || proxy ? "http" : "https") + "://127.0.0.1:" + Port;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        // Each connection on its own thread: Mono's HttpWebRequest may send a further
                        // request on a tunnel it keeps open despite "Connection: close".
                        new Thread(() =>
                        {
                            try
                            {
                                Serve(client, answer, certificate);
                            }
                            catch (IOException)
                            {
                                // The client closed or gave up on the connection.
                            }
                            client.Close();
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (Exception)
                {
                    // The listener was stopped.
                }
            }) { IsBackground = true }.Start();
        }

        private void Serve(TcpClient client, Func<Received, Tuple<int, string>> answer, X509Certificate2 certificate)
        {
            Stream stream = client.GetStream();
            if (proxy)
            {
                while (ReadLine(stream).Length > 0)
                {
                    // The CONNECT line and its headers: any host is tunnelled to this service.
                }
                Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
            }
            if (certificate != null)
            {
                SslStream tls = new SslStream(stream);
                tls.AuthenticateAsServer(certificate);
                stream = tls;
            }
            while (true)
                Answer(stream, answer);
        }

        private void Answer(Stream stream, Func<Received, Tuple<int, string>> answer)
        {
            string[] line = ReadLine(stream).Split(' ');
            Uri url = new Uri("http://127.0.0.1" + line[1]);
            Received request = new Received { Method = line[0], Path = Uri.UnescapeDataString(url.AbsolutePath), Query = url.Query, Headers = new NameValueCollection() };
            for (string header = ReadLine(stream); header.Length > 0; header = ReadLine(stream))
            {
                int colon = header.IndexOf(':');
                request.Headers.Add(header.Substring(0, colon), header.Substring(colon + 1).Trim());
            }
            if (request.Headers["Expect"] == "100-continue")
            {
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            }
            byte[] body = new byte[int.Parse(request.Headers["Content-Length"] ?? "0")];
            for (int read = 0; read < body.Length;)
                read += stream.Read(body, read, body.Length - read);
            request.Body = Encoding.UTF8.GetString(body);
            lock (Requests)
                Requests.Add(request);
            Tuple<int, string> reply = answer(request);
            byte[] content = Encoding.UTF8.GetBytes(reply.Item2 ?? "");
            string challenge = reply.Item1 == 401 ? "WWW-Authenticate: Basic realm=\"local\"\r\n" : "";
            Write(stream, $"HTTP/1.1 {reply.Item1} Reply\r\n{challenge}Content-Type: application/json\r\nContent-Length: {content.Length}\r\nConnection: close\r\n\r\n");
            stream.Write(content, 0, content.Length);
            stream.Flush();
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int c = stream.ReadByte(); c != '\n'; c = stream.ReadByte())
            {
                if (c < 0)
                    throw new IOException("The connection closed.");
                if (c != '\r')
                    line.Append((char)c);
            }
            return line.ToString();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// A self-signed certificate for 127.0.0.1 and the host names given (made by openssl: Mono
        /// lacks CertificateRequest), trusted by this process's web requests. HttpClient (Mono's
        /// SocketsHttpHandler) trusts only its certificate stores: with storeRoot the certificate
        /// joins the user's trusted roots until RemoveTrust.
        /// </summary>
        private static readonly HashSet<string> Trusted = new HashSet<string>();

        public static X509Certificate2 TrustedCertificate(bool storeRoot = false, params string[] hostNames)
        {
            string folder = Path.Combine(Path.GetTempPath(), "rest-tls-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string names = string.Concat(hostNames.Select(h => ",DNS:" + h));
            OpenSsl(folder, "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=127.0.0.1 -addext subjectAltName=IP:127.0.0.1" + names);
            OpenSsl(folder, "pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -out cert.pfx -inkey key.pem -in cert.pem -passout pass:pw");
            X509Certificate2 certificate = new X509Certificate2(Path.Combine(folder, "cert.pfx"), "pw", X509KeyStorageFlags.Exportable);
            lock (Trusted)
                Trusted.Add(certificate.Thumbprint);
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => cert != null && Trusted.Contains(cert.GetCertHashString());
            if (storeRoot)
            {
                // Mono's TLS (btls) reads the user's trusted roots as PEM files named by subject hash.
                Directory.CreateDirectory(UserRoots);
                File.WriteAllText(Path.Combine(UserRoots, OpenSsl(folder, "x509 -in cert.pem -subject_hash -noout").Trim() + ".0"), File.ReadAllText(Path.Combine(folder, "cert.pem")));
            }
            Directory.Delete(folder, true);
            return certificate;
        }

        private static readonly string UserRoots = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", ".mono", "new-certs", "Trust");

        public static void RemoveTrust(X509Certificate2 certificate)
        {
            foreach (string file in Directory.GetFiles(UserRoots))
            {
                if (new X509Certificate2(file).Thumbprint == certificate.Thumbprint)
                    File.Delete(file);
            }
        }

        private static string OpenSsl(string folder, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("openssl", arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("openssl " + arguments + ": " + errors);
                return output;
            }
        }

        public int Port { get; private set; }

        /// <summary>The service's address, without a trailing slash.</summary>
        public string Url { get; private set; }

        public List<Received> Requests { get; } = new List<Received>();

        public Received Last
        {
            get { lock (Requests) return Requests[Requests.Count - 1]; }
        }

        public static Tuple<int, string> Reply(int status, string body)
        {
            return Tuple.Create(status, body);
        }

        /// <summary>A secret as the activities take it: TripleDES-encrypted with the placeholder key.</summary>
        public static string Secret(string plain, string keyText = "LSB_KEY_PLACEHOLDER")
        {
            SecureString key = new SecureString();
            foreach (char c in keyText)
                key.AppendChar(c);
            return Encrypt.TripleDES(plain, key);
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
