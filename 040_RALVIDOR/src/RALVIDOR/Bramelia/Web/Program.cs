/*
 * Starts the web application either as a Windows service or as a console process, building its
 * host from an optional appsettings.json in the content root. Main must set the static isService
 * flag before calling BuildWebHost, because that flag picks the content root folder. The
 * Authentication:Mode setting chooses between two host setups. With "forms", HTTP.sys
 * authentication keeps its defaults and the request body size has no limit; with any other mode,
 * HTTP.sys requires NTLM or Negotiate. Both setups add the Kestrel:EndPoints:Http:Url value and
 * the origin of LocalhostListener as URL prefixes.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.WindowsServices;
using Microsoft.AspNetCore.Server.HttpSys;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace RALVIDOR.Flowster.Web
{
    public class Program
    {
        /// <summary>
        /// Shared data folder under CommonApplicationData; the trailing backslash lets callers
        /// append file names directly.
        /// </summary>
        private static readonly string _programDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Flowster Solutions\";
        /// <summary>
        /// Starts as true, so a plain launch runs as a service; only Main clears it.
        /// </summary>
        private static bool isService = true;

        public static void Main(string[] args)
        {
            // An attached debugger or a "--console" argument runs the host in the foreground
            // instead.
            if (Debugger.IsAttached || args.Contains("--console"))
            {
                isService = false;
            }

            var host = BuildWebHost(args);

            if (isService)
            {
                // Runs the host under Windows service control rather than as a console process.
                host.RunAsService();
            }
            else
            {
                host.Run();
            }
        }

        public static IWebHost BuildWebHost(string[] args)
        {
            var pathToContentRoot = string.Empty;

            if (!isService)
            {
                // In console mode, files are resolved relative to the directory the process was
                // started from.
                pathToContentRoot = Directory.GetCurrentDirectory();
            }
            else
            {
                // As a service, the folder of the executing assembly is used, so appsettings.json
                // is found beside the binaries whatever the working directory is.
                pathToContentRoot = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
            }

            // create the program data directory if it does not exist
            if (!Directory.Exists(_programDataPath))
            {
                Directory.CreateDirectory(_programDataPath);
            }

            // Because the file is optional, a missing appsettings.json gives an empty
            // configuration, and reloadOnChange picks up later edits.
            IConfigurationRoot config = new ConfigurationBuilder()
                .SetBasePath(pathToContentRoot)
                .AddJsonFile("appsettings.json", optional: true, reloadOnChange: true)
                .Build();

            var authSchema = config.GetSection("Authentication").GetSection("Mode").Value;

            if (authSchema.ToLower() == "forms")
            {
                var listen = config.GetValue<string>("LocalhostListener");
                var uri = new Uri(listen);

                var listenOn = uri.AbsoluteUri.Replace(uri.AbsolutePath, "/");
                var builder = WebHost.CreateDefaultBuilder(args)
                .UseContentRoot(pathToContentRoot)
                .UseConfiguration(config);
                // HTTP.sys is Windows-only: elsewhere Kestrel serves the same Kestrel:EndPoints:Http:Url.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                builder = builder.UseHttpSys(options => {
                    options.UrlPrefixes.Add(config.GetSection("Kestrel").GetSection("EndPoints").GetSection("Http").GetSection("Url").Value);
                    options.UrlPrefixes.Add(listenOn);
                    // Null removes the request body size limit in this mode.
                    options.MaxRequestBodySize = null;
                });
                var host = builder
                .UseStartup<Startup>()
                .ConfigureLogging((context, logging) =>
                {
                    logging.AddConfiguration(context.Configuration.GetSection("Logging"));
                })
                .Build();
                return host;
            }
            else
            {
                var listen = config.GetValue<string>("LocalhostListener");
                var uri = new Uri(listen);

                var listenOn = uri.AbsoluteUri.Replace(uri.AbsolutePath, "/");
                var builder = WebHost.CreateDefaultBuilder(args)
                .UseContentRoot(pathToContentRoot)
                .UseConfiguration(config);
                // HTTP.sys is Windows-only: elsewhere Kestrel serves the same Kestrel:EndPoints:Http:Url.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                builder = builder.UseHttpSys(options =>
                {
                    // Every request must authenticate with Windows credentials, because anonymous
                    // access is switched off on the next line.
                    options.Authentication.Schemes = AuthenticationSchemes.NTLM | AuthenticationSchemes.Negotiate;
                    options.Authentication.AllowAnonymous = false;
                    options.MaxConnections = null;
                    // Caps request bodies at 30,000,000 bytes, unlike the unlimited forms mode.
                    options.MaxRequestBodySize = 30000000;
                    options.UrlPrefixes.Add(config.GetSection("Kestrel").GetSection("EndPoints").GetSection("Http").GetSection("Url").Value);
                    options.UrlPrefixes.Add(listenOn);
                });
                var host = builder
                .UseStartup<Startup>()
                .ConfigureLogging((context, logging) =>
                {
                    logging.AddConfiguration(context.Configuration.GetSection("Logging"));
                })
                .Build();
                return host;
            }
        }
    }
}
