using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ActivityLibraries.Enterprise.Tests
{
    /// <summary>
    /// A REST service on 127.0.0.1: answers each request with what the test's answer function
    /// gives for "METHOD path", and keeps the requests it got ("METHOD path" and body).
    /// </summary>
    internal sealed class JsonService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<string, string, KeyValuePair<int, string>> answer;
        public readonly List<KeyValuePair<string, string>> Requests = new List<KeyValuePair<string, string>>();

        public JsonService(Func<string, string, KeyValuePair<int, string>> answer)
        {
            this.answer = answer;
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            Port = ((IPEndPoint)socket.LocalEndpoint).Port;
            Address = "127.0.0.1:" + Port;
            socket.Stop();
            listener.Prefixes.Add("http://" + Address + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }

        /// <summary>host:port</summary>
        public string Address { get; private set; }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext http;
                try { http = listener.GetContext(); } catch { return; }
                string body = new StreamReader(http.Request.InputStream).ReadToEnd();
                string request = http.Request.HttpMethod + " " + Uri.UnescapeDataString(http.Request.RawUrl);
                lock (Requests) Requests.Add(new KeyValuePair<string, string>(request, body));
                KeyValuePair<int, string> reply = answer(request, body);
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Value ?? "");
                http.Response.StatusCode = reply.Key;
                http.Response.ContentType = "application/json; charset=utf-8";
                http.Response.OutputStream.Write(bytes, 0, bytes.Length);
                http.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
