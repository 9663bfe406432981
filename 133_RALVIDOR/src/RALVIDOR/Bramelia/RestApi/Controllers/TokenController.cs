/*
 * Issues a signed JWT in reply to a form post of user credentials. The constructor rejects bad
 * issuer options through ThrowIfInvalidOptions, so bad configuration fails when the controller is
 * built. Generate checks the credentials through the user management service. It then searches the
 * tenant databases for one that knows both the scope value and the user, and writes that tenant
 * id, the user and the domain into the token header.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Options;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    [Route("token")]
    [Swashbuckle.AspNetCore.Annotations.SwaggerTag("Deprecated")]
    public class TokenController : Controller
    {
        private FlowsterMasterContext _flowsterMasterContext;
        private readonly JwtIssuerOptions _jwtOptions;
        private IUserService _userService;
        private ILdapUserService _ldapUserService;
        private IUserManagementService _userManagementService;
        private ITenantsManagementService _tenantsManagementService;
        private SettingService.Interfaces.ISettingsService _settingManagement;
        public TokenController(IOptions<JwtIssuerOptions> jwtOptions, FlowsterMasterContext flowsterMasterContext,
            AuthenticationService.Interfaces.IUserService userService,AuthenticationService.Interfaces.ILdapUserService ldapUserService, IUserManagementService userManagementService, ITenantsManagementService tenantsManagementService,
            SettingService.Interfaces.ISettingsService settingsService)
        {
            _jwtOptions = jwtOptions.Value;
            // Options are checked right after being read and before any other dependency is
            // stored; a throw here stops the controller from being built for the request.
            ThrowIfInvalidOptions(_jwtOptions);
            _flowsterMasterContext = flowsterMasterContext;
            _userService = userService;
            _ldapUserService = ldapUserService;
            _userManagementService = userManagementService;
            _tenantsManagementService = tenantsManagementService;
            _settingManagement = settingsService;
        }

        [HttpPost]
        [AllowAnonymous]
        public async Task<IActionResult> Generate()
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Invalid credentials");
            }
            var form = await Request.ReadFormAsync();
            // Only a form with exactly four fields is accepted, and only username, scope and
            // password are read by key; any other field count falls through to the final
            // BadRequest.
            if (form.Count() == 4)
            {
                string clientHash;
                string username;
                string domain;
                username = form["username"].ToString();
                // The username field holds domain and user joined by a backslash: for CORP\jdoe
                // the user is jdoe (last part) and the domain is CORP (first part); without a
                // backslash both take the whole value.
                username = username?.Split("\\")?.LastOrDefault();
                domain = form["username"].ToString();
                domain = domain?.Split("\\")?.FirstOrDefault();
                clientHash = form["scope"].ToString();
                string password = form["password"].ToString();
                // Only a true result leads to a token; a false one gets the same Invalid
                // credentials reply as a malformed form.
                bool IsValidUser = await _userManagementService.CheckOldRestApiUser(username, domain, clientHash, password);
                if (IsValidUser)
                {
                    var jwt = new JwtSecurityToken(
                    issuer: _jwtOptions.Issuer,
                    audience: _jwtOptions.Audience,
                    notBefore: _jwtOptions.NotBefore,
                    expires: DateTime.Now + _jwtOptions.ValidFor,
                    signingCredentials: _jwtOptions.SigningCredentials);

                    // -1 remains the tenant id when no database matches, and the token is still
                    // issued in that case.
                    var tenantId = -1;
                    // Each tenant database is opened in turn with its own context, which is
                    // disposed after the check; the first one holding both a portal with this
                    // scope hash and a group child with this user and domain wins, and the loop
                    // stops.
                    foreach (Database db in _flowsterMasterContext.Database)
                    {
                        using (FlowsterContext context = new DAL.DtoLibrary.Contexts.FlowsterContext(db))
                        {
                            var portalService = context.ServicePortal.FirstOrDefault(x => x.Hash == clientHash);
                            var portalChild = context.GroupChild.FirstOrDefault(x => x.Identifier == username && x.Domain == domain);
                            if (portalService != null && portalChild != null)
                            {
                                tenantId = db.Id;
                                break;
                            }
                        }
                    }
                    
                    // Tenant, user and domain are stored in the JWT header rather than in the
                    // payload claims, so anything reading them must look there.
                    jwt.Header.Add("TenantId", tenantId);
                    jwt.Header.Add("Username", username);
                    jwt.Header.Add("Domain", domain);

                    var encodedJwrt = new JwtSecurityTokenHandler().WriteToken(jwt);
                    // expires_in is ValidFor in whole seconds, truncated by the cast: 30 minutes
                    // gives 1800.
                    var response = new
                    {
                        access_token = encodedJwrt,
                        token_type = "jwt",
                        expires_in = (int)_jwtOptions.ValidFor.TotalSeconds
                    };
                    return new OkObjectResult(response);
                }
            }
            return BadRequest("Invalid credentials");
        }

        /// <summary>
        /// Token generation needs a non-null options object, a ValidFor greater than zero, and both
        /// SigningCredentials and JtiGenerator set; the first missing item is the one reported.
        /// </summary>
        private void ThrowIfInvalidOptions(JwtIssuerOptions options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));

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
        /// <summary>
        /// Converts the time to UTC and counts seconds from 1970-01-01 UTC, rounded: 00:01:30.4 UTC
        /// on that day gives 90.
        /// </summary>
        private long ToUnixEpochDate(DateTime date)
          => (long)Math.Round((date.ToUniversalTime() -
                               new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero))
                              .TotalSeconds);
        /// <summary>
        /// Every property is a string, including exp, dateIssued and tenantid, so numbers and dates
        /// are held as text.
        /// </summary>
        public class JWTInfo
        {
            public string username { get; set; }
            public string domain { get; set; }
            public string loggedin { get; set; }
            public string tenantid { get; set; }
            public string userid { get; set; }
            public string exp { get; set; }
            public string dateIssued { get; set; }
            public string displayname { get; set; }
        }


    }
}
