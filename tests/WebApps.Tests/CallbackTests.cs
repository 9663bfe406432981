using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.WebApps;
using RALVIDOR.WebApps.Classes;
using Web.Controllers;
using Xunit;

namespace WebApps.Tests
{
    /// <summary>
    /// 084, WebApps: the program started as its own process, and its OpenID callback (the way back
    /// from the provider's login page) run with the services its Startup registers, against a
    /// listener playing the OpenID provider and the REST API.
    /// </summary>
    public class CallbackTests
    {
        static readonly RSACryptoServiceProvider ProviderKey = new RSACryptoServiceProvider(2048);

        static string Base64Url(byte[] bytes) => Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        static string IdToken(string issuer, RSACryptoServiceProvider key)
        {
            string signed = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"RS256\",\"kid\":\"k1\",\"typ\":\"JWT\"}")) + "."
                + Base64Url(Encoding.UTF8.GetBytes("{\"iss\":\"" + issuer + "\",\"sub\":\"ann\",\"aud\":\"web-apps\"}"));
            return signed + "." + Base64Url(key.SignData(Encoding.UTF8.GetBytes(signed), "SHA256"));
        }

        /// <summary>The provider's and the REST API's answers of a login that succeeds.</summary>
        static Tuple<int, string> Answer(ProviderAndRestApi.Request r, string issuer, RSACryptoServiceProvider signer)
        {
            var key = ProviderKey.ExportParameters(false);
            switch (r.Path)
            {
                case "/token":
                    return Tuple.Create(200, JsonConvert.SerializeObject(new { access_token = "at-1", refresh_token = "rt-1", scope = "openid", id_token = IdToken(issuer, signer) }));
                case "/jwks":
                    return Tuple.Create(200, JsonConvert.SerializeObject(new { keys = new[] { new { kid = "k1", kty = "RSA", n = Base64Url(key.Modulus), e = Base64Url(key.Exponent) } } }));
                case "/api/externalProvider":
                    return Tuple.Create(200, "{\"AccessToken\":\"flowster-1\",\"UserId\":7,\"TenantId\":3,\"DisplayName\":\"Ann Miller\"}");
                case "/api/WebApps/GetAllTenants":
                    return Tuple.Create(200, "[{\"Id\":3,\"Name\":\"Tenant A\"}]");
                case "/api/WebApps/GetClients":
                    return Tuple.Create(200, "[{\"Name\":\"Web Client Apps\",\"IsShown\":true},{\"Name\":\"Helpdesk\",\"IsShown\":true},{\"Name\":\"Archive\",\"IsShown\":false}]");
            }
            return Tuple.Create(404, "");
        }

        /// <summary>
        /// Runs CallbackController.Index for one request carrying the code, with the session holding
        /// the provider and tenant the login started with; returns the result and the session.
        /// </summary>
        static IActionResult Callback(string address, HttpContext context, out ISessionService session)
        {
            // The services as Program builds the host with its Startup (the host isn't run).
            var provider = WebHost.CreateDefaultBuilder(new string[0]).UseStartup<Startup>().Build().Services;
            context.RequestServices = provider;
            context.Request.QueryString = new QueryString("?code=code-1");
            var cache = new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions()));
            context.Features.Set<ISessionFeature>(new SessionFeature
            {
                Session = new DistributedSession(cache, Guid.NewGuid().ToString(), TimeSpan.FromMinutes(20), TimeSpan.FromMinutes(1), () => true, provider.GetRequiredService<ILoggerFactory>(), true)
            });
            provider.GetRequiredService<IHttpContextAccessor>().HttpContext = context;
            session = provider.CreateScope().ServiceProvider.GetRequiredService<ISessionService>();

            session.SetValueForKey<AuthProviderDto>("OIDProvider", new AuthProviderDto
            {
                Id = 4, ProviderType = AuthProviderType.OpenID, ClientId = "web-apps", ClientSecret = "s3cret", CallbackUrl = "http://127.0.0.1:5090/Callback",
                OpenIDConfiguration = new OpenIdconfigure { TokenEndpoint = address + "/token", JwksUri = address + "/jwks", Issuer = address, UserInfoEndpoint = address + "/userinfo" }
            });
            session.SetValueForKey<string>("TenantName", "Tenant A");
            Communication.URL = address;
            return new CallbackController(session) { ControllerContext = new ControllerContext(new ActionContext(context, new RouteData(), new ControllerActionDescriptor())) }.Index();
        }

        static void AssertBackToLogin(IActionResult result)
        {
            var redirect = Assert.IsType<RedirectToActionResult>(result);
            Assert.Equal("Home/Login", redirect.ControllerName + "/" + redirect.ActionName);
        }

        [Fact]
        public void The_program_starts_on_its_configured_address_and_sends_a_callback_without_a_login_back_to_the_login_page()
        {
            using (var api = new ProviderAndRestApi(r => Tuple.Create(404, "")))
            {
                var here = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
                var programDir = Path.Combine(here.Parent.Parent.Parent.Parent.Parent.FullName, "084_RALVIDOR", "bin", here.Parent.Name, here.Name);
                var folder = Path.Combine(Path.GetTempPath(), "webapps_" + Guid.NewGuid().ToString("N"));
                foreach (var file in Directory.GetFiles(programDir, "*", SearchOption.AllDirectories))
                {
                    var target = Path.Combine(folder, file.Substring(programDir.Length).TrimStart(Path.DirectorySeparatorChar));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
                var address = "http://127.0.0.1:" + ProviderAndRestApi.FreePort();
                File.WriteAllText(Path.Combine(folder, "appsettings.json"), JsonConvert.SerializeObject(new
                {
                    Kestrel = new { EndPoints = new { Http = new { Url = address } } },
                    WebAppsConfig = new { APIUrl = api.Address, GUID = Guid.NewGuid().ToString(), RSAKeys = "" }
                }));
                var output = new StringBuilder();
                var process = Process.Start(new ProcessStartInfo("mono", "WebApps.exe")
                {
                    WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
                });
                process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                try
                {
                    using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
                    {
                        HttpResponseMessage response = null;
                        for (var deadline = DateTime.Now.AddSeconds(90); response == null && DateTime.Now < deadline && !process.HasExited;)
                        {
                            try { response = client.GetAsync(address + "/Callback?code=code-1").Result; }
                            catch (AggregateException) { System.Threading.Thread.Sleep(500); }
                        }
                        Assert.True(response != null, "WebApps did not start:\n" + output);
                        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                        Assert.Equal("/Home/Login", response.Headers.Location.OriginalString);
                        Assert.Empty(api.Received);
                    }
                }
                finally
                {
                    if (!process.HasExited) process.Kill();
                    process.WaitForExit(10000);
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void The_OpenID_callback_exchanges_the_code_checks_the_id_token_finds_the_user_and_keeps_the_client_apps()
        {
            ProviderAndRestApi api = null;
            using (api = new ProviderAndRestApi(r => Answer(r, api.Address, ProviderKey)))
            {
                var context = new DefaultHttpContext();
                AssertBackToLogin(Callback(api.Address, context, out var session));

                var token = api.Received.Single(r => r.Path == "/token");
                Assert.Equal("grant_type=authorization_code&code=code-1&redirect_uri=http%3A%2F%2F127.0.0.1%3A5090%2FCallback&client_id=web-apps&client_secret=s3cret", token.Body);
                var find = JObject.Parse(api.Received.Single(r => r.Path == "/api/externalProvider").Body);
                Assert.Equal("ann|Tenant A|" + (int)AuthProviderType.OpenID, find["AccessToken"] + "|" + find["TenantName"] + "|" + find["providerType"]);
                Assert.Equal("3", api.Received.Single(r => r.Path == "/api/WebApps/GetClients").Headers["X-Tenant-Id"]);

                Assert.Equal("ann", session.GetValueForKey<string>("ExternalUsername"));
                Assert.Contains("\"sub\":\"ann\"", (string)session.GetValueForKey<string>("id_token_json1"));
                Assert.Equal("Ann Miller", session.GetValueForKey<string>("shortUsername"));
                Assert.Equal("true", session.GetValueForKey<string>("isExternal"));
                var apps = (List<ServicePortal>)session.GetValueForKey<List<ServicePortal>>("web_client_apps");
                Assert.Equal("Helpdesk", apps.Single().Name);
                Assert.Contains("username=ann", context.Response.Headers["Set-Cookie"].ToString());
                // The session token is signed with a key held as a placeholder that isn't Base64
                // text: the sign-in stops there, before the token and loggedOn are stored.
                Assert.Null(session.GetValueForKey<string>("jwttoken"));
                Assert.Null(session.GetValueForKey<string>("loggedOn"));
            }
        }

        [Fact]
        public void A_refused_code_or_an_id_token_signed_by_another_key_is_kept_as_the_error_and_finds_no_user()
        {
            using (var api = new ProviderAndRestApi(r => Tuple.Create(400, "{\"error\":\"invalid_grant\"}")))
            {
                AssertBackToLogin(Callback(api.Address, new DefaultHttpContext(), out var session));
                Assert.Equal("400 Bad Request: {\"error\":\"invalid_grant\"}", session.GetValueForKey<string>("errorOid"));
                Assert.Null(session.GetValueForKey<string>("ExternalUsername"));
            }

            ProviderAndRestApi forged = null;
            using (forged = new ProviderAndRestApi(r => Answer(r, forged.Address, new RSACryptoServiceProvider(2048))))
            {
                AssertBackToLogin(Callback(forged.Address, new DefaultHttpContext(), out var session));
                Assert.Equal("Could not validate signature of JWT", session.GetValueForKey<string>("errorOid"));
                Assert.DoesNotContain(forged.Received, r => r.Path.StartsWith("/api/"));
            }
        }
    }
}
