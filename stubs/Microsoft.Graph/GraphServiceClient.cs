// Stand-in for Microsoft.Graph (GraphServiceClient, DelegateAuthenticationProvider): the calls go to
// the Graph v1.0 REST endpoint with the provider's headers.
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

        public GraphServiceInvitationsCollectionRequestBuilder Invitations => new GraphServiceInvitationsCollectionRequestBuilder(this, BaseUrl + "/invitations");

        public GraphServiceSubscriptionsCollectionRequestBuilder Subscriptions => new GraphServiceSubscriptionsCollectionRequestBuilder(this, BaseUrl + "/subscriptions");

        public GraphServiceSubscribedSkusCollectionRequestBuilder SubscribedSkus => new GraphServiceSubscribedSkusCollectionRequestBuilder(this, BaseUrl + "/subscribedSkus");

        /// <summary>Sends one request (the body as Graph's JSON) and returns the reply's JSON, or null for an empty reply.</summary>
        internal async Task<JToken> SendAsync(HttpMethod method, string url, object body, IDictionary<string, string> headers = null)
        {
            var request = new HttpRequestMessage(method, url);
            if (body != null)
                request.Content = new StringContent(GraphJson.Write(body), Encoding.UTF8, "application/json");
            foreach (var header in headers ?? new Dictionary<string, string>())
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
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
            return string.IsNullOrWhiteSpace(content) ? null : JToken.Parse(content);
        }
    }

    public class ServiceException : Exception
    {
        public ServiceException(string message) : base(message) { }
    }
}
