using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
        public System.Collections.Specialized.NameValueCollection Headers;
        public string Body;
    }

    /// <summary>
    /// An HTTP service on a free port of 127.0.0.1 that keeps every request it receives and answers
    /// each with the status and body the test's handler gives for it.
    /// </summary>
    internal sealed class RestService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public RestService(Func<Received, Tuple<int, string>> answer)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        Received request = new Received
                        {
                            Method = context.Request.HttpMethod,
                            Path = context.Request.Url.AbsolutePath,
                            Query = context.Request.Url.Query,
                            Headers = context.Request.Headers,
                        };
                        using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                            request.Body = reader.ReadToEnd();
                        lock (Requests)
                            Requests.Add(request);
                        Tuple<int, string> reply = answer(request);
                        byte[] bytes = Encoding.UTF8.GetBytes(reply.Item2 ?? "");
                        context.Response.StatusCode = reply.Item1;
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // The listener was stopped.
                }
            }) { IsBackground = true }.Start();
        }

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
        public static string Secret(string plain)
        {
            SecureString key = new SecureString();
            foreach (char c in "LSB_KEY_PLACEHOLDER")
                key.AppendChar(c);
            return Encrypt.TripleDES(plain, key);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
