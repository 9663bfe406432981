/*
 * Authenticates requests that send an "Authorization: Token <value>" header. A missing or
 * unparseable header, or a different scheme, returns NoResult so other schemes can still handle
 * the request. An empty token, or one that ITokenService rejects, returns Fail. A valid token
 * yields a principal with a single "Token" claim that holds the raw token.
 */
using System;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Text.Encodings.Web;

namespace RALVIDOR.Flowster.Web.Schemas.Token
{
    public class TokenAuthenticationHandler : AuthenticationHandler<TokenAuthenticationOptions>
    {
        private readonly ITokenService _tokenService;

        public TokenAuthenticationHandler(IOptionsMonitor<TokenAuthenticationOptions> options, ILoggerFactory logger,
            UrlEncoder encoder, ISystemClock clock, ITokenService tokenService)
            : base(options, logger, encoder, clock)
        {
            _tokenService = tokenService;
        }

        protected override async Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            if (!Request.Headers.ContainsKey("Authorization"))
            {
                return AuthenticateResult.NoResult();
            }

            if (!AuthenticationHeaderValue.TryParse(Request.Headers["Authorization"],
                out var headerValue))
            {
                return AuthenticateResult.NoResult();
            }

            // The scheme comparison ignores case, so both "token abc" and "TOKEN abc" reach the
            // validation below.
            if (!"Token".Equals(headerValue.Scheme,
                StringComparison.OrdinalIgnoreCase))
            {
                return AuthenticateResult.NoResult();
            }

            string token = headerValue.Parameter;
            if (string.IsNullOrEmpty(token))
            {
                return AuthenticateResult.Fail("No token was provided!");
            }

            bool isTokenValid = await _tokenService.IsTokenValidAsync(token);

            if (!isTokenValid)
            {
                return AuthenticateResult.Fail("Invalid token.");
            }

            var claims = new[] { new Claim("Token", token) };
            // Giving the identity a non-null authentication type, here the scheme name, makes
            // IsAuthenticated true.
            var identity = new ClaimsIdentity(claims, Scheme.Name);
            var principal = new ClaimsPrincipal(identity);
            var ticket = new AuthenticationTicket(principal, Scheme.Name);

            return AuthenticateResult.Success(ticket);
        }
    }
}
