using System;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;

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
            BuildWebHost(args).Run();
        }

        public static IWebHost BuildWebHost(string[] args) =>
            new WebHostBuilder()
                .UseContentRoot(AppDomain.CurrentDomain.BaseDirectory)
                .ConfigureAppConfiguration((context, config) => config.AddJsonFile("appsettings.json", optional: true))
                .UseKestrel((context, options) => options.Configure(context.Configuration.GetSection("Kestrel")))
                .UseStartup<Startup>()
                .Build();
    }
}
