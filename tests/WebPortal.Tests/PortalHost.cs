using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RestApi.Tests;

namespace WebPortal.Tests
{
    /// <summary>
    /// The web portal as its README starts it (mono RALVIDOR.Flowster.Web.exe --console, Kestrel on
    /// a free local port) against a started REST API with its test databases. The tenant's portal
    /// (ServicePortal, by the portal's client hash) grants the test user sign-in.
    /// </summary>
    public sealed class PortalHost : IDisposable
    {
        public const string ClientHash = "web-portal-tests";
        public RestApiHost Api { get; } = new RestApiHost();
        readonly Process _process;
        public readonly StringBuilder Output = new StringBuilder();
        public string Address { get; }

        public PortalHost()
        {
            try
            {
                using (var tenant = Api.Tenant())
                {
                    var user = tenant.GroupChild.Single(g => g.Id == Api.UserId);
                    // A user right of the portal is matched on the user's own type (User).
                    user.GroupChildType = new GroupChildType { Id = 1, Type = "User" };
                    var portal = new ServicePortal { Name = "Portal", Hash = ClientHash, IsShown = true };
                    tenant.ServicePortal.Add(portal);
                    tenant.SaveChanges();
                    tenant.ServicePortalUser.Add(new ServicePortalUser { IdGroupChild = user.Id, IdServicePortal = portal.Id });
                    tenant.SaveChanges();
                }

                Address = "http://127.0.0.1:" + RestApiHost.FreePort();
                _process = new Process
                {
                    StartInfo = new ProcessStartInfo("mono", "RALVIDOR.Flowster.Web.exe"
                        + " --Kestrel:EndPoints:Http:Url=" + Address
                        + " --RestApiOptions:BaseAddress=" + Api.Client.BaseAddress
                        + " --RestApiOptions:ClientHash=" + ClientHash
                        + " --console")
                    {
                        WorkingDirectory = ProgramFolder(),
                        UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
                    }
                };
                _process.OutputDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
                _process.ErrorDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
                _process.Start();
                _process.BeginOutputReadLine();
                _process.BeginErrorReadLine();
                WaitUntilListening();
            }
            catch { Dispose(); throw; }
        }

        /// <summary>A browser-like client of the portal: its own cookies, redirects not followed.</summary>
        public HttpClient NewClient() =>
            new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
            { BaseAddress = new Uri(Address + "/"), Timeout = TimeSpan.FromSeconds(120) };

        public static Task<HttpResponseMessage> PostForm(HttpClient client, string route, params (string, string)[] fields) =>
            client.PostAsync(route, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2))));

        /// <summary>The antiforgery token a page's form carries.</summary>
        public static string FormToken(string page) =>
            Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;

        static string ProgramFolder()
        {
            // tests/WebPortal.Tests/bin/<Configuration>/net48 -> 040_RALVIDOR/bin/<Configuration>/net48
            var here = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var root = here.Parent.Parent.Parent.Parent.Parent.FullName;
            return Path.Combine(root, "040_RALVIDOR", "bin", here.Parent.Name, here.Name);
        }

        void WaitUntilListening()
        {
            var uri = new Uri(Address);
            var deadline = DateTime.Now.AddSeconds(90);
            while (DateTime.Now < deadline && !_process.HasExited)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(uri.Host, uri.Port);
                        return;
                    }
                }
                catch (SocketException) { System.Threading.Thread.Sleep(500); }
            }
            throw new InvalidOperationException("The portal did not start:\n" + Output);
        }

        public void Dispose()
        {
            try { if (_process != null && !_process.HasExited) _process.Kill(); _process?.WaitForExit(10000); } catch (InvalidOperationException) { }
            Api.Dispose();
        }
    }
}
