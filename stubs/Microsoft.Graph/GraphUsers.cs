// Stand-in for Microsoft.Graph's request builders of users, invitations, subscriptions, subscribed
// SKUs and directory-object links; each names the address of its Graph v1.0 resource.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Microsoft.Graph
{
    /// <summary>What every builder holds: the client and the resource's address.</summary>
    public abstract class GraphRequestBuilder
    {
        internal GraphRequestBuilder(GraphServiceClient client, string url)
        {
            Client = client;
            RequestUrl = url;
        }

        internal GraphServiceClient Client { get; }

        public string RequestUrl { get; }
    }

    public class GraphServiceUsersCollectionRequestBuilder : GraphRequestBuilder
    {
        internal GraphServiceUsersCollectionRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public UserRequestBuilder this[string id] => new UserRequestBuilder(Client, RequestUrl + "/" + id);

        public GraphCollectionRequest<User> Request() => new GraphCollectionRequest<User>(Client, RequestUrl);

        public UserDeltaRequestBuilder Delta() => new UserDeltaRequestBuilder(Client, RequestUrl + "/delta");
    }

    public class UserDeltaRequestBuilder : GraphRequestBuilder
    {
        internal UserDeltaRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public GraphCollectionRequest<User> Request() => new GraphCollectionRequest<User>(Client, RequestUrl);
    }

    public class UserRequestBuilder : GraphRequestBuilder
    {
        internal UserRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public GraphRequest<User> Request() => new GraphRequest<User>(Client, RequestUrl);

        public DirectoryObjectWithReferenceRequestBuilder Manager => new DirectoryObjectWithReferenceRequestBuilder(Client, RequestUrl + "/manager");

        /// <summary>The ids of the groups the user belongs to (the "value" array of the reply).</summary>
        public GraphActionRequestBuilder<IList<string>> GetMemberGroups(bool securityEnabledOnly) =>
            new GraphActionRequestBuilder<IList<string>>(Client, RequestUrl + "/getMemberGroups", new { securityEnabledOnly },
                reply => reply?["value"]?.ToObject<List<string>>() ?? new List<string>());

        public GraphActionRequestBuilder<User> AssignLicense(IEnumerable<AssignedLicense> addLicenses, IEnumerable<Guid> removeLicenses) =>
            new GraphActionRequestBuilder<User>(Client, RequestUrl + "/assignLicense", new { addLicenses, removeLicenses }, GraphJson.Read<User>);
    }

    public class GraphActionRequestBuilder<TResult> : GraphRequestBuilder
    {
        private readonly object _parameters;
        private readonly Func<JToken, TResult> _read;

        internal GraphActionRequestBuilder(GraphServiceClient client, string url, object parameters, Func<JToken, TResult> read) : base(client, url)
        {
            _parameters = parameters;
            _read = read;
        }

        public GraphActionRequest<TResult> Request() => new GraphActionRequest<TResult>(Client, RequestUrl, _parameters, _read);
    }

    /// <summary>A collection of directory-object links (members, owners, memberOf).</summary>
    public class DirectoryObjectsCollectionRequestBuilder : GraphRequestBuilder
    {
        internal DirectoryObjectsCollectionRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public DirectoryObjectWithReferenceRequestBuilder this[string id] => new DirectoryObjectWithReferenceRequestBuilder(Client, RequestUrl + "/" + id);

        public GraphCollectionRequest<DirectoryObject> Request() => new GraphCollectionRequest<DirectoryObject>(Client, RequestUrl);

        public DirectoryObjectReferencesRequestBuilder References => new DirectoryObjectReferencesRequestBuilder(Client, RequestUrl + "/$ref");
    }

    public class DirectoryObjectReferencesRequestBuilder : GraphRequestBuilder
    {
        internal DirectoryObjectReferencesRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public DirectoryObjectReferencesRequest Request() => new DirectoryObjectReferencesRequest(Client, RequestUrl);
    }

    public class DirectoryObjectWithReferenceRequestBuilder : GraphRequestBuilder
    {
        internal DirectoryObjectWithReferenceRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public DirectoryObjectReferenceRequestBuilder Reference => new DirectoryObjectReferenceRequestBuilder(Client, RequestUrl + "/$ref");
    }

    public class DirectoryObjectReferenceRequestBuilder : GraphRequestBuilder
    {
        internal DirectoryObjectReferenceRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public DirectoryObjectReferenceRequest Request() => new DirectoryObjectReferenceRequest(Client, RequestUrl);
    }

    public class GraphServiceInvitationsCollectionRequestBuilder : GraphRequestBuilder
    {
        internal GraphServiceInvitationsCollectionRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public GraphCollectionRequest<Invitation> Request() => new GraphCollectionRequest<Invitation>(Client, RequestUrl);
    }

    public class GraphServiceSubscriptionsCollectionRequestBuilder : GraphRequestBuilder
    {
        internal GraphServiceSubscriptionsCollectionRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public GraphCollectionRequest<Subscription> Request() => new GraphCollectionRequest<Subscription>(Client, RequestUrl);
    }

    public class GraphServiceSubscribedSkusCollectionRequestBuilder : GraphRequestBuilder
    {
        internal GraphServiceSubscribedSkusCollectionRequestBuilder(GraphServiceClient client, string url) : base(client, url) { }

        public GraphCollectionRequest<SubscribedSku> Request() => new GraphCollectionRequest<SubscribedSku>(Client, RequestUrl);
    }
}
