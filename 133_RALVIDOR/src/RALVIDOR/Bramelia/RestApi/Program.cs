/*
 * Starts the REST API host either as a Windows service or, when a debugger is attached or
 * --console is passed, as a console process. Main settles that mode first, because BuildWebHost
 * reads the same isService flag to pick its base directory. The host then reads appsettings.json
 * from that directory, binds through HTTP.sys on Windows using the Kestrel URL from configuration,
 * and logs to the event log as well.
 */
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.WindowsServices;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace RALVIDOR.Flowster.RestApi
{
    public class Program
    {
        /// <summary>
        /// Machine-wide application data folder plus a product subfolder; BuildWebHost creates it
        /// if it does not exist yet.
        /// </summary>
        private static readonly string _programDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Flowster Solutions\\";
       
        /// <summary>
        /// Defaults to service mode; must be settled in Main before BuildWebHost runs.
        /// </summary>
        static bool isService = true;

        public static void Main(string[] args)
        {
            if (Debugger.IsAttached || args.Contains("--console"))
            {
                isService = false;
            }

            var webHost = BuildWebHost(args);

            if (isService)
            {
                webHost.RunAsService();
            }
            else
            {
                webHost.Run();
            }            
        }


        public static IWebHost BuildWebHost(string[] args)
        {
            string curDir = string.Empty;
            // Console runs use the working directory, while service runs use the folder of the
            // executing assembly, so appsettings.json is looked up next to the binaries.
            if (!isService)
            {
                curDir = Directory.GetCurrentDirectory();
            }
            else
            {
                curDir = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
            }

            if(!Directory.Exists(_programDataPath))
            {
                Directory.CreateDirectory(_programDataPath);
            }

            // The file is optional and reloads when changed; this same config supplies the
            // HTTP.sys URL prefix below.
            var config = new ConfigurationBuilder()
                .SetBasePath(curDir)
                .AddJsonFile("appsettings.json", optional: true, reloadOnChange: true)
                .Build();

            var builder = WebHost.CreateDefaultBuilder(args)
                .UseContentRoot(curDir)
                .UseConfiguration(config)
                .UseStartup<Startup>();

            // HTTP.sys is Windows-only: elsewhere Kestrel serves the same Kestrel:EndPoints:Http:Url.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                builder = builder.UseHttpSys(options =>
                {
                    // Configure the Url and ports to bind to here ...  Add URLS in appsettings.json file only by adding the URL to Kestrel:EndPoints:Http:Url
                    options.UrlPrefixes.Add(config.GetSection("Kestrel").GetSection("EndPoints").GetSection("Http").GetSection("Url").Value);
                    // null lifts the request body size limit entirely.
                    options.MaxRequestBodySize = null;
                });
            }

            return builder
                .ConfigureLogging((context, logging) =>
                {
                    // Requires `using Microsoft.Extensions.Logging;`
                    logging.AddConfiguration(context.Configuration.GetSection("Logging"));
                    // Event log output is added on top of the default providers and filtered by
                    // the Logging section.
                    logging.AddEventLog();
                })
        .Build();
    }
    }
}
