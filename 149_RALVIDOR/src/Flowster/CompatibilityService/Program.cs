using System;
using System.Configuration;
using System.Linq;
using System.ServiceProcess;
using Microsoft.AspNetCore.Hosting;

namespace RALVIDOR.Flowster.CompatibilityService
{
    /// <summary>
    /// Hosts the service's Web API controllers on Kestrel at the address of its settings
    /// (appSettings BaseAddress in CompatibilityService.exe.config; a --urls= argument overrides it).
    /// With --console it runs in the console until stopped; otherwise as a Windows service.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            var urls = args.FirstOrDefault(a => a.StartsWith("--urls="))?.Substring("--urls=".Length)
                       ?? ConfigurationManager.AppSettings["BaseAddress"];
            var host = new WebHostBuilder()
                .UseKestrel()
                .UseUrls(urls)
                .UseStartup<Startup>();

            var webHost = host.Build();
            if (args.Contains("--console"))
            {
                webHost.Run();
            }
            else
            {
                ServiceBase.Run(new CompatibilityWindowsService(webHost));
            }
        }

        private class CompatibilityWindowsService : ServiceBase
        {
            private readonly IWebHost _webHost;

            public CompatibilityWindowsService(IWebHost webHost)
            {
                ServiceName = "Flowster Compatibility Service";
                _webHost = webHost;
            }

            protected override void OnStart(string[] args)
            {
                _webHost.Start();
            }

            protected override void OnStop()
            {
                _webHost.StopAsync().Wait();
                _webHost.Dispose();
            }
        }
    }
}
