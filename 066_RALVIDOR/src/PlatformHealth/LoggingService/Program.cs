using System;
using System.Linq;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;

namespace PlatformHealth.LoggingService
{
    /// <summary>
    /// Starts the agent API on Kestrel. Settings (the listening address under Kestrel:EndPoints,
    /// ScoreDelay, Logging, the master connection string) come from appsettings.json beside the
    /// program. --console runs it in the console, the only way it runs here.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            BuildWebHost(args.Where(a => a != "--console").ToArray()).Run();
        }

        public static IWebHost BuildWebHost(string[] args) =>
            WebHost.CreateDefaultBuilder(args)
                .UseContentRoot(AppDomain.CurrentDomain.BaseDirectory)
                .UseStartup<Startup>()
                .Build();
    }
}
