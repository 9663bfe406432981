// Stand-in for Microsoft.Graph (GraphServiceClient, DelegateAuthenticationProvider, the /me
// request builders): the calls go to the Graph v1.0 REST endpoint with the provider's headers.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.Graph
{
    public interface IAuthenticationProvider
    {
        Task AuthenticateRequestAsync(HttpRequestMessage request);
    }

    public interface IHttpProvider
    {
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request);
    }

    public delegate Task AuthenticateRequestAsyncDelegate(HttpRequestMessage request);

    public class DelegateAuthenticationProvider : IAuthenticationProvider
    {
        private readonly AuthenticateRequestAsyncDelegate _authenticate;

        public DelegateAuthenticationProvider(AuthenticateRequestAsyncDelegate authenticateRequestAsyncDelegate)
        {
            _authenticate = authenticateRequestAsyncDelegate;
        }

        public Task AuthenticateRequestAsync(HttpRequestMessage request)
        {
            return _authenticate(request);
        }
    }

    public class User : DirectoryObject
    {
        public string DisplayName { get; set; }
        public string UserPrincipalName { get; set; }
        public string Mail { get; set; }
    }

    public class GraphServiceClient
    {
        public string BaseUrl { get; set; } = "https://graph.microsoft.com/v1.0";
        internal IAuthenticationProvider AuthenticationProvider { get; private set; }
        internal IHttpProvider HttpProvider { get; private set; }

        public GraphServiceClient(IAuthenticationProvider authenticationProvider, IHttpProvider httpProvider = null)
        {
            AuthenticationProvider = authenticationProvider;
            HttpProvider = httpProvider;
        }

        public GraphServiceUsersCollectionRequestBuilder Users => new GraphServiceUsersCollectionRequestBuilder(this, BaseUrl + "/users");

        public UserRequestBuilder Me => new UserRequestBuilder(this, BaseUrl + "/me");

        public GraphServiceGroupsCollectionRequestBuilder Groups => new GraphServiceGroupsCollectionRequestBuilder(this, BaseUrl + "/groups");

        internal async Task<JToken> SendAsync(HttpMethod method, string url, object body)
        {
            var request = new HttpRequestMessage(method, url);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            if (AuthenticationProvider != null)
                await AuthenticationProvider.AuthenticateRequestAsync(request);
            HttpResponseMessage response;
            if (HttpProvider != null)
                response = await HttpProvider.SendAsync(request);
            else
                using (var client = new HttpClient())
                    response = await client.SendAsync(request);
            string content = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
                throw new ServiceException(response.StatusCode + ": " + content);
            return JToken.Parse(content);
        }
    }

    public class ServiceException : Exception
    {
        public ServiceException(string message) : base(message) { }
    }

    public class UserRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;

        internal UserRequestBuilder(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        public UserRequest Request() => new UserRequest(_client, _url);

        public UserGetMemberGroupsRequestBuilder GetMemberGroups(bool securityEnabledOnly) =>
            new UserGetMemberGroupsRequestBuilder(_client, _url + "/getMemberGroups", securityEnabledOnly);
    }

    public class UserRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;

        internal UserRequest(GraphServiceClient client, string url)
        {
            _client = client;
            _url = url;
        }

        public async Task<User> GetAsync()
        {
            return (await _client.SendAsync(HttpMethod.Get, _url, null)).ToObject<User>();
        }
    }

    public class UserGetMemberGroupsRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;
        private readonly bool _securityEnabledOnly;

        internal UserGetMemberGroupsRequestBuilder(GraphServiceClient client, string url, bool securityEnabledOnly)
        {
            _client = client;
            _url = url;
            _securityEnabledOnly = securityEnabledOnly;
        }

        public UserGetMemberGroupsRequest Request() => new UserGetMemberGroupsRequest(_client, _url, _securityEnabledOnly);
    }

    public class UserGetMemberGroupsRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _url;
        private readonly bool _securityEnabledOnly;

        internal UserGetMemberGroupsRequest(GraphServiceClient client, string url, bool securityEnabledOnly)
        {
            _client = client;
            _url = url;
            _securityEnabledOnly = securityEnabledOnly;
        }

        /// <summary>The ids of the groups the user belongs to (the "value" array of the reply).</summary>
        public async Task<IList<string>> PostAsync()
        {
            var reply = await _client.SendAsync(HttpMethod.Post, _url, new { securityEnabledOnly = _securityEnabledOnly });
            return reply["value"]?.ToObject<List<string>>() ?? new List<string>();
        }
    }
}
