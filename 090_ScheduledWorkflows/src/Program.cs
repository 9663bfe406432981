/*
 * Builds a generic host, registers eight background workers and their shared services in it, and
 * runs it either as a service or as a console app. Configuration layers hostsettings.json,
 * appsettings.json, "flowster_" environment variables and command-line arguments, and later
 * sources win. Before the master database context is registered, an encrypted password in its
 * connection string is decrypted in place, so every worker that receives that context connects
 * with the plain password.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using ScheduledWorkflows.Context;
using ScheduledWorkflows.Extensions;
using ScheduledWorkflows.Handlers;
using ScheduledWorkflows.ServiceBaseExtension;
using ScheduledWorkflows.Workers;

namespace ScheduledWorkflows
{
    class Program
    {
        /// <summary>
        /// DI used for Main args
        /// </summary>
        private static async Task Main(string[] args)
        {
            // An attached debugger or a --console argument forces a console run; otherwise the
            // host runs under the service lifetime.
            var isService = !(Debugger.IsAttached || args.Contains("--console"));

            var builder = new HostBuilder()
                .ConfigureHostConfiguration(config =>
                {
                    // Host settings resolve against the working directory, unlike
                    // ConfigurationManager, which reads from the executable's directory.
                    config.SetBasePath(Directory.GetCurrentDirectory());
                    config.AddJsonFile("hostsettings.json", optional: true);
                    config.AddEnvironmentVariables(prefix: "flowster_");
                    // Added last, so a command-line value beats the same key from environment
                    // variables or hostsettings.json.
                    config.AddCommandLine(args);
                })
                .ConfigureAppConfiguration((hostContext, config) =>
                {

                    // Not optional, so startup fails if appsettings.json is missing.
                    config.AddJsonFile("appsettings.json", optional: false);
                    config.AddEnvironmentVariables(prefix: "flowster_");
                    config.AddCommandLine(args);
                })
                .ConfigureServices((context, services) =>
                {
                    services.AddLogging();
                    services.AddHostedService<RunScheduledWorkflowService>();
                    services.AddHostedService<WorkflowLogsService>();
                    services.AddHostedService<LifetimeHostedService>();
                    services.AddHostedService<ExpiredWorkflowsService>();
                    services.AddHostedService<ExpiredWorkflowActivityService>();
                    services.AddHostedService<NotifyUsersForApprovalService>();
                    services.AddHostedService<CustomUserService>();
                    services.AddHostedService<TerminateHangingWorkflowsService>();

                    var connectionString = context.Configuration.GetConnectionString("FlowsterMasterConnectionString");
                    var pass = string.Empty;
                    
                    // Only a connection string with a password= segment (in any letter case) is
                    // rewritten; any other string is used as configured.
                    if (connectionString.ToLower().Contains("password="))
                    {
                        // Takes the first semicolon-separated segment that contains password= and
                        // keeps everything after its first '=', so "Password=ab=c" yields "ab=c",
                        // which is then trimmed.
                        pass = connectionString.Split(';')
                                   .Where(x => x.ToLower().Contains("password="))
                                   .Select(x => x.Substring(x.IndexOf('=') + 1))
                                   .FirstOrDefault().Trim();
                        // The ciphertext is swapped in the string for its AES decryption, keyed by
                        // a value from the shared Globals helper.
                        connectionString = connectionString.Replace(pass, Decrypt.WithAES(pass, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)));
                    }

                    // Transient: the hosted services run at once, and each needs its own master context.
                    services.AddDbContext<FlowsterMasterContext>(options => options.UseNpgsql(connectionString), ServiceLifetime.Transient);

                    // Delegating handlers are registered as transient because each HttpClient
                    // pipeline needs its own handler instance.
                    services.AddTransient<SettingsDelegatingHandler>();
                    services.AddScoped<IFlowsterContextFactory, FlowsterContextFactory>();

                    services.AddHttpServices(context.Configuration); // it is very important that the configuration is set after http services, because configuration overrides http service configuration.
                    services.AddCustomOptions(context.Configuration);

                }).ConfigureLogging((context, config) =>
                {
                    // Log levels come from the Logging section, and output goes to the console and
                    // debugger providers.
                    config.AddConfiguration(context.Configuration.GetSection("Logging"));
                    config.AddConsole();
                    config.AddDebug();
                })
                .UseConsoleLifetime();
            if (isService)
            {
                await builder.RunAsServiceAsync();
            }
            else
            {
                await builder.RunConsoleAsync();
            }

        }

        private void ConfigureHttpServices(ServiceCollection services, string restApi)
        {
        }
    }
}
