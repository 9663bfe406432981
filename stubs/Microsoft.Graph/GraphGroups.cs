// Stand-in for Microsoft.Graph's group request builders (/groups, /groups/{id} with its members,
// owners, memberOf and assignLicense); each names the address of its Graph v1.0 resource.
using System;
using System.Collections.Generic;

namespace Microsoft.Graph
{
    public class GraphServiceGroupsCollectionRequestBuilder : GraphRequestBuilder
    {
        internal GraphServiceGroupsCollectionRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public GroupRequestBuilder this[string id] => new GroupRequestBuilder(Client, RequestUrl + "/" + id);

        public GraphCollectionRequest<Group> Request() => new GraphCollectionRequest<Group>(Client, RequestUrl);
    }

    public class GroupRequestBuilder : GraphRequestBuilder
    {
        internal GroupRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public GraphRequest<Group> Request() => new GraphRequest<Group>(Client, RequestUrl);

        public DirectoryObjectsCollectionRequestBuilder Members => new DirectoryObjectsCollectionRequestBuilder(Client, RequestUrl + "/members");

        public DirectoryObjectsCollectionRequestBuilder Owners => new DirectoryObjectsCollectionRequestBuilder(Client, RequestUrl + "/owners");

        public DirectoryObjectsCollectionRequestBuilder MemberOf => new DirectoryObjectsCollectionRequestBuilder(Client, RequestUrl + "/memberOf");

        public GraphActionRequestBuilder<Group> AssignLicense(IEnumerable<AssignedLicense> addLicenses, IEnumerable<Guid> removeLicenses) =>
            new GraphActionRequestBuilder<Group>(Client, RequestUrl + "/assignLicense", new { addLicenses, removeLicenses }, GraphJson.Read<Group>);
    }
}
