// Stand-in for Dropbox.Api.Files (the Dropbox .NET SDK is not served): the file routes and data
// types the activities call, sent as Dropbox API v2 requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Dropbox.Api.Files
{
    public class WriteMode
    {
        private readonly string tag;

        private WriteMode(string tag)
        {
            this.tag = tag;
        }

        internal string Tag { get { return tag; } }

        public sealed class Add
        {
            public static readonly WriteMode Instance = new WriteMode("add");
        }

        public sealed class Overwrite
        {
            public static readonly WriteMode Instance = new WriteMode("overwrite");
        }
    }

    public class CommitInfo
    {
        public CommitInfo(string path, WriteMode mode = null)
        {
            Path = path;
            Mode = mode ?? WriteMode.Add.Instance;
        }

        public string Path { get; private set; }

        public WriteMode Mode { get; private set; }

        internal JObject ToJson()
        {
            return new JObject { ["path"] = Path, ["mode"] = Mode.Tag };
        }
    }

    public class UploadSessionCursor
    {
        public UploadSessionCursor(string sessionId, ulong offset)
        {
            SessionId = sessionId;
            Offset = offset;
        }

        public string SessionId { get; private set; }

        public ulong Offset { get; private set; }

        internal JObject ToJson()
        {
            return new JObject { ["session_id"] = SessionId, ["offset"] = Offset };
        }
    }

    public class UploadSessionStartResult
    {
        public string SessionId { get; internal set; }
    }

    public class Metadata
    {
        public string Name { get; internal set; }

        public string PathLower { get; internal set; }

        public bool IsFile { get { return this is FileMetadata; } }

        public bool IsFolder { get { return this is FolderMetadata; } }

        public bool IsDeleted { get { return this is DeletedMetadata; } }

        public FileMetadata AsFile { get { return this as FileMetadata; } }

        internal static Metadata FromJson(JObject json)
        {
            Metadata metadata;
            string tag = (string)json[".tag"];
            if (tag == "folder")
                metadata = new FolderMetadata();
            else if (tag == "deleted")
                metadata = new DeletedMetadata();
            else
                metadata = new FileMetadata
                {
                    ServerModified = json["server_modified"] != null ? (DateTime)json["server_modified"] : DateTime.MinValue,
                    Size = json["size"] != null ? (ulong)json["size"] : 0
                };
            metadata.Name = (string)json["name"];
            metadata.PathLower = (string)json["path_lower"];
            return metadata;
        }
    }

    public class FileMetadata : Metadata
    {
        public DateTime ServerModified { get; internal set; }

        public ulong Size { get; internal set; }
    }

    public class FolderMetadata : Metadata
    {
    }

    public class DeletedMetadata : Metadata
    {
    }

    public class ListFolderResult
    {
        public IList<Metadata> Entries { get; internal set; }
    }

    public class DeleteResult
    {
        public Metadata Metadata { get; internal set; }

        /// <summary>True when the service answered the delete with the removed entry's metadata.</summary>
        public bool IsDeleted { get { return Metadata != null; } }
    }

    public sealed class FilesUserRoutes : IDisposable
    {
        private readonly HttpClient http;

        internal FilesUserRoutes(HttpClient http)
        {
            this.http = http;
        }

        public async Task<Metadata> GetMetadataAsync(string path)
        {
            return Metadata.FromJson(await Rpc("files/get_metadata", new JObject { ["path"] = path }));
        }

        public async Task<FileMetadata> UploadAsync(CommitInfo commitInfo, Stream body)
        {
            return (FileMetadata)Metadata.FromJson(await Content("files/upload", commitInfo.ToJson(), body));
        }

        public async Task<UploadSessionStartResult> UploadSessionStartAsync(Stream body)
        {
            JObject result = await Content("files/upload_session/start", new JObject(), body);
            return new UploadSessionStartResult { SessionId = (string)result["session_id"] };
        }

        public async Task UploadSessionAppendAsync(UploadSessionCursor cursor, Stream body)
        {
            await Content("files/upload_session/append_v2", new JObject { ["cursor"] = cursor.ToJson() }, body);
        }

        public async Task<FileMetadata> UploadSessionFinishAsync(UploadSessionCursor cursor, CommitInfo commit, Stream body)
        {
            JObject arg = new JObject { ["cursor"] = cursor.ToJson(), ["commit"] = commit.ToJson() };
            return (FileMetadata)Metadata.FromJson(await Content("files/upload_session/finish", arg, body));
        }

        public async Task<ListFolderResult> ListFolderAsync(string path)
        {
            JObject result = await Rpc("files/list_folder", new JObject { ["path"] = path });
            List<Metadata> entries = new List<Metadata>();
            foreach (JObject entry in (JArray)result["entries"])
                entries.Add(Metadata.FromJson(entry));
            while ((bool?)result["has_more"] == true)
            {
                result = await Rpc("files/list_folder/continue", new JObject { ["cursor"] = result["cursor"] });
                foreach (JObject entry in (JArray)result["entries"])
                    entries.Add(Metadata.FromJson(entry));
            }
            return new ListFolderResult { Entries = entries };
        }

        public async Task<DeleteResult> DeleteAsync(string path)
        {
            JObject result = await Rpc("files/delete_v2", new JObject { ["path"] = path });
            return new DeleteResult { Metadata = result["metadata"] is JObject m ? Metadata.FromJson(m) : null };
        }

        private async Task<JObject> Rpc(string route, JObject arg)
        {
            StringContent content = new StringContent(arg.ToString(Formatting.None), System.Text.Encoding.UTF8, "application/json");
            return await Send(new HttpRequestMessage(HttpMethod.Post, DropboxClient.ApiAddress + route) { Content = content });
        }

        private async Task<JObject> Content(string route, JObject arg, Stream body)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, DropboxClient.ContentAddress + route);
            request.Headers.Add("Dropbox-API-Arg", arg.ToString(Formatting.None));
            request.Content = new StreamContent(body);
            request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            return await Send(request);
        }

        private async Task<JObject> Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = await http.SendAsync(request).ConfigureAwait(false);
            string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException("Dropbox API error " + (int)response.StatusCode + ": " + text);
            return string.IsNullOrWhiteSpace(text) || text == "null" ? new JObject() : JObject.Parse(text);
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
