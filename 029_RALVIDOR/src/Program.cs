using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.HttpSys;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using Serilog;

using System;
using System.ServiceProcess;
using Microsoft.Identity.Web;
using Microsoft.AspNetCore.Server.Kestrel.Core;

/// <summary>
/// Hosts the event API on HTTP.sys. It runs as a Windows service outside Development and as a
/// console process in Development.
/// </summary>
public static class Program
{
    public const string ServiceName = "FlowsterEventService";

    public static void Main(string[] args)
    {
        //Get Environment, this is here so can any configurations can be done directly on the startup method before building app and host
        var builder = new ConfigurationBuilder().AddJsonFile("appsettings.json").Build();

        //Setup logging options and directory

        Log.Logger = new LoggerConfiguration()
                      .ReadFrom.Configuration(builder)
                      .CreateLogger();

        try
        {
            //Each service shall be able to run independent of Windows Service
            var builder2 = WebApplication.CreateBuilder(args);
            // The HTTP.sys listen prefix comes from Kestrel:EndPoints:Http:Url in
            // appsettings.json, read through the early configuration built above rather than the
            // host configuration.
            // HTTP.sys is Windows-only: elsewhere Kestrel serves the same Kestrel:EndPoints:Http:Url.
            if (OperatingSystem.IsWindows())
            builder2.WebHost.UseHttpSys(options =>
            {
                options.UrlPrefixes.Add(builder.GetSection("Kestrel")
                                               .GetSection("EndPoints")
                                               .GetSection("Http")
                                               .GetSection("Url").Value);
            });
            Log.Information("Creating builder");
            // Only outside Development does the host take the Windows Service lifetime, so stop
            // and start follow the service control manager.
            if (!builder2.Environment.IsDevelopment())
            {
                Log.Information($"Hosting windows Service(Production)");
                builder2.Host.UseWindowsService();
            }
            else//Won't work with windows service
            {
                Log.Information($"Creating host builder (Developer Mode)");
                CreateHostBuilder(args);

            }

            // Configure Kestrel endpoint defaults
            builder2.WebHost.ConfigureKestrel(serverOptions =>
            {
                Log.Information($"{DateTime.Now} Configuring Kestrel");
                serverOptions.ConfigureEndpointDefaults(listenOption =>
                {
                    Log.Information($"Configuring Kestrel -- ConfigureEndpointDefaults");
                });
            });

            // Add Services to the container.
            builder2.Services.AddAuthentication("Bearer")
                    .AddMicrosoftIdentityWebApi(builder2.Configuration.GetSection("AzureAd"),"Bearer",false);

            builder2.Services.AddControllers(options => options.InputFormatters.Insert(0, new RALVIDOR.Flowster.Event.CloudEventJsonInputFormatter(new CloudNative.CloudEvents.NewtonsoftJson.JsonEventFormatter())));
            // The CORS policies that UseCors("AllowAll") and [EnableCors("AnyGET")] name.
            builder2.Services.AddCors(options =>
            {
                options.AddPolicy("AllowAll", policy => policy.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader());
                options.AddPolicy("AnyGET", policy => policy.AllowAnyOrigin().WithMethods("GET"));
            });
            builder2.Services.AddEndpointsApiExplorer();
            builder2.Services.AddSwaggerGen();

            builder2.Services.AddSingleton<IConfiguration>(builder2.Configuration);
            builder2.Services.AddWindowsService();


            Log.Information("Building App");


            var app = builder2.Build();

            var loggerFactory =app.Services.GetService<ILoggerFactory>();
            
            // %PROGRAMDATA% in the configured path is replaced with the common application data
            // folder, e.g. "%PROGRAMDATA%\Logs\event.log" becomes "C:\ProgramData\Logs\event.log"
            // on a default install. If BaseLogging:LogPath is missing, this throws and startup
            // ends in the fatal log below.
            loggerFactory.AddFile(builder2.Configuration["BaseLogging:LogPath"].ToString().Replace("%PROGRAMDATA%", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
            // 1GB max file size

            // Configure the HTTP request pipeline.
            if (app.Environment.IsDevelopment())
            {
                Log.Information("Configuring swagger");

                // Swagger and its UI are exposed only in Development.
                app.UseSwagger();
                app.UseSwaggerUI();

               
            }


            app.UseHttpsRedirection();
            app.UseCors("AllowAll");
            app.MapControllers();

            Log.Information("Running App");

            // Blocks until the host shuts down.
            app.Run();
        }
        catch (Exception ex)
        {
         // Failures are logged and not rethrown, so the process exits without the exception
         // reaching the caller.
         Log.Fatal(ex, "The application failed to start correctly.");
        }
        finally
        {
        
            // Flushes buffered Serilog events before the process exits.
            Log.CloseAndFlush();
        }
    }
    public static IWebHostBuilder CreateHostBuilder(string[] args) =>
      WebHost.CreateDefaultBuilder(args)
          .UseSerilog()
          .UseUrls("https://127.0.0.1:5400");


    /// <summary>
    /// Service: takes its service name from Program.ServiceName, so both always match.
    /// </summary>
    public class Service : ServiceBase
    {
        public Service(IConfiguration configuration)
        {
            ServiceName = Program.ServiceName;
            Configuration = configuration;
        }
        public IConfiguration Configuration { get; }

    }
}
