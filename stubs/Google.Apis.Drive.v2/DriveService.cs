// Stand-in for Google.Apis.Drive.v2 (DriveService, FilesResource and the File data types): the list
// and delete calls go to the Drive v2 REST API with the authenticator's token.
using System;
using System.Collections.Generic;
using System.Net.Http;
using Google.Apis.Authentication;
using Google.Apis.Drive.v2.Data;
using Newtonsoft.Json;

namespace Google.Apis.Drive.v2
{
    public class DriveService
    {
        /// <summary>Base address of the Drive v2 API.</summary>
        public static string BaseUri = "https://www.googleapis.com/drive/v2/";

        public DriveService() : this(null)
        {
        }

        public DriveService(IAuthenticator authenticator)
        {
            Authenticator = authenticator;
            Files = new FilesResource(this);
        }

        public IAuthenticator Authenticator { get; private set; }

        public FilesResource Files { get; private set; }

        internal string Send(HttpMethod method, string path)
        {
            using (HttpClient http = new HttpClient())
            {
                HttpRequestMessage request = new HttpRequestMessage(method, BaseUri + path);
                if (Authenticator != null)
                    Authenticator.ApplyAuthenticationToRequest(request);
                HttpResponseMessage response = http.SendAsync(request).Result;
                string text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode)
                    throw new Exception("Google.Apis.Requests.RequestError " + (int)response.StatusCode + ": " + text);
                return text;
            }
        }
    }

    public class FilesResource
    {
        private readonly DriveService service;

        internal FilesResource(DriveService service)
        {
            this.service = service;
        }

        public ListRequest List()
        {
            return new ListRequest(service);
        }

        public DeleteRequest Delete(string fileId)
        {
            return new DeleteRequest(service, fileId);
        }

        public class ListRequest
        {
            private readonly DriveService service;

            internal ListRequest(DriveService service)
            {
                this.service = service;
            }

            public string PageToken { get; set; }

            public FileList Fetch()
            {
                string path = "files" + (string.IsNullOrEmpty(PageToken) ? "" : "?pageToken=" + Uri.EscapeDataString(PageToken));
                return JsonConvert.DeserializeObject<FileList>(service.Send(HttpMethod.Get, path));
            }
        }

        public class DeleteRequest
        {
            private readonly DriveService service;
            private readonly string fileId;

            internal DeleteRequest(DriveService service, string fileId)
            {
                this.service = service;
                this.fileId = fileId;
            }

            /// <summary>Deletes the file; the answer's body (empty on success) is returned.</summary>
            public string Fetch()
            {
                return service.Send(HttpMethod.Delete, "files/" + Uri.EscapeDataString(fileId));
            }
        }
    }
}

namespace Google.Apis.Drive.v2.Data
{
    public class File
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("parents")]
        public IList<ParentReference> Parents { get; set; }
    }

    public class ParentReference
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("isRoot")]
        public bool? IsRoot { get; set; }
    }

    public class FileList
    {
        [JsonProperty("items")]
        public IList<File> Items { get; set; }

        [JsonProperty("nextPageToken")]
        public string NextPageToken { get; set; }
    }
}
