using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;
using Xunit;

namespace CompatibilityService.Tests
{
    /// <summary>
    /// Starts the compatibility service (149) with --console from a copy of its output folder, its
    /// settings (BaseAddress, CentralizedRepositoryPath) pointed at a free port on 127.0.0.1 and at
    /// a central activity library holding 095's assembly (the service's build puts the workflow
    /// stand-ins and the Mono ValueTask facade beside it).
    /// </summary>
    public sealed class CompatibilityServiceFixture : IDisposable
    {
        public const string ActivityLibrary = "RALVIDOR.Flowster.ActivityLibrary.StringOperations.dll";
        private readonly Process _service;
        private readonly string _root = Path.Combine(Path.GetTempPath(), "flowster-compatibility-" + Guid.NewGuid().ToString("N"));
        public readonly string ServiceUrl;
        public readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(90) };

        public CompatibilityServiceFixture()
        {
            var bin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var repository = bin.Parent.Parent.Parent.Parent.Parent.FullName;
            var serviceBin = Path.Combine(repository, "149_RALVIDOR", "bin", bin.Parent.Name, "net48");
            var serviceDir = Path.Combine(_root, "service");
            foreach (var file in Directory.GetFiles(serviceBin, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(serviceDir, file.Substring(serviceBin.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }

            var central = Path.Combine(_root, "central");
            Directory.CreateDirectory(Path.Combine(central, "Activity Library"));
            File.Copy(Path.Combine(bin.FullName, ActivityLibrary), Path.Combine(central, "Activity Library", ActivityLibrary));

            ServiceUrl = "http://127.0.0.1:" + FreePort();
            var configFile = Path.Combine(serviceDir, "CompatibilityService.exe.config");
            var config = XDocument.Load(configFile);
            var settings = config.Root.Element("appSettings").Elements("add").ToDictionary(e => (string)e.Attribute("key"));
            settings["BaseAddress"].SetAttributeValue("value", ServiceUrl);
            settings["CentralizedRepositoryPath"].SetAttributeValue("value", central);
            config.Save(configFile);

            _service = Process.Start(new ProcessStartInfo("mono", "CompatibilityService.exe --console")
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

            for (var i = 0; ; i++)
            {
                try
                {
                    if (Client.GetAsync(ServiceUrl + "/LoadBalancer/Test").Result.IsSuccessStatusCode) break;
                }
                catch (AggregateException) when (i < 120 && !_service.HasExited)
                {
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>Posts the body as JSON, as the REST side's HTTP client (035) does, and reads the JSON answer.</summary>
        public T Post<T>(string route, object body)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, ServiceUrl + "/" + route)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"),
            };
            request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            var response = Client.SendAsync(request).Result;
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
        }

        private static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            if (!_service.HasExited) _service.Kill();
            _service.WaitForExit(10000);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("CompatibilityService")]
    public class CompatibilityServiceCollection : ICollectionFixture<CompatibilityServiceFixture> { }
}
