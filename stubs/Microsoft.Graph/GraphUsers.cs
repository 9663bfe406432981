// Stand-in for Microsoft.Graph's /users collection and directory-object collection request
// builders (with $filter/$expand): the calls go to the Graph v1.0 REST endpoint through
// GraphServiceClient.SendAsync.
using System;
using System.Collections.Generic;
using System.Linq;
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

    public class GraphServiceUsersCollectionRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;

        internal GraphServiceUsersCollectionRequestBuilder(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        public UserRequestBuilder this[string id] => new UserRequestBuilder(_client, _url + "/" + id);

        public GraphServiceUsersCollectionRequest Request() => new GraphServiceUsersCollectionRequest(_client, _url);
    }

    public class GraphServiceUsersCollectionRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;
        private string _query;

        internal GraphServiceUsersCollectionRequest(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        public GraphServiceUsersCollectionRequest Filter(string value)
        {
            _query = GraphQuery.Add(_query, "$filter", value);
            return this;
        }

        /// <summary>The users of the "value" array of the reply.</summary>
        public async Task<IList<User>> GetAsync()
        {
            var reply = await _client.SendAsync(HttpMethod.Get, _url + _query, null);
            return (reply["value"] ?? new JArray()).Select(u => u.ToObject<User>()).ToList();
        }
    }

    public class DirectoryObjectsCollectionRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;

        internal DirectoryObjectsCollectionRequestBuilder(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        public DirectoryObjectsCollectionRequest Request() => new DirectoryObjectsCollectionRequest(_client, _url);
    }

    public class DirectoryObjectsCollectionRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;

        internal DirectoryObjectsCollectionRequest(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        public async Task<IList<DirectoryObject>> GetAsync()
        {
            var reply = await _client.SendAsync(HttpMethod.Get, _url, null);
            return (reply["value"] ?? new JArray()).Select(o => new DirectoryObject { Id = (string)o["id"] }).ToList();
        }
    }
}
