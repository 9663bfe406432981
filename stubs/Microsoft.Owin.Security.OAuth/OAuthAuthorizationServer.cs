// Stand-in for Katana's Microsoft.Owin.Security.OAuth (the OWIN OAuth 2.0 authorization server and
// bearer authentication; OWIN is not served), written on ASP.NET Core 2.2 with only the members the
// interactive agent (030) uses. The token endpoint takes the resource-owner password grant
// (grant_type=password, username, password, scope) as form data, asks the provider to validate the
// client and grant the credentials, and answers {access_token, token_type, expires_in}. The token
// is the granted identity, protected with ASP.NET Core data protection; the bearer scheme
// ("Bearer") reads it back from the Authorization header until it expires.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthAuthorizationServerProvider
    {
        public virtual Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context) => Task.CompletedTask;

        public virtual Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context) => Task.CompletedTask;
    }

    public class OAuthAuthorizationServerOptions
    {
        public bool AllowInsecureHttp { get; set; }
        public PathString TokenEndpointPath { get; set; }
        public TimeSpan AccessTokenExpireTimeSpan { get; set; } = TimeSpan.FromMinutes(20);
        public OAuthAuthorizationServerProvider Provider { get; set; } = new OAuthAuthorizationServerProvider();
        public string AuthenticationType { get; set; } = OAuthDefaults.AuthenticationType;
    }

    public class OAuthBearerAuthenticationOptions : AuthenticationSchemeOptions
    {
    }

    public static class OAuthDefaults
    {
        public const string AuthenticationType = "Bearer";
        internal const string Purpose = "Microsoft.Owin.Security.OAuth.AccessToken";
    }

    public abstract class BaseValidatingContext
    {
        public bool IsValidated { get; private set; }
        public bool HasError { get; private set; }

        public bool Validated()
        {
            IsValidated = true;
            HasError = false;
            return true;
        }

        public void Rejected()
        {
            IsValidated = false;
            HasError = false;
        }
    }

    public class OAuthValidateClientAuthenticationContext : BaseValidatingContext
    {
        public OAuthValidateClientAuthenticationContext(HttpContext context) { OwinContext = context; }

        public HttpContext OwinContext { get; }
    }

    public class OAuthGrantResourceOwnerCredentialsContext : BaseValidatingContext
    {
        public OAuthGrantResourceOwnerCredentialsContext(HttpContext context, OAuthAuthorizationServerOptions options, string userName, string password, IList<string> scope)
        {
            OwinContext = context;
            Options = options;
            UserName = userName;
            Password = password;
            Scope = scope;
        }

        public HttpContext OwinContext { get; }
        public OAuthAuthorizationServerOptions Options { get; }
        public string UserName { get; }
        public string Password { get; }
        public IList<string> Scope { get; }
        public ClaimsIdentity Identity { get; private set; }

        public bool Validated(ClaimsIdentity identity)
        {
            Identity = identity;
            return Validated();
        }
    }

    public static class OAuthAuthorizationServerExtensions
    {
        public static IApplicationBuilder UseOAuthAuthorizationServer(this IApplicationBuilder app, OAuthAuthorizationServerOptions options)
        {
            var format = new TicketDataFormat(app.ApplicationServices.GetRequiredService<IDataProtectionProvider>().CreateProtector(OAuthDefaults.Purpose));
            return app.Use(async (context, next) =>
            {
                if (!context.Request.Path.Equals(options.TokenEndpointPath) || !HttpMethods.IsPost(context.Request.Method))
                {
                    await next();
                    return;
                }
                if (!options.AllowInsecureHttp && !context.Request.IsHttps)
                {
                    await Error(context, "invalid_request");
                    return;
                }
                IFormCollection form = context.Request.HasFormContentType ? await context.Request.ReadFormAsync() : new FormCollection(null);
                if (form["grant_type"] != "password")
                {
                    await Error(context, "unsupported_grant_type");
                    return;
                }

                var client = new OAuthValidateClientAuthenticationContext(context);
                await options.Provider.ValidateClientAuthentication(client);
                if (!client.IsValidated)
                {
                    await Error(context, "invalid_client");
                    return;
                }

                var scope = ((string)form["scope"] ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                var grant = new OAuthGrantResourceOwnerCredentialsContext(context, options, form["username"], form["password"], scope);
                await options.Provider.GrantResourceOwnerCredentials(grant);
                if (!grant.IsValidated || grant.Identity == null)
                {
                    await Error(context, "invalid_grant");
                    return;
                }

                var properties = new AuthenticationProperties { IssuedUtc = DateTimeOffset.UtcNow, ExpiresUtc = DateTimeOffset.UtcNow.Add(options.AccessTokenExpireTimeSpan) };
                string token = format.Protect(new AuthenticationTicket(new ClaimsPrincipal(grant.Identity), properties, OAuthDefaults.AuthenticationType));
                context.Response.ContentType = "application/json;charset=UTF-8";
                context.Response.Headers["Cache-Control"] = "no-cache";
                await context.Response.WriteAsync(JsonConvert.SerializeObject(new Dictionary<string, object>
                {
                    ["access_token"] = token,
                    ["token_type"] = "bearer",
                    ["expires_in"] = (long)options.AccessTokenExpireTimeSpan.TotalSeconds
                }));
            });
        }

        private static Task Error(HttpContext context, string error)
        {
            context.Response.StatusCode = StatusCodes.Status400BadRequest;
            context.Response.ContentType = "application/json;charset=UTF-8";
            return context.Response.WriteAsync(JsonConvert.SerializeObject(new { error }));
        }

        public static AuthenticationBuilder AddOAuthBearerAuthentication(this AuthenticationBuilder builder)
        {
            return builder.AddScheme<OAuthBearerAuthenticationOptions, OAuthBearerAuthenticationHandler>(OAuthDefaults.AuthenticationType, null);
        }
    }

    public class OAuthBearerAuthenticationHandler : AuthenticationHandler<OAuthBearerAuthenticationOptions>
    {
        private readonly TicketDataFormat format;

        public OAuthBearerAuthenticationHandler(IOptionsMonitor<OAuthBearerAuthenticationOptions> options, ILoggerFactory logger, UrlEncoder encoder, ISystemClock clock, IDataProtectionProvider dataProtection)
            : base(options, logger, encoder, clock)
        {
            format = new TicketDataFormat(dataProtection.CreateProtector(OAuthDefaults.Purpose));
        }

        protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            string header = Request.Headers["Authorization"];
            if (string.IsNullOrEmpty(header) || !header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return Task.FromResult(AuthenticateResult.NoResult());

            AuthenticationTicket ticket = format.Unprotect(header.Substring("Bearer ".Length).Trim());
            if (ticket == null)
                return Task.FromResult(AuthenticateResult.Fail("Invalid token"));
            if (ticket.Properties.ExpiresUtc.HasValue && ticket.Properties.ExpiresUtc.Value < Clock.UtcNow)
                return Task.FromResult(AuthenticateResult.Fail("Token expired"));

            return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(ticket.Principal, ticket.Properties, Scheme.Name)));
        }
    }
}
