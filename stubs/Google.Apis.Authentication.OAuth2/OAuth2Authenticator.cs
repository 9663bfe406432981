// Stand-in for the old Google APIs OAuth 2.0 authenticator: IAuthenticator, OAuth2Authenticator<T>,
// GoogleAuthenticationServer and NativeApplicationClient (refresh-token exchange at the token endpoint).
using System;
using System.Collections.Generic;
using System.Net.Http;
using DotNetOpenAuth.Messaging;
using DotNetOpenAuth.OAuth2;
using Newtonsoft.Json.Linq;

namespace Google.Apis.Authentication
{
    /// <summary>Adds the authorization to each request a service sends.</summary>
    public interface IAuthenticator
    {
        void ApplyAuthenticationToRequest(HttpRequestMessage request);
    }
}

namespace Google.Apis.Authentication.OAuth2
{
    public static class GoogleAuthenticationServer
    {
        public static readonly AuthorizationServerDescription Description = new AuthorizationServerDescription
        {
            AuthorizationEndpoint = new Uri("https://accounts.google.com/o/oauth2/auth"),
            TokenEndpoint = new Uri("https://accounts.google.com/o/oauth2/token")
        };
    }

    public class OAuth2Authenticator<TClient> : IAuthenticator where TClient : class
    {
        private readonly TClient client;
        private readonly Func<TClient, IAuthorizationState> authProvider;
        private IAuthorizationState state;

        public OAuth2Authenticator(TClient tokenProvider, Func<TClient, IAuthorizationState> authProvider)
        {
            this.client = tokenProvider;
            this.authProvider = authProvider;
        }

        public IAuthorizationState State { get { return state; } }

        /// <summary>Asks the callback for the authorization on the first request, then sends the bearer token.</summary>
        public void ApplyAuthenticationToRequest(HttpRequestMessage request)
        {
            if (state == null || string.IsNullOrEmpty(state.AccessToken))
                state = authProvider(client);
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", state.AccessToken);
        }
    }
}

namespace Google.Apis.Authentication.OAuth2.DotNetOpenAuth
{
    /// <summary>The OAuth 2.0 client of an installed application: client id, secret and the token endpoint.</summary>
    public class NativeApplicationClient
    {
        public NativeApplicationClient(AuthorizationServerDescription description)
        {
            AuthorizationServer = description;
        }

        public AuthorizationServerDescription AuthorizationServer { get; private set; }

        public string ClientIdentifier { get; set; }

        public string ClientSecret { get; set; }

        /// <summary>Exchanges the state's refresh token for an access token, filled into the same state.</summary>
        public bool RefreshToken(IAuthorizationState authorization)
        {
            using (HttpClient http = new HttpClient())
            {
                FormUrlEncodedContent body = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "grant_type", "refresh_token" },
                    { "refresh_token", authorization.RefreshToken },
                    { "client_id", ClientIdentifier },
                    { "client_secret", ClientSecret }
                });
                HttpResponseMessage response = http.PostAsync(AuthorizationServer.TokenEndpoint, body).Result;
                string text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode)
                    throw new ProtocolException("Error occurred while sending a direct message or getting the response: " + text);
                JObject token = JObject.Parse(text);
                authorization.AccessToken = (string)token["access_token"];
                if (token["expires_in"] != null)
                    authorization.AccessTokenExpirationUtc = DateTime.UtcNow.AddSeconds((int)token["expires_in"]);
                return true;
            }
        }
    }
}
