using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using NetDiscovery.Extensions;
using NetDiscoveryClient.Extensions;
using NetDiscoveryClient.Interfaces;
using NetDiscoveryCore.Options;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NetDiscoveryHost
{
    /// <summary>
    /// Without arguments it runs the discovery responder (135) until stopped, so this machine
    /// answers discovery requests. With --discover it runs the discovery client (110) for one
    /// discovery and prints each service that answered as a JSON line. Options come from the
    /// NetDiscoveryOptions section of appsettings.json and the command line
    /// (--NetDiscoveryOptions:Identification=...).
    /// </summary>
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var discover = args.Contains("--discover");
            using var host = new HostBuilder()
                .ConfigureAppConfiguration(config => config.AddJsonFile("appsettings.json", optional: true)
                                                           .AddCommandLine(args.Where(a => a != "--discover").ToArray()))
                .ConfigureLogging(logging => logging.AddConsole())
                .ConfigureServices((context, services) =>
                {
                    Action<NetDiscoveryOptions> options = o => context.Configuration.GetSection("NetDiscoveryOptions").Bind(o);
                    if (discover)
                        services.AddDiscoveryClient(options);
                    else
                        services.AddDiscovery(options);
                })
                .Build();

            if (!discover)
            {
                await host.RunAsync();
                return;
            }

            await host.StartAsync();
            var services = await host.Services.GetRequiredService<IDiscoveryService>().DiscoverServicesAsync(CancellationToken.None);
            foreach (var service in services)
                Console.WriteLine(JsonConvert.SerializeObject(service));
            await host.StopAsync();
        }
    }
}
