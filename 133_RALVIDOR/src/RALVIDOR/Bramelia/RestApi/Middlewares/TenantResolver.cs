/*
 * Picks the tenant database for each incoming request, for use as a SaasKit multitenancy resolver.
 * ResolveAsync tries several sources in turn: a validated bearer token on legacy paths, a signed
 * cipher header pair that mints a new bearer token, a four-field login form checked against every
 * tenant database, and finally an X-Tenant-Id header or an eventing URL. The first two sources and
 * the form login can return early. Otherwise control falls through to the header and URL lookup,
 * whose result, possibly null, is returned. ValidateAccessToken and the cipher branch use the same
 * issuer, audience and signing key from JwtIssuerOptions.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Options;
using RALVIDOR.Flowster.RestApi.PlatformSafety;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using SaasKit.Multitenancy;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.RestApi.Middlewares
{
    using Microsoft.Extensions.Primitives;

    public class TenantResolver : ITenantResolver<Database>
    {
        /// <summary>
        /// Prefixes matched as whole leading path segments, ignoring case, so "/WFLOGS/7" matches
        /// "/wflogs" but "/wflogsx" does not.
        /// </summary>
        readonly List<string> oldRestApiPaths = new List<string> { "/wflogs", "/WFOperations", "/GlobalVariables" };
        /// <summary>
        /// Master catalogue of tenants, mappings and databases; every lookup in this class goes
        /// through it.
        /// </summary>
        private FlowsterMasterContext _flowsterMasterContext;
        private readonly JwtIssuerOptions _jwtOptions;

        public TenantResolver(FlowsterMasterContext flowsterMasterContext, IOptions<JwtIssuerOptions> jwtOptions)
        {
            _flowsterMasterContext = flowsterMasterContext;
            _jwtOptions = jwtOptions.Value;
        }

        public async Task<TenantContext<Database>> ResolveAsync(HttpContext context)
        {
            // Only these legacy paths get tenant and user details from the bearer token; a miss at
            // any step falls through to the later checks instead of failing.
            if (oldRestApiPaths.Any(x => context.Request.Path.StartsWithSegments(new PathString(x), StringComparison.InvariantCultureIgnoreCase)))
            {
                var accessToken = context.Request.Headers["Authorization"].FirstOrDefault();
                if (accessToken != null)
                {
                    var jwtHandler = new JwtSecurityTokenHandler();
                    // Removes the "Bearer " prefix so the handler gets only the raw token string;
                    // null comes back if validation fails.
                    var readableToken = ValidateAccessToken(jwtHandler, accessToken.Replace("Bearer ", ""));
                    if (readableToken != null && readableToken.Header.ContainsKey("TenantId"))
                    {
                        // The tenant id and user details are read from the token's header section,
                        // not its claims, and copied into request headers for later stages.
                        var tenantId = int.Parse(readableToken.Header["TenantId"].ToString());
                        context.Request.Headers.Add("Username", readableToken.Header["Username"].ToString());
                        context.Request.Headers.Add("Domain", readableToken.Header["Domain"].ToString());
                        // Here the id is used directly as a Database id, unlike the X-Tenant-Id
                        // path, which goes through Tenant and MappingTenantDatabase.
                        var tentant = _flowsterMasterContext.Database.FirstOrDefault(x => x.Id == tenantId);
                        if (tentant != null)
                        {
                            return new TenantContext<Database>(tentant);
                        }
                    }
                }
            }
            // cipher key service
            if (context.Request.Headers["Authorization"].FirstOrDefault() == null &&
                context.Request.Headers["CipherText"].FirstOrDefault() != null &&
                 context.Request.Headers["SignatureText"].FirstOrDefault() != null)
            {
                var result = new DigitalSignatureResult();
                result.CipherText = context.Request.Headers["CipherText"].FirstOrDefault();
                result.SignatureText = context.Request.Headers["SignatureText"].FirstOrDefault();
                // The cipher and signature headers are used only when no Authorization header is
                // present; the extracted message must equal the configured GUID before any token
                // is issued.
                var message = new Receiver(_flowsterMasterContext).ExtractMessage(result);

                if (message == _jwtOptions.GUID)
                {
                    var claims = new[]
                          {
                              new Claim(type: "Guid", value: message)
                          };

                    // The token is signed with the same issuer, audience and key that
                    // ValidateAccessToken checks, and it expires ValidFor after the current UTC
                    // time.
                    var jwt = new JwtSecurityToken(
                        issuer: _jwtOptions.Issuer,
                        audience: _jwtOptions.Audience,
                        claims: claims,
                        notBefore: _jwtOptions.NotBefore,
                        expires: DateTime.UtcNow.Add(_jwtOptions.ValidFor),
                        signingCredentials: _jwtOptions.SigningCredentials);

                    var token = new JwtSecurityTokenHandler().WriteToken(jwt);

                    // After the token is added, resolution continues into the X-Tenant-Id lookup
                    // below, so this branch never returns a tenant itself.
                    context.Request.Headers.Add("Authorization", "Bearer " + token);
                }
            }
            // Login with ADFS
            else if (context.Request.Headers["Authorization"].FirstOrDefault() == null &&
                context.Request.Body != null && context.Request.HasFormContentType)
            {
                var dictRes = await context.Request.ReadFormAsync();

                // The form is only treated as a login when it has exactly four fields; "username"
                // and "scope" are read, and scope is matched as a portal hash.
                if (dictRes.Keys.Count() == 4)
                {
                    var username = dictRes["username"].ToString();
                    var opswrduserdomain = new
                    {
                        username = username?.Split("\\")?.LastOrDefault(),
                        domain = username?.Split("\\")?.FirstOrDefault(),
                        clientHash = dictRes["scope"].ToString()
                    };

                    // Opens a context on each tenant database in turn and returns the first one
                    // that has both the portal hash and the user; each context is disposed before
                    // the next is opened.
                    foreach (var dbTenant in _flowsterMasterContext.Database)
                    {
                        using (var flowster = new DAL.DtoLibrary.Contexts.FlowsterContext(dbTenant))
                        {
                            var portal = flowster.ServicePortal.FirstOrDefault(x => x.Hash == opswrduserdomain.clientHash);
                            var user = flowster.GroupChild.FirstOrDefault(x => x.Identifier == opswrduserdomain.username && x.Domain == opswrduserdomain.domain);
                            if (portal != null && user != null)
                            {
                                return new TenantContext<Database>(dbTenant);
                            }
                        }
                    }
                }
            }

            #region Old code
            TenantContext<Database> tenantContext = null;

            var tenantHeader = context.Request.Headers["X-Tenant-Id"].FirstOrDefault();
            var displayUrl = context.Request.GetDisplayUrl();

            // A positive id such as "5" goes through Tenant 5, then its mapping, then the mapped
            // Database; a non-numeric value leaves tenantContext null.
            if (!string.IsNullOrEmpty(tenantHeader) && !tenantHeader.Equals("-1") && !tenantHeader.Equals("0"))
            {
                if (int.TryParse(tenantHeader, out var tenantId))
                {
                    var tenant = _flowsterMasterContext.Tenant.FirstOrDefault(t => t.Id == tenantId);

                    if (tenant != null)
                    {
                        var mapping = _flowsterMasterContext.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);

                        var database = _flowsterMasterContext.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);

                        if (database != null)
                        {
                            tenantContext = new TenantContext<Database>(database);

                        }


                    }
                }
            }
            else if (tenantHeader != null && (tenantHeader.Equals("0") || tenantHeader.Equals("-1")))
            {
                // This parse always succeeds for "0" or "-1"; both select the first Tenant row and
                // its mapped database.
                if (int.TryParse(tenantHeader, out _))
                {
                    var tenant = _flowsterMasterContext.Tenant.FirstOrDefault();

                    if (tenant != null)
                    {
                        var mapping = _flowsterMasterContext.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);

                        var database = _flowsterMasterContext.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);

                        if (database != null)
                        {
                            tenantContext = new TenantContext<Database>(database);
                        }
                    }

                }
            }
            // uri url api/eventing/Tenant
            else if (tenantHeader == null && displayUrl.Contains("api/eventing"))
            {
                // For a URL ending "/api/eventing/12_abc", the last segment "12_abc" is split at
                // "_" to give "12"; if that does not parse, tenantID stays 0.
                var tenantE = context.Request.GetDisplayUrl().Split("/").Last().Split("_").First();
                var tenantID = 0;

                int.TryParse(tenantE, out tenantID);

                var database = _flowsterMasterContext.Database.FirstOrDefault(x => x.Id == tenantID);

                tenantContext = new TenantContext<Database>(database);
            }

            // Null when no header, URL or earlier branch identified a tenant.
            return tenantContext;

            #endregion

        }

        /// <summary>
        /// Checks issuer, audience, signing key and lifetime against the configured options and
        /// returns the validated JWT; a SecurityTokenException gives null, so callers treat a bad
        /// token like a missing one.
        /// </summary>
        private JwtSecurityToken ValidateAccessToken(JwtSecurityTokenHandler handler, string token)
        {
            var parameters = new TokenValidationParameters
            {
                ValidateIssuer = true,
                ValidIssuer = _jwtOptions.Issuer,
                ValidateAudience = true,
                ValidAudience = _jwtOptions.Audience,
                ValidateIssuerSigningKey = true,
                IssuerSigningKey = _jwtOptions.SigningCredentials.Key,
                ValidateLifetime = true
            };

            try
            {
                handler.ValidateToken(token, parameters, out var validatedToken);
                return validatedToken as JwtSecurityToken;
            }
            catch (SecurityTokenException)
            {
                return null;
            }
        }
    }
}
