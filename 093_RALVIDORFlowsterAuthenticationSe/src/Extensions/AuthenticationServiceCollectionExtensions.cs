/*
 * Registers the module's four services against their interfaces in the dependency injection
 * container with scoped lifetime, so each scope gets one instance of each.
 */
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace RALVIDOR.Flowster.AuthenticationService.Extensions
{
    public static class AuthenticationServiceCollectionExtensions
    {
        public static IServiceCollection AddAuthenticationModule(this IServiceCollection services)
        {
            services.AddScoped<IAuthProviderService, AuthProviderService>();
            services.AddScoped<ILdapUserService, LdapUserService>();
            services.AddScoped<IUserService, UserService>();
            services.AddScoped<ILdapConnectionService, LdapConnectionService>();
            // Returns the same collection so callers can chain further registrations.
            return services;
        }
    }
}
