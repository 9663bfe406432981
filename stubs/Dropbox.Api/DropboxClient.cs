// Stand-in for Dropbox.Api's DropboxClient (the Dropbox .NET SDK is not served): holds the access
// token and the Files routes of the Dropbox API v2.
using System;
using System.Net.Http;
using Dropbox.Api.Files;

namespace Dropbox.Api
{
    public sealed class DropboxClient : IDisposable
    {
        /// <summary>Base address of the RPC endpoints (api.dropboxapi.com).</summary>
        public static string ApiAddress = "https://api.dropboxapi.com/2/";

        /// <summary>Base address of the content endpoints (content.dropboxapi.com).</summary>
        public static string ContentAddress = "https://content.dropboxapi.com/2/";

        public DropboxClient(string oauth2AccessToken)
        {
            HttpClient http = new HttpClient();
            http.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", oauth2AccessToken);
            Files = new FilesUserRoutes(http);
        }

        public FilesUserRoutes Files { get; private set; }

        public void Dispose()
        {
            Files.Dispose();
        }
    }
}
