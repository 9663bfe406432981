/*
 * Builds authenticated HttpClient instances for Microsoft Graph from the stored ConnectionToken.
 * GetConnection checks the token and calls GetAccessToken to get an OAuth2 access token from the
 * Microsoft identity platform. It then returns a new client that carries a JSON Accept header and
 * the Bearer token, and the caller owns and disposes that client. TestConnection reuses
 * GetConnection and sends one Graph GET. No token is cached: every call fetches a fresh one.
 */
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes
{
    public class Connector : IConnector
    {
        private ConnectionToken ConnectionToken { get; set; }

        public Connector(ConnectionToken connectionToken)
        {
            // Stored without a check; a null token is only rejected when GetConnection runs.
            this.ConnectionToken = connectionToken;
        }

        /// <summary>
        /// All exceptions are rethrown wrapped in a generic Exception, including the argument
        /// checks and token failures, so the real cause is in InnerException.
        /// </summary>
        public async Task<HttpClient> GetConnection()
        {
            try
            {
                if (ConnectionToken == null)
                {
                    throw new ArgumentNullException("ConnectionToken", "ConnectionToken cannot be null");
                }

                // Both token flows in GetAccessToken send client_id, so it is checked once here
                // for both.
                if (string.IsNullOrEmpty(ConnectionToken.ClientId))
                {
                    throw new ArgumentException("ClientId is required", "ClientId");
                }

                HttpClient client = new HttpClient();
                
                // Get OAuth2 access token
                string accessToken = await GetAccessToken();
                
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                return client;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'GetConnection'", ex);
            }
        }

        /// <summary>
        /// Picks the flow from which fields are filled. ClientSecret plus TenantId wins even if
        /// Username and Password are also set. Otherwise Username plus Password is used, and
        /// otherwise it throws. The HttpClient here serves only the token request.
        /// </summary>
        private async Task<string> GetAccessToken()
        {
            using (var client = new HttpClient())
            {
                HttpResponseMessage response;
                
                // Azure AD v2.0 OAuth2 token request for client credentials flow (application permissions)
                if (!string.IsNullOrEmpty(ConnectionToken.ClientSecret) && !string.IsNullOrEmpty(ConnectionToken.TenantId))
                {
                    // The ?? fallbacks only cover null: an empty Scope or Grant_Type is sent as an
                    // empty value.
                    var tokenRequest = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("client_id", ConnectionToken.ClientId),
                        new KeyValuePair<string, string>("client_secret", ConnectionToken.ClientSecret),
                        new KeyValuePair<string, string>("scope", ConnectionToken.Scope ?? "https://graph.microsoft.com/.default"),
                        new KeyValuePair<string, string>("grant_type", ConnectionToken.Grant_Type ?? "client_credentials")
                    });

                    response = await client.PostAsync($"https://login.microsoftonline.com/{ConnectionToken.TenantId}/oauth2/v2.0/token", tokenRequest);
                }
                // Resource Owner Password Credentials flow (delegated permissions)
                else if (!string.IsNullOrEmpty(ConnectionToken.Username) && !string.IsNullOrEmpty(ConnectionToken.Password))
                {
                    // The password flow always requests the Graph default scope and ignores
                    // ConnectionToken.Scope and Grant_Type.
                    var tokenRequest = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("client_id", ConnectionToken.ClientId),
                        new KeyValuePair<string, string>("scope", "https://graph.microsoft.com/.default"),
                        new KeyValuePair<string, string>("grant_type", "password"),
                        new KeyValuePair<string, string>("password", ConnectionToken.Password),
                        new KeyValuePair<string, string>("username", ConnectionToken.Username)
                    });

                    // Without a TenantId the request goes to the shared organizations endpoint
                    // instead of a tenant-specific one.
                    string tokenEndpoint = string.IsNullOrEmpty(ConnectionToken.TenantId) 
                        ? $"https://login.microsoftonline.com/organizations/oauth2/v2.0/token"
                        : $"https://login.microsoftonline.com/{ConnectionToken.TenantId}/oauth2/v2.0/token";
                    
                    response = await client.PostAsync(tokenEndpoint, tokenRequest);
                }
                else
                {
                    throw new ArgumentException("Either ClientSecret+TenantId or Username+Password must be provided");
                }

                // The body is read before the status check so a failure can report the server's
                // error text.
                string responseContent = await response.Content.ReadAsStringAsync();
                
                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Token request failed: {responseContent}");
                }

                // Only access_token is taken from the parsed JSON; expiry and other fields are
                // dropped.
                dynamic tokenResponse = Newtonsoft.Json.JsonConvert.DeserializeObject(responseContent);
                return tokenResponse.access_token;
            }
        }

        /// <summary>
        /// Never returns false: success gives true, and any failure surfaces as a wrapped
        /// exception.
        /// </summary>
        public async Task<bool> TestConnection()
        {
            try
            {
                using (HttpClient client = await GetConnection())
                {
                    // Use appropriate endpoint based on auth type
                    string testUrl = (!string.IsNullOrEmpty(ConnectionToken.ClientSecret) && !string.IsNullOrEmpty(ConnectionToken.TenantId))
                        ? "https://graph.microsoft.com/v1.0/users"  // Application permissions - test with users endpoint
                        : "https://graph.microsoft.com/v1.0/me/joinedTeams";  // Delegated permissions - test with user's teams
                    
                    // The URL choice repeats the flow condition of GetAccessToken: an app-only
                    // token is tested against /users, and a delegated token against
                    // /me/joinedTeams. Changing one condition needs the same change in the other.
                    var response = await client.GetAsync(testUrl);
                    string result = await response.Content.ReadAsStringAsync();
                    
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception($"Test connection failed: {result}");
                    }
                    
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured during 'TestConnection'. Token is NOT valid! ", ex);
            }
        }
        
    }
}
