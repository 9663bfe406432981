using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AgentApi.Tests;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Xunit;

namespace EventService.Tests
{
    /// <summary>
    /// Starts the agent API (066, AgentApi.Tests' host, over the test's databases) and the event
    /// service (029) as their own processes on 127.0.0.1, the event service's agent API address
    /// (BaseAddresses:PlatformHealth) pointed at the started 066. The tenant holds the event token
    /// and a workflow parked on a bookmark.
    /// </summary>
    public sealed class EventServiceFixture : IDisposable
    {
        public const string ValidToken = "event-token-1";
        public readonly AgentApiHost AgentApi = new AgentApiHost();
        private readonly Process _service;
        public readonly string ServiceUrl;

        public EventServiceFixture()
        {
            using (var tenant = AgentApi.Tenant())
            {
                tenant.EventGeneralSettings.Add(new EventGeneralSettings { ServiceToken = ValidToken });
                tenant.SaveChanges();
            }

            ServiceUrl = "http://127.0.0.1:" + FreePort();
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var root = bin.Parent.Parent.Parent.Parent.Parent.FullName;
            var serviceDir = Path.Combine(root, "029_RALVIDOR", "bin", bin.Parent.Name, "net10.0");
            var logDir = Path.Combine(Path.GetTempPath(), "flowster-event-" + Guid.NewGuid().ToString("N"));
            _service = Process.Start(new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet",
                "RALVIDOR.Flowster.Event.dll --Kestrel:EndPoints:Http:Url=" + ServiceUrl
                + " --BaseAddresses:PlatformHealth=" + AgentApi.Client.BaseAddress
                + " \"--BaseLogging:LogPath=" + Path.Combine(logDir, "event-{Date}.log") + "\"")
            {
                WorkingDirectory = serviceDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            _service.OutputDataReceived += (s, e) => { };
            _service.ErrorDataReceived += (s, e) => { };
            _service.BeginOutputReadLine();
            _service.BeginErrorReadLine();

            using (var client = new HttpClient())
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
            if (!_service.HasExited) _service.Kill();
            _service.WaitForExit(10000);
            AgentApi.Dispose();
        }
    }

    public class EventServiceTests : IClassFixture<EventServiceFixture>
    {
        private readonly EventServiceFixture _fixture;

        public EventServiceTests(EventServiceFixture fixture) => _fixture = fixture;

        /// <summary>A workflow the agent parked on the bookmark, waiting for its event.</summary>
        private int ParkWorkflow(string bookmark)
        {
            var parked = new PendingWorkflows
            {
                WfGuid = Guid.NewGuid().ToString(), Status = "persisted", BlockingBookmarkName = bookmark,
                RequiresResume = true, RuntimeGroupId = -1, RuntimeBindingId = -1, SubmittedAt = DateTime.Now
            };
            using (var tenant = _fixture.AgentApi.Tenant())
            {
                tenant.PendingWorkflows.Add(parked);
                tenant.SaveChanges();
            }
            return parked.Id;
        }

        private byte[] ResumeValue(int id)
        {
            using (var tenant = _fixture.AgentApi.Tenant())
                return tenant.PendingWorkflows.Single(p => p.Id == id).ResumeValue;
        }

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
            using (var client = new HttpClient())
            {
                var content = new StringContent(cloudEvent.ToString(), Encoding.UTF8, "application/cloudevents+json");
                return (await client.PostAsync(_fixture.ServiceUrl + "/Event/receive", content)).StatusCode;
            }
        }

        [Fact]
        public async Task EventWithBadTokenIsRefusedAndResumesNothing()
        {
            var parked = ParkWorkflow("refused-keyword");

            Assert.Equal(HttpStatusCode.Unauthorized, await PostEventAsync("wrong-token", "refused-keyword"));

            Assert.Null(ResumeValue(parked));
        }

        [Fact]
        public async Task EventWithValidTokenResumesItsBookmarkThroughTheAgentApi()
        {
            var parked = ParkWorkflow("resume-keyword");

            Assert.Equal(HttpStatusCode.OK, await PostEventAsync(EventServiceFixture.ValidToken, "resume-keyword"));

            var resume = RALVIDOR.Helpers.Serialization.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(ResumeValue(parked));
            Assert.Equal("from test", resume["Event"].ToString());
        }
    }
}
