/*
 * Handles the OpenID Connect redirect. It exchanges the authorization code for tokens using the
 * provider saved in session, checks the ID token's issuer and RSA signature against the provider's
 * JWKS keys, and takes the user's subject from the token or from user info. The subject is sent to
 * the back end to look up the user. On a match, the controller caches client apps, issues its own
 * HMAC-signed session JWT, sets session values and cookies, and signs in with cookie
 * authentication. IsJwtValid fills id_token_obj, which Index reads later, so SaveDataToSession
 * must run before the username lookup. Every path ends in a redirect to Home/Login, and errors are
 * passed on under the errorOid session key.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Globalization;
using System.Linq;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Infrastructure.Models.External;
using RALVIDOR.Flowster.WebApps.OpenID;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums;
using RALVIDOR.Helpers;
using RALVIDOR.WebApps.Classes;
using RALVIDOR.Flowster.Web.Services.Extensions;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Web.Controllers
{
    [EnableCors("AnyGET")]
    [Route("[controller]")]
    public class CallbackController : Controller
    {
        private readonly IConfiguration _configuration;

        private static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();

        /// <summary>
        /// Set in Index from the provider configuration; IsJwtValid and FetchKeys read them, so
        /// they stay empty until Index has run its init steps.
        /// </summary>
        private string issuer = "";
        private string jwks_uri = "";
        private readonly ISessionService _sessionService;
        /// <summary>
        /// Decoded header and payload of the validated ID token, stored as strings under
        /// decoded_header and decoded_payload; it stays null when the token response had no
        /// id_token.
        /// </summary>
        JObject id_token_obj;
        /// <summary>
        /// Index calls Init on this client with the session's provider before any token call.
        /// </summary>
        private RALVIDOR.Flowster.WebApps.OpenID.Client _client = RALVIDOR.Flowster.WebApps.OpenID.Client.Instance;




        public CallbackController(ISessionService sessionService)
        {
            _sessionService = sessionService;
        }

        /// <summary>
        /// Index Action
        /// </summary>
        public ActionResult Index()
        {
            string openIDResponse = "";
            Exception exception = null;

            try
            {
                // The provider chosen before the redirect is read from session under OIDProvider.
                // With no provider the try block does nothing, openIDResponse stays empty, and the
                // request falls through to the plain redirect.
                object authProvider = _sessionService.GetValueForKey<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.AuthProviderDto>("OIDProvider");
                if (authProvider != null)
                {
                    RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.AuthProviderDto oldAuthProvider = (RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.AuthProviderDto)authProvider;

                    // Init OpenID provider
                    _client.Init(oldAuthProvider);

                    // Supplies the expected issuer and the JWKS URL; both must be set before
                    // SaveDataToSession, which validates the ID token with them.
                    OIDConfig config = OIDConfig.Instance;
                    config.Init(oldAuthProvider);

                    this.issuer = config.GetIssuer();
                    this.jwks_uri = config.GetJwksUri();

                    // Exchanges the code query parameter for the token endpoint's JSON reply,
                    // which is kept as a raw string.
                    openIDResponse = _client.GetToken(Request.Query["code"]);

                    SaveDataToSession(openIDResponse);
                }
            }
            catch (JwtValidationException e)
            {
                // Only JWT validation and OAuth client errors are caught, and their message is
                // stored for the login page. Other exceptions, such as JSON parse or base64 format
                // errors, propagate out of the action.
                exception = e;
            }
            catch (OAuthClientException e)
            {
                exception = e;
            }

            // Both conditions hold only after a successful token exchange and, when an ID token
            // was present, a verified signature.
            if (exception == null && !string.IsNullOrEmpty(openIDResponse))
            {
                string username = "";
                JWTToken flowsterResponse;
                // With a validated ID token the subject comes from its payload; otherwise the
                // access token is passed to the client's GetUserInfo and sub is read from that
                // reply.
                if (id_token_obj != null)
                {
                    string decoded_payload = id_token_obj.GetValue("decoded_payload").ToString();
                    username = JObject.Parse(decoded_payload).GetValue("sub").ToString();
                }
                else
                {
                    JObject json = JObject.Parse(openIDResponse);
                    string user_info_json = _client.GetUserInfo(json.GetValue("access_token").ToString());
                    username = JObject.Parse(user_info_json).GetValue("sub").ToString();
                }

                // Find user
                flowsterResponse = Communication.CallAsync<JWTToken>(
                    "/api/externalProvider",
                    MethodEnum.POST,
                    new UserHasAccessViewModel()
                    {
                        AccessToken = username,
                        TenantName = _sessionService.GetValueForKey<string>("TenantName").ToString(),
                        providerType = (int)AuthProviderType.OpenID
                    },
                    null
                ).Result;

                // Import user
                if (flowsterResponse != null)
                {
                    // Reached only when the back end knows the subject for this tenant. The
                    // provider is read again from session because the earlier variable is scoped
                    // to the try block.
                    _sessionService.SetValueForKey<string>("ExternalUsername", username);
                    RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.AuthProviderDto authProvider = (RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.AuthProviderDto)_sessionService.GetValueForKey<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.AuthProviderDto>("OIDProvider");

                    // Describes the user as an external child of the provider; only Identifier is
                    // used below, as both the username and the email of the user model.
                    GroupChildDto child = new GroupChildDto
                    {
                        ChildType = GroupChildTypeEnum.User,
                        Identifier = username,
                        DisplayName = username,
                        Domain = "openid",
                        ExternalId = null,
                        ProviderId = authProvider.Id,
                        IsExternalUser = true
                    };

                    FlowsterUser user = new FlowsterUser(flowsterResponse.UserId.ToString(), child.Identifier, child.Identifier, flowsterResponse.DisplayName);

                    JObject json = JObject.Parse(openIDResponse);
                    string token = json.GetValue("access_token").ToString();
                    // Blocks on the async login with Result. The arguments -1, the user Id and the
                    // email fill the external claims, and the empty strings leave the client token
                    // and expiry claims blank. Because the client token is empty,
                    // SetExternalClientToken goes to its delete branch.
                    bool didLogin = this.LoginExternalUserAsync(
                        user,
                        flowsterResponse.TenantId,
                        flowsterResponse,
                        authProvider,
                        token,
                        -1, user.Id, user.Email, user.Email, "", "", "",
                        "openid").Result;
                }

                // Set whenever the token exchange succeeded, even when the back end found no user.
                _sessionService.SetValueForKey<string>("isExternal", "true");
                return RedirectToAction("Login", "Home");
            }

            // On failure the message is left in session under errorOid so that the redirect target
            // can read it.
            if (exception != null)
                _sessionService.SetValueForKey<string>("errorOid", exception.Message);

            return RedirectToAction("Login", "Home");
        }


        #region JWT, jwks and token

        /// <summary>
        /// Returns false only when an exception is thrown. A back-end token without an access token
        /// or with a user id of zero or less still returns true, after loggedOn is set to false.
        /// </summary>
        private async Task<bool> LoginExternalUserAsync(FlowsterUser user, int tenantId, JWTToken token, RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.AuthProviderDto provider, string extToken, 
                                                        int externalId, string externalUserId, string externalEmail, string externalUsername, string externaltokenclient, string expiretoken, string expiretokenclient, string domain)
        {
            try
            {
                if (token.AccessToken != null && token.UserId > 0)
                {
                    //Insert username up near profile icon
                    HttpContext.Session.SetString("shortUsername", user.DisplayName);
                    HttpContext.Session.SetString("username", user.Username);
                    // Store username throughout session
                    this.ControllerContext.HttpContext.Response.Cookies.Append("username", user.Username);

                    // userHeader holds the display name, and userTooltip holds the username
                    // wrapped in parentheses.
                    HttpContext.Session.SetString("userHeader", string.Format("{0}", user.DisplayName));
                    HttpContext.Session.SetString("userTooltip", string.Format("({0})", user.Username));

                    var clientApps = new List<RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortal>();
                    var clientAppsOk = new List<RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortal>();

                    // Fetches every tenant, then each tenant's client apps by tenant id, and keeps
                    // only the apps with IsShown set.
                    var tenants = await Communication.CallAsync<List<RALVIDOR.Flowster.DAL.TenantLibrary.Database.Tenant>>("/api/WebApps/GetAllTenants", MethodEnum.POST, null, null);
                    foreach (var tenant in tenants)
                    {
                        //cache Client Apps
                        clientApps.AddRange((await Communication.CallAsync<List<RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortal>>("/api/WebApps/GetClients",
                            MethodEnum.POST,
                            null,
                            tenant.Id.ToString()
                            )).Where(client => (bool)client.IsShown).ToList());

                    }
                    // Drops apps whose names match the two listed strings, ignoring case through
                    // ToLower, and stores the rest in session as JSON.
                    foreach (RALVIDOR.Flowster.DAL.DtoLibrary.Database.ServicePortal client in clientApps)
                    {
                        if (client.Name.ToLower() == "Web Client Apps".ToLower() || client.Name.ToLower() == "FlowsterWebAppsService".ToLower())
                        {
                            continue;
                        }
                        else
                        {
                            clientAppsOk.Add(client);
                        }
                    }

                    // Store all Client Apps per tenant
                    HttpContext.Session.SetObjectAsJson("web_client_apps", clientAppsOk);

                    // Create JWT Token
                    string jwt = CreateJWTToken(
                        (domain == "openid") ? user.Username : user.DisplayName, domain, true.ToString().ToLower(),
                        tenantId.ToString(), token.UserId.ToString(),
                        20.ToString(), DateTime.Now.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture),
                        (domain == "openid") ? user.DisplayName : user.Username,
                        true, externalId.ToString(), externalUserId, externalEmail, externalUsername, expiretoken, expiretokenclient);

                    // Save the JWT Token   
                    HttpContext.Session.SetString("jwttoken", jwt);
                    // The same session JWT is stored under jwttoken, exttoken and exttokenclient,
                    // while the cookies below receive the separate external tokens.
                    HttpContext.Session.SetString("exttoken", jwt);
                    HttpContext.Session.SetString("exttokenclient", jwt);
                    HttpContext.Session.SetString("loggedOn", "true");

                    // _webappsjwt gets the session JWT and _webappext the provider access token.
                    // SetExternalClientToken gets the empty string passed from Index, so it calls
                    // DeleteJWTToken instead of setting a cookie.
                    SetJWTToken(jwt);
                    SetExternalClientToken(externaltokenclient);
                    SetExternalToken(extToken);

                    // Cookie sign-in with the username as the Name claim and a fixed Role claim
                    // value.
                    var claims = new[] {
                    new Claim(ClaimTypes.Name, user.Username),
                    new Claim(ClaimTypes.Role, "Role")
                    };

                    var identity = new ClaimsIdentity(claims, "Cookies");
                    await HttpContext.SignInAsync("Cookies", new ClaimsPrincipal(identity));

                }
                else
                {
                    HttpContext.Session.SetString("loggedOn", "false");
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Stores access_token, refresh_token and scope in session. The id_token and its decoded
        /// parts are stored only if the token is present and IsJwtValid passes; a failed validation
        /// throws out to Index and does not return false.
        /// </summary>
        private void SaveDataToSession(string openIDResponse)
        {
            JObject json = JObject.Parse(openIDResponse);

            _sessionService.SetValueForKey<JToken>("access_token", json.GetValue("access_token"));
            _sessionService.SetValueForKey<JToken>("refresh_token", json.GetValue("refresh_token"));
            _sessionService.SetValueForKey<JToken>("scope", json.GetValue("scope"));

            if (json.GetValue("id_token") != null && this.IsJwtValid(json.GetValue("id_token").ToString()))
            {
                _sessionService.SetValueForKey<JToken>("id_token", json.GetValue("id_token"));
                // id_token_obj was filled by the IsJwtValid call in the condition just above.
                _sessionService.SetValueForKey<string>("id_token_json0", id_token_obj.GetValue("decoded_header").ToString());
                _sessionService.SetValueForKey<string>("id_token_json1", id_token_obj.GetValue("decoded_payload").ToString());
            }
        }

        #endregion

        #region utilities

        /// <summary>
        /// Decodes one base64url JWT segment to UTF-8 text.
        /// </summary>
        private string SafeDecodeBase64(string str)
        {
            return System.Text.Encoding.UTF8.GetString(this.getPaddedBase64String(str));
        }

        private byte[] getPaddedBase64String(string base64Url)
        {
            // Restores padding from the length remainder: 2 adds "==" and 3 adds "=". For example,
            // a 6-character segment gets "==" to reach 8. A remainder of 1 adds "===", which
            // FromBase64String rejects with a FormatException.
            string base64 = base64Url.Length % 4 == 0 ? base64Url : base64Url + "====".Substring(base64Url.Length % 4);
            // Maps the URL-safe characters back to the standard base64 alphabet.
            string base64Urlencoded = base64.Replace("_", "/").Replace("-", "+");
            return Convert.FromBase64String(base64Urlencoded);
        }

        /// <summary>
        /// Either returns true or throws; it never returns false. It decodes the header and
        /// payload, finds the signing key by kid (session cache first, then the JWKS endpoint),
        /// requires iss to equal the configured issuer, then verifies the RS256 signature.
        /// </summary>
        private bool IsJwtValid(string jwt)
        {
            // A token with fewer than three dot-separated parts makes the indexing below throw an
            // IndexOutOfRangeException.
            string[] jwt_bits = jwt.Split(new char[] { '.' });
            string decoded_header = this.SafeDecodeBase64(jwt_bits[0]);
            string decoded_payload = this.SafeDecodeBase64(jwt_bits[1]);
            this.id_token_obj = new JObject();
            this.id_token_obj.Add("decoded_header", decoded_header);
            this.id_token_obj.Add("decoded_payload", decoded_payload);
            var decoded_header_obj = JObject.Parse(decoded_header);
            string kid = decoded_header_obj.GetValue("kid").ToString();

            // Keys are cached in session under their kid, so a later callback in the same session
            // skips the JWKS request.
            JToken jwk = (JToken)_sessionService.GetValueForKey<JToken>(kid);
            if (jwk == null)
            {
                jwk = this.FetchKeys(kid);
                if (jwk == null)
                {
                    throw new JwtValidationException("Key not found in JWKS endpoint or Application State");
                }
            }

            // The issuer must match exactly, with a case-sensitive ordinal comparison.
            if (!JObject.Parse(decoded_payload).GetValue("iss").ToString().Equals(this.issuer))
            {
                throw new JwtValidationException("Issuer not validated");
            }

            // The public key is built from the JWK's base64url modulus n and exponent e.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(new RSAParameters()
            {
                Modulus = this.getPaddedBase64String(jwk["n"].ToString()),
                Exponent = this.getPaddedBase64String(jwk["e"].ToString())
            });

            // The signature covers the raw base64url header and payload joined by a dot, not the
            // decoded text.
            SHA256 sha256 = SHA256.Create();
            byte[] hash = sha256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(jwt_bits[0] + "." + jwt_bits[1]));

            RSAPKCS1SignatureDeformatter rsaDeformatter = new RSAPKCS1SignatureDeformatter(rsa);
            rsaDeformatter.SetHashAlgorithm("SHA256");
            if (rsaDeformatter.VerifySignature(hash, this.getPaddedBase64String(jwt_bits[2])))
            {
                return true;
            }
            else
            {
                throw new JwtValidationException("Could not validate signature of JWT");
            }
        }

        /// <summary>
        /// Downloads the key set from jwks_uri synchronously, returns the key whose kid matches and
        /// caches it in session. An unknown kid or a non-success status throws, so it never returns
        /// null.
        /// </summary>
        private JToken FetchKeys(string keyId)
        {
            System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            System.Net.Http.HttpResponseMessage response = httpClient.GetAsync(jwks_uri).Result;

            if (response.IsSuccessStatusCode)
            {
                System.Net.Http.HttpContent keyContent = response.Content;
                string json = keyContent.ReadAsStringAsync().Result;
                var openIdResult = Newtonsoft.Json.Linq.JObject.Parse(json);

                foreach (JToken key in ((JToken)openIdResult.GetValue("keys")).ToArray())
                {
                    if (((JToken)key["kid"]).ToString().Equals(keyId))
                    {
                        // Add key to cache
                        _sessionService.SetValueForKey<JToken>(keyId, key);
                        return key;
                    }
                }

                // Key was not found
                throw new JwtValidationException("Key not found in JWKS endpoint");
            }
            else
            {
                throw new JwtValidationException("Could not contact JWKS endpoint");
            }
        }

        /// <summary>
        /// Computes HMAC-SHA256 of the message under the key; CreateJWTToken uses it to sign the
        /// session JWT.
        /// </summary>
        private static byte[] HashHMAC(byte[] key, byte[] message)
        {
            var hash = new HMACSHA256(key);
            return hash.ComputeHash(message);
        }
        #endregion

        #region JWT functionality
        /// <summary>
        /// Builds a compact HS256 JWT. The header and claims are serialized, encoded as base64url
        /// without padding, joined with a dot, and signed with HMAC-SHA256 under a key decoded from
        /// a base64 constant. Every claim is a string, including exp, which the caller passes as
        /// "20". For the openid domain the username claim is the user's Username and displayname is
        /// the DisplayName; other domains get the two swapped.
        /// </summary>
        private string CreateJWTToken(string username, string domain, string status, string tenantid, string userid,
            string exp, string dateIssued, string displayname, bool external,
            string externalid, string externaluserid, string externalemail, string externalusername, string expiretoken, string expiretokenclient)
        {
            string header = @"{""typ"":""JWT"",""alg"":""HS256""}";

            var claims = new JObject
            {
                { "username", username },
                { "domain", domain },
                { "loggedin", status },
                { "tenantid", tenantid },
                { "userid", userid },
                { "exp", exp },
                { "dateIssued", dateIssued },
                { "displayname", displayname },
                { "external", external.ToString() },
                { "externalid", externalid },
                { "externaluserid", externaluserid },
                { "externalemail", externalemail },
                { "externalusername", externalusername },
                { "expiretoken", expiretoken },
                { "expiretokenclient", expiretokenclient }
            };

            // Serialized without indentation so the encoded claimset stays compact.
            string claimset = claims.ToString(Formatting.None);

            // Base64url encoding: '+' becomes '-', '/' becomes '_', and the padding is stripped,
            // which matches the decoding in getPaddedBase64String.
            var encodedHeader = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(header)).Replace('+', '-').Replace('/', '_').Replace("=", "");
            var encodedClaimset = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(claimset)).Replace('+', '-').Replace('/', '_').Replace("=", "");

            var jwtContent = encodedHeader + "." + encodedClaimset;

            // Sign with HMAC-SHA256
            var signature = jwtContent;

            // ...key is shared secret consisting of 32 bytes/characters.
            var key = System.Convert.FromBase64String("<SESSION_SIGNING_KEY_BASE64>");
            var message = System.Text.Encoding.UTF8.GetBytes(jwtContent);

            byte[] sha = HashHMAC(key, message);

            var encodedSig = System.Convert.ToBase64String(sha).Replace('+', '-').Replace('/', '_').Replace("=", "");

            var token = jwtContent + "." + encodedSig;

            return token;
        }

        /// <summary>
        /// Appends the JWT Token to the cookie
        /// </summary>
        /// <param name="jwt"></param>
        /// <returns>The result of the action</returns>
        private bool SetJWTToken(string jwt)
        {
            // A blank value deletes the _webappsjwt cookie. Otherwise the cookie is appended,
            // whether or not the request already carried one.
            if (string.IsNullOrWhiteSpace(jwt))
            {
                return DeleteJWTToken();
            }
            else
            {
                if (this.HttpContext.Request.Cookies["_webappsjwt"] != null)
                {
                    this.HttpContext.Response.Cookies.Append("_webappsjwt", jwt);
                    return true;
                }
                else
                {
                    this.HttpContext.Response.Cookies.Append("_webappsjwt", jwt);
                    return true;
                }
            }
        }

        /// <summary>
        /// Same pattern for the _webappext cookie; a blank value still goes to DeleteJWTToken,
        /// which acts on _webappsjwt.
        /// </summary>
        private bool SetExternalToken(string jwt)
        {
            if (string.IsNullOrWhiteSpace(jwt))
            {
                return DeleteJWTToken();
            }
            else
            {
                if (this.HttpContext.Request.Cookies["_webappext"] != null)
                {
                    this.HttpContext.Response.Cookies.Append("_webappext", jwt);
                    return true;
                }
                else
                {
                    this.HttpContext.Response.Cookies.Append("_webappext", jwt);
                    return true;
                }
            }
        }

        /// <summary>
        /// Same pattern for the _webappextclient cookie; a blank value likewise goes to
        /// DeleteJWTToken.
        /// </summary>
        private bool SetExternalClientToken(string jwt)
        {
            if (string.IsNullOrWhiteSpace(jwt))
            {
                return DeleteJWTToken();
            }
            else
            {
                if (this.HttpContext.Request.Cookies["_webappextclient"] != null)
                {
                    this.HttpContext.Response.Cookies.Append("_webappextclient", jwt);
                    return true;
                }
                else
                {
                    this.HttpContext.Response.Cookies.Append("_webappextclient", jwt);
                    return true;
                }
            }
        }

        /// <summary>
        /// Deletes the JWT Token from the cookie
        /// </summary>
        /// <returns>The result of the action</returns>
        private bool DeleteJWTToken()
        {
            // Deletes the cookie only when the incoming request carried it, and returns whether it
            // did.
            if (this.HttpContext.Request.Cookies["_webappsjwt"] != null)
            {
                this.Response.Cookies.Delete("_webappsjwt");
                return true;
            }

            return false;
        }
        #endregion
    }
}
