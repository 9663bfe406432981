using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Services;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>
    /// 105's REST clients as the portal builds them (an HttpClient on the REST API address and the
    /// session's AppSettings), against a local listener standing where the REST API would be.
    /// </summary>
    public class LicenseServiceTests
    {
        [Fact]
        public async Task ClearLicense_PostsToTheSettingsRouteWithTheSessionHeaders()
        {
            using (var api = new LocalApi(200, "true"))
            {
                bool result = await NewService(api).ClearLicense();

                Assert.True(result);
                Assert.Equal("POST", api.Method);
                Assert.Equal("/api/Settings/ClearLicense", api.Path);
                Assert.Equal("7", api.Headers["X-Tenant-Id"]);
                Assert.False(string.IsNullOrEmpty(api.Headers["UserName"]));
                Assert.NotEqual("tester", api.Headers["UserName"]);
            }
        }

        [Fact]
        public async Task ABadRequestAnswerIsRaisedWithItsBody()
        {
            using (var api = new LocalApi(400, "License is not valid"))
            {
                var error = await Assert.ThrowsAsync<Exception>(() => NewService(api).UpdateLicenseIfValid("xyz"));
                Assert.Equal("License is not valid", error.Message);
            }
        }

        private static LicenseService NewService(LocalApi api)
        {
            var context = new DefaultHttpContext { Session = new TestSession() };
            context.Session.SetObjectAsJson("AppSettings", new AppSettings { UserName = "tester", TenantId = 7, Domain = "local" });
            var client = new HttpClient { BaseAddress = new Uri(api.Address) };
            return new LicenseService(client, new HttpContextAccessor { HttpContext = context });
        }

        /// <summary>One-request HTTP listener on 127.0.0.1 that records what it receives.</summary>
        private sealed class LocalApi : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            public string Address { get; }
            public string Method { get; private set; }
            public string Path { get; private set; }
            public System.Collections.Specialized.NameValueCollection Headers { get; private set; }

            public LocalApi(int status, string body)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Address = $"http://127.0.0.1:{port}/";
                _listener.Prefixes.Add(Address);
                _listener.Start();
                Task.Run(async () =>
                {
                    var ctx = await _listener.GetContextAsync();
                    Method = ctx.Request.HttpMethod;
                    Path = ctx.Request.Url.AbsolutePath;
                    Headers = ctx.Request.Headers;
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    ctx.Response.StatusCode = status;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                });
            }

            public void Dispose() => _listener.Close();
        }

        /// <summary>In-memory ISession (the portal's session store).</summary>
        private sealed class TestSession : ISession
        {
            private readonly Dictionary<string, byte[]> _values = new Dictionary<string, byte[]>();
            public bool IsAvailable => true;
            public string Id => "test";
            public IEnumerable<string> Keys => _values.Keys;
            public void Clear() => _values.Clear();
            public Task CommitAsync(CancellationToken cancellationToken = default(CancellationToken)) => Task.CompletedTask;
            public Task LoadAsync(CancellationToken cancellationToken = default(CancellationToken)) => Task.CompletedTask;
            public void Remove(string key) => _values.Remove(key);
            public void Set(string key, byte[] value) => _values[key] = value;
            public bool TryGetValue(string key, out byte[] value) => _values.TryGetValue(key, out value);
        }
    }
}
