using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Services.Tests;

namespace Services.Small.Tests
{
    /// <summary>
    /// Stands for the compatibility service (149, .NET Framework, not run here) on a free port of
    /// 127.0.0.1: records each request's route, body (a JSON string's text; else the JSON as sent)
    /// and method, and answers with what the test gives for that route, as JSON.
    /// </summary>
    public sealed class CompatibilityServiceListener : IDisposable
    {
        public string BaseAddress { get; } = "http://127.0.0.1:" + ServiceDatabases.FreePort();
        public readonly ConcurrentQueue<Tuple<string, string, string>> Received = new ConcurrentQueue<Tuple<string, string, string>>();
        readonly HttpListener _listener = new HttpListener();

        public CompatibilityServiceListener(Func<string, string, object> answer)
        {
            _listener.Prefixes.Add(BaseAddress + "/");
            _listener.Start();
            Task.Run(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    if (body.StartsWith("\""))
                        body = JsonConvert.DeserializeObject<string>(body);
                    Received.Enqueue(Tuple.Create(context.Request.Url.AbsolutePath, body, context.Request.HttpMethod));
                    var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer(context.Request.Url.AbsolutePath, body)));
                    context.Response.StatusCode = 200;
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }

        public void Dispose() => _listener.Close();
    }
}
