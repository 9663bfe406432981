// Stand-in for Microsoft.Graph's request classes (Request() of each builder): $select, $filter,
// $expand and headers, then the HTTP call to the Graph v1.0 REST endpoint through
// GraphServiceClient.SendAsync.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Microsoft.Graph
{
    internal static class GraphQuery
    {
        internal static string Add(string query, string name, string value) =>
            (string.IsNullOrEmpty(query) ? "?" : query + "&") + name + "=" + Uri.EscapeDataString(value);
    }

    /// <summary>What every request carries: its address, query options and headers.</summary>
    public abstract class GraphRequestBase
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
        private string _query;

        internal GraphRequestBase(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        internal void AddQuery(string name, string value) => _query = GraphQuery.Add(_query, name, value);

        internal void AddHeader(string name, string value) => _headers[name] = value;

        internal Task<JToken> SendAsync(HttpMethod method, object body) => _client.SendAsync(method, _url + _query, body, _headers);

        internal string BaseUrl => _client.BaseUrl;
    }

    /// <summary>The request of one resource (/users/{id}, /groups/{id}).</summary>
    public class GraphRequest<T> : GraphRequestBase where T : class
    {
        internal GraphRequest(GraphServiceClient client, string url) : base(client, url) { }

        public GraphRequest<T> Select(string value)
        {
            AddQuery("$select", value);
            return this;
        }

        public GraphRequest<T> Expand(string value)
        {
            AddQuery("$expand", value);
            return this;
        }

        public async Task<T> GetAsync() => GraphJson.Read<T>(await SendAsync(HttpMethod.Get, null));

        /// <summary>PATCH with the properties set; Graph answers 204 without a body, which gives null.</summary>
        public async Task<T> UpdateAsync(T item) => GraphJson.Read<T>(await SendAsync(new HttpMethod("PATCH"), item));

        public Task DeleteAsync() => SendAsync(HttpMethod.Delete, null);
    }

    /// <summary>The request of a collection (/users, /groups/{id}/members, ...): the "value" array of the reply.</summary>
    public class GraphCollectionRequest<T> : GraphRequestBase where T : class
    {
        internal GraphCollectionRequest(GraphServiceClient client, string url) : base(client, url) { }

        public GraphCollectionRequest<T> Select(string value)
        {
            AddQuery("$select", value);
            return this;
        }

        public GraphCollectionRequest<T> Filter(string value)
        {
            AddQuery("$filter", value);
            return this;
        }

        public GraphCollectionRequest<T> Expand(string value)
        {
            AddQuery("$expand", value);
            return this;
        }

        public GraphCollectionRequest<T> Header(string name, string value)
        {
            AddHeader(name, value);
            return this;
        }

        public async Task<IList<T>> GetAsync() => GraphJson.ReadList<T>(await SendAsync(HttpMethod.Get, null));

        /// <summary>POST of a new resource; the created resource of the reply.</summary>
        public async Task<T> AddAsync(T item) => GraphJson.Read<T>(await SendAsync(HttpMethod.Post, item));
    }

    /// <summary>An action (assignLicense, getMemberGroups) posted with its parameters.</summary>
    public class GraphActionRequest<TResult> : GraphRequestBase
    {
        private readonly object _parameters;
        private readonly Func<JToken, TResult> _read;

        internal GraphActionRequest(GraphServiceClient client, string url, object parameters, Func<JToken, TResult> read) : base(client, url)
        {
            _parameters = parameters;
            _read = read;
        }

        public async Task<TResult> PostAsync() => _read(await SendAsync(HttpMethod.Post, _parameters));
    }

    /// <summary>The $ref of a collection of links (/groups/{id}/members/$ref): adds a link.</summary>
    public class DirectoryObjectReferencesRequest : GraphRequestBase
    {
        internal DirectoryObjectReferencesRequest(GraphServiceClient client, string url) : base(client, url) { }

        public Task AddAsync(DirectoryObject directoryObject) =>
            SendAsync(HttpMethod.Post, new Dictionary<string, string> { { "@odata.id", BaseUrl + "/directoryObjects/" + directoryObject.Id } });
    }

    /// <summary>The $ref of one link (/groups/{id}/owners/{id}/$ref, /users/{id}/manager/$ref).</summary>
    public class DirectoryObjectReferenceRequest : GraphRequestBase
    {
        internal DirectoryObjectReferenceRequest(GraphServiceClient client, string url) : base(client, url) { }

        public Task DeleteAsync() => SendAsync(HttpMethod.Delete, null);

        public Task PutAsync(string id) =>
            SendAsync(HttpMethod.Put, new Dictionary<string, string> { { "@odata.id", BaseUrl + "/users/" + id } });
    }
}
