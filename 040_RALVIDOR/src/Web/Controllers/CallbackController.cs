/*
 * Finishes an OpenID Connect login after the provider redirects back. Index loads the provider
 * chosen earlier from the session and exchanges the returned code for tokens. If the response has
 * an id_token, its RSA signature is checked against the provider's JWKS keys. Index then maps the
 * "sub" claim to a platform user and LoginExternalUserAsync signs that user in. SaveDataToSession
 * and IsJwtValid fill the shared field id_token_obj, which Index reads afterwards to get the
 * username without a userinfo call. issuer and jwks_uri must be set in Index before validation
 * runs, and validation failures end up as the "errorOid" session message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.OpenID;
using System.Linq;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Infrastructure.Models.External;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.Web.Infrastructure.Options;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.Web.Services.Extensions;

namespace Web.Controllers
{
    /// <summary>
    /// ASP.NET Core creates controllers per request by default, so id_token_obj, issuer and
    /// jwks_uri only carry state within a single callback request.
    /// </summary>
    public class CallbackController : Controller
    {
        /// <summary>
        /// Taken from Client.Instance and re-initialised with the session's provider on every
        /// callback, before GetToken and GetUserInfo use it.
        /// </summary>
        private RALVIDOR.Flowster.Web.OpenID.Client _client = RALVIDOR.Flowster.Web.OpenID.Client.Instance;
        private readonly ISessionService _sessionService;
        private readonly IAuthProviderService _providerService;
        private readonly IAuthService _authService;
        private readonly IInboxService _inboxService;
        private readonly RestApiOptions _apiOptions;
        private readonly IUserService _userService;
        private readonly IInstanceService _instanceService;
        private readonly IReportingService _reportingService;
        private readonly ITasksService _tasksService;
        private readonly ILicenseService _licenseService;
        private readonly ISettingsService _settingsService;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Holds the decoded id_token header and payload strings, set by IsJwtValid before any of
        /// its checks run; it stays null when the token response has no id_token, which makes Index
        /// fall back to the userinfo endpoint.
        /// </summary>
        private JObject id_token_obj;
        /// <summary>
        /// Expected "iss" value, copied from OIDConfig in Index; IsJwtValid requires an exact
        /// string match with it.
        /// </summary>
        private string issuer = "";
        /// <summary>
        /// Key set endpoint that FetchKeys queries when the token's kid is not yet cached in the
        /// session.
        /// </summary>
        private string jwks_uri = "";

        public CallbackController(IAuthService authService, IUserService userService, ISessionService sessionService,
            IInboxService inboxService, ITasksService tasksService, IReportingService reportingService,
            IConfiguration configuration, IServiceProvider serviceProvider, IAuthProviderService providerService, 
            ISettingsService settingsService, ILicenseService licenseService, 
            IOptions<RestApiOptions> apiOptions, IInstanceService instanceService)
        {
            _authService = authService;
            _userService = userService;
            _sessionService = sessionService;
            _inboxService = inboxService;
            _tasksService = tasksService;
            _configuration = configuration;
            _reportingService = reportingService;
            _providerService = providerService;
	        _settingsService = settingsService;
	        // The options value is read once here; its ClientHash is sent on tenant logon and
	        // copied into AppSettings.
	        _apiOptions = apiOptions.Value;
	        _instanceService = instanceService;
	        _licenseService = licenseService;
        }

        /// <summary>
        /// Ends with a redirect to Inbox after a token response and a platform token are obtained,
        /// and to Account in every other case; with no provider in session, res stays empty and
        /// error null, so the user returns to Account with no message.
        /// </summary>
        public ActionResult Index()
        {
            string res = "", error = null;
            try
            {
                // Getting the provider details (provider should be selected on the login page!)
                object obj = _sessionService.GetValueForKey<AuthProviderDto>("OIDProvider");
                if (obj != null)
                {
                    AuthProviderDto providerObj = (AuthProviderDto)obj;
                    // Client and config must both be initialised from the provider before issuer,
                    // jwks_uri and the token exchange are read, since validation inside
                    // SaveDataToSession depends on them.
                    _client.Init(providerObj);
                    RALVIDOR.Flowster.Web.OpenID.OIDConfig _oidConfig = RALVIDOR.Flowster.Web.OpenID.OIDConfig.Instance;
                    _oidConfig.Init(providerObj);
                    issuer = _oidConfig.GetIssuer();
                    jwks_uri = _oidConfig.GetJwksUri();
                    // Exchanges the "code" query parameter from the redirect; res holds the raw
                    // JSON token response.
                    res = _client.GetToken((string)Request.Query["code"]);
                    // Stores the tokens and validates any id_token, which may throw
                    // JwtValidationException into the handler below.
                    SaveDataToSession(res);
                }
            }
            catch (JwtValidationException ex)
            {
                // Only these two exception types are caught here; the message is written to
                // "errorOid" at the end of the method.
                error = ex.Message;
            }
            catch (OAuthClientException ex)
            {
                error = ex.Message;
            }
            if (!string.IsNullOrEmpty(res))
            {
                string username = "";
                JWTToken jwtToken;
                // A non-null id_token_obj means a validated id_token was present, so its decoded
                // payload supplies the "sub" claim directly.
                if (id_token_obj != null)
                {
                    // Decode the payload
                    string decoded_payload = id_token_obj.GetValue("decoded_payload").ToString();
                    username = JObject.Parse(decoded_payload).GetValue("sub").ToString();
                }
                else
                {
                    // Without an id_token, the subject comes from the userinfo endpoint, called
                    // with the access_token from the token response.
                    var resDict = JObject.Parse(res);
                    string userInfo = _client.GetUserInfo(resDict.GetValue("access_token").ToString());
                    var userInfoDict = JObject.Parse(userInfo);
                    username = userInfoDict.GetValue("sub").ToString();
                }
                // The username is passed in the AccessToken field together with the tenant name
                // from session; a null result is treated as the user having no access rights.
                jwtToken = _authService.GenerateTokenForExternalUserAsync(new UserHasAccessViewModel()
                {
                    AccessToken = username,
                    TenantName = _sessionService.GetValueForKey<string>("TenantName").ToString(),
                    providerType = (int)RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums.AuthProviderType.OpenID 
                }).Result;
                if (jwtToken != null)
                {
                    // LoginExternalUserAsync later reads this key back to open the reporting
                    // session, so it has to be stored before that call.
                    _sessionService.SetValueForKey<string>("ExternalUsername", username);
                    AuthProviderDto provider  = (AuthProviderDto)_sessionService.GetValueForKey<AuthProviderDto>("OIDProvider");
                    // Describes the user as an external "openid" member tied to the provider id,
                    // which is used to create the platform user record or look it up.
                    var userGroupChild = new GroupChildDto()
                    {
                        ChildType = GroupChildTypeEnum.User,
                        Identifier = username,
                        DisplayName = username,
                        Domain = "openid",
                        IsExternalUser = true,
                        ExternalId = null,
                        ProviderId =  provider.Id
                    };
                    int externalUserId =
                        _inboxService.CreateOrGetExternalUserAsync(userGroupChild, 0).Result;

                    // The numeric id from the inbox service becomes the user id, and the subject
                    // is used for both username fields and the display name.
                    var currentUser = new FlowsterUser(externalUserId.ToString(),
                        userGroupChild.Identifier, userGroupChild.Identifier, userGroupChild.DisplayName);
                    // Passes the raw token response as the external access token along with the
                    // provider's ClientId.
                    bool response = LoginExternalUserAsync(currentUser, jwtToken.TenantId,
                        jwtToken, res, provider.ClientId).Result;

                }
                else
                {
                    // A null platform token sends the user back to the login page with a rights
                    // message.
                    _sessionService.SetValueForKey<string>("errorOid", "User does not have sufficient rights!");
                    return RedirectToAction("Index", "Account");
                }
                return RedirectToAction("Index", "Inbox");
            }
            // error is set only when one of the two caught exceptions occurred and no token
            // response was obtained.
            if (error != null) _sessionService.SetValueForKey<string>("errorOid", error);
            return RedirectToAction("Index", "Account");
        }

        /// <summary>
        /// Tenant logon runs first, and a failed logon returns false before any session data is
        /// written. After it the method fills session keys, sets auth headers on the REST service
        /// clients, opens a reporting session, signs in with a cookie and stores the admin flags
        /// and settings. Any exception returns false; session keys written before the failure stay
        /// in place.
        /// </summary>
        private async Task<bool> LoginExternalUserAsync(FlowsterUser user, int tenantId, JWTToken token, string externalAccessToken, string providerClientId)
        {
            try
            {
                var tenantResponse = await _authService.LogonTenant(token.Domain + "\\" + token.UserName, _apiOptions.ClientHash, user.Id,
                    externalAccessToken, providerClientId);
                if (!tenantResponse.Item2)
                {
                    return false;
                }
                
                _sessionService.SetValueForKey<bool>("IsExternalUser", true);
                if(token.Domain=="openid")
                {
                    _sessionService.SetValueForKey<bool>("IsOpenIDUser", true);
                }
                if(token.Domain=="google")
                {
                    _sessionService.SetValueForKey<bool>("IsGoogleUser", true);
                }
                // Bundles both the platform token and the external provider's token response into
                // one session object.
                AppSettings appSettings = new AppSettings()
                {
                    Expiration = token.ExpiresIn,
                    TenantId = token.TenantId,
                    Domain = token.Domain,
                    UserName = token.UserName,
                    ClientHash = _apiOptions.ClientHash,
                    AccessToken = token.AccessToken,
                    ExternalAccessToken = externalAccessToken,
                    ExternalId = user.Id
                };
                _sessionService.SetValueForKey<AppSettings>("AppSettings", appSettings); //app settings saved in session
                _sessionService.SetValueForKey<string>("domain", token.Domain);
                _sessionService.SetValueForKey<string>("shortUsername", user.Username);
                _sessionService.SetValueForKey<string>("Username", user.Username);
                _sessionService.SetValueForKey<string>("UserHeader", token.DisplayName);
                _sessionService.SetValueForKey<string>("UserTooltip", user.Username);
                _sessionService.SetValueForKey<string>("ProviderClientId", providerClientId);
                _sessionService.SetValueForKey<int>("TenantId", token.TenantId);

                // Ensures that all subsequent api calls are authenticated
                IHttpClientService baseClass = (IHttpClientService) _instanceService;
                // The cast requires the service to implement IHttpClientService; if it does not,
                // InvalidCastException is caught below and the method returns false.
                baseClass.SetHeaders("X-Tenant-Id", tenantId.ToString());
                baseClass.SetHeaders("UserName", token.UserName);
                baseClass.SetHeaders("Domain", token.Domain);
                baseClass.SetHeaders("Authorization", "Bearer " + token.AccessToken);

                // Uses the ExternalUsername stored by Index, the machine name and "portal"; the
                // returned id is kept as PortalSessionId.
                var sessId = await _reportingService.StartSession(HttpContext.Session.GetString("ExternalUsername"), Environment.MachineName,
                    "portal");
                HttpContext.Session.SetInt32("PortalSessionId", sessId);

		        await _reportingService.CloseNonActiveSessions();

                // The user, inbox and tasks clients receive only the tenant and bearer headers,
                // and these are set before the calls below that use them.
                IHttpClientService baseClass2 = (IHttpClientService)_userService;
                baseClass2.SetHeaders("X-Tenant-Id", tenantId.ToString());
                baseClass2.SetHeaders("Authorization", "Bearer " + token.AccessToken);
                IHttpClientService baseClass3 = (IHttpClientService)_inboxService;
                baseClass3.SetHeaders("X-Tenant-Id", tenantId.ToString());
                baseClass3.SetHeaders("Authorization", "Bearer " + token.AccessToken);
                IHttpClientService baseClass4 = (IHttpClientService)_tasksService;
                baseClass4.SetHeaders("X-Tenant-Id", tenantId.ToString());
                baseClass4.SetHeaders("Authorization", "Bearer " + token.AccessToken);

                // Depends on the tasks service headers set just above.
                var _clientId = await _tasksService.GetClientIDForHash();
                HttpContext.Session.SetInt32("clientID", _clientId);

                // License status is stored only when the service returns license info.
                var licenseInfo = await _licenseService.GetLicenseInfo();
                if (licenseInfo != null)
                {
                    HttpContext.Session.SetString("LicenseStatus", licenseInfo.Status.ToString());
                }

                // Both the name-identifier and name claims carry the username.
                var claims = new List<System.Security.Claims.Claim>()
                {
                    new System.Security.Claims.Claim(
                        "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier", user.Username),
                    new System.Security.Claims.Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name",
                        user.Username)
                };
                var claimsIdentity = new System.Security.Claims.ClaimsIdentity(claims, "Cookies");

                // IsPersistent makes the "Cookies" scheme issue a persistent cookie rather than a
                // browser-session cookie.
                await HttpContext.SignInAsync("Cookies",
                    new System.Security.Claims.ClaimsPrincipal(claimsIdentity),
                    new Microsoft.AspNetCore.Authentication.AuthenticationProperties {IsPersistent = true}
                );

                _sessionService.SetValueForKey<string>("UserHeader", token.DisplayName);

                _sessionService.SetValueForKey<int>("userID", user.Id);

                var accessToken = _sessionService.GetValueForKey<string>("ExternalAccessToken") as string;
                // Google and OpenID users are looked up by the domain-qualified name. Other users
                // are looked up by numeric id together with the ExternalAccessToken read from
                // session.
                if (token.Domain == "google" || token.Domain == "openid")
                {
                    bool isAdmin = await _userService.IsUserAdminInGroupAsync(token.Domain + "\\" + token.UserName);
                    HttpContext.Session.SetObjectAsJson("isAdmin", isAdmin);
                    var userGroups = await _userService.GetGroupsForUser(token.UserName, true, token.Domain);
                    // isSuperAdmin is true when any returned group has Id 1; for example, groups
                    // with ids 3 and 1 give true.
                    bool isSuperAdmin = userGroups.Any(x => x.Id.Equals(1));
                    HttpContext.Session.SetObjectAsJson("isSuperAdmin", isSuperAdmin);
                }
                else
                {
                    bool isAdmin = await _userService.IsExternalUserAdminInGroupAsync(user.Id, accessToken);
                    HttpContext.Session.SetObjectAsJson("isAdmin", isAdmin);
                    var userGroups = await _userService.GetGroupsForExternalUser(user.Id, accessToken);
                    bool isSuperAdmin = userGroups.Any(x => x.Id.Equals(1));
                    HttpContext.Session.SetObjectAsJson("isSuperAdmin", isSuperAdmin);
                }
	            
	            // The configured SessionTimeout is read as a double and stored under
	            // "sessionTimeoutMinutes".
	            _sessionService.SetValueForKey<int>("sessionTimeoutMinutes", _configuration.GetValue<double>("SessionTimeout"));
	            // user.Id is the numeric string from CreateOrGetExternalUserAsync; a non-numeric
	            // value would make int.Parse throw, and the method would return false.
	            UserSettingsVM usersettings = await _settingsService.GetUserSettingsAsync(int.Parse(user.Id));
	            // The null-conditional operator yields null here when no settings are returned.
	            _sessionService.SetValueForKey<bool>("UserShouldSelectEngine", usersettings?.SelectEngineEnabled);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();

        /// <summary>
        /// access_token, refresh_token and scope are stored as raw JTokens, which are null when
        /// absent. The id_token is stored only after IsJwtValid succeeds; since IsJwtValid either
        /// returns true or throws, an invalid token reaches Index as an exception.
        /// </summary>
        public void SaveDataToSession(string openIDResponse)
        {
            JObject obj = JObject.Parse(openIDResponse);
            _sessionService.SetValueForKey<JToken>("access_token", obj.GetValue("access_token"));
            _sessionService.SetValueForKey<JToken>("refresh_token", obj.GetValue("refresh_token"));
            _sessionService.SetValueForKey<JToken>("scope", obj.GetValue("scope"));
            if (obj.GetValue("id_token") != null) // Id token sent back. Store it in the session as well.
            {
                // Validate that the token is legitimate. The validation must be done over tls. The id_token only arrives directly from server
                // so this is valid.
                if (IsJwtValid(obj.GetValue("id_token").ToString()))
                {
                    _sessionService.SetValueForKey<JToken>("id_token", obj.GetValue("id_token"));
                    // Also store the decoded id_token so the user can be really (pedantic) sure that the token was signed by her beloved trusted openid provider!            
                    _sessionService.SetValueForKey<string>("id_token_json0", id_token_obj.GetValue("decoded_header").ToString());
                    _sessionService.SetValueForKey<string>("id_token_json1", id_token_obj.GetValue("decoded_payload").ToString());
                }
            }
        }

        /// <summary>
        /// Decodes one base64url JWT segment into a UTF-8 string.
        /// </summary>
        public string SafeDecodeBase64(string str)
        {
            return System.Text.Encoding.UTF8.GetString(getPaddedBase64String(str));
        }

        private byte[] getPaddedBase64String(string base64Url)
        {
            // Restores stripped padding. Length 10 has remainder 2, so "==" is appended to make
            // 12, and length 11 gets "=". A remainder of 1 adds "===", which
            // Convert.FromBase64String rejects with a FormatException.
            string padded = (base64Url.Length % 4 == 0) ? base64Url : base64Url + "====".Substring(base64Url.Length % 4);
            // Maps the URL-safe alphabet back to standard base64 before decoding.
            string base64 = padded.Replace("_", "/").Replace("-", "+");
            return Convert.FromBase64String(base64);
        }

        /// <summary>
        /// The token must have at least three dot-separated segments. The method finds the signing
        /// key by kid, first in the session and then at JWKS, then checks that iss matches issuer
        /// exactly. Finally it verifies an RSA SHA-256 signature over the header and payload,
        /// returning true or throwing JwtValidationException.
        /// </summary>
        public bool IsJwtValid(string jwt)
        {
            string[] parts = jwt.Split('.');
            string decoded_header = SafeDecodeBase64(parts[0]);
            string decoded_payload = SafeDecodeBase64(parts[1]);

            // Filled before any check, so Index and SaveDataToSession can read the decoded parts
            // afterwards.
            id_token_obj = new JObject(){
                    {"decoded_header", decoded_header },
                    {"decoded_payload", decoded_payload}
                };

            var header = JObject.Parse(decoded_header);
            var kid = header.GetValue("kid").ToString();
            // The session acts as a key cache keyed by kid; FetchKeys adds an entry on a miss.
            JToken jwt_key = (JToken)_sessionService.GetValueForKey<JToken>(kid);
            if (jwt_key == null) // We did not find the key in the session. Fetch it.
            {
                jwt_key = FetchKeys(kid);
                if (jwt_key == null)
                {
                    throw new JwtValidationException("Key not found in JWKS endpoint or Application State");
                }
            }
            var claimset = JObject.Parse(decoded_payload);
            if (!claimset.GetValue("iss").ToString().Equals(issuer))
            {
                throw new JwtValidationException("Issuer not validated");
            }

            // Builds the public key from the JWK's base64url "n" (modulus) and "e" (exponent)
            // members.
            System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider();
            rsa.ImportParameters(new System.Security.Cryptography.RSAParameters()
            {
                Modulus = getPaddedBase64String(jwt_key["n"].ToString()),
                Exponent = getPaddedBase64String(jwt_key["e"].ToString())
            });

            System.Security.Cryptography.SHA256 sha256 = System.Security.Cryptography.SHA256.Create();
            // The hash covers the first two segments exactly as received, joined by a dot, because
            // that is the signed input.
            byte[] hash = sha256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(parts[0] + "." + parts[1]));

            System.Security.Cryptography.RSAPKCS1SignatureDeformatter rsaDeformatter = new System.Security.Cryptography.RSAPKCS1SignatureDeformatter(rsa);
            rsaDeformatter.SetHashAlgorithm("SHA256");
            // Checks the third segment as a PKCS#1 v1.5 signature over the SHA-256 hash.
            if (rsaDeformatter.VerifySignature(hash, getPaddedBase64String(parts[2])))
            {
                return true;
            }
            else
            {
                throw new JwtValidationException("Could not validate signature of JWT");
            }
        }
        // Fetches the JWKS keys if the key was not in the cache previously
        public JToken FetchKeys(string keyId)
        {
            // A new HttpClient is created per call, and the JWKS document is requested as JSON.
            System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient();
            httpClient.DefaultRequestHeaders.Accept.Add(
            new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            System.Net.Http.HttpResponseMessage response = httpClient.GetAsync(jwks_uri).Result;
            if (response.IsSuccessStatusCode)
            {
                System.Net.Http.HttpContent content = response.Content;
                var content_str = content.ReadAsStringAsync().Result;
                var keys = JObject.Parse(content_str).GetValue("keys"); // This is where all the keys should be at
                // Searches the "keys" array linearly for a matching kid and caches the match in
                // session under that kid. A missing kid or a non-success status throws rather than
                // returning null.
                foreach (var obj in keys.ToArray())
                {
                    if (obj["kid"].ToString().Equals(keyId))
                    {
                        _sessionService.SetValueForKey<JToken>(keyId, (JToken)obj);
                        return (JToken)obj;
                    }
                }
                throw new JwtValidationException("Key not found in JWKS endpoint");
            }
            else
                throw new JwtValidationException("Could not contact JWKS endpoint");
        }
    }
}
