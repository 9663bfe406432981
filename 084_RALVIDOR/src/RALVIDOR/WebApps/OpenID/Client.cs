using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;

namespace RALVIDOR.Flowster.WebApps.OpenID
{
    /// <summary>
    /// OpenID Connect client of the provider the login started with: exchanges the authorization
    /// code at the token endpoint and reads the user-info endpoint. Replies are returned as the
    /// provider's JSON text; a refused call raises OAuthClientException.
    /// </summary>
    public class Client
    {
        public static Client Instance { get; } = new Client();

        private static readonly HttpClient http = new HttpClient();
        private AuthProviderDto _provider;

        public void Init(AuthProviderDto provider)
        {
            _provider = provider;
        }

        public string GetToken(string code)
        {
            var config = _provider?.OpenIDConfiguration ?? throw new OAuthClientException("No OpenID provider is set");
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "authorization_code" },
                { "code", code },
                { "redirect_uri", config.RedirectUri ?? _provider.CallbackUrl },
                { "client_id", config.ClientId ?? _provider.ClientId },
                { "client_secret", config.ClientSecret ?? _provider.ClientSecret }
            });
            return Send(new HttpRequestMessage(HttpMethod.Post, config.TokenEndpoint) { Content = form });
        }

        public string GetUserInfo(string accessToken)
        {
            var config = _provider?.OpenIDConfiguration ?? throw new OAuthClientException("No OpenID provider is set");
            var request = new HttpRequestMessage(HttpMethod.Get, config.UserInfoEndpoint);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            return Send(request);
        }

        private static string Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = http.SendAsync(request).Result;
            string body = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
                throw new OAuthClientException($"{(int)response.StatusCode} {response.ReasonPhrase}: {body}");
            return body;
        }
    }

    /// <summary>
    /// Issuer and JWKS address of the OpenID provider the login started with.
    /// </summary>
    public class OIDConfig
    {
        public static OIDConfig Instance { get; } = new OIDConfig();

        private string _issuer;
        private string _jwksUri;

        public void Init(AuthProviderDto provider)
        {
            _issuer = provider?.OpenIDConfiguration?.Issuer;
            _jwksUri = provider?.OpenIDConfiguration?.JwksUri;
        }

        public string GetIssuer() => _issuer;

        public string GetJwksUri() => _jwksUri;
    }

    public class OAuthClientException : Exception
    {
        public OAuthClientException(string message) : base(message) { }
    }

    public class JwtValidationException : Exception
    {
        public JwtValidationException(string message) : base(message) { }
    }
}
