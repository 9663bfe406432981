/*
 * Registers a custom token authentication scheme on an ASP.NET Core authentication builder. The
 * three shorter overloads fill in the default scheme name "Token" and an options callback that
 * does nothing, then forward to the full overload. The full overload adds a post-configure step
 * for the scheme's options and the scheme itself, which is handled by TokenAuthenticationHandler.
 */
using System;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Flowster.Web.Schemas.Token
{
    public static class TokenAuthenticationExtensions
    {
        public static AuthenticationBuilder AddToken<TAuthService>(this AuthenticationBuilder builder)
            where TAuthService : class, ITokenService
        {
            return builder.AddToken<TAuthService>("Token", _ => { });
        }

        public static AuthenticationBuilder AddToken<TAuthService>(
            this AuthenticationBuilder builder, string authenticationScheme)
            where TAuthService : class, ITokenService
        {
            return builder.AddToken<TAuthService>(authenticationScheme, _ => { });
        }

        public static AuthenticationBuilder AddToken<TAuthService>(
            this AuthenticationBuilder builder, Action<TokenAuthenticationOptions> configureOptions)
            where TAuthService : class, ITokenService
        {
            return builder.AddToken<TAuthService>("Token", configureOptions);
        }

        public static AuthenticationBuilder AddToken<TAuthService>(
            this AuthenticationBuilder builder, string authenticationScheme,
            Action<TokenAuthenticationOptions> configureOptions)
            where TAuthService : class, ITokenService
        {
            // The options system runs post-configure steps after every configure callback,
            // including configureOptions, for each named options instance.
            builder.Services.AddSingleton<IPostConfigureOptions<TokenAuthenticationOptions>,
                TokenAuthenticationPostConfigureOptions>();

            // The handler is created through dependency injection and needs an ITokenService,
            // which this method does not register.
            return builder.AddScheme<TokenAuthenticationOptions, TokenAuthenticationHandler>(
                authenticationScheme, "Custom token handler", configureOptions);
        }
    }
}
