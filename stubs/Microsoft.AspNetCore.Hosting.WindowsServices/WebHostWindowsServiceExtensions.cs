// Stand-in for Microsoft.AspNetCore.Hosting.WindowsServices: a Windows service whose start starts
// the web host and whose stop stops it (Windows-only: the service control manager runs it).
using System;
using System.ServiceProcess;

namespace Microsoft.AspNetCore.Hosting.WindowsServices
{
    public class WebHostService : ServiceBase
    {
        private readonly IWebHost _host;

        public WebHostService(IWebHost host)
        {
            _host = host ?? throw new ArgumentNullException(nameof(host));
        }

        protected override void OnStart(string[] args)
        {
            _host.Start();
        }

        protected override void OnStop()
        {
            _host.StopAsync().GetAwaiter().GetResult();
            _host.Dispose();
        }
    }

    public static class WebHostWindowsServiceExtensions
    {
        public static void RunAsService(this IWebHost host)
        {
            ServiceBase.Run(new WebHostService(host));
        }
    }
}
