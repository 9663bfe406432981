using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AgentApi.Tests;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace EventService.Tests
{
    /// <summary>
    /// The event service (029) started as its own process on 127.0.0.1 (dotnet, from its output
    /// folder), its agent API address (BaseAddresses:PlatformHealth) pointed at the started 066,
    /// whose tenant is given the event token.
    /// </summary>
    public sealed class EventServiceHost : IDisposable
    {
        public const string ValidToken = "event-token-1";
        private readonly Process _service;
        public readonly string ServiceUrl;

        public EventServiceHost(AgentApiHost agentApi)
        {
            using (var tenant = agentApi.Tenant())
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
                + " --BaseAddresses:PlatformHealth=" + agentApi.Client.BaseAddress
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

        /// <summary>Posts a CloudEvent whose data carries the token, keyword and comment.</summary>
        public async Task<HttpStatusCode> PostEventAsync(string token, string keyword, string comments)
        {
            var cloudEvent = new JObject
            {
                ["specversion"] = "1.0",
                ["id"] = Guid.NewGuid().ToString(),
                ["source"] = "urn:flowster:test",
                ["type"] = "flowster.event",
                ["datacontenttype"] = "application/json",
                ["data"] = new JObject { ["token"] = token, ["keyword"] = keyword, ["guid"] = "wf-guid-1", ["comments"] = comments },
            };
            using (var client = new HttpClient())
            {
                var content = new StringContent(cloudEvent.ToString(), Encoding.UTF8, "application/cloudevents+json");
                return (await client.PostAsync(ServiceUrl + "/Event/receive", content)).StatusCode;
            }
        }

        public void Dispose()
        {
            if (!_service.HasExited) _service.Kill();
            _service.WaitForExit(10000);
        }
    }
}
