/*
 * Registers the app's authentication schemes: a default cookie scheme that handles sign-in,
 * authentication and challenges, an Azure AD bearer scheme bound from the AzureAD configuration
 * section, a second cookie scheme named TokenCookie whose lifetime comes from configuration, and a
 * token scheme tied to ITokenService.
 */
using System;
using RALVIDOR.Flowster.Web.Schemas.Token;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace RALVIDOR.Flowster.Web.Extensions
{
    public static class AuthenticationServiceCollectionExtensions
    {
        /// <summary>
        /// Throws ArgumentNullException for a null service collection. The option lambdas run when
        /// the options are first built, so the configuration values are read then.
        /// </summary>
        public static IServiceCollection AddFlowsterAuthentication(this IServiceCollection services, IConfiguration configuration)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }

            // Sign-in, authenticate and challenge all default to the cookie scheme, so a request
            // that needs a sign-in is redirected to LoginPath rather than getting a bare 401.
            services.AddAuthentication(options =>
            {
                options.DefaultSignInScheme = CookieAuthenticationDefaults.AuthenticationScheme;
                options.DefaultAuthenticateScheme = CookieAuthenticationDefaults.AuthenticationScheme;
                options.DefaultChallengeScheme = CookieAuthenticationDefaults.AuthenticationScheme;
            })

            .AddCookie(options =>
            {
                options.Cookie.Name = "FlowsterSolutions";

                options.Cookie.HttpOnly = true;

                options.LoginPath = "/Account";
                options.AccessDeniedPath = "/Account";

                // Parameter name in the query string used by the CookieAuthenticationHandler when redirecting
                // to the LoginPath or AccessDeniedPath values. 
                options.ReturnUrlParameter = CookieAuthenticationDefaults.ReturnUrlParameter;

                // With sliding expiration the cookie is reissued when a request arrives after half
                // of its lifetime has passed.
                options.SlidingExpiration = true;

            }).AddAzureADBearer(options => configuration.Bind("AzureAD", options))
            .AddCookie("TokenCookie", options =>
            {
                options.Cookie.Name = "TokenCookie";
                options.SlidingExpiration = true;
                // SessionTimeout is read as minutes. For example, 20 gives a 20-minute cookie that
                // sliding expiration renews. A missing key reads as 0.
                options.ExpireTimeSpan = TimeSpan.FromMinutes(configuration.GetValue<double>("SessionTimeout"));
            }).AddToken<ITokenService>();

            return services;
        }
    }
}
