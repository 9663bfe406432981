using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.HttpClientManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.SettingService;
using RALVIDOR.Helpers.Cryptography;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace RestApi.Tests
{
    /// <summary>
    /// The REST API as its program runs it (mono RestApi.exe --console, Kestrel on a free local
    /// port) over a master database with one tenant, both made for the test on FLOWSTER_TEST_DB;
    /// the tenant holds a local (custom) user and a workflow. A listener stands for the logging
    /// service the API posts to.
    /// </summary>
    public sealed class RestApiHost : IDisposable
    {
        public static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";
        public const string UserName = "amiller";
        public const string Password = "S3cret!";

        readonly DbContextOptions<FlowsterMasterContext> _masterOptions;
        readonly HttpListener _logging = new HttpListener();
        readonly Process _process;
        public readonly string LoggingAddress = "http://127.0.0.1:" + FreePort() + "/";
        public TenantDatabase.Database TenantDatabase { get; }
        /// <summary>The master database's connection string (Npgsql keys).</summary>
        public string MasterConnection { get; }
        public int TenantId { get; }
        public int UserId { get; }
        public int TimestampId { get; }
        public int RuntimeGroupId { get; }
        public HttpClient Client { get; }
        public readonly StringBuilder Output = new StringBuilder();
        /// <summary>What the API posted to the logging service.</summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<string> Logged = new System.Collections.Concurrent.ConcurrentQueue<string>();

        public RestApiHost() : this("")
        {
        }

        /// <summary>Starts it with more command-line settings (e.g. another service's address).</summary>
        internal RestApiHost(string arguments)
        {
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 12);
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            var master = new NpgsqlConnectionStringBuilder(ServerConnection) { Database = "flowster_master_" + suffix }.ConnectionString;
            MasterConnection = master;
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
            {
                tenant.Database.EnsureCreated();
                var user = new GroupChild { DisplayName = "Ann Miller", Identifier = UserName, Domain = "custom", GroupChildType = new GroupChildType { Id = 3, Type = "LocalUser" } };
                tenant.GroupChild.Add(user);
                tenant.CustomUser.Add(new CustomUser
                {
                    LogonName = UserName, DisplayName = "Ann Miller", IsActive = true, ChangeAtNextLogon = false,
                    Password = Encrypt.WithAES(Password, Globals.GetString(Globals.lsb))
                });
                tenant.Languages.Add(new Language { Name = "English", ShortName = "en", IsDefault = true });
                var group = new RuntimeGroup { GroupName = "Servers" };
                tenant.RuntimeGroup.Add(group);
                var timestamp = new WfTimestamp
                {
                    WfVersion = new WfVersion { Name = "1.0", IsDeleted = false, WfDisplayName = new WfDisplayName { DisplayName = "Restart service", IsDeleted = false, Category = new Category { Name = "IT", ParentId = -1, OrderIndex = 1 } } },
                    Timestamp = new DateTime(2026, 1, 2), Filename = "Restart.xaml", Type = "action", Description = "Restart a service", Source = "<Activity />", CleanedSource = "<Activity />", IsDefault = true, IdRuntimeGroup = -1, IdLinuxRuntimeGroup = -1
                };
                tenant.WfTimestamp.Add(timestamp);
                tenant.SaveChanges();
                UserId = user.Id;
                TimestampId = timestamp.Id;
                RuntimeGroupId = group.Id;
            }

            // Stands for the logging service (066): takes every post and answers true.
            _logging.Prefixes.Add(LoggingAddress);
            _logging.Start();
            Task.Run(() =>
            {
                while (_logging.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _logging.GetContext(); }
                    catch (Exception) { return; }
                    Logged.Enqueue(new StreamReader(context.Request.InputStream).ReadToEnd());
                    var answer = Encoding.UTF8.GetBytes("true");
                    context.Response.StatusCode = 200;
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            });

            var address = "http://127.0.0.1:" + FreePort();
            var folder = ProgramFolder();
            _process = new Process
            {
                StartInfo = new ProcessStartInfo("mono", "RestApi.exe"
                    + " --Kestrel:EndPoints:Http:Url=" + address
                    + " \"--ConnectionStrings:DefaultConnection=" + master + "\""
                    + " --BaseAddresses:LoggingServiceBaseAddress=" + LoggingAddress
                    + " " + arguments
                    // Last: a switch without a value takes the next argument as its value.
                    + " --console")
                {
                    WorkingDirectory = folder,
                    UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
                }
            };
            _process.OutputDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            _process.ErrorDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            _process.Start();
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            Client = new HttpClient { BaseAddress = new Uri(address + "/"), Timeout = TimeSpan.FromSeconds(90) };
            Client.DefaultRequestHeaders.Add("X-Tenant-Id", TenantId.ToString());
            try { WaitUntilListening(address); }
            catch { Dispose(); throw; }
        }

        static string ProgramFolder()
        {
            // tests/RestApi.Tests/bin/<Configuration>/net48 -> 133_RALVIDOR/bin/<Configuration>/net48
            var here = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var root = here.Parent.Parent.Parent.Parent.Parent.FullName;
            return Path.Combine(root, "133_RALVIDOR", "bin", here.Parent.Name, here.Name);
        }

        void WaitUntilListening(string address)
        {
            var deadline = DateTime.Now.AddSeconds(90);
            while (DateTime.Now < deadline && !_process.HasExited)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(new Uri(address).Host, new Uri(address).Port);
                        return;
                    }
                }
                catch (SocketException) { System.Threading.Thread.Sleep(500); }
            }
            throw new InvalidOperationException("The REST API did not start:\n" + Output);
        }

        public FlowsterMasterContext Master() => new FlowsterMasterContext(_masterOptions);
        public FlowsterContext Tenant() => new FlowsterContext(TenantDatabase);
        /// <summary>The tenant's settings service, as the REST API builds it per request.</summary>
        public SettingsService Settings() =>
            new SettingsService(Master(), Tenant(), Logging(), new Mapper(new MapperConfiguration(c => { })));

        public RALVIDOR.Flowster.LoggingService.LoggingService Logging() =>
            new RALVIDOR.Flowster.LoggingService.LoggingService(Options.Create(new Configurations { PlatformGuid = "restapi-tests" }), Tenant(),
                new LoggingHttpClientService(Options.Create(new BaseAddresses { LoggingServiceBaseAddress = LoggingAddress })),
                TenantDatabase, Master());

        public Task<HttpResponseMessage> PostJson(string route, object body, string token = null)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, route)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            if (token != null) request.Headers.Add("Authorization", "Bearer " + token);
            return Client.SendAsync(request);
        }

        /// <summary>A token for the local user, from api/jwt.</summary>
        public async Task<string> Token()
        {
            var response = await PostJson("api/jwt", new { UserName, Password });
            var body = await response.Content.ReadAsStringAsync();
            if (response.StatusCode != HttpStatusCode.OK)
                throw new InvalidOperationException(response.StatusCode + " " + body + "\n" + Output);
            return (string)JObject.Parse(body)["access_token"];
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try { return ((IPEndPoint)listener.LocalEndpoint).Port; } finally { listener.Stop(); }
        }

        public void Dispose()
        {
            Client.Dispose();
            try { if (!_process.HasExited) _process.Kill(); _process.WaitForExit(10000); } catch (InvalidOperationException) { }
            _logging.Close();
            NpgsqlConnection.ClearAllPools();
            using (var tenant = Tenant())
                tenant.Database.EnsureDeleted();
            using (var master = Master())
                ((DbContext)master).Database.EnsureDeleted();
        }
    }
}
