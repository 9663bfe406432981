using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using RALVIDOR.Helpers.Cryptography;

namespace ActivityLibraries.Rest2.Tests
{
    /// <summary>A request the service received.</summary>
    internal sealed class Received
    {
        public string Method;
        public string Path;
        public string Query;
        public string Body;
        public System.Collections.Specialized.NameValueCollection Headers;
    }

    /// <summary>
    /// An HTTP service on a free port of 127.0.0.1 that keeps the requests it receives and answers
    /// each with the reply set for "METHOD text" whose text the path and query (or SOAP action)
    /// hold (the longest such text), else 404.
    /// </summary>
    internal class Service : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Tuple<int, string>> replies = new Dictionary<string, Tuple<int, string>>();

        public Service() : this(true)
        {
        }

        protected Service(bool listen)
        {
            if (!listen)
                return;
            Url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; protected set; }

        public List<Received> Requests { get; } = new List<Received>();

        public Service On(string methodAndPath, int status, string body)
        {
            replies[methodAndPath] = Tuple.Create(status, body);
            return this;
        }

        public Received Last(string method)
        {
            lock (Requests)
                return Requests.FindLast(r => r.Method == method);
        }

        /// <summary>Keeps the request and picks its reply.</summary>
        protected Tuple<int, string> Answer(Received request)
        {
            lock (Requests)
                Requests.Add(request);
            Tuple<int, string> reply = Tuple.Create(404, "{\"message\":\"Not Found\"}");
            int best = -1;
            foreach (var pair in replies)
            {
                int space = pair.Key.IndexOf(' ');
                string method = pair.Key.Substring(0, space), path = pair.Key.Substring(space + 1);
                if (method == request.Method && (request.Path + request.Query + " " + request.Headers["SOAPAction"]).Contains(path) && path.Length > best)
                {
                    best = path.Length;
                    reply = pair.Value;
                }
            }
            return reply;
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    var request = new Received { Method = context.Request.HttpMethod, Path = context.Request.Url.AbsolutePath, Query = context.Request.Url.Query, Headers = context.Request.Headers };
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        request.Body = reader.ReadToEnd();
                    Tuple<int, string> reply = Answer(request);
                    byte[] bytes = Encoding.UTF8.GetBytes(reply.Item2);
                    context.Response.StatusCode = reply.Item1;
                    context.Response.ContentType = reply.Item2.StartsWith("{") || reply.Item2.StartsWith("[") ? "application/json" : "application/octet-stream";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        public virtual void Dispose()
        {
            listener.Close();
        }

        public static int FreePort()
        {
            TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            return port;
        }

        /// <summary>A password as the activities take it: TripleDES-encrypted with the placeholder key.</summary>
        public static string Secret(string plain)
        {
            SecureString key = new SecureString();
            foreach (char c in "LSB_KEY_PLACEHOLDER")
                key.AppendChar(c);
            return Encrypt.TripleDES(plain, key);
        }
    }
}
