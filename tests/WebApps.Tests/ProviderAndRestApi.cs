using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace WebApps.Tests
{
    /// <summary>
    /// One listener on a free port of 127.0.0.1 playing both what WebApps calls: the OpenID
    /// provider (token and JWKS endpoints) and the REST API (its /api/externalProvider route isn't in
    /// 133). Keeps every request; answers with the status and body the test gives.
    /// </summary>
    public sealed class ProviderAndRestApi : IDisposable
    {
        public sealed class Request
        {
            public string Method, Path, Body;
            public NameValueCollection Headers;
        }

        readonly HttpListener _listener = new HttpListener();
        public string Address { get; } = "http://127.0.0.1:" + FreePort();
        public readonly ConcurrentQueue<Request> Received = new ConcurrentQueue<Request>();

        public ProviderAndRestApi(Func<Request, Tuple<int, string>> answer)
        {
            _listener.Prefixes.Add(Address + "/");
            _listener.Start();
            Task.Run(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    var request = new Request
                    {
                        Method = context.Request.HttpMethod, Path = context.Request.Url.AbsolutePath,
                        Headers = context.Request.Headers, Body = new StreamReader(context.Request.InputStream).ReadToEnd()
                    };
                    Received.Enqueue(request);
                    var reply = answer(request);
                    var bytes = Encoding.UTF8.GetBytes(reply.Item2);
                    context.Response.StatusCode = reply.Item1;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try { return ((IPEndPoint)listener.LocalEndpoint).Port; } finally { listener.Stop(); }
        }

        public void Dispose() => _listener.Close();
    }
}
