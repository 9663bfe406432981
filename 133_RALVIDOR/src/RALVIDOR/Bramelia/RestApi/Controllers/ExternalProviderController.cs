/*
 * Exchanges an external sign-in credential for a locally signed JWT, but only when the caller
 * matches a mapped group child in the tenant's own database. Each branch first finds the tenant by
 * name in the master context and reads the database it maps to. It then opens a FlowsterContext on
 * that database, looks up a GroupChild, requires at least one GroupChildMapping row for it, and
 * passes the result to GenerateToken. The providerType value picks how the caller is identified:
 * Google userinfo, the raw AccessToken value, or Microsoft Graph. The injected master context and
 * JWT options are shared by every request the controller handles.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Graph;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Options;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    /// <summary>
    /// The class-level Authorize attribute means callers must already be authenticated before the
    /// exchange runs, and ApiExplorerSettings keeps these actions out of generated API
    /// descriptions.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class ExternalProviderController : ControllerBase
    {
        /// <summary>
        /// Master database context, used only to resolve a tenant name to its tenant database.
        /// </summary>
        private readonly FlowsterMasterContext _flowsterMaster;
        /// <summary>
        /// Issuer, audience, lifetime and signing settings, read once from options in the
        /// constructor and reused for every token.
        /// </summary>
        private readonly JwtIssuerOptions _jwtOptions;

        public ExternalProviderController(FlowsterMasterContext flowsterMaster, IOptions<JwtIssuerOptions> jwtOptions)
        {
            _flowsterMaster = flowsterMaster;
            _jwtOptions = jwtOptions.Value;
        }
        #region AZURE AD METHODS
        
        /// <summary>
        /// The providerType value selects the flow: 2 means Google, 3 means openid, and any other
        /// value, including 0 or 1, goes to the Azure AD flow through Microsoft Graph.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> UserHasAccessToTenant([FromBody] UserHasAccessViewModel viewModel)
        {
            if (viewModel.providerType == 2)
            {
                if (!string.IsNullOrWhiteSpace(viewModel.AccessToken))
                {

                    // Resolves the access token into a Google profile, whose email then serves as
                    // the lookup key.
                    var userData = await GetGooglePlusUserData(viewModel.AccessToken);
                    if (userData != null)
                    {

                        var tenant = await _flowsterMaster.Tenant.FirstOrDefaultAsync(t => t.Name == viewModel.TenantName);

                        // Takes the first database mapped to the tenant, and that value is passed
                        // as the FlowsterContext constructor argument.
                        var database = await _flowsterMaster.MappingTenantDatabase.Where(t => t.IdTenant == tenant.Id).Select(t => t.Database).FirstOrDefaultAsync();

                        using (var context = new FlowsterContext(database))
                        {
                            // A Google user is matched by email against the GroupChild Identifier
                            // column.
                            var groupChild = await context.GroupChild.FirstOrDefaultAsync(g => g.Identifier == userData.email);

                            if (groupChild != null)
                            {
                                // The stored display name joins given_name and name with a space;
                                // for example, given_name "Ana" and name "Ruiz" give "Ana Ruiz".
                                groupChild.DisplayName = userData.given_name + " " + userData.name;
                                groupChild.ExternalId = userData.id;

                                // The changes are saved before the token is built, and the token
                                // reads groupChild.DisplayName, so the response carries the
                                // freshly updated value.
                                await context.SaveChangesAsync();
                            }

                            var groupChildId = groupChild?.Id;
                            // groupChildId is null when no GroupChild matched, so the query then
                            // compares IdGroupChild against null.
                            var hasMapping = await context.GroupChildMapping.AnyAsync(x => x.IdGroupChild == groupChildId);

                            if (groupChild != null && hasMapping)
                            {
                                // The Google email becomes the token username and the claim domain
                                // is "google".
                                var response = GenerateToken(userData.email, groupChild.ProviderId, groupChild.DisplayName, tenant.Id, groupChild.Id, "google");
                                return new OkObjectResult(response);
                            }


                        }
                    }
                }
                return null;

            }
            else if (viewModel.providerType == 3)
            {
                if (!string.IsNullOrWhiteSpace(viewModel.AccessToken))
                {

                    // In this branch no provider is called; the AccessToken string itself is the
                    // GroupChild identifier and later the token username.
                    var userData = viewModel.AccessToken;
                    if (userData != null)
                    {

                        var tenant = await _flowsterMaster.Tenant.FirstOrDefaultAsync(t => t.Name == viewModel.TenantName);

                        var database = await _flowsterMaster.MappingTenantDatabase.Where(t => t.IdTenant == tenant.Id).Select(t => t.Database).FirstOrDefaultAsync();

                        using (var context = new FlowsterContext(database))
                        {
                            var groupChild = await context.GroupChild.FirstOrDefaultAsync(g => g.Identifier == userData);

                            var groupChildId = groupChild?.Id;
                            var hasMapping = await context.GroupChildMapping.AnyAsync(x => x.IdGroupChild == groupChildId);

                            if (groupChild != null && hasMapping)
                            {
                                var response = GenerateToken(userData, groupChild.ProviderId, groupChild.DisplayName, tenant.Id, groupChild.Id, "openid");
                                return new OkObjectResult(response);
                            }


                        }
                    }
                }
                return null;

            }
            else
            {

                try
                {

                    if (!string.IsNullOrEmpty(viewModel.AccessToken))
                    {
                        // Builds a Graph client that puts the caller's access token in the Bearer
                        // Authorization header of every request it sends.
                        var graphClient = new GraphServiceClient(new DelegateAuthenticationProvider((requestMessage) =>
                        {
                            requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", viewModel.AccessToken);
                            return Task.FromResult(0);
                        }));


                        // Reads the signed-in user from the Graph /me endpoint.
                        var user = await graphClient.Me.Request().GetAsync();
                        if (user != null)
                        {
                            var userId = user.Id;
                            var username = user.UserPrincipalName;

                            var tenant = await _flowsterMaster.Tenant.FirstOrDefaultAsync(t => t.Name == viewModel.TenantName);

                            var database = await _flowsterMaster.MappingTenantDatabase.Where(t => t.IdTenant == tenant.Id).Select(t => t.Database).FirstOrDefaultAsync();

                            using (var context = new FlowsterContext(database))
                            {
                                // The first attempt is a direct match: the Graph user object id is
                                // compared with GroupChild ExternalId.
                                var groupChild = await context.GroupChild.FirstOrDefaultAsync(g => g.ExternalId == user.Id);

                                var groupChildId = groupChild?.Id;
                                var hasMapping = await context.GroupChildMapping.AnyAsync(x =>x.IdGroupChild == groupChildId);

                                if (groupChild != null && hasMapping)
                                {
                                    var response = GenerateToken(username, groupChild.ProviderId, user.DisplayName, tenant.Id, groupChild.Id, "azure");
                                    return new OkObjectResult(response);
                                }

                                // With no direct mapped match, this asks Graph for the user's
                                // security-enabled group ids, including transitive memberships,
                                // because the argument is true.
                                var groups = await graphClient.Me.GetMemberGroups(true).Request().PostAsync();

                                var groupIds = groups.Select((g) => g);

                                // The first group, in the order Graph returns, that has a
                                // GroupChild with a mapping wins. The token then carries the
                                // user's name and display name together with that group's
                                // ProviderId and Id.
                                foreach (var group in groupIds)
                                {
                                    var gChild = await context.GroupChild.FirstOrDefaultAsync(g => g.ExternalId == group);
                                    if (gChild != null)
                                    {
                                        var hasGroupMapping = await context.GroupChildMapping.AnyAsync(x => x.IdGroupChild == gChild.Id);
                                        if (hasGroupMapping)
                                        {
                                            var response = GenerateToken(username, gChild.ProviderId, user.DisplayName, tenant.Id, gChild.Id, "azure");
                                            return new OkObjectResult(response);
                                        }
                                    }
                                } 
                              

                            }

                        }
                    }

                    // In this branch, no match or an empty token yields an OkObjectResult with a
                    // null value.
                    return new OkObjectResult(null);

                }
                catch (Exception ex)
                {
                    // Any failure in the Azure flow, including Graph request errors, is rethrown
                    // as FlowsterException with the same message and the original as its inner
                    // exception.
                    throw new FlowsterException(ex.Message, ex);
                }

            }
        }


        /// <summary>
        /// Builds a signed JWT with three claims (name, machine name and provider domain) and
        /// returns it in an anonymous object together with the identity fields, so the client
        /// receives both.
        /// </summary>
        private object GenerateToken(string username, int? providerId, string displayName, int tenantId, int userId, string domain)
        {
            // The host machine name is embedded as a claim, so tokens record which server issued
            // them.
            var machineName = Environment.MachineName;
            var claimsIdentity = new ClaimsIdentity(
              new List<Claim>()
              {
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", username),
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/system", machineName),
                new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/userdata", domain)
              }, "Bearer");

            // Expiry is the local current time plus ValidFor, while NotBefore is taken from the
            // options as it stands.
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = claimsIdentity,
                Issuer = _jwtOptions.Issuer,
                Audience = _jwtOptions.Audience,
                NotBefore = _jwtOptions.NotBefore,
                Expires = DateTime.Now + _jwtOptions.ValidFor,
                SigningCredentials = _jwtOptions.SigningCredentials
            };

            var tokenHandler = new JwtSecurityTokenHandler();
            var securityToken = tokenHandler.CreateToken(tokenDescriptor);
            // Serializes the signed token into its compact string form.
            var token = tokenHandler.WriteToken(securityToken);
            return new
            {
                access_token = token,
                expires_in = (int)_jwtOptions.ValidFor.TotalSeconds,
                username,
                providerId,
                displayName,
                tenantId,
                userId,
                domain
            };
        }

        /// <summary>
        /// Lower-case property names match the JSON field names of the userinfo response, so
        /// Newtonsoft fills them without attributes.
        /// </summary>
        public class GoogleUserOutputData
        {
            public string id { get; set; }
            public string name { get; set; }
            public string given_name { get; set; }
            public string email { get; set; }
            public string picture { get; set; }
        }



        /// <summary>
        /// Returns the deserialized profile when the HTTP status is a success and the body parses
        /// to a non-null object; otherwise it returns null.
        /// </summary>
        private async Task<GoogleUserOutputData> GetGooglePlusUserData(string access_token)
        {
            try
            {
                var client = new HttpClient();
                
                // The access token is passed to the userinfo endpoint as a query-string parameter
                // rather than in a header.
                string urlProfile = "https://www.googleapis.com/oauth2/v1/userinfo?access_token=" + access_token;

                client.CancelPendingRequests();
                HttpResponseMessage output = await client.GetAsync(urlProfile);

                if (output.IsSuccessStatusCode)
                {
                    string outputData = await output.Content.ReadAsStringAsync();
                    // An empty or "null" body deserializes to null, which falls through to the
                    // null return below.
                    GoogleUserOutputData serStatus = JsonConvert.DeserializeObject<GoogleUserOutputData>(outputData);
               
                    if (serStatus != null)
                    {
                        return serStatus;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        #endregion


    }
}
