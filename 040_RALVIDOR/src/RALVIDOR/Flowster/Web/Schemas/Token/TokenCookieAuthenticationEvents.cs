/*
 * Checks a cookie-authenticated principal against ITokenService whenever the cookie middleware
 * validates it. The token checked is the value of the first "Auth" claim, not the "Token" claim
 * that the header handler issues. If the service rejects it, the principal is rejected.
 */
using System;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;

namespace RALVIDOR.Flowster.Web.Schemas.Token
{
    public class TokenCookieAuthenticationEvents : CookieAuthenticationEvents
    {
        private readonly ITokenService _tokenService;

        public TokenCookieAuthenticationEvents(ITokenService tokenService)
        {
            _tokenService = tokenService;
        }

        public override async Task ValidatePrincipal(CookieValidatePrincipalContext context)
        {
            var userPrincipal = context.Principal;

            // With no "Auth" claim, token is null and is passed to the service unchanged.
            string token = userPrincipal.Claims
                .Where(c => c.Type == "Auth")
                .Select(c => c.Value).FirstOrDefault();

            bool isValid = await _tokenService.IsTokenValidAsync(token);

            if (!isValid) {
                context.RejectPrincipal();

                // RejectPrincipal only drops the principal for the current request, and signing
                // out of "TokenCookie" also removes the cookie.
                await context.HttpContext.SignOutAsync("TokenCookie");
            }
        }
    }
}
