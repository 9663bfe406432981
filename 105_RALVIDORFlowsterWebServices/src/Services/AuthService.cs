using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Sign-in against the REST API's Jwt controller: a user name and password (or an SSO or
    /// external provider's token) are exchanged for the bearer token the other clients send. The
    /// tenant chosen at sign-in is kept in the session as "TenantId" (the X-Tenant-Id header).
    /// </summary>
    public class AuthService : HttpClientService, IAuthService
    {
        private readonly HttpClient _httpClient;
        private readonly ISessionService _sessionService;

        public AuthService(IHttpContextAccessor contextAccessor, HttpClient httpClient, ISessionService sessionService, IConfiguration configuration = null,
            ILogger<AuthService> logger = null, IInstanceService instanceService = null, AppSettings appSettings = null)
            : base(httpClient, appSettings ?? contextAccessor.HttpContext.GetAppSettings())
        {
            _httpClient = httpClient;
            _sessionService = sessionService;
        }

        public async Task<TokenResponse> GetTokenAsync(string userName, string password)
        {
            return await RequestTokenAsync("api/Jwt", new RestApi.Infrastructure.ViewModels.CredentialsVM { UserName = userName, Password = password });
        }

        public async Task<TokenResponse> GetTokenSSOAsync(string ssoToken, string extToken = "")
        {
            return await RequestTokenAsync("api/Jwt/tokensso", ssoToken);
        }

        public async Task<Tuple<int, bool>> LogonTenant(string username, string clientHash, string externalId = null, string externalToken = null, string providerClientId = null)
        {
            return await PostAsync<Tuple<int, bool>>("api/Jwt/LogonTenant", Tuple.Create(username, clientHash, externalId, externalToken, providerClientId));
        }

        public int GetXTenantId()
        {
            return _sessionService.GetValueForKey<int>("TenantId") as int? ?? -1;
        }

        public bool UpdateXTenantId(int tenantId)
        {
            _sessionService.SetValueForKey<int>("TenantId", tenantId);
            SetHeaders("X-Tenant-Id", tenantId.ToString());
            return true;
        }

        public async Task<JWTToken> GenerateTokenForExternalUserAsync(UserHasAccessViewModel hasAccess)
        {
            return (await RequestTokenAsync("api/ExternalProvider", hasAccess)).Token;
        }

        public async Task<(bool, string)> LogonStagingUser(string username, string password)
        {
            var response = await GetTokenAsync(username, password);
            return (response.Token != null, response.Token?.AccessToken ?? response.Exception);
        }

        /// <summary>
        /// Posts the body as JSON; a success answer carries access_token, expires_in, userName,
        /// domain and displayName, a refusal its reason as text.
        /// </summary>
        private async Task<TokenResponse> RequestTokenAsync(string route, object body)
        {
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                using (var response = await _httpClient.PostAsync(route, content))
                {
                    string text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        return new TokenResponse(null, string.IsNullOrEmpty(text) ? response.ReasonPhrase : text.Trim('"'));
                    }
                    var json = JObject.Parse(text);
                    var token = new JWTToken
                    {
                        AccessToken = (string)json["access_token"],
                        ExpiresIn = (string)json["expires_in"],
                        UserName = (string)json["userName"],
                        Domain = (string)json["domain"],
                        DisplayName = (string)json["displayName"],
                        UserId = (int?)json["userId"] ?? 0,
                        TenantId = (int?)json["tenantId"] ?? 0
                    };
                    return new TokenResponse(token, null);
                }
            }
            catch (Exception ex)
            {
                return new TokenResponse(null, ex.Message);
            }
        }
    }
}
