using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Net;
using System.Net.Sockets;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.HttpClientManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Helpers.Cryptography;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace Services.Tests
{
    /// <summary>
    /// A master database with one tenant whose database (schema made from FlowsterContext) lives
    /// on the test's PostgreSQL server (FLOWSTER_TEST_DB), as the REST API sees them per request.
    /// </summary>
    public sealed class ServiceDatabases : IDisposable
    {
        public static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        readonly DbContextOptions<FlowsterMasterContext> _masterOptions;
        public TenantDatabase.Database TenantDatabase { get; }
        public int TenantId { get; }
        public string LoggingServiceBaseAddress { get; } = "http://127.0.0.1:" + FreePort();

        /// <summary>What the logging service received: route, X-Tenant-Id and JSON body.</summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<Tuple<string, string, string>> Logged = new System.Collections.Concurrent.ConcurrentQueue<Tuple<string, string, string>>();
        readonly HttpListener _loggingListener = new HttpListener();

        public ServiceDatabases()
        {
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 12);
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            var master = new NpgsqlConnectionStringBuilder(ServerConnection) { Database = "flowster_master_" + suffix }.ConnectionString;
            _masterOptions = new DbContextOptionsBuilder<FlowsterMasterContext>().UseNpgsql(master).Options;
            using (var masterContext = Master())
            {
                ((DbContext)masterContext).Database.EnsureCreated();
                var mapping = new TenantDatabase.MappingTenantDatabase
                {
                    Tenant = new TenantDatabase.Tenant { Name = "Tenant " + suffix },
                    Database = new TenantDatabase.Database
                    {
                        ServerName = server.Host,
                        SqlInstance = server.Port.ToString(),
                        DbName = "flowster_tenant_" + suffix,
                        SQLAuthUser = server.Username,
                        SqlAuthPassword = Encrypt.WithAES(server.Password, Globals.GetString(Globals.lsb))
                    }
                };
                masterContext.MappingTenantDatabase.Add(mapping);
                masterContext.SaveChanges();
                TenantDatabase = mapping.Database;
                TenantId = mapping.Tenant.Id;
            }
            using (var tenant = Tenant())
                tenant.Database.EnsureCreated();

            // Stands for the logging service (066): takes every post and answers true.
            _loggingListener.Prefixes.Add(LoggingServiceBaseAddress + "/");
            _loggingListener.Start();
            Task.Run(() =>
            {
                while (_loggingListener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _loggingListener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    Logged.Enqueue(Tuple.Create(context.Request.Url.AbsolutePath, context.Request.Headers["X-Tenant-Id"], body));
                    var answer = Encoding.UTF8.GetBytes("true");
                    context.Response.StatusCode = 200;
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            });
        }

        /// <summary>A workflow (category, display name, version, default timestamp); its timestamp id.</summary>
        public int AddWorkflow(string name)
        {
            using (var tenant = Tenant())
            {
                var timestamp = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfTimestamp
                {
                    WfVersion = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfVersion { Name = "1.0", IsDeleted = false, WfDisplayName = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfDisplayName { DisplayName = name, IsDeleted = false, Category = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.Category { Name = "IT", OrderIndex = 1 } } },
                    Timestamp = new DateTime(2026, 1, 2), Filename = name + ".xaml", Type = "workflow", Description = name + " workflow", Source = "<Activity />", IsDefault = true
                };
                tenant.WfTimestamp.Add(timestamp);
                tenant.SaveChanges();
                return timestamp.Id;
            }
        }

        public FlowsterMasterContext Master() => new FlowsterMasterContext(_masterOptions);

        public FlowsterContext Tenant() => new FlowsterContext(TenantDatabase);

        /// <summary>The REST API's ILoggingService for this tenant, posting to LoggingServiceBaseAddress.</summary>
        public RALVIDOR.Flowster.LoggingService.LoggingService Logging() =>
            new RALVIDOR.Flowster.LoggingService.LoggingService(Options.Create(new Configurations { PlatformGuid = "services-tests" }), Tenant(),
                new LoggingHttpClientService(Options.Create(new BaseAddresses { LoggingServiceBaseAddress = LoggingServiceBaseAddress })),
                TenantDatabase, Master());

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            _loggingListener.Close();
            using (var tenant = Tenant())
                tenant.Database.EnsureDeleted();
            using (var master = Master())
                ((DbContext)master).Database.EnsureDeleted();
        }
    }
}
