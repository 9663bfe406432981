using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EventService.Tests
{
    /// <summary>
    /// Starts the event service (029) as its own process with Kestrel on 127.0.0.1, its agent API
    /// address (BaseAddresses:PlatformHealth) pointed at a listener of the test that plays the
    /// agent API: it accepts only ValidToken and records every request it gets.
    /// </summary>
    public sealed class EventServiceFixture : IDisposable
    {
        public const string ValidToken = "event-token-1";
        private readonly HttpListener _agentApi = new HttpListener();
        private readonly Process _service;
        public readonly ConcurrentQueue<(string Path, string Body)> AgentRequests = new ConcurrentQueue<(string, string)>();
        public readonly string ServiceUrl;

        public EventServiceFixture()
        {
            var agentUrl = $"http://127.0.0.1:{FreePort()}/";
            _agentApi.Prefixes.Add(agentUrl);
            _agentApi.Start();
            Task.Run(ServeAgentApi);

            ServiceUrl = $"http://127.0.0.1:{FreePort()}";
            var bin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var root = bin.Parent.Parent.Parent.Parent.Parent.FullName;
            var serviceDir = Path.Combine(root, "029_RALVIDOR", "bin", bin.Parent.Name, "net10.0");
            var logDir = Path.Combine(Path.GetTempPath(), "flowster-event-" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                WorkingDirectory = serviceDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var arg in new[] { "RALVIDOR.Flowster.Event.dll", "--Kestrel:EndPoints:Http:Url=" + ServiceUrl,
                                        "--BaseAddresses:PlatformHealth=" + agentUrl, "--BaseLogging:LogPath=" + Path.Combine(logDir, "event-{Date}.log") })
                start.ArgumentList.Add(arg);
            _service = Process.Start(start);
            _service.OutputDataReceived += (s, e) => { };
            _service.ErrorDataReceived += (s, e) => { };
            _service.BeginOutputReadLine();
            _service.BeginErrorReadLine();

            using var client = new HttpClient();
            for (var i = 0; ; i++)
            {
                try
                {
                    if (client.GetAsync(ServiceUrl + "/LoadBalancer/Test").Result.IsSuccessStatusCode) break;
                }
                catch (AggregateException) when (i < 60 && !_service.HasExited)
                {
                    Thread.Sleep(500);
                }
            }
        }

        private async Task ServeAgentApi()
        {
            while (_agentApi.IsListening)
            {
                HttpListenerContext context;
                try { context = await _agentApi.GetContextAsync(); }
                catch (Exception) { return; }
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                AgentRequests.Enqueue((context.Request.Url.AbsolutePath, body));
                var answer = context.Request.Url.AbsolutePath.EndsWith("/ValidateEventToken")
                    ? (body == "\"" + ValidToken + "\"" ? "true" : "false")
                    : "true";
                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            if (!_service.HasExited) _service.Kill(true);
            _service.WaitForExit(10000);
            _agentApi.Close();
        }
    }

    public class EventServiceTests : IClassFixture<EventServiceFixture>
    {
        private readonly EventServiceFixture _fixture;

        public EventServiceTests(EventServiceFixture fixture) => _fixture = fixture;

        private async Task<HttpStatusCode> PostEventAsync(string token, string keyword)
        {
            var cloudEvent = new JObject
            {
                ["specversion"] = "1.0",
                ["id"] = Guid.NewGuid().ToString(),
                ["source"] = "urn:flowster:test",
                ["type"] = "flowster.event",
                ["datacontenttype"] = "application/json",
                ["data"] = new JObject { ["token"] = token, ["keyword"] = keyword, ["guid"] = "wf-guid-1", ["comments"] = "from test" },
            };
            using var client = new HttpClient();
            var content = new StringContent(cloudEvent.ToString(), Encoding.UTF8, "application/cloudevents+json");
            return (await client.PostAsync(_fixture.ServiceUrl + "/Event/receive", content)).StatusCode;
        }

        [Fact]
        public async Task EventWithBadTokenIsRefusedAndResumesNothing()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, await PostEventAsync("wrong-token", "refused-keyword"));

            Assert.Contains(_fixture.AgentRequests, r => r.Path == "/api/agent/ValidateEventToken" && r.Body == "\"wrong-token\"");
            Assert.DoesNotContain(_fixture.AgentRequests, r => r.Body.Contains("refused-keyword"));
        }

        [Fact]
        public async Task EventWithValidTokenResumesItsBookmarkThroughTheAgentApi()
        {
            Assert.Equal(HttpStatusCode.OK, await PostEventAsync(EventServiceFixture.ValidToken, "resume-keyword"));

            var resume = Assert.Single(_fixture.AgentRequests, r => r.Path == "/api/agent/ResumePendingWorkflowBookmark");
            var data = JObject.Parse(resume.Body);
            Assert.Equal("resume-keyword", (string)data["Item1"]);
            Assert.Equal("wf-guid-1", (string)data["Item2"]);
            Assert.Equal("from test", (string)data["Item3"]);
        }
    }
}
