using System;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;

namespace RALVIDOR.Flowster.WebApps
{
    /// <summary>
    /// Starts the client-apps web program on Kestrel, at the Kestrel:EndPoints:Http:Url of the
    /// appsettings.json beside the program.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            WebHost.CreateDefaultBuilder(args)
                .UseContentRoot(AppDomain.CurrentDomain.BaseDirectory)
                .UseStartup<Startup>()
                .Build()
                .Run();
        }
    }
}
