// Stand-in for Microsoft.Graph's group request builders (/groups, /groups/{id} with $expand):
// the calls go to the Graph v1.0 REST endpoint through GraphServiceClient.SendAsync.
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Microsoft.Graph
{
    public class DirectoryObject
    {
        public string Id { get; set; }
    }

    public class Group
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public List<DirectoryObject> Members { get; set; } = new List<DirectoryObject>();

        internal static Group FromJson(JToken json)
        {
            var group = new Group { Id = (string)json["id"], DisplayName = (string)json["displayName"] };
            foreach (JToken member in json["members"] ?? new JArray())
                group.Members.Add((string)member["@odata.type"] == "#microsoft.graph.user"
                    ? (DirectoryObject)member.ToObject<User>() : new DirectoryObject { Id = (string)member["id"] });
            return group;
        }
    }

    public class GraphServiceGroupsCollectionRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;

        internal GraphServiceGroupsCollectionRequestBuilder(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        public GroupRequestBuilder this[string id] => new GroupRequestBuilder(_client, _url + "/" + id);

        public GraphServiceGroupsCollectionRequest Request() => new GraphServiceGroupsCollectionRequest(_client, _url);
    }

    public class GraphServiceGroupsCollectionRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;

        internal GraphServiceGroupsCollectionRequest(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        private string _query;

        public GraphServiceGroupsCollectionRequest Filter(string value)
        {
            _query = GraphQuery.Add(_query, "$filter", value);
            return this;
        }

        public GraphServiceGroupsCollectionRequest Expand(string value)
        {
            _query = GraphQuery.Add(_query, "$expand", value);
            return this;
        }

        /// <summary>The groups of the "value" array of the reply.</summary>
        public async Task<IList<Group>> GetAsync()
        {
            var reply = await _client.SendAsync(HttpMethod.Get, _url + _query, null);
            return (reply["value"] ?? new JArray()).Select(Group.FromJson).ToList();
        }
    }

    public class GroupRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;

        internal GroupRequestBuilder(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        public GroupRequest Request() => new GroupRequest(_client, _url);

        public DirectoryObjectsCollectionRequestBuilder Owners => new DirectoryObjectsCollectionRequestBuilder(_client, _url + "/owners");
    }

    public class GroupRequest
    {
        private readonly GraphServiceClient _client;
        private string _url;

        internal GroupRequest(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        public GroupRequest Expand(string value)
        {
            _url += "?$expand=" + value;
            return this;
        }

        public async Task<Group> GetAsync()
        {
            return Group.FromJson(await _client.SendAsync(HttpMethod.Get, _url, null));
        }
    }
}
