/*
 * Issues signed JWT access tokens over HTTP, routed under api/Jwt. The anonymous Generate endpoint
 * checks a username and password against the custom user store first and falls back to LDAP only
 * when no custom user exists. The SSO endpoint accepts a token signed with HMAC-SHA256, checks its
 * signature and age, and re-issues a local token. Two authorized endpoints mint tokens with no
 * expiry for webhooks and the event service. Every issued token takes its issuer, audience,
 * not-before time and signing credentials from the injected JwtIssuerOptions, which the
 * constructor validates first.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Options;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Helpers;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;

namespace RALVIDOR.Flowster.RestApi.Controllers{
    /// <summary>
    /// The [controller] token resolves to "Jwt", so the action routes are api/Jwt,
    /// api/Jwt/tokensso, api/Jwt/LogonTenant and so on; Generate carries no route of its own and
    /// answers POST api/Jwt.
    /// </summary>
    [Route("api/[controller]")]
    public class JwtController : Controller
    {
        /// <summary>
        /// Issuer, audience, not-before time, lifetime and signing credentials shared by every
        /// token this controller creates; it is validated once per controller instance in the
        /// constructor.
        /// </summary>
        private readonly  RALVIDOR.Flowster.RestApi.Options.JwtIssuerOptions _jwtOptions;
        private IUserService _userService;
        private ILdapUserService _ldapUserService;
        private IUserManagementService _userManagementService;
        private ITenantsManagementService _tenantsManagementService;
        private ISettingsService _settingManagement;
        private IConfiguration _configuration ;

        
        /// <summary>
        /// All dependencies come from dependency injection. The options are validated before any
        /// service is stored, so a bad JwtIssuerOptions configuration makes controller construction
        /// throw and no action on this controller can run.
        /// </summary>
        public JwtController(IOptions<RALVIDOR.Flowster.RestApi.Options.JwtIssuerOptions> jwtOptions, IUserService userService, ILdapUserService ldapUserService, IUserManagementService userManagementService, ITenantsManagementService tenantsManagementService, ISettingsService settingsService, IConfiguration configuration)
        {
            // IOptions.Value exposes the bound options object, which is what ThrowIfInvalidOptions
            // inspects.
            _jwtOptions = jwtOptions.Value;
            ThrowIfInvalidOptions(_jwtOptions);

            _userService = userService;
            _ldapUserService = ldapUserService;
            _userManagementService = userManagementService;
            _tenantsManagementService = tenantsManagementService;
            _settingManagement = settingsService;
            _configuration = configuration;
        }

        /// <summary>
        /// Anonymous login endpoint. Custom users take priority: once FindCustomUser returns a
        /// match, the LDAP directory is never consulted, even when the password is wrong.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<IActionResult> Generate([FromBody]CredentialsVM credentials)
        {
            string MachineName = System.Environment.MachineName;
            // Model binding failures, such as a body that is not valid JSON for CredentialsVM, are
            // reported with the same generic message as a wrong password.
            if (!ModelState.IsValid)
            {
                return BadRequest("Invalid credentials");
            }

            // An empty username or password is rejected before any user store is queried; an empty
            // password could otherwise reach the LDAP bind.
            if (string.IsNullOrEmpty(credentials.UserName) || string.IsNullOrEmpty(credentials.Password))
            {
                return BadRequest("Invalid credentials");
            }

            //Search in custom user's data
            Tuple<RALVIDOR.Flowster.DAL.DtoLibrary.Database.GroupChild, RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomUser> customUser = await _userService.FindCustomUser(credentials.UserName);

            // FindCustomUser yields a pair whose Item1 (GroupChild) carries the domain and display
            // name and whose Item2 (CustomUser) carries the password, the flags and the validity
            // dates.
            if (customUser != null)
            {
                RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomUser customUserDto = customUser.Item2;

                // The stored password is compared with the submitted one by exact, case-sensitive
                // string equality, and the account-state checks below run only after this match
                // succeeds.
                if (customUserDto.Password.Equals(credentials.Password))
                {
                    // The checks run in this order, so an account that is both flagged for a
                    // password change and disabled reports only "You must change your password".
                    if (customUserDto.ChangeAtNextLogon)
                    {
                        return BadRequest("You must change your password");
                    }
                    if (!customUserDto.IsActive)
                    {
                        return BadRequest("Your account is disabled");
                    }
                    // The validity window is compared with local time (DateTime.Now), while the
                    // token expiry below uses UTC. For example, an ExpirationDate of yesterday is
                    // rejected here, and a null date skips its check.
                    if (customUserDto.ExpirationDate != null && customUserDto.ExpirationDate < System.DateTime.Now)
                    {
                        return BadRequest("Your account expired");
                    }
                    if (customUserDto.ActivationDate != null && customUserDto.ActivationDate > System.DateTime.Now)
                    {
                        return BadRequest("Your account is not yet active");
                    }

                    // The domain comes from the GroupChild half of the pair and becomes the
                    // userdata claim, and it is also returned to the client.
                    string dom = customUser.Item1.Domain;
                    MachineName = System.Environment.MachineName;
                    // The token subject carries the login name, this server's machine name, the
                    // caller-supplied From value (or the machine name when From is null), the
                    // domain, and a GUID read from configuration key JwtIssuerOptions:GUID.
                    var identity = new ClaimsIdentity(new List<Claim>
                {
                    new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", credentials.UserName),
                    new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/system", MachineName),
                    new Claim("FromFlowster", credentials.From != null ? credentials.From : MachineName),
                    new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/userdata", dom),
                    new Claim("Guid", _configuration["JwtIssuerOptions:GUID"]),
                }, "Custom");

                    // Create the JWT security token and encode it.
                    var tokenDescriptor = new SecurityTokenDescriptor
                    {
                        Subject = identity,
                        Issuer = _jwtOptions.Issuer,
                        Audience = _jwtOptions.Audience,
                        NotBefore = _jwtOptions.NotBefore,
                        Expires = DateTime.UtcNow.Add(_jwtOptions.ValidFor),
                        SigningCredentials = _jwtOptions.SigningCredentials
                    };

                    // CreateToken signs the descriptor with the configured credentials and
                    // WriteToken serializes it to the compact header.payload.signature string.
                    var handler = new JwtSecurityTokenHandler();
                    var token = handler.CreateToken(tokenDescriptor);
                    var encodedJwtCustom = handler.WriteToken(token);

                    // Serialize and return the response
                    var res = new
                    {
                        access_token = encodedJwtCustom,
                        expires_in = (int)_jwtOptions.ValidFor.TotalSeconds,
                        userName = customUserDto.LogonName,
                        domain = customUser.Item1.Domain,
                        displayName = customUser.Item1.DisplayName
                    };

                    // The anonymous response object is serialized as JSON. For example, a ValidFor
                    // of 2 hours gives expires_in = 7200, matching the Expires time set in the
                    // descriptor.
                    return new OkObjectResult(res);
                }
                else
                {
                    // A custom user with a wrong password ends here, without any LDAP fallback.
                    return BadRequest("Invalid credentials");
                }
            }

            //Search in LDAP's data
            LdapUserInfo ldapUserInfo = await _ldapUserService.FindUserByUsername(credentials.UserName);

            // LDAP lookup is by the raw username. The password is then checked by binding as
            // DOMAIN\SAMAccountName, so a user who logs in as "jdoe" in domain "CORP" is checked
            // as "CORP\jdoe".
            if (ldapUserInfo != null)
            {
                string dom = ldapUserInfo.Domain;
                bool ldapAuthOk = await _ldapUserService.CheckPassword(dom + "\\" + ldapUserInfo.SAMAccountName, credentials.Password);

                if (!ldapAuthOk)
                {
                    return BadRequest("Invalid credentials");
                }
            }
            else
            {
                // An unknown user gets "User not found", while a known user with a bad password
                // gets "Invalid credentials", so the two cases can be told apart.
                return BadRequest("User not found");
            }

            // Past this point, ldapUserInfo is known to be non-null and its password has been
            // verified.
            string domain = ldapUserInfo.Domain;
            LdapUserInfo userInfo = ldapUserInfo;
            MachineName = System.Environment.MachineName;
            // The LDAP token carries the directory's SAMAccountName rather than the name the user
            // typed, alongside the same system, FromFlowster, userdata and Guid claims as the
            // custom-user branch.
            var identity2 = new ClaimsIdentity(new List<Claim>
            {
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", userInfo.SAMAccountName),
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/system", MachineName),
                new Claim("FromFlowster", credentials.From != null ? credentials.From : MachineName),
                new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/userdata", domain),
                new Claim("Guid", _configuration["JwtIssuerOptions:GUID"]),
            }, "Custom");

            // Create the JWT security token and encode it.
            var tokenDescriptor2 = new SecurityTokenDescriptor
            {
                Subject = identity2,
                Issuer = _jwtOptions.Issuer,
                Audience = _jwtOptions.Audience,
                NotBefore = _jwtOptions.NotBefore,
                Expires = DateTime.UtcNow.Add(_jwtOptions.ValidFor),
                SigningCredentials = _jwtOptions.SigningCredentials
            };

            // This is the same signing and serialization step as the custom-user path; only the
            // claims and the response fields differ.
            var handler2 = new JwtSecurityTokenHandler();
            var token2 = handler2.CreateToken(tokenDescriptor2);
            var encodedJwtCustom2 = handler2.WriteToken(token2);
            // Serialize and return the response
            var response = new
            {
                access_token = encodedJwtCustom2,
                expires_in = (int)_jwtOptions.ValidFor.TotalSeconds,
                userName = userInfo.SAMAccountName,
                domain = domain,
                displayName =  userInfo.DisplayName
            };

            // The response returns SAMAccountName and DisplayName from the directory, so the
            // client sees the canonical account name.
            return new OkObjectResult(response);
        }

        private static string ConvertToAscii(string displayName)
        {
            displayName = Regex.Replace(displayName, "[éèëêð]", "e");
            displayName = Regex.Replace(displayName, "[ÉÈËÊ]", "E");
            displayName = Regex.Replace(displayName, "[àâä]", "a");
            displayName = Regex.Replace(displayName, "[ÀÁÂÃÄÅ]", "A");
            displayName = Regex.Replace(displayName, "[àáâãäå]", "a");
            displayName = Regex.Replace(displayName, "[ÙÚÛÜ]", "U");
            displayName = Regex.Replace(displayName, "[ùúûüµ]", "u");
            displayName = Regex.Replace(displayName, "[òóôõöø]", "o");
            displayName = Regex.Replace(displayName, "[ÒÓÔÕÖØ]", "O");
            displayName = Regex.Replace(displayName, "[ìíîï]", "i");
            displayName = Regex.Replace(displayName, "[ÌÍÎÏ]", "I");
            displayName = Regex.Replace(displayName, "[ł]", "l");
            displayName = Regex.Replace(displayName, "[Ł]", "L");
            displayName = Regex.Replace(displayName, "[š]", "s");
            displayName = Regex.Replace(displayName, "[Š]", "S");
            displayName = Regex.Replace(displayName, "[ñ]", "n");
            displayName = Regex.Replace(displayName, "[Ñ]", "N");
            displayName = Regex.Replace(displayName, "[ç]", "c");
            displayName = Regex.Replace(displayName, "[Ç]", "C");
            displayName = Regex.Replace(displayName, "[ÿ]", "y");
            displayName = Regex.Replace(displayName, "[Ÿ]", "Y");
            displayName = Regex.Replace(displayName, "[ž]", "z");
            displayName = Regex.Replace(displayName, "[Ž]", "Z");
            displayName = Regex.Replace(displayName, "[Ð]", "D");
            displayName = Regex.Replace(displayName, "[œ]", "oe");
            displayName = Regex.Replace(displayName, "[Œ]", "Oe");
            displayName = Regex.Replace(displayName, "[«»“”„‟″‶]", "\"");
            displayName = Regex.Replace(displayName, "[…]", "...");
            return displayName;
        }

        /// <summary>
        /// Returns the bare encoded token as the response body rather than a JSON object. The
        /// validation failures below also come back as plain strings with a success status, not as
        /// BadRequest.
        /// </summary>
        [HttpPost]
        [Route("GenerateEventToken/{webhookID}")]
        [DefaultFlowsterHeaders(excludeAuthorization: true, excludeCors: false, excludeAccessTokenKey: false)]
        [Authorize]
        public async Task<string> GenerateEventToken(string webhookID)
        {
            string MachineName = System.Environment.MachineName;
            if (!ModelState.IsValid)
            {
                return "Invalid credentials";
            }

            // webhookID is the route segment and becomes the serialnumber claim, which ties the
            // token to one webhook.
            if (string.IsNullOrEmpty(webhookID))
            {
                return "Invalid data";
            }

            // Unlike the login tokens, this identity has no name, domain or Guid claim; it
            // identifies only the issuing machine and the webhook.
            var identity = new ClaimsIdentity(new List<Claim>
            {
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/system", MachineName),
                new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/serialnumber", webhookID)
            }, "Custom");

            // Create the JWT security token and encode it.
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = identity,
                Issuer = _jwtOptions.Issuer,
                Audience = _jwtOptions.Audience,
                NotBefore = _jwtOptions.NotBefore,
                SigningCredentials = _jwtOptions.SigningCredentials
            };

            // With SetDefaultTimesOnTokenCreation off, the handler does not stamp default iat, nbf
            // or exp values. The token therefore carries only the configured NotBefore and never
            // expires.
            var handler = new JwtSecurityTokenHandler
            {
                SetDefaultTimesOnTokenCreation = false
            };
            var token = handler.CreateToken(tokenDescriptor);
            var encodedJwtCustom = handler.WriteToken(token);

            // Serialize and return the response
            var res = new
            {
                access_token = encodedJwtCustom
            };
            // Only the token string is returned; the anonymous object is not serialized.
            return res.access_token;
        }


        /// <summary>
        /// This works like GenerateEventToken but takes no input and carries only the machine-name
        /// claim, so the resulting token is not tied to any webhook or user.
        /// </summary>
        [HttpPost]
        [Route("GenerateEventServiceToken")]
        [DefaultFlowsterHeaders(excludeAuthorization: true, excludeCors: false, excludeAccessTokenKey: false)]
        [Authorize]
        public async Task<string> GenerateEventServiceToken()
        {
            string MachineName = System.Environment.MachineName;

            var identity = new ClaimsIdentity(new List<Claim>
            {
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/system", MachineName)
            }, "Custom");

            // Create the JWT security token and encode it.
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = identity,
                Issuer = _jwtOptions.Issuer,
                Audience = _jwtOptions.Audience,
                NotBefore = _jwtOptions.NotBefore,
                SigningCredentials = _jwtOptions.SigningCredentials
            };

            // Default times are disabled and no Expires is given, so this token also has no exp
            // claim.
            var handler = new JwtSecurityTokenHandler
            {
                SetDefaultTimesOnTokenCreation = false
            };
            var token = handler.CreateToken(tokenDescriptor);
            var encodedJwtCustom = handler.WriteToken(token);

            // Serialize and return the response
            var res = new
            {
                access_token = encodedJwtCustom
            };
            return res.access_token;
        }

        /// <summary>
        /// Exchanges an externally issued SSO token for a local access token. The body is read as a
        /// single JSON string containing the compact token.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Route("tokensso")]
        public async Task<IActionResult> GenerateSSO([FromBody]string ssoToken)
        {
            string existing = ssoToken;

            // The signature is checked before the payload is trusted, and DecodeJWTToken checks it
            // a second time.
            if (VerifyJWTToken(existing))
            {
                var info = DecodeJWTToken(existing);
                // dateIssued must match Constants.DefaultFullDateFormat exactly, and exp must be
                // an integer number of minutes. A value in any other form throws here rather than
                // returning "Invalid token".
                DateTime issued = DateTime.ParseExact(info.dateIssued, Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture);
                // This is the freshness window. For example, with dateIssued at 10:00 and exp
                // "30", a request at 10:20 gives 20 < 30 and passes, while one at 10:30 falls
                // through to "Invalid token". The issue time is compared with this server's local
                // clock.
                if ((DateTime.Now - issued).TotalMinutes < int.Parse(info.exp))
                {
                    // For external users, the username, domain and display name in the payload are
                    // used as they stand, with no lookup in either user store.
                    if (info.external)
                    {
                        string MachineName = System.Environment.MachineName;
                        // This token has no FromFlowster claim and uses the "Bearer"
                        // authentication type, unlike the tokens issued by Generate.
                        var identity = new ClaimsIdentity(new List<Claim>
                        {
                            new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", info.username),
                            new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/system", MachineName),
                            new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/userdata", info.domain),
                            new Claim("Guid", _configuration["JwtIssuerOptions:GUID"]),
                        }, "Bearer");

                        // Create the JWT security token and encode it.
                        var tokenDescriptor = new SecurityTokenDescriptor
                        {
                            Subject = identity,
                            Issuer = _jwtOptions.Issuer,
                            Audience = _jwtOptions.Audience,
                            NotBefore = _jwtOptions.NotBefore,
                            Expires = DateTime.UtcNow.Add(_jwtOptions.ValidFor),
                            SigningCredentials = _jwtOptions.SigningCredentials
                        };

                        var handler = new JwtSecurityTokenHandler();
                        var token = handler.CreateToken(tokenDescriptor);
                        var encodedJwtCustom = handler.WriteToken(token);

                        // Serialize and return the response
                        var response = new
                        {
                            access_token = encodedJwtCustom,
                            expires_in = (int)_jwtOptions.ValidFor.TotalSeconds,
                            userName = info.username,
                            domain = info.domain,
                            displayName = info.displayname
                        };

                        return new OkObjectResult(response);
                    }
                    else
                    {
                        //Search in custom user's data
                        var customUser = await _userService.FindCustomUser(info.username);
                        var ldapUserInfo = await _ldapUserService.FindUserByUsername(info.domain + "\\" + info.username);
                        // If the directory knows the user, the claims are taken from the directory
                        // entry, but the response still echoes the username, domain and display
                        // name from the SSO payload.
                        if (ldapUserInfo != null)
                        {
                            string MachineName = System.Environment.MachineName;
                            var identity = new ClaimsIdentity(new List<Claim>
                            {
                                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", ldapUserInfo.SAMAccountName),
                                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/system", MachineName),
                                new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/userdata", ldapUserInfo.Domain),
                                new Claim("Guid", _configuration["JwtIssuerOptions:GUID"]),
                            }, "Bearer");

                            // Create the JWT security token and encode it.
                            var tokenDescriptor = new SecurityTokenDescriptor
                            {
                                Subject = identity,
                                Issuer = _jwtOptions.Issuer,
                                Audience = _jwtOptions.Audience,
                                Expires = DateTime.UtcNow.Add(_jwtOptions.ValidFor),
                                NotBefore = _jwtOptions.NotBefore,
                                SigningCredentials = _jwtOptions.SigningCredentials
                            };

                            var handler = new JwtSecurityTokenHandler();
                            var token = handler.CreateToken(tokenDescriptor);
                            var encodedJwtCustom = handler.WriteToken(token);

                            // Serialize and return the response
                            var response = new
                            {
                                access_token = encodedJwtCustom,
                                expires_in = (int)_jwtOptions.ValidFor.TotalSeconds,
                                userName = info.username,
                                domain = info.domain,
                                displayName = info.displayname
                            };
                            return new OkObjectResult(response);
                        }
                        else if (customUser != null)
                        {
                            string MachineName = System.Environment.MachineName;
                            var identity = new ClaimsIdentity(new List<Claim>
                            {
                                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", customUser.Item1.Identifier),
                                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/system", MachineName),
                                new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/userdata", customUser.Item1.Domain),
                                new Claim("Guid", _configuration["JwtIssuerOptions:GUID"]),
                            }, "Bearer");

                            // Create the JWT security token and encode it.
                            var tokenDescriptor = new SecurityTokenDescriptor
                            {
                                Subject = identity,
                                Issuer = _jwtOptions.Issuer,
                                Audience = _jwtOptions.Audience,
                                Expires = DateTime.UtcNow.Add(_jwtOptions.ValidFor),
                                NotBefore = _jwtOptions.NotBefore,
                                SigningCredentials = _jwtOptions.SigningCredentials
                            };

                            var handler = new JwtSecurityTokenHandler();
                            var token = handler.CreateToken(tokenDescriptor);
                            var encodedJwtCustom = handler.WriteToken(token);

                            // Serialize and return the response
                            var response = new
                            {
                                access_token = encodedJwtCustom,
                                expires_in = (int)_jwtOptions.ValidFor.TotalSeconds,
                                userName = info.username,
                                domain = info.domain,
                                displayName = info.displayname
                            };
                            // When neither store knows the user, control leaves both branches and
                            // reaches the "Invalid token" result below.
                            return new OkObjectResult(response);
                        }
                    }
                }
            }
            // This shared rejection covers a bad signature, an expired window, and an internal
            // user found in neither store.
            return BadRequest("Invalid token");
        }

        /// <summary>
        /// Runs in the constructor. A ValidFor of zero or less, or a missing SigningCredentials or
        /// JtiGenerator, throws, so every action depends on these values being present.
        /// </summary>
        private void ThrowIfInvalidOptions(JwtIssuerOptions options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));

            // The check uses <=, so negative durations are rejected as well as zero, despite the
            // wording of the message.
            if (options.ValidFor <= TimeSpan.Zero)
            {
                throw new ArgumentException("Must be a non-zero TimeSpan.", nameof(JwtIssuerOptions.ValidFor));
            }

            if (options.SigningCredentials == null)
            {
                throw new ArgumentNullException(nameof(JwtIssuerOptions.SigningCredentials));
            }

            if (options.JtiGenerator == null)
            {
                throw new ArgumentNullException(nameof(JwtIssuerOptions.JtiGenerator));
            }
        }

        /// <returns>Date converted to seconds since Unix epoch (Jan 1, 1970, midnight UTC).</returns>
        private long ToUnixEpochDate(DateTime date) => (long)Math.Round((date.ToUniversalTime() - new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero)).TotalSeconds);

        /// <summary>
        /// Checks an HS256-style signature: it recomputes HMAC-SHA256 over "header.payload" and
        /// compares the result with the third segment. Any exception, such as fewer than three
        /// segments or invalid Base64 in the header or payload, makes it return false.
        /// </summary>
        private bool VerifyJWTToken(string jwt)
        {
            try
            {
                string[] parts = jwt.Split('.');
                // The segments are Base64url, so '-' and '_' are mapped back to '+' and '/'. The
                // length is then padded to a multiple of 4; for example, a 22-character segment
                // gets 22 % 4 = 2, so two '=' are appended. Decoding is done here only so that
                // malformed input throws and fails verification.
                string header = parts[0].Replace('-', '+').Replace('_', '/');
                if (header.Length % 4 != 0) header += new string('=', 4 - header.Length % 4);
                string headerJson = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(header));

                string payload = parts[1].Replace('-', '+').Replace('_', '/');
                if (payload.Length % 4 != 0) payload += new string('=', 4 - payload.Length % 4);
                string payloadJson = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(payload));

                string signature = parts[2];
                // The signed bytes are the original, untranslated first two segments joined by a
                // dot, exactly as they appear in the token.
                string signingData = parts[0] + "." + parts[1];

                string jwtsecret = "REPLACE_WITH_BASE64_SSO_SECRET=";
                var secret = Convert.FromBase64String(jwtsecret);
                var signingInput = System.Text.Encoding.UTF8.GetBytes(signingData);
                var signingHash = HashHMAC(secret, signingInput);
                // The computed hash is converted to unpadded Base64url so it can be compared
                // character for character with the token's signature segment. The comparison is
                // ordinal and case-sensitive.
                var signingBase64 = Convert.ToBase64String(signingHash).Replace('+', '-').Replace('/', '_').Replace("=", "");

                if (signature.Equals(signingBase64))
                    return true;

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Computes HMAC-SHA256 of the message under the given key, producing a 32-byte result.
        /// </summary>
        private byte[] HashHMAC(byte[] key, byte[] message)
        {
            var hash = new System.Security.Cryptography.HMACSHA256(key);
            return hash.ComputeHash(message);
        }

        /// <summary>
        /// Target type for the SSO payload JSON. Newtonsoft maps JSON property names to these
        /// properties case-insensitively by default, and fields absent from the payload stay null,
        /// or false for external.
        /// </summary>
        public class JWTInfo
        {
            public string username { get; set; }
            public string domain { get; set; }
            public string loggedin { get; set; }
            public string tenantid { get; set; }
            public string userid { get; set; }
            /// <summary>
            /// The token lifetime in minutes, kept as a string; GenerateSSO parses it with
            /// int.Parse.
            /// </summary>
            public string exp { get; set; }
            public string dateIssued { get; set; }
            public string displayname { get; set; }
            /// <summary>
            /// Selects the SSO branch: true trusts the payload identity directly, while false
            /// requires a match in LDAP or the custom user store.
            /// </summary>
            public bool external { get; set; }
            public string expiretoken { get; set; }
            public string expiretokenclient { get; set; }
            public string externalid { get; set; }
            public string externaluserid { get; set; }
            public string externalemail { get; set; }
            public string externalusername { get; set; }

        }

        /// <summary>
        /// Base64url-decodes the payload segment, deserializes it into JWTInfo, and returns it only
        /// if the signature verifies. Any parse or verification failure yields null.
        /// </summary>
        private JWTInfo DecodeJWTToken(string jwt)
        {
            try
            {
                string[] parts = jwt.Split('.');
                string payload = parts[1].Replace('-', '+').Replace('_', '/');
                // The padding uses the same rule as in VerifyJWTToken; without it
                // Convert.FromBase64String would throw on unpadded Base64url.
                if (payload.Length % 4 != 0) payload += new string('=', 4 - payload.Length % 4);

                string payloadJson = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(payload));

                var info = Newtonsoft.Json.JsonConvert.DeserializeObject<JWTInfo>(payloadJson);
                if (VerifyJWTToken(jwt))
                {
                    return info;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        private string GetJWTToken()
        {
            if (HttpContext.Request.Cookies["_webappsjwt"] != null)
            {
                var token = HttpContext.Request.Cookies["_webappsjwt"];
                return token;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Anonymous endpoint that passes a five-string tuple straight to the user management
        /// service. The items are, in order, the full user name, client hash, external id, external
        /// token and provider client id.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Route("LogonTenant")]
        public async Task<IActionResult> LogonTenant([FromBody]Tuple<string, string, string, string, string> data)
        {
            string fulluserName = data.Item1;
            string clientHash = data.Item2;
            string externalId = data.Item3;
            string externalToken = data.Item4;
            string providerClientId = data.Item5;

            // The service's (int, bool) result is returned unchanged with status 200. This
            // controller does not interpret it.
            Tuple<int, bool> result = await _userManagementService.LogonTenant(fulluserName, clientHash, externalId, externalToken, providerClientId);

            return new OkObjectResult(result);
        }
    }
}
