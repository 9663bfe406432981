using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using ActivityLibraries.Rest.Tests;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// The cloud endpoints that the cloud activities fix in their code (Microsoft's sign-in,
    /// management, Graph, blob and Outlook hosts, Live, Dropbox, Google, seven.io and Have I Been
    /// Pwned), answered on this machine: the process's HTTPS proxy settings (https_proxy, read by
    /// HttpClient, and the default proxy of HttpWebRequest) point at a local service that answers
    /// the requests tunnelled to it.
    /// </summary>
    public sealed class MicrosoftCloud : IDisposable
    {
        public const string BlobHost = "acct.blob.core.windows.net";

        private readonly X509Certificate2 certificate;

        private readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;

        public MicrosoftCloud()
        {
            certificate = RestService.TrustedCertificate(true, "login.microsoftonline.com", "management.azure.com", "graph.microsoft.com", BlobHost,
                "outlook.office365.com", "apis.live.net", "api.dropboxapi.com", "content.dropboxapi.com", "accounts.google.com", "www.googleapis.com", "gateway.seven.io",
                "haveibeenpwned.com", "api.pwnedpasswords.com");
            Service = new RestService(Answer, certificate, proxy: true);
            Environment.SetEnvironmentVariable("https_proxy", Service.Url);
            WebRequest.DefaultWebProxy = new WebProxy(Service.Url);
            Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
        }

        internal RestService Service { get; }

        /// <summary>The test's answer to a request other than a sign-in.</summary>
        internal Func<Received, Tuple<int, string>> Reply { get; set; } = r => RestService.Reply(404, "{}");

        private Tuple<int, string> Answer(Received r)
        {
            if (r.Path.EndsWith("/oauth2/v2.0/token"))
                return RestService.Reply(200, "{\"token_type\":\"Bearer\",\"expires_in\":3599,\"ext_expires_in\":3599,\"access_token\":\"TOKEN-1\"}");
            if (r.Path.EndsWith("/discovery/instance"))
                return RestService.Reply(200, "{\"tenant_discovery_endpoint\":\"https://login.microsoftonline.com/tenant-1/v2.0/.well-known/openid-configuration\",\"api-version\":\"1.1\"," +
                    "\"metadata\":[{\"preferred_network\":\"login.microsoftonline.com\",\"preferred_cache\":\"login.windows.net\",\"aliases\":[\"login.microsoftonline.com\",\"login.windows.net\"]}]}");
            return Reply(r);
        }

        /// <summary>The requests other than sign-ins, in order.</summary>
        internal List<Received> Calls
        {
            get
            {
                lock (Service.Requests)
                    return Service.Requests.Where(r => !r.Path.EndsWith("/oauth2/v2.0/token") && !r.Path.EndsWith("/discovery/instance")).ToList();
            }
        }

        internal List<Received> SignIns
        {
            get
            {
                lock (Service.Requests)
                    return Service.Requests.Where(r => r.Path.EndsWith("/oauth2/v2.0/token")).ToList();
            }
        }

        internal void Clear()
        {
            lock (Service.Requests)
                Service.Requests.Clear();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("https_proxy", null);
            Environment.SetEnvironmentVariable("no_proxy", null);
            WebRequest.DefaultWebProxy = defaultProxy;
            RestService.RemoveTrust(certificate);
            Service.Dispose();
        }
    }
}
