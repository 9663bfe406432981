using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Helpers.Cryptography;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace AgentApi.Tests
{
    /// <summary>
    /// The agent API (066) started as its own process under Mono on 127.0.0.1, from a copy of its
    /// output folder whose appsettings.json names a master database made for the tests, with one
    /// tenant whose database is created from FlowsterContext.
    /// </summary>
    public sealed class AgentApiHost : IDisposable
    {
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        readonly DbContextOptions<FlowsterMasterContext> _masterOptions;
        readonly bool _ownsDatabases;
        readonly string _folder;
        readonly Process _process;
        readonly StringBuilder _output = new StringBuilder();

        public TenantDatabase.Database TenantDatabase { get; }
        public int TenantId { get; }
        public HttpClient Client { get; }

        public AgentApiHost() : this(null)
        {
        }

        /// <summary>
        /// Over an existing master database (and its first tenant), made and dropped by another
        /// host (the REST API's), when one is given.
        /// </summary>
        internal AgentApiHost(string existingMaster)
        {
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 12);
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            var master = existingMaster ?? new NpgsqlConnectionStringBuilder(ServerConnection) { Database = "flowster_master_" + suffix }.ConnectionString;
            _masterOptions = new DbContextOptionsBuilder<FlowsterMasterContext>().UseNpgsql(master).Options;
            _ownsDatabases = existingMaster == null;
            if (!_ownsDatabases)
            {
                using (var masterContext = new FlowsterMasterContext(_masterOptions))
                {
                    var mapping = masterContext.MappingTenantDatabase.Include(x => x.Database).OrderBy(x => x.Id).First();
                    TenantId = mapping.IdTenant;
                    TenantDatabase = mapping.Database;
                }
            }
            else using (var masterContext = new FlowsterMasterContext(_masterOptions))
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
                TenantId = mapping.Tenant.Id;
                TenantDatabase = mapping.Database;
            }
            if (_ownsDatabases)
                using (var context = new FlowsterContext(TenantDatabase))
                    context.Database.EnsureCreated();

            // The program's output folder sits beside this one: <root>/066_RALVIDOR/bin/<Configuration>/net48.
            var binDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var configuration = binDir.Parent.Name;
            var root = binDir.Parent.Parent.Parent.Parent.Parent.FullName;
            var programDir = Path.Combine(root, "066_RALVIDOR", "bin", configuration, "net48");
            _folder = Path.Combine(Path.GetTempPath(), "agentapi_" + suffix);
            foreach (var file in Directory.GetFiles(programDir, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(_folder, file.Substring(programDir.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var address = "http://127.0.0.1:" + port;
            File.WriteAllText(Path.Combine(_folder, "appsettings.json"), JsonConvert.SerializeObject(new
            {
                Kestrel = new { EndPoints = new { Http = new { Url = address } } },
                ScoreDelay = "5",
                Logging = new { LogLevel = new { Default = "Information" } },
                ConnectionStrings = new { DefaultConnection = master }
            }));

            _process = Process.Start(new ProcessStartInfo("mono", "PlatformHealth.LoggingService.exe --console")
            {
                WorkingDirectory = _folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            _process.OutputDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.ErrorDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();

            Client = new HttpClient { BaseAddress = new Uri(address) };
            Client.DefaultRequestHeaders.Add("X-Tenant-Id", TenantId.ToString());
            var deadline = DateTime.UtcNow.AddSeconds(90);
            while (true)
            {
                try
                {
                    if (Client.GetAsync("/LoadBalancer/Test").Result.IsSuccessStatusCode)
                        break;
                }
                catch (AggregateException)
                {
                }
                if (DateTime.UtcNow >= deadline || _process.HasExited)
                    throw new InvalidOperationException("The agent API did not start:\n" + Output);
                Thread.Sleep(500);
            }
        }

        public string Output { get { lock (_output) return _output.ToString(); } }

        public FlowsterContext Tenant() => new FlowsterContext(TenantDatabase);

        public FlowsterMasterContext Master() => new FlowsterMasterContext(_masterOptions);

        /// <summary>Posts the body as JSON to api/..., and reads the JSON answer (null for none).</summary>
        public T Post<T>(string route, object body)
        {
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = Client.PostAsync(route, content).Result;
            var text = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
                throw new InvalidOperationException(route + ": " + (int)response.StatusCode + " " + text + "\n" + Output);
            return JsonConvert.DeserializeObject<T>(text);
        }

        public void Dispose()
        {
            Client.Dispose();
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit(10000);
            if (_ownsDatabases)
            {
                using (var context = Tenant())
                    context.Database.EnsureDeleted();
                using (var masterContext = Master())
                    ((DbContext)masterContext).Database.EnsureDeleted();
            }
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }
    }
}
